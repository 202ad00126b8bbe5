/*
 * Wraps a remote portal API and an auto-updater. The Service half works only after Login: Login
 * stores a bearer token, GetRequest adds it to every later request, and each call returns the
 * server's Result<T> or turns an exception into a failed Result. The period methods instead build
 * a HizliBilisimProvider from a Mukellef's VKN and WS credentials to read, create, open and close
 * ledger periods. UpdateService builds a Klasor tree of the local startup folder, compares it with
 * the server's tree by MD5 hash or product version, and downloads changed files. Files it cannot
 * replace at once get lines in a shared batch builder.
 */
using DevExpress.XtraGrid.Columns;
using GalviNix.Common;
using GalviNix.HizliService;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using static GalviNix.HizliService.FisicalYearSaveRequest;

namespace QualeNo.Services
{
    /// <summary>
    /// Holds all of its state in static members, so the token, credentials and cached roles are
    /// shared by every caller in the process.
    /// </summary>
    class Service
    {
        public static string UserName { get; set; }
        public static string Password { get; set; }
        private static string token;
        public static string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        private static string roles;
        /// <summary>
        /// The base address comes from the ELRENOR_PORTAL_URL environment variable when set,
        /// otherwise from a fixed default; it is read once, when the class is first used.
        /// </summary>
        public static RestClient Client { get; set; } = new RestClient(Environment.GetEnvironmentVariable("ELRENOR_PORTAL_URL") ?? "https://portal.example/api");

        /// <summary>
        /// Filled only by a successful Login, from the login response; it stays null until then.
        /// </summary>
        public static List<Bayi> BayiZinciri { get; set; }

        /// <summary>
        /// The header is built from Token at the time of the call, so a request made before Login
        /// carries just "Bearer " with no token after it.
        /// </summary>
        private static RestRequest GetRequest(string path)
        {
            RestRequest Request = new RestRequest(path, Method.Get);
            Request.AddHeader("Authorization", "Bearer " + Token);
            return Request;
        }
        /// <summary>
        /// No exception handling here, so network or parse failures reach the caller.
        /// </summary>
        public static string GetPublicIP()
        {
            string urlAddress = "http://checkip.dyndns.org";
            WebRequest req = WebRequest.Create(urlAddress);
            using WebResponse resp = req.GetResponse();
            using StreamReader sr = new StreamReader(resp.GetResponseStream());
            string response = sr.ReadToEnd().Trim();
            return response.Split(':')[1].Substring(1).Split('<')[0];
        }
        /// <summary>
        /// Sends the user name, the password and the running assembly's file version. The request
        /// is built with Method.Get but sent through Client.Post. Only a successful reply changes
        /// the static state; a failed reply is returned unchanged.
        /// </summary>
        public static Result<ElreNor.Common.LoginResponse> Login(string username, string password)
        {
            RestRequest Request = new RestRequest("/values/token3", Method.Get);
            Request.AddJsonBody(new TokenRequest()
            {
                username = username,
                password = password,
                version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion
            });
            try
            {
                var sonuc = Client.Post<Result<ElreNor.Common.LoginResponse>>(Request);
                if (sonuc.Success)
                {
                    UserName = username;
                    Password = password;
                    // Strips every double quote from the token, so a server value of "\"abc\""
                    // becomes abc before GetRequest puts it in the Authorization header.
                    Token = sonuc.Data.Token.Replace("\"", "");

                    BayiZinciri = sonuc.Data.BayiZinciri;
                    return sonuc;
                }
                else
                {
                    return sonuc;
                }
            }
            catch (Exception e)
            {
                // Exceptions become a failed Result carrying the message in both Message and
                // Errors, so callers never see a throw from Login.
                return new Result<ElreNor.Common.LoginResponse>()
                {
                    Message = e.Message,
                    Errors=new List<string>() { e.Message},
                    Success=false
                };
            }
        }

        /// <summary>
        /// Set once a roles request has completed without throwing, so later reads of Roles use the
        /// cached value and make no new call.
        /// </summary>
        static bool roleget = false;
        /// <summary>
        /// Loads roles lazily on the first get. A server-side failure caches an empty string. An
        /// exception leaves roleget false and roles unchanged (null at first), so the next get
        /// tries again.
        /// </summary>
        public static string Roles
        {
            get
            {
                if (!roleget)
                {
                    try
                    {
                        RestRequest Request = GetRequest("/values/GetRoles");
                        var sonuc = Client.Get<Result<string>>(Request);
                        if (sonuc.Success)
                        {
                            roles = sonuc.Data;
                        }
                        else
                        {
                            roles = string.Empty;
                        }

                        roleget = true;
                    }
                    catch (Exception ex)
                    {

                    }
                }
                return roles;
            }
            set
            {
                // Writing roles here does not set roleget, so a value set before the first get is
                // replaced when that get fetches from the server.
                roles = value;
            }
        }
        /// <summary>
        /// Posts without a body; the server is expected to work out the user from the bearer token.
        /// </summary>
        public static Result<List<Mukellef>> Mukellefler()
        {
            try
            {
                RestRequest Request = GetRequest("/values/GetMukellefList");
                return Client.Post<Result<List<Mukellef>>>(Request);
            }
            catch (Exception ex)
            {
                // The same failure shape is used by most methods below: the message starts with
                // "Servis Çağırma Hatası!" and uses the inner exception's text when there is one.
                return new Result<List<Mukellef>>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<List<MukellefSaklamaView>> MukelleflerDonem(int yil, int ay)
        {
            try
            {
                // A zero year or month returns Success false with no Message and makes no network
                // call, so callers can't tell it apart from a server failure by text.
                if (yil == 0 || ay == 0) return new Result<List<MukellefSaklamaView>>()
                {
                    Success = false,
                };
                RestRequest Request = GetRequest("/values/GetMukellefListWithDonem");
                // Year and month go in the query string here, while MukellefSaklama sends the same
                // two values as a JSON body.
                Request.AddParameter("yil", yil, ParameterType.QueryString);
                Request.AddParameter("ay", ay, ParameterType.QueryString);

                return Client.Post<Result<List<MukellefSaklamaView>>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<List<MukellefSaklamaView>>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<List<MukellefSaklamaView>> MukellefSaklama(int yil, int ay)
        {
            try
            {
                RestRequest Request = GetRequest("/values/GetSaklamaDurum");


                // Builds the body text by hand; for yil 2024 and ay 3 it produces
                // {'yil':'2024','ay':'3'}, with single-quoted keys and both numbers as strings.
                Request.AddJsonBody($"{{'yil':'{yil}','ay':'{ay}'}}");
                return Client.Post<Result<List<MukellefSaklamaView>>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<List<MukellefSaklamaView>>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<List<MukellefSozlesmeView>> MukellefSozlesmeList()
        {
            try
            {
                RestRequest Request = GetRequest("/values/GetMukellefSozlesmeList");
                return Client.Post<Result<List<MukellefSozlesmeView>>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<List<MukellefSozlesmeView>>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<Musavir> MusavirGetir()
        {
            try
            {
                RestRequest Request = GetRequest("/values/GetMusavir");
                Request.AddJsonBody($"{{'a':1}}");
                return Client.Post<Result<Musavir>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<Musavir>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<bool> MukellefEkle(Mukellef mukellef)
        {
            try
            {
                RestRequest Request = GetRequest("/values/AddMukellef");
                Request.AddJsonBody(mukellef);
                // The null-conditional means a Client set to null gives the caller a null Result
                // rather than an exception; the same holds in the other add, update and remove
                // methods.
                return Client?.Post<Result<bool>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<bool>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<bool> MukellefGuncelle(Mukellef mukellef)
        {
            try
            {
                RestRequest Request = GetRequest("/values/UpdateMukellef");
                Request.AddJsonBody(mukellef);
                return Client?.Post<Result<bool>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<bool>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<bool> MusavirGuncelle(Musavir kayit)
        {
            try
            {
                RestRequest Request = GetRequest("/values/UpdateMusavir");
                Request.AddJsonBody(kayit);
                return Client?.Post<Result<bool>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<bool>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<bool> MukellefSil(Mukellef mukellef)
        {
            try
            {
                RestRequest Request = GetRequest("/values/RemoveMukellef");
                Request.AddJsonBody(mukellef);
                return Client?.Post<Result<bool>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<bool>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        public static Result<Mukellef> MukellefKontorKontrol(int id)
        {
            try
            {
                // The id is put straight into the path's query string rather than added as a
                // RestSharp parameter.
                RestRequest Request = GetRequest($"/values/MukellefKontorKontrol?id={id}");
                return Client?.Post<Result<Mukellef>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<Mukellef>()
                {
                    Success = false,
                    Message = "Servis Çağırma Hatası! " + ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        /// <summary>
        /// Calls the ledger provider directly, not the portal, using the taxpayer's own WS
        /// credentials. It returns the first period whose start and end both parse and contain
        /// tarih, with both ends inclusive. If no period matches, it returns Success true with Data
        /// null.
        /// </summary>
        public static Result<ReadFisicalYear> MukellefDonemKontrol(Mukellef mukellef,DateTime tarih)
        {
            var entegrator = new HizliBilisimProvider();



            entegrator.VKN = mukellef.VKN;
            entegrator.UserName = mukellef.WSKullanici;
            entegrator.Password = mukellef.WSParola;

            var donemler = entegrator.DefterDonemleriOku();

            ReadFisicalYear hizliDonem = null;
            if (donemler.IsSucceded)
            {
                foreach (var donem in donemler.Donemler)
                {
                    var baslangic = donem.FiscalYearStart.ToDateTime();
                    var bitis = donem.FiscalYearEnd.ToDateTime();
                    // The comparison includes time of day, so a tarih after midnight on the last
                    // day matches only if bitis also carries a later time.
                    if (baslangic.HasValue && bitis.HasValue && baslangic <= tarih && bitis >= tarih)
                    {
                        hizliDonem=donem; break;
                    }
                }
                return new Result<ReadFisicalYear>()
                {
                    Success = true,
                    Data= hizliDonem
                };
            }
            else
            {
                // Only a failed period read is reported as failure; exceptions from the provider
                // are not caught here and reach the caller.
                return new Result<ReadFisicalYear>()
                {
                    Success = false,
                    Message = "Dönemler Kontrol Edilemedi :" + donemler.Message
                };
            }
        }
        public static Result<bool> DonemOlustur(Mukellef mukellef, DateTime donemBaslama, DateTime donemBitis)
        {

            // A null taxpayer is the only input checked before the provider is built.
            if (mukellef == null) return new Result<bool>()
            {
                Success= false,
                Message="Mükellef Yoktu"
            };
            var entegrator = new HizliBilisimProvider();
            entegrator.VKN = mukellef.VKN;
            entegrator.UserName = mukellef.WSKullanici;
            entegrator.Password = mukellef.WSParola;


            // Dates are sent as yyyy-MM-dd text, for example 2024-01-01 to 2024-12-31, always as a
            // normal, non-agent period.
            var sonuc = entegrator.DefterDonemOlustur(new FisicalYearSaveRequest()
            {
                FiscalYearEnd = donemBitis.ToString("yyyy-MM-dd"),
                FiscalYearStart = donemBaslama.ToString("yyyy-MM-dd"),
                IsAgent = false,
                PeriodTypeId = PeriodTypes.Normal
            });

            if (sonuc.IsSucceeded)
            {
                return new Result<bool>()
                {
                    Success = true,
                    Data = true
                };
            }
            else
            {
                return new Result<bool>()
                {
                    Success = false,
                    Data = false,
                    Message = "Dönem Oluşturulamadı :" + sonuc.Message
                };
            }
        }
        /// <summary>
        /// Unlike most portal calls above, this one has no try/catch, so transport exceptions reach
        /// the caller.
        /// </summary>
        public static Result<bool> SaklamaKaydet(Saklama saklama)
        {
            RestRequest Request = GetRequest("/values/SaklamaKaydet");
            Request.AddJsonBody(saklama);
            return Client?.Post<Result<bool>>(Request);
        }

        /// <summary>
        /// Closes every active period one at a time through DonemKapat and stops at the first close
        /// whose Data is false. Periods closed before that point stay closed. The period read
        /// happens before the try block, so exceptions from it are not caught.
        /// </summary>
        public static Result<bool> DonemleriKapat(Mukellef mukellef)
        {
            var entegrator = new HizliBilisimProvider();
            entegrator.VKN = mukellef.VKN;
            entegrator.UserName = mukellef.WSKullanici;
            entegrator.Password = mukellef.WSParola;
            var donemler = entegrator.DefterDonemleriOku();
            try
            {
                foreach (var item in donemler.Donemler)
                {
                    
                    if (item.IsActive)
                    {
                        Result<bool> sonuc = DonemKapat(mukellef,item.FiscalYearId.ToString());
                        // Checks Data rather than Success because DonemKapat reports Success true
                        // whenever the provider answered, even if the close itself failed.
                        if (!sonuc.Data) return new Result<bool>()
                        {
                            Success = false,
                            Data = false,
                            Message = "Dönem Kapatılamadı :" + sonuc.Message
                        };
                    }
                }
                return new Result<bool>()
                {
                    Success = true,
                    Data = true
                };
            }
            catch (Exception ex)
            {
                return new Result<bool>()
                {
                    Data = false,
                    Success = false,
                    Message = (ex.InnerException != null) ? ex.InnerException.Message : ex.Message

                };
            }

        }
        /// <summary>
        /// Finds the period covering donem through MukellefDonemKontrol, then opens it by its
        /// FiscalYearId with a separate provider instance built from the same credentials.
        /// </summary>
        public static Result<bool> DonemAc(Mukellef mukellef, DateTime donem)
        {
            var entegrator = new HizliBilisimProvider();
            entegrator.VKN = mukellef.VKN;
            entegrator.UserName = mukellef.WSKullanici;
            entegrator.Password = mukellef.WSParola;
            var kontrol = MukellefDonemKontrol(mukellef, donem);
            // When no period covers the date, MukellefDonemKontrol returns Success true with Data
            // null and no Message, so this path reports "Dönem Bulunamadı".
            if (!kontrol.Success || kontrol.Data == null) return new Result<bool>()
            {
                Success = false,
                Data = false,
                Message = kontrol.Message ?? "Dönem Bulunamadı"
            };
            var sonuc = entegrator.DefterDonemAc(kontrol.Data.FiscalYearId.ToString());
            if (sonuc.IsSucceeded)
            {
                return new Result<bool>()
                {
                    Success = true,
                    Data = true
                };
            }
            else
            {
                return new Result<bool>()
                {
                    Success = false,
                    Data = false,
                    Message = "Dönem Açılamadı :" + sonuc.Message
                };
            }
        }
        public static Result<bool> DonemBul(Mukellef mukellef, DateTime donem)
        {



            return null;
        }

        /// <summary>
        /// Success means only that the provider returned a response; whether the period was
        /// actually closed is in Data, copied from IsSucceeded.
        /// </summary>
        public static Result<bool> DonemKapat(Mukellef mukellef,string id)
        {
            var entegrator = new HizliBilisimProvider();
            entegrator.VKN = mukellef.VKN;
            entegrator.UserName = mukellef.WSKullanici;
            entegrator.Password = mukellef.WSParola;
            DefterResponse sonuc = entegrator.DefterDonemKapat(id);

            if (sonuc != null)
            {
                return new Result<bool>()
                {
                    Success = true,
                    Data = sonuc.IsSucceeded,
                    Message = sonuc.Message
                };
            }
            else
                return new Result<bool>()
                {

                    Success = false,
                    Data = false
                };
        }
    }
    /// <summary>
    /// Keeps its own client and static state apart from Service; its requests carry no
    /// Authorization header.
    /// </summary>
    internal class UpdateService
    {
        public UpdateService()
        {
           
        }
        public static string UserName { get; set; }
        public static string Password { get; set; }
        /// <summary>
        /// Sent as the Program value in every update check and file download.
        /// </summary>
        private const string program = "elrenor";
        private static string token;
        public static string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        public static RestClient Client { get; set; } = new RestClient(Environment.GetEnvironmentVariable("ELRENOR_PORTAL_URL") ?? "https://portal.example/api");

        /// <summary>
        /// Every update request is a GET; the JSON bodies added by callers travel with it.
        /// </summary>
        private static RestRequest GetRequest(string path)
        {
            return new RestRequest(path, Method.Get);
        }
        /// <summary>
        /// Returns the server's file tree for the program; failures use the exception message with
        /// no prefix.
        /// </summary>
        public static Result<Klasor> GuncellemeDenetle(GuncellemeDenetleRequest req)
        {
            try
            {
                RestRequest Request = GetRequest("/updates/GuncellemeDenetle");
                Request.AddJsonBody(req);
                return Client.Get<Result<Klasor>>(Request);
            }
            catch (Exception ex)
            {
                return new Result<Klasor>()
                {
                    Success = false,
                    Message = ((ex.InnerException != null) ? ex.InnerException.Message : ex.Message)
                };
            }
        }
        /// <summary>
        /// Has no exception handling, so failures reach the caller.
        /// </summary>
        public static Result<DosyaBilgi> GetDosyaBilgi(GetDosyaRequest req)
        {
            RestRequest Request = GetRequest("/updates/GetDosyaBilgi");
            Request.AddJsonBody(req);
            return Client.Get<Result<DosyaBilgi>>(Request);
        }
        /// <summary>
        /// Returns the raw file bytes. DosyaIndir treats a null result as a failed download.
        /// </summary>
        public static byte[] GetDosya(GetDosyaRequest req)
        {

            RestRequest Request = GetRequest("/updates/GetDosya");
            Request.AddJsonBody(req);
            return Client.DownloadData(Request);
        }
        public static byte[] GetDosyaZip(GetDosyaRequest req)
        {
            RestRequest Request = GetRequest("/updates/GetDosyaZip");
            Request.AddJsonBody(req);
            return Client.DownloadData(Request);
        }
        public static byte[] GetDirZip(GetDosyaRequest req)
        {

            RestRequest Request = GetRequest("/updates/Getdirzip");
            Request.AddJsonBody(req);
            return Client.DownloadData(Request);
        }
        /// <summary>
        /// Batch lines collected across the whole process: Guncelle appends the header on each
        /// call, and CommandEkle appends lines for files that could not be swapped in place.
        /// </summary>
        private static StringBuilder command = new StringBuilder();
        /// <summary>
        /// Set to true by Kontrol for any file that differs from the server copy; Guncelle reads it
        /// afterwards to decide whether to start the updater on exit.
        /// </summary>
        public static bool GuncellemeVar = false;
        /// <summary>
        /// Has no await, so it runs to the end on the calling thread. It removes a leftover
        /// update.bat, scans the local tree and asks the server for its tree. It then compares the
        /// two and, if anything changed, starts the updater executable when the main form closes.
        /// </summary>
        public static async void Guncelle()
        {
            command.AppendLine("@echo off");
            command.AppendLine("rem Güncelleme Başlıyor");
            command.AppendLine("timeout /t 5 /nobreak > NUL");
            try
            {
                // Errors while deleting the old batch file are ignored so the update check still
                // runs.
                if (File.Exists(MapPath(BatName))) File.Delete(MapPath(BatName));
            }
            catch (Exception ex)
            {
            }
            GuncellemeVar = false;
            // Empty base and relative paths make the startup folder itself the root of the local
            // tree, with an empty Path and Adi.
            var res = DirGetir("", "");
            var gunRes = GuncellemeDenetle(new GuncellemeDenetleRequest()
            {
                Program = program
            });
            // If the server check fails, the method returns with GuncellemeVar false and no
            // handler attached.
            if (!gunRes.Success) return;
            Kontrol(gunRes.Data, res);
            // Each call that finds changes adds another FormClosing handler. The updater is
            // started from the startup folder with the arguments "change true".
            if (GuncellemeVar) AnaForm.Current.FormClosing += new FormClosingEventHandler((a, b) =>
            {
                System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "Elrenor.Guncelle.exe"), "change true");
            });
        }
        /// <summary>
        /// For sil C:\App\a.dll and koy C:\App\Temp\a.dll it appends del "C:\App\a.dll" and move
        /// "C:\App\Temp\a.dll" "C:\App". The moved file keeps its temp name, so it replaces the old
        /// one only when the names match.
        /// </summary>
        private static void CommandEkle(string sil, string koy)
        {
            command.AppendLine($"rem {Path.GetFileName(sil)} dosyası Değiştiriliyor");
            command.AppendLine($"del \"{sil}\"");
            command.AppendLine($"move \"{koy}\" \"{Path.GetDirectoryName(sil)}\"");
        }
        private const string BatName = "update.bat";
        private const string TempKlasor = "Temp";
        /// <summary>
        /// Downloaded replacements are staged here, under the startup folder, before they overwrite
        /// the files in use.
        /// </summary>
        private static string TempPath
        {
            get
            {
                return Path.Combine(Application.StartupPath, TempKlasor);
            }
        }
        /// <summary>
        /// Walks the server tree recursively against the local tree, matching files and subfolders
        /// by name (Adi) within the same folder. Missing files are downloaded straight into place.
        /// A changed file is staged in Temp: a .dll other than an Elrenor.Guncelle one stays there,
        /// and any other file is copied over at once. If any step throws, the file is downloaded
        /// again and batch lines are queued for it.
        /// </summary>
        private static void Kontrol(Klasor server, Klasor local)
        {
         var tempPath = Path.Combine(TempPath,  server.Path);
            foreach (var item in server.Dosyalar)
            {
                // Skips any server entry whose path resolves outside the startup folder, either
                // directly or under this folder's temp path, for example one that is absolute or
                // climbs with "..".
                if (!UygulamaIcinde(Path.Combine(Application.StartupPath, item.Path)) || !UygulamaIcinde(Path.Combine(tempPath, item.Path))) continue;
                DosyaBilgi dosyabilgi = local.Dosyalar.FirstOrDefault(x => x.Adi == item.Adi);
                // A file missing locally is downloaded straight into place. Its server path has
                // "elrenor\" removed, while changed files below use item.Path as it is.
                if (dosyabilgi == null) DosyaIndir(Path.Combine(item.Path.Replace("elrenor\\","")), Path.Combine(Application.StartupPath, item.Path));
                else
                {
                    // The hash is compared first. The version is compared only when the local hash
                    // is empty, for example when reading the file failed. If both are empty, the
                    // file is left alone.
                    if (!string.IsNullOrWhiteSpace(dosyabilgi.Hash))
                    {
                        if (dosyabilgi.Hash != item.Hash)
                        {
                            var path = Path.Combine(item.Path);
                            var tempFile = Path.Combine(TempPath, item.Path);
                            var oldpath = Path.Combine(Application.StartupPath, item.Path);
                            var ext = Path.GetExtension(item.Path);
                            try
                            {
                                // For an ordinary .dll the new copy is only downloaded into Temp
                                // and not copied over here; Elrenor.Guncelle files and files of
                                // other types are copied over the current file at once.
                                if (ext == ".dll" && !Path.GetFileName(item.Path).Contains("Elrenor.Guncelle"))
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
                                // Reached when the copy throws, for example because the target is
                                // locked. The Temp folder is created, the file is fetched again
                                // and the swap is queued in the batch lines.
                                if (!Directory.Exists(tempPath)) Directory.CreateDirectory(tempPath);
                                DosyaIndir(path, tempFile);
                                CommandEkle(oldpath, tempFile);
                            }
                            // Set even when the download returned false, because it marks a
                            // detected difference rather than a successful replacement.
                            GuncellemeVar = true;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(dosyabilgi.Vers))
                    {
                        if (dosyabilgi.Vers != item.Vers)
                        {
                            var path = Path.Combine(item.Path);
                            var tempFile = Path.Combine(TempPath, item.Path);
                            var oldpath = Path.Combine(Application.StartupPath, item.Path);
                            var ext = Path.GetExtension(item.Path);
                            try
                            {
                                if (ext == ".dll" && !Path.GetFileName(item.Path).Contains("Elrenor.Guncelle"))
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
                                DosyaIndir(path, tempFile);
                                CommandEkle(oldpath, tempFile);
                            }
                            GuncellemeVar = true;
                        }
                    }
                }
            }
            // A server folder with no local match is compared against an empty Klasor, so every
            // file in it counts as missing and is downloaded.
            foreach (var item in server.Klasorler)
            {
                var localKlasor = local.Klasorler.FirstOrDefault(x => x.Adi == item.Adi);
                if (localKlasor != null)
                {
                    Kontrol(item, localKlasor);
                }
                else
                {
                    Kontrol(item, new Klasor()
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
        /// Refuses any target outside the startup folder and creates missing parent folders. It
        /// returns true only after the bytes are written. FileMode.Create truncates an existing
        /// file. Write errors are swallowed and give false, while exceptions from GetDosya itself
        /// reach the caller.
        /// </summary>
        private static bool DosyaIndir(string path, string local)
        {
            if (!UygulamaIcinde(local)) return false;
            string directory = Path.GetDirectoryName(local);
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            var dosya = GetDosya(new GetDosyaRequest()
            {
                Program = program,
                Path = path
            });
            if (dosya != null)
            {
                try
                {
                    using (FileStream fs = new FileStream(local, FileMode.Create))
                    {
                        fs.Write(dosya, 0, dosya.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        /// <summary>
        /// Joins with "/", so StartupPath C:\App and update.bat give C:\App/update.bat, which
        /// Windows path APIs accept; an empty path gives the folder itself plus "/".
        /// </summary>
        private static string MapPath(string path) => Application.StartupPath + "/" + path;
        /// <summary>
        /// Both paths are made absolute before comparing, so ".." segments are resolved first. The
        /// trailing separator means C:\App2\x is not treated as inside C:\App. The comparison
        /// ignores case.
        /// </summary>
        private static bool UygulamaIcinde(string path)
        {
            string baseDir = Path.GetFullPath(Application.StartupPath);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString())) baseDir += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Builds a Klasor for path, relative to the startup folder, and recurses into every
        /// subdirectory. Each child's Path is the parent path plus the child's name, so the Path
        /// values stay relative and match the server's.
        /// </summary>
        private static Klasor DirGetir(string basePath, string path)
        {
            Klasor klasor = new Klasor();
            klasor.Adi = Path.GetFileName(path);
            klasor.Path = path;
            klasor.Dosyalar = DosyaList(basePath, path);
            foreach (var item in Directory.GetDirectories(MapPath(Path.Combine(basePath, path))))
            {
                klasor.Klasorler.Add(DirGetir(basePath, Path.Combine(path, Path.GetFileName(item))));
            }
            return klasor;
        }
        /// <summary>
        /// One hasher shared by both DosyaList overloads.
        /// </summary>
        static MD5 md5 = MD5.Create();
        /// <summary>
        /// Reads each file fully into memory and hashes it with MD5. If the file can't be read,
        /// Hash stays empty so Kontrol falls back to the version. Path is stored as folder path
        /// plus file name, matching the server entries.
        /// </summary>
        private static List<DosyaBilgi> DosyaList(string basePath, string path)
        {
            List<DosyaBilgi> dosyalar = new List<DosyaBilgi>();
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(MapPath(Path.Combine(basePath, path)));
            foreach (System.IO.FileInfo fi in dir.GetFiles())
            {
                string Hash = "";
                try
                {
                    using (FileStream fileStream = fi.OpenRead())
                    {
                        byte[] b = new byte[fileStream.Length];
                        fileStream.Read(b, 0, b.Length);
                        Hash = HashString(md5.ComputeHash(b));
                    }
                }
                catch (IOException ex)
                {
                }
                catch (Exception ex)
                {
                }

                dosyalar.Add(new DosyaBilgi()
                {
                    Path = Path.Combine(path, fi.Name),
                    Adi = fi.Name,
                    Boyut = fi.Length,
                    Vers = FileVersionInfo.GetVersionInfo(fi.FullName).ProductVersion,
                    Hash = Hash
                });
            }
            return dosyalar;
        }
        /// <summary>
        /// Unlike the static overload, this one strips one leading backslash, resolves against the
        /// startup folder and stores the folder path, not folder plus file name, in each entry's
        /// Path.
        /// </summary>
        private List<DosyaBilgi> DosyaList(string path)
        {
            path = path.StartsWith("\\") ? path.Substring(1) : path;
            string directoryPath = Path.Combine(Application.StartupPath, path);
            List<DosyaBilgi> dosyalar = new List<DosyaBilgi>();
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(directoryPath);
            foreach (System.IO.FileInfo fi in dir.GetFiles())
            {
                string Hash = "";
                try
                {
                    using (FileStream fileStream = fi.OpenRead())
                    {
                        byte[] b = new byte[fileStream.Length];
                        fileStream.Read(b, 0, b.Length);
                        Hash = HashString(md5.ComputeHash(b));
                    }
                }
                catch (IOException ex)
                {
                }
                catch (Exception ex)
                {
                }

                dosyalar.Add(new DosyaBilgi()
                {
                    Path = path,
                    Adi = fi.Name,
                    Boyut = fi.Length,
                    Vers = FileVersionInfo.GetVersionInfo(fi.FullName).ProductVersion,
                    Hash = Hash
                });
            }
            return dosyalar;
        }
        /// <summary>
        /// Writes each byte as two lowercase hex digits, so 0x0A becomes "0a" and a 16-byte MD5
        /// digest becomes a 32-character string.
        /// </summary>
        private static string HashString(byte[] array)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in array)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// A node in the folder tree used on both sides of the update comparison.
    /// </summary>
    public class Klasor
    {
        /// <summary>
        /// Both lists start empty so DirGetir can add to Klasorler directly and Kontrol can iterate
        /// without null checks.
        /// </summary>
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
    /// <summary>
    /// One file entry; Kontrol matches entries by Adi and compares Hash first, then Vers.
    /// </summary>
    public class DosyaBilgi
    {
        public string Path { get; set; }
        public string Adi { get; set; }
        public string Vers { get; set; }
        public long Boyut { get; set; }
        public string Hash { get; set; }
    }
    public class GuncellemeDenetleRequest
    {
        public string ClientId { get; set; }
        public string Program { get; set; }
        /// <summary>
        /// Defaults to local time at construction.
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
    /// Response envelope used for both the portal calls and the update check; within this code
    /// Errors is filled only by Login's exception path.
    /// </summary>
    public class Result<T>
    {
        public T Data { get; set; }
        public bool Success { get; set; }
        public List<string> Errors { get; set; }
        public string Message { get; set; }
    }
}
