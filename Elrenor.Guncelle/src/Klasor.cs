/*
 * Data shapes exchanged with the update service: a folder tree of files, two request bodies and a
 * generic result wrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Elrenor.Guncelle
{
    /// <summary>
    /// The constructor fills both lists so DirGetir can add subfolders and Kontrol can search them
    /// without null checks.
    /// </summary>
    public class Klasor
    {
        public Klasor()
        {
            Dosyalar = new List<DosyaBilgi>(); 
            Klasorler = new List<Klasor>();
        }
        public string Adi { get; set; }
        public string Path { get; set; }
        public List<Klasor> Klasorler { get; set; }
        public List<DosyaBilgi> Dosyalar { get; set; }
    }

    public class DosyaBilgi
    {
        public string Path { get; set; }
        public string Adi { get; set; }
        public string Vers { get; set; }
        public long Boyut { get; set; }
        /// <summary>
        /// Lowercase hex MD5 from HashString, or empty when the file could not be read.
        /// </summary>
        public string Hash { get; set; }
    }
    public class GuncellemeDenetleRequest
    {
        public string ClientId { get; set; }
        public string Program { get; set; }
        /// <summary>
        /// Defaults to the moment the request object is created.
        /// </summary>
        public DateTime Tarih { get; set; } = DateTime.Now;
        public string Data { get; set; }
    }
    public class GetDosyaRequest
    {
        public string ClientId { get; set; }
        public string Program { get; set; }
        public DateTime Tarih { get; set; } = DateTime.Now;
        public string Data { get; set; }
        public string Path { get; set; }
    }

    /// <summary>
    /// Callers check Success before using Data; on failure Message carries the error text.
    /// </summary>
    public class Result<T>
    {
#nullable disable
        public T Data { get; set; }
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public string Message { get; set; }
    }
}
