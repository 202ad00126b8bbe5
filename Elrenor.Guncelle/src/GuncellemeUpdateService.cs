/*
 * Compares the application folder with a file tree returned by the update service and brings
 * changed or missing files up to date. Guncelle scans the local tree with DirGetir, asks
 * GuncellemeDenetle for the server tree and walks both with Kontrol, which downloads through
 * DosyaIndir. Files that cannot be overwritten now are staged under Temp and added to update.bat
 * by CommandEkle, and the script is started at the end. Progress goes out through Log; command and
 * GuncellemeVar are static state shared by all calls.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

#nullable disable
namespace Elrenor.Guncelle
{
    class GuncellemeUpdateService
    {
        /// <summary>
        /// Program name sent with the check and every file request.
        /// </summary>
        const string program = "elrenor";

        public static RestClient Client { get; set; } = new RestClient(DefaultValues.ServiceUrl);

        public static string UserName { get; set; }
        public static string Password { get; set; }

        /// <summary>
        /// Batch script text built up during an update; CommandEkle rewrites update.bat from all of
        /// it each time. Being static, it keeps growing if Guncelle runs again in the same process.
        /// </summary>
        static StringBuilder command = new();

        /// <summary>
        /// Receives file, action, status and description; when nothing is attached, ?.Invoke skips
        /// it. Form1 attaches a handler that marshals each entry onto its list.
        /// </summary>
        public static Action<string, string, string, string> Log;

        /// <summary>
        /// Reset at the start of Guncelle and set when Kontrol finds a file whose hash or version
        /// differs.
        /// </summary>
        public static bool GuncellemeVar = false;

        /// <summary>
        /// Every endpoint is called with GET, and each request object travels as its JSON body.
        /// </summary>
        static RestRequest GetRequest(string path)
        {
            return new RestRequest(path, Method.Get);
        }

        /// <summary>
        /// Errors thrown while calling come back as Success = false with the inner exception's
        /// message when there is one, so Guncelle can stop without catching.
        /// </summary>
        public static Result<Klasor> GuncellemeDenetle(GuncellemeDenetleRequest req)
        {
            try
            {
                var request = GetRequest("/updates/GuncellemeDenetle");
                request.AddJsonBody(req);

                return Client.Get<Result<Klasor>>(request);
            }
            catch (Exception ex)
            {
                return new Result<Klasor>()
                {
                    Success = false,
                    Message = ex.InnerException != null ? ex.InnerException.Message : ex.Message
                };
            }
        }
        /// <summary>
        /// Unlike GuncellemeDenetle, this and the download helpers below do not catch errors, so
        /// exceptions reach the caller.
        /// </summary>
        public static Result<DosyaBilgi> GetDosyaBilgi(GetDosyaRequest req)
        {
            var request = GetRequest("/updates/GetDosyaBilgi");
            request.AddJsonBody(req);

            return Client.Get<Result<DosyaBilgi>>(request);
        }

        /// <summary>
        /// Returns the raw bytes of the single file named by req.Path.
        /// </summary>
        public static byte[] GetDosya(GetDosyaRequest req)
        {
            var request = GetRequest("/updates/GetDosya");
            request.AddJsonBody(req);

            return Client.DownloadData(request);
        }
        /// <summary>
        /// Returns the bytes of a zip of the file named by req, as sent by the service.
        /// </summary>
        public static byte[] GetDosyaZip(GetDosyaRequest req)
        {
            var request = GetRequest("/updates/GetDosyaZip");
            request.AddJsonBody(req);

            return Client.DownloadData(request);
        }
        /// <summary>
        /// Returns the bytes of a zip of the folder named by req, as sent by the service.
        /// </summary>
        public static byte[] GetDirZip(GetDosyaRequest req)
        {
            var request = GetRequest("/updates/Getdirzip");
            request.AddJsonBody(req);

            return Client.DownloadData(request);
        }

        private const string BatName = "update.bat";
        private const string TempKlasor = "Temp";
        /// <summary>
        /// The script header waits five seconds before any move, and an old update.bat is deleted
        /// first so a script exists afterwards only if this run staged files. The local scan starts
        /// at the startup folder itself, so local Path values are relative to it.
        /// </summary>
        public static async void Guncelle()
        {
            command.AppendLine("@echo off");
            command.AppendLine("rem Güncelleme Başlıyor");
            command.AppendLine("timeout /t 5 /nobreak > NUL");
            try
            {
                if (File.Exists(MapPath(BatName))) File.Delete(MapPath(BatName));
            }
            catch (Exception ex)
            {
            }
            GuncellemeVar = false;
            var res = DirGetir("", "");
            var gunRes = GuncellemeDenetle(new GuncellemeDenetleRequest { Program = program });
            // A failed check ends the update without a Log entry.
            if (!gunRes.Success) return;
            Kontrol(gunRes.Data, res);
            // A file that could not be replaced now is moved in by update.bat once this program ends.
            try
            {
                // Present only when CommandEkle wrote the script during this run.
                if (File.Exists(MapPath(BatName))) Process.Start(MapPath(BatName));
            }
            catch (Exception ex)
            {
                Log?.Invoke(BatName, "Başlat", "Hata", ex.Message);
            }
        }

        /// <summary>
        /// Adds a del of the old file and a move of the staged one into the old file's folder; the
        /// move keeps the staged name, which matches because both paths end in the same item.Path.
        /// Example: sil C:\App\a.dll and koy C:\App\Temp\a.dll give del "C:\App\a.dll" then move
        /// "C:\App\Temp\a.dll" "C:\App".
        /// </summary>
        private static void CommandEkle(string sil, string koy)
        {
            command.AppendLine($"rem {Path.GetFileName(sil)} dosyası Değiştiriliyor");
            command.AppendLine($"del \"{sil}\"");
            command.AppendLine($"move \"{koy}\" \"{Path.GetDirectoryName(sil)}\"");
            File.WriteAllText(MapPath(BatName), command.ToString());
        }

        static string TempPath => Path.Combine(Application.StartupPath, TempKlasor);

        /// <summary>
        /// Walks one server folder against the local folder at the same level. Files are matched by
        /// name; a missing local file is downloaded straight into place, and a present one is
        /// compared by hash when it has one, otherwise by version, and left alone with neither.
        /// Subfolders are matched by name and recursed into.
        /// </summary>
        static void Kontrol(Klasor server, Klasor local)
        {
            var tempPath = Path.Combine(TempPath, server.Path);
            foreach (var item in server.Dosyalar)
            {
                Log?.Invoke(Path.Combine(server.Path, item.Adi), "Kontrol", "", "");
                // All three paths must resolve inside the application folder; an entry whose path
                // climbs out, e.g. through ..\, is logged and skipped.
                if (!UygulamaKlasorundeMi(tempPath)
                    || !UygulamaKlasorundeMi(Path.Combine(tempPath, item.Path))
                    || !UygulamaKlasorundeMi(Path.Combine(Application.StartupPath, item.Path)))
                {
                    Log?.Invoke(item.Path, "Kontrol", "Hata", "Geçersiz dosya yolu");
                    continue;
                }
                var lFile = local.Dosyalar.FirstOrDefault(x => x.Adi == item.Adi);
                // A new file is requested with any "elrenor\" segment removed from its path, but
                // written to the unchanged path under the startup folder.
                if (lFile == null)
                {
                    //sunucuda varda burada yok
                    DosyaIndir(Path.Combine(item.Path.Replace("elrenor\\", "")), Path.Combine(Application.StartupPath, item.Path));
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(lFile.Hash))
                    {
                        if (lFile.Hash != item.Hash)
                        {
                            var path = Path.Combine(item.Path);
                            var tempFile = Path.Combine(TempPath, item.Path);
                            var oldpath = Path.Combine(Application.StartupPath, item.Path);
                            var ext = Path.GetExtension(item.Path);
                            try
                            {
                                // A DLL whose name contains Elrenor.Guncelle is only downloaded
                                // into Temp, never copied over here; ProcessDir puts it in place
                                // from there, where files this program holds are handled.
                                if (ext == ".dll" && (Path.GetFileName(item.Path).Contains("Elrenor.Guncelle")))
                                {
                                    DosyaIndir(path, tempFile);
                                }
                                else if (DosyaIndir(path, tempFile))
                                {
                                    // The new file is staged in Temp first; the old one is replaced only from there.
                                    File.Copy(tempFile, oldpath, true);
                                    File.Delete(tempFile);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Reached when a step above throws, such as the copy over the old
                                // file; the file is fetched again into Temp and its swap handed to
                                // update.bat.
                                if (!Directory.Exists(tempPath)) Directory.CreateDirectory(tempPath);
                                if (DosyaIndir(path, tempFile)) CommandEkle(oldpath, tempFile);
                            }

                            // Set even when downloading or staging failed.
                            GuncellemeVar = true;
                        }

                    }
                    else if (!string.IsNullOrWhiteSpace(lFile.Vers))
                    {
                        // Versions are compared only for files whose hash came out empty, as when
                        // they could not be read.
                        if (lFile.Vers != item.Vers)
                        {
                            var path = Path.Combine(item.Path);
                            var tempFile = Path.Combine(TempPath, item.Path);
                            var oldpath = Path.Combine(Application.StartupPath, item.Path);
                            var ext = Path.GetExtension(item.Path);
                            try
                            {
                                if (ext == ".dll" && (Path.GetFileName(item.Path).Contains("Elrenor.Guncelle")))
                                {
                                    DosyaIndir(path, tempFile);
                                }
                                else if (DosyaIndir(path, tempFile))
                                {
                                    // The new file is staged in Temp first; the old one is replaced only from there.
                                    File.Copy(tempFile, oldpath, true);
                                    File.Delete(tempFile);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!Directory.Exists(tempPath)) Directory.CreateDirectory(tempPath);
                                if (DosyaIndir(path, tempFile)) CommandEkle(oldpath, tempFile);
                            }

                            GuncellemeVar = true;
                        }

                    }

                }
            }
            foreach (var item in server.Klasorler)
            {
                var localKlasor = local.Klasorler.FirstOrDefault(x => x.Adi == item.Adi);
                if (localKlasor != null)
                {
                    Kontrol(item, localKlasor);
                }
                else
                {
                    // An empty folder with the server's name and path makes every file below it
                    // count as missing and be downloaded.
                    Kontrol(item, new Klasor
                    {
                        Adi = item.Adi,
                        Path = item.Path,
                        Dosyalar = new List<DosyaBilgi>(),
                        Klasorler = new List<Klasor>()
                    });
                }
            }
        }

        /// <summary>
        /// Writes the server file at path to local, creating its folder first; returns true only
        /// when bytes arrived and were written. A local path outside the application folder is
        /// refused before any request, and FileMode.Create truncates an existing file.
        /// </summary>
        static bool DosyaIndir(string path, string local)
        {
            Log?.Invoke(local, "İndir", "", "");
            if (!UygulamaKlasorundeMi(local))
            {
                Log?.Invoke(local, "İndir", "Hata", "Geçersiz dosya yolu");
                return false;
            }
            var directory = Path.GetDirectoryName(local);
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            var dosya = GetDosya(new GetDosyaRequest
            {
                Program = program,
                Path = path
            });
            if (dosya != null)
            {
                try
                {
                    using (var fs = new FileStream(local, FileMode.Create))
                    {
                        fs.Write(dosya, 0, dosya.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Log?.Invoke(local, "İndir", "Hata", ex.Message);
                }

            }
            return false;
        }

        /// <summary>
        /// Joins with a forward slash, which Windows paths accept: C:\App and update.bat give
        /// C:\App/update.bat.
        /// </summary>
        static string MapPath(string path)
        {
            return Application.StartupPath + "/" + path;
        }

        /// <summary>
        /// Both sides are made absolute and the base gets a trailing separator, so with base
        /// C:\App, C:\App\Temp\a.dll passes while C:\App2\a.dll and C:\App\..\a.dll fail; the
        /// comparison ignores case.
        /// </summary>
        private static bool UygulamaKlasorundeMi(string path)
        {
            var baseDir = Path.GetFullPath(Application.StartupPath);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds a Klasor for basePath/path and every folder beneath it. Adi is the last path
        /// segment, empty for the root call, and Path stays relative, e.g. lib\x for C:\App\lib\x.
        /// </summary>
        static Klasor DirGetir(string basePath, string path)
        {
            Klasor klasor = new();

            klasor.Adi = Path.GetFileName(path);
            klasor.Path = path;
            klasor.Dosyalar = DosyaList(basePath, path);

            var dirs = Directory.GetDirectories(MapPath(Path.Combine(basePath, path)));
            foreach (var item in dirs)
            {
                var smallFolderName = Path.GetFileName(item);

                klasor.Klasorler.Add(DirGetir(basePath, Path.Combine(path, smallFolderName)));
            }
            return klasor;
        }

        /// <summary>
        /// Each file is read whole into memory and hashed; a file that cannot be opened keeps an
        /// empty hash, so Kontrol falls back to its version. Path is the folder path plus the name,
        /// relative to the startup folder, and Vers is the ProductVersion, which may be null for
        /// files without version data.
        /// </summary>
        static List<DosyaBilgi> DosyaList(string basePath, string path)
        {
            var dosyalar = new List<DosyaBilgi>();
            var files = new DirectoryInfo(MapPath(Path.Combine(basePath, path))).GetFiles();
            foreach (var s in files)
            {
                var hashString = string.Empty;
                try
                {
                    using (FileStream fileStream = s.OpenRead())
                    {
                        var bytes = new byte[fileStream.Length];
                        fileStream.Read(bytes, 0, bytes.Length);

                        hashString = HashString(md5.ComputeHash(bytes));
                    }
                }
                catch (IOException ex)
                {

                }
                catch (Exception ex)
                {
                }

                dosyalar.Add(new DosyaBilgi
                {
                    Path = Path.Combine(path, s.Name),
                    Adi = s.Name,
                    Boyut = s.Length,
                    Vers = FileVersionInfo.GetVersionInfo(s.FullName).ProductVersion,
                    Hash = hashString
                });
            }
            return dosyalar;
        }
        /// <summary>
        /// Lists a folder given relative to the startup folder with a leading backslash removed;
        /// here Path holds the folder path, not the file's.
        /// </summary>
        List<DosyaBilgi> DosyaList(string path)
        {
            path = path.StartsWith("\\") ? path.Substring(1) : path;

            var directoryPath = Path.Combine(Application.StartupPath, path);

            var dosyalar = new List<DosyaBilgi>();
            var files = new DirectoryInfo(directoryPath).GetFiles();
            foreach (var s in files)
            {
                var hashString = string.Empty;
                try
                {
                    using (FileStream fileStream = s.OpenRead())
                    {
                        var bytes = new byte[fileStream.Length];
                        fileStream.Read(bytes, 0, bytes.Length);

                        hashString = HashString(md5.ComputeHash(bytes));
                    }
                }
                catch (IOException ex)
                {

                }
                catch (Exception ex)
                {
                }

                dosyalar.Add(new DosyaBilgi
                {
                    Path = path,
                    Adi = s.Name,
                    Boyut = s.Length,
                    Vers = FileVersionInfo.GetVersionInfo(s.FullName).ProductVersion,
                    Hash = hashString
                });
            }
            return dosyalar;
        }
        /// <summary>
        /// One MD5 instance shared by all hashing in this class.
        /// </summary>
        static MD5 md5 = MD5.Create();

        /// <summary>
        /// Two lowercase hex digits per byte, e.g. 0x0A becomes "0a", so a 16-byte MD5 digest gives
        /// 32 characters.
        /// </summary>
        static string HashString(byte[] array)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in array)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
