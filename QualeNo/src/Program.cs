using QualeNo.Services;

namespace QualeNo
{
    static class Program
    {
        /// <summary>
        /// Signs in, checks for updates and runs the main window. With -a (the Run entry that
        /// Ayarlar.AddToStartup writes) the saved credentials are used without asking.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!GirisYap(args.Contains("-a"))) return;
            var anaForm = new AnaForm();
            UpdateService.Guncelle();
            Application.Run(anaForm);
        }

        /// <summary>
        /// Asks the user name and password until Service.Login accepts them; false when a dialog
        /// is cancelled. A saved password that can't be decrypted is asked for.
        /// </summary>
        static bool GirisYap(bool otomatik)
        {
            string kullaniciAdi = Ayarlar.Ayar[DefaultValues.KullaniciAdiKey];
            string parola = null;
            if (otomatik)
            {
                try { parola = Ayarlar.Decrypt(Ayarlar.Ayar[DefaultValues.ParolaKey]); }
                catch (Exception) { }
            }
            while (true)
            {
                if (kullaniciAdi == null || parola == null)
                {
                    kullaniciAdi = InputForm.Dialog("Giriş Yapınız", "Kullanıcı Adı", "Tamam", kullaniciAdi ?? "");
                    if (kullaniciAdi == null) return false;
                    parola = InputForm.Dialog("Giriş Yapınız", "Parola", "Giriş", "");
                    if (parola == null) return false;
                }
                var sonuc = Service.Login(kullaniciAdi, parola);
                if (sonuc.Success) return true;
                MessageBox.Show(sonuc.Message);
                parola = null;
            }
        }
    }
}
