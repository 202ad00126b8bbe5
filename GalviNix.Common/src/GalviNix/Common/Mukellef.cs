/*
 * Plain mutable record for one Mukellef, linked to a Musavir through MusavirId, with name and
 * contact fields, approval and portal flags, WS fields and a Kontor balance.
 */
namespace GalviNix.Common
{
    public class Mukellef
    {
        public int Id { get; set; }
        public int MusavirId { get; set; }
        public string FirmaAdi { get; set; }
        public string Adi { get; set; }
        public string Soyadi { get; set; }
        public string VKN { get; set; }
        public string Telefon { get; set; }

        public bool Onaylandi { get; set; }
        public bool PortalAcildi { get; set; } = false;
        public bool PortaliVardi { get; set; } = false;
        public int? DurumId { get; set; }
        public string WSKullanici { get; set; }
        public string WSParola { get; set; }
        /// <summary>
        /// Starts at 0, so Kontor reads zero until set; the property stores any value, negatives
        /// included.
        /// </summary>
        private decimal _Kontor = 0;
        public decimal Kontor  { get =>_Kontor; set => _Kontor=value; }
        public string EMail{ get; set; }

    }
}
