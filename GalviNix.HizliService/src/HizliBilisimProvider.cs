/*
 * Synchronous HTTP client for a remote REST service, plus the request and response shapes it
 * serializes with Newtonsoft.Json. Each client method builds a URL from the URL property and adds
 * the UserName, Password and VKN properties as Username, Password and Identifier headers. It then
 * sends a GET or POST, reads the whole body as text and deserializes it into a response class. Any
 * exception is caught and turned into a response object carrying a failure flag and message, so
 * callers inspect flags rather than catch. The instance keeps no connection; its only shared state
 * is those four properties, read afresh on every call, and MBYukle is a preset call into
 * KontorYukle.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace GalviNix.HizliService
{
    /// <summary>
    /// Holds no per-request state, so one instance can serve any sequence of calls. Changing a
    /// property affects only the calls made after the change.
    /// </summary>
    public class HizliBilisimProvider
    {
        /// <summary>
        /// Read from the HIZLI_URL environment variable once, when the instance is created. Each
        /// method appends a path that begins with a slash, so a value ending in a slash yields a
        /// double slash in every request URL.
        /// </summary>
        public string URL { get; set; } = Environment.GetEnvironmentVariable("HIZLI_URL") ?? "https://econnect.hizliteknoloji.com.tr"; //Can be changed
        /// <summary>
        /// Sent verbatim in the Username header of every request. No method here encodes or checks
        /// it.
        /// </summary>
        public string UserName { get; set; } = "YOUR_USERNAME";
        public string Password { get; set; } = "YOUR_PASSWORD";
        /// <summary>
        /// Goes into the Identifier header on every call. It is separate from the vkn argument that
        /// some methods put in the query string, and the two may differ.
        /// </summary>
        public string VKN { get; set; } = "0000000000";

        /// <summary>
        /// GET with no Timeout set, so HttpWebRequest's default of 100 seconds applies rather than
        /// the 10 minutes used by most other methods. A body that parses to null is returned as
        /// null, not as a failure object.
        /// </summary>
        public KontorSorguResponse KalanKontorSorgula(string vkn, birimTuru birim)
        {
            try
            {
                // birim is cast to int, so the query carries the enum's numeric value, not its
                // name. vkn is inserted without URL encoding and must already be URL-safe.
                string url = URL + $"/HizliApi/RestApi/KalanKontorSorgula?vkn_tckn={vkn}&birimTuru={(int)birim}";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);

                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                // The reader is disposed at scope end by the using declaration. The explicit Close
                // below only releases it before the return.
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                string result = streamReader.ReadToEnd();

                // IsSucceeded and Message are set only if the body has fields with those names,
                // matched case-insensitively by default. Otherwise IsSucceeded stays false even on
                // a normal reply.
                KontorSorguResponse Kontor = JsonConvert.DeserializeObject<KontorSorguResponse>(result);
                streamReader.Close();
                return Kontor;
            }
            catch (Exception ex)
            {
                // GetResponse throws WebException for 4xx and 5xx statuses too. Such replies land
                // here, the server's error body is not read, and only ex.Message is kept.
                KontorSorguResponse sonuc = new KontorSorguResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (UpdateUserWS): " + ex.Message;

                return sonuc;
            }

        }
        /// <summary>
        /// GET of one process by id. With edefterGetir true, the server is asked to include its
        /// ledger entries in the reply.
        /// </summary>
        public DefterSorguResponse DefterDurumOku(string id, bool edefterGetir = false)
        {
            try
            {
                // bool.ToString gives "True" or "False", so ToLower turns it into the lowercase
                // "true" or "false" that JSON-style query values use.
                string url = URL + $"/HizliApi/HizliDefter/ProcessReadById?processId={id}&loadEdefters={edefterGetir.ToString().ToLower()}";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                // 600000 ms is 10 minutes and covers GetResponse. Reading the body is governed
                // separately by ReadWriteTimeout, which is left at its default of 300 seconds.
                httpWebRequest.Timeout = 600000;

                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                string result = streamReader.ReadToEnd();

                DefterSorguResponse durum = JsonConvert.DeserializeObject<DefterSorguResponse>(result);
                streamReader.Close();
                return durum;
            }
            catch (Exception ex)
            {
                DefterSorguResponse sonuc = new DefterSorguResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;

                return sonuc;
            }
        }
        /// <summary>
        /// POSTs the request as JSON. Unlike the other methods, failure is reported through hata
        /// and hataMesaji rather than IsSucceeded and Message, so callers must check those fields.
        /// </summary>
        public MusteriOlusturResponse MusteriOlustur(MusteriOlusturRequest inputDocument)
        {
            try
            {
                string url = URL + "/HizliApi/RestApi/MusteriOlustur";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                // Properties are written under their C# names, since nothing here renames them.
                // Unset strings and lists go out as JSON null, and unset ints and bools as 0 and
                // false.
                string json = JsonConvert.SerializeObject(inputDocument);
                httpWebRequest.Timeout = 600000;
                // UTF-8 bytes are counted instead of string length because non-ASCII letters take
                // more than one byte. For example, a 10-character name containing two Turkish
                // letters such as ş and ğ is 12 bytes, and using json.Length would truncate the
                // body.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                // ContentLength and all headers must be set before GetRequestStream, because they
                // cannot be changed once the request stream is opened.
                httpWebRequest.ContentLength = bytes.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(bytes, 0, bytes.Length);
                // The body must be fully written and the stream closed before GetResponse.
                // Otherwise the request is not complete and GetResponse fails.
                stream.Close();
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());

                var userResult = JsonConvert.DeserializeObject<MusteriOlusturResponse>(streamReader.ReadToEnd());
                streamReader.Close();
                return userResult;
            }
            catch (Exception ex)
            {
                MusteriOlusturResponse sonuc = new MusteriOlusturResponse();
                sonuc.hata = true;
                sonuc.hataMesaji = new List<string>() { "eConnect: Web Api Hatası (MusteriOlustur): " + ex.Message };
                return sonuc;
            }
        }
        /// <summary>
        /// Same POST pattern as MusteriOlustur, sent to UpdateUserWs. The headers still use this
        /// instance's UserName and Password, and the method never updates those properties from
        /// req. If the change targets this instance's own credentials, the caller must update the
        /// properties for later calls.
        /// </summary>
        public UpdateUserWSResponse SifreDegistir(UpdateUserWSRequest req)
        {
            try
            {
                string url = URL + "/HizliApi/RestApi/UpdateUserWs";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                string json = JsonConvert.SerializeObject(req);
                httpWebRequest.Timeout = 600000;
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                httpWebRequest.ContentLength = bytes.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                // The whole body is read into data before parsing, so it is available in a
                // debugger. It is not returned on failure.
                var userResult = JsonConvert.DeserializeObject<UpdateUserWSResponse>(data);
                streamReader.Close();
                return userResult;
            }
            catch (Exception ex)
            {
                UpdateUserWSResponse sonuc = new UpdateUserWSResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (UpdateUserWS): " + ex.Message;
                return sonuc;
            }
        }
        /// <summary>
        /// POST of a credit-loading request. The reply's Data is typed object, so Newtonsoft fills
        /// it with a JObject, JArray or primitive, depending on the JSON.
        /// </summary>
        public WSResponse KontorYukle(KontorYukleRequest req)
        {
            try
            {
                string url = URL + "/HizliApi/RestApi/KontorYukle";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                string json = JsonConvert.SerializeObject(req);
                httpWebRequest.Timeout = 600000;
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                httpWebRequest.ContentLength = bytes.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<WSResponse>(data);
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                WSResponse sonuc = new WSResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (UpdateUserWS): " + ex.Message;
                return sonuc;
            }
        }
        /// <summary>
        /// Preset purchase of adet units of the AlanBoyutu unit type, paid in one cash installment.
        /// For example, MBYukle(v, 500) sends birimMiktari 500 and taksitSayisi 1.
        /// sonKullanimTarihi, faturaNo and birimFiyat stay null or 0. Any failure comes back
        /// through KontorYukle's catch.
        /// </summary>
        public WSResponse MBYukle(string vkn,int adet)
        {
            return KontorYukle(new KontorYukleRequest()
            {
                vkn_tckn = vkn,
                birimTuru = birimTuru.AlanBoyutu,
                islemTuru = islemTuru.Satinalma,
                krediTuru = new Kredituru()
                {
                    baslangicTarihi = DateTime.Now.ToString("yyyy-MM-dd"),
                    birimMiktari = adet,
                    odemeTuru = odemeTuru.Pesin,
                    taksitSayisi = 1
                }

            });
        }
        /// <summary>
        /// POSTs a new process to ProcessCreate. Whatever the server returns is parsed into
        /// SendDefterResponse unchanged, with no flags forced on success.
        /// </summary>
        public SendDefterResponse DefterGonder(SendDefterRequest inputDocument)
        {
            try
            {
                string url = URL + "/HizliApi/HizliDefter/ProcessCreate";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                string json = JsonConvert.SerializeObject(inputDocument);
                httpWebRequest.Timeout = 600000;
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                httpWebRequest.ContentLength = bytes.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<SendDefterResponse>(data);
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                SendDefterResponse sonuc = new SendDefterResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;

                return sonuc;
            }
        }
        /// <summary>
        /// POST with the id in the query string and no body written. The id is always echoed back
        /// in Data, on success and on failure, so a caller deleting several processes can match
        /// each result to its id.
        /// </summary>
        public DefterResponse DefterSil(string id)
        {
            try
            {
                string url = URL + $"/HizliApi/HizliDefter/ProcessDelete?processId={id}";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);

                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Timeout = 600000;

                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<DefterResponse>(data);
                // Overwrites whatever Data the server sent. If the body parses to null, this
                // assignment throws NullReferenceException, and the catch returns a failure that
                // still carries the id.
                result.Data = id;
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                DefterResponse sonuc = new DefterResponse();
                sonuc.IsSucceeded = false;
                sonuc.Data = id;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;

                return sonuc;
            }
        }
        /// <summary>
        /// GET of one item id within a process. contentType is inserted into the query unencoded,
        /// so values containing characters such as '+' or '&amp;' must be escaped by the caller.
        /// </summary>
        public DefterDownloadResponse DefterDownload(string id, string processId, string contentType)
        {
            try
            {
                string url = URL + $"/HizliApi/HizliDefter/Download/{id}?processId={processId}&contentType={contentType}";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Timeout = 600000;
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<DefterDownloadResponse>(data);
                // Id comes from the argument, not from the body, matching the catch branch so
                // every returned object identifies the requested item.
                result.Id = id;
                // Any IsSucceeded value in the body is overwritten here, while Message from the
                // body is kept as is.
                result.IsSucceeded = true;
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                DefterDownloadResponse sonuc = new DefterDownloadResponse();
                sonuc.IsSucceeded = false;
                sonuc.Id = id;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;


                return sonuc;
            }
        }
        /// <summary>
        /// Whole-process download. The catch branch also leaves Id unset, so a caller can tell
        /// which process failed only from its own processId.
        /// </summary>
        public DefterDownloadResponse DefterTumuDownload(string processId)
        {
            try
            {
                // Downloads the whole process at once. Unlike DefterDownload, the result's Id is
                // left as the server returned it.
                string url = URL + "/HizliApi/HizliDefter/ProcessDownload/?processId=" + processId;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Timeout = 600000;
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<DefterDownloadResponse>(data);
                // As in DefterDownload, success is forced on a parsed body. Only an exception,
                // including a null parse result, yields IsSucceeded false.
                result.IsSucceeded = true;
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                DefterDownloadResponse sonuc = new DefterDownloadResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;

                return sonuc;
            }
        }
        /// <summary>
        /// GET of all fiscal years, with no secretKey header, unlike the four fiscal-year methods
        /// below. The body must be a JSON array. "[]" yields an empty Donemler with IsSucceded
        /// true, and "null" yields a null Donemler, also with IsSucceded true.
        /// </summary>
        public ReadFisicalYearResponse DefterDonemleriOku()
        {
            // Declared outside the try so the catch can return the raw body. If the reply is a
            // JSON object, such as an error object, deserializing it as a list throws, and that
            // object's text becomes Message.
            string str = string.Empty;
            try
            {
                string url = URL + "/HizliApi/HizliDefter/readFiscalYear";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Timeout = 600000;
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                 str = streamReader.ReadToEnd();

                var result = JsonConvert.DeserializeObject<List<ReadFisicalYear>>(str);
                streamReader.Close();
              
                return new ReadFisicalYearResponse() { Donemler = result, IsSucceded = true };
            }
            catch (Exception)
            {
                // The exception itself is discarded. If the request fails before the body is read,
                // str is still empty, so Message carries no reason at all.
                return new ReadFisicalYearResponse() { IsSucceded = false, Message = str };
            }
        }

        /// <summary>
        /// POSTs a new fiscal year. Along with the three credential headers it sends a fixed
        /// secretKey header, as do DefterDonemAc, DefterDonemKapat and DefterDonemSil.
        /// </summary>
        public DefterResponse DefterDonemOlustur(FisicalYearSaveRequest inputDocument)
        {
            try
            {
                string url = URL + "/HizliApi/HizliDefter/fiscalYearSave";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Headers.Add("secretKey", "YOUR_SECRET_KEY");
                string json = JsonConvert.SerializeObject(inputDocument);
                httpWebRequest.Timeout = 600000;
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                httpWebRequest.ContentLength = bytes.Length;
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<DefterResponse>(data);
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                DefterResponse sonuc = new DefterResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;

                return sonuc;
            }
        }
        /// <summary>
        /// POST with the id in the query and no body or Timeout. The 100-second HttpWebRequest
        /// default applies, as in DefterDonemKapat and DefterDonemSil.
        /// </summary>
        public DefterResponse DefterDonemAc(string fiscalYearID)
        {
            try
            {
                string url = URL + "/HizliApi/HizliDefter/fiscalYearOpen?fiscalYearId=" + fiscalYearID;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Headers.Add("secretKey", "YOUR_SECRET_KEY");
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                // The server's DefterResponse is returned unchanged. Unlike DefterSil, Data is not
                // filled with the fiscal-year id.
                var result = JsonConvert.DeserializeObject<DefterResponse>(data);
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                DefterResponse sonuc = new DefterResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;
                return sonuc;
            }
        }
        /// <summary>
        /// Same request shape as DefterDonemAc, sent to fiscalYearClose. It differs only in the
        /// endpoint path.
        /// </summary>
        public DefterResponse DefterDonemKapat(string fiscalYearID)
        {
            try
            {
                string url = URL + "/HizliApi/HizliDefter/fiscalYearClose?fiscalYearId=" + fiscalYearID;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Headers.Add("secretKey", "YOUR_SECRET_KEY");
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<DefterResponse>(data);
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                DefterResponse sonuc = new DefterResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;
                return sonuc;
            }
        }
        /// <summary>
        /// Same request shape as DefterDonemAc, sent to fiscalYearDelete. As with the other
        /// fiscal-year calls, a parse result of null is returned as null.
        /// </summary>
        public DefterResponse DefterDonemSil(string fiscalYearID)
        {
            try
            {
                string url = URL + "/HizliApi/HizliDefter/fiscalYearDelete?fiscalYearId=" + fiscalYearID;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Username", UserName);
                httpWebRequest.Headers.Add("Password", Password);
                httpWebRequest.Headers.Add("Identifier", VKN);
                httpWebRequest.Headers.Add("secretKey", "YOUR_SECRET_KEY");
                using HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using var streamReader = new StreamReader(httpResponse.GetResponseStream());
                var data = streamReader.ReadToEnd();
                var result = JsonConvert.DeserializeObject<DefterResponse>(data);
                streamReader.Close();
                return result;
            }
            catch (Exception ex)
            {
                DefterResponse sonuc = new DefterResponse();
                sonuc.IsSucceeded = false;
                sonuc.Message = "eConnect: Web Api Hatası (SendInvoice): " + ex.Message;
                return sonuc;
            }
        }

    }

    /// <summary>
    /// Body of KontorYukle. MBYukle fills all four properties.
    /// </summary>
    public class KontorYukleRequest
    {
        public string vkn_tckn { get; set; }
        public birimTuru birimTuru { get; set; }
        public Kredituru krediTuru { get; set; }
        public islemTuru islemTuru { get; set; }
    }

    /// <summary>
    /// Dates are strings and must be in the form the server expects. MBYukle writes baslangicTarihi
    /// as yyyy-MM-dd from the local clock.
    /// </summary>
    public class Kredituru
    {
        public odemeTuru odemeTuru { get; set; }
        public int taksitSayisi { get; set; }
        public int birimMiktari { get; set; }
        public string baslangicTarihi { get; set; }
        public string sonKullanimTarihi { get; set; }
        public string faturaNo { get; set; }
        public int birimFiyat { get; set; }
    }

    /// <summary>
    /// Filled from the KalanKontorSorgula reply. On failure, the client also creates one itself
    /// with only IsSucceeded false and Message set, leaving the other members null.
    /// </summary>
    public class KontorSorguResponse
    {
        /// <summary>
        /// Kept as a string exactly as the server sent it. It is not parsed into a number here.
        /// </summary>
        public string kalanKontor { get; set; }
        public Musteribilgileri musteriBilgileri { get; set; }
        public Sonucverisi sonucVerisi { get; set; }
        public bool IsSucceeded { get; set; }
        public string Message { get; set; }

    }

    public class Musteribilgileri
    {
        public string VergiNoTCKimlikNo { get; set; }
        public string FirmaAdi { get; set; }
        public string Adi { get; set; }
        public string Soyadi { get; set; }
    }

    /// <summary>
    /// Decimal totals. Any field missing from the reply stays 0, so a 0 cannot be told apart from
    /// an absent value.
    /// </summary>
    public class Sonucverisi
    {
        public decimal toplamFaturaAdedi { get; set; }
        public decimal toplamAlanBoyutu { get; set; }
        public decimal harcananGelenFaturaMiktari { get; set; }
        public decimal harcananGidenFaturaMiktari { get; set; }
        public decimal harcananEArsivFaturaMiktari { get; set; }
        public decimal harcananAlanMiktari { get; set; }
    }

    /// <summary>
    /// Reply of MusteriOlustur. On a caught exception, the client sets hata true and puts a single
    /// message in hataMesaji. Musteri stays null in that case.
    /// </summary>
    public class MusteriOlusturResponse
    {
        public bool hata { get; set; }
        public List<string> hataMesaji { get; set; }
        public MusteriOlusturRequest Musteri { get; set; }
    }
    /// <summary>
    /// Reply of SifreDegistir. Only these two fields are read from the body.
    /// </summary>
    public class UpdateUserWSResponse
    {
        public bool IsSucceeded { get; set; }
        public string Message { get; set; }
    }
    public class WSResponse
    {
        /// <summary>
        /// Typed object, so its runtime type depends on the JSON: JObject for an object, JArray for
        /// an array, or a primitive value.
        /// </summary>
        public object Data { get; set; }
        public bool IsSucceeded { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// Body of SifreDegistir. It names the account by tax id together with the new web-service user
    /// name and password.
    /// </summary>
    public class UpdateUserWSRequest
    {
        public string VergiNoTCKimlikNo { get; set; }
        public string WS_KullaniciAdi { get; set; }
        public string WS_Sifre { get; set; }
    }
    /// <summary>
    /// Flat input that the MusteriOlusturRequest constructor maps onto the nested request. It is
    /// not sent to the server itself.
    /// </summary>
    public class MusteriOlusturShort
    {
        public string VKN { get; set; }
        public string FirmaAdi { get; set; }
        public string Sehir { get; set; }
        public string MuhasebeciVKN { get; set; }	
        public string MuhasebeciAdi { get; set; }	
        public string MuhasebeciSoyadi { get; set; }	
        public string MuhasebeciTel { get; set; }	
        public string MuhasebeciEPosta { get; set; }	
        public string BayiVergiDairesiSehir { get; set; }
        public string BayiVergiDairesi { get; set; }
        public string KaydedenVKN { get; set; }
        public string KaydedenAdi { get; set; }
        public string KaydedenSoyadi { get; set; }
        public string KaydedenTel { get; set; }
        public string KaydedenEMail { get; set; }     
        public string MusavirSehir { get; set; }
        public string MusavirIlce { get; set; }
        public string Adi { get; set; }
        public string Soyadi { get; set; }
        public string WSKullanici { get; set; }
        public string WSSifre { get; set; }
    }
    /// <summary>
    /// Body of MusteriOlustur, and also the type of MusteriOlusturResponse.Musteri.
    /// </summary>
    public class MusteriOlusturRequest
    {
        /// <summary>
        /// For the deserializer, which reads the service's reply (MusteriOlusturResponse.Musteri)
        /// into an empty instance.
        /// </summary>
        public MusteriOlusturRequest() { }
        /// <summary>
        /// Maps the flat input. m.VKN fills both kullaniciAdi and vknTckn. Null-valued name parts
        /// concatenate as empty strings, so a null Soyadi gives musteriAdi as Adi followed by a
        /// trailing space. krediListesi, etiketListesi, kepAdresi, mersisNo and ticaretOdasi stay
        /// null, and AktifPasif is false.
        /// </summary>
        public MusteriOlusturRequest(MusteriOlusturShort m)
        {
            this.kurumTuru = kurumTuru.OZEL;
            this.kullaniciAdi = m.VKN;
            // Joined with a single space, so the name stays readable when both parts are set. No
            // trimming is done when a part is empty.
            this.musteriAdi = m.Adi + " " + m.Soyadi;
            this.unvan = m.FirmaAdi;
            this.sehir = m.Sehir;
            this.ad = m.Adi;
            this.soyad = m.Soyadi;
            this.ticaretSicilNo = "000";
            this.vknTckn = m.VKN;
            this.vergiDairesiIl = m.BayiVergiDairesiSehir;
            this.vergiDairesi = m.BayiVergiDairesi;
            this.kurumsalEposta = m.KaydedenEMail;
            this.kaydedenAd = m.KaydedenAdi;
            this.kaydedenSoyad = m.KaydedenSoyadi;
            this.kaydedenTel = m.KaydedenTel;
            this.bayiVknTckn = m.KaydedenVKN;
            // The accountant fields fill the whole responsible-person block, and their name pair
            // also fills musteriTemsilcisi below.
            this.sorumluTckn = m.MuhasebeciVKN;
            this.sorumluAd = m.MuhasebeciAdi;
            this.sorumluSoyad = m.MuhasebeciSoyadi;
            this.sorumluEPosta = m.MuhasebeciEPosta;
            this.sorumluCepTel = m.MuhasebeciTel;
            this.musteriTemsilcisi = m.MuhasebeciAdi + " " + m.MuhasebeciSoyadi;
            this.BayiMi = false;
            this.KullaniciMailGonder = false;

            // Exactly one contract, with one service entry of type E_DEFTER_YUKLEME at price 0. It
            // runs from today for one year by the local clock, both dates formatted yyyy-MM-dd.
            // AddYears maps a leap day to the 28th of February of the next year. imzaTarihi and
            // FesihTarihi stay at DateTime.MinValue.
            this.sozlesmeListesi = new List<Sozlesmelistesi>() { new Sozlesmelistesi
            {
                referansId = 0,
                hizmetListesi = new List<Hizmetlistesi> { new Hizmetlistesi(){ referansId= 0 , etiketListesi = new List<Etiketlistesi>(), hizmetTuru = hizmetTuru.E_DEFTER_YUKLEME, fiyat = 0}},
                sozlesmeBaslangicTarihi = DateTime.Today.ToString("yyyy-MM-dd"),
                sozlesmeBitisTarihi= DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"),
                tarifeTuru = tarifeTuru.KONTORLU,
                otomatikYenilenme = true
            } };
            // Exactly one branch, marked MerkezMi true. Its city and district come from
            // MusavirSehir and MusavirIlce, and its phone and e-mail come from the accountant's
            // fields. The remaining address parts are fixed literals or left null.
            this.subeListesi = new List<Subelistesi>() { new Subelistesi
            {
                referansId= 0,
                MerkezMi = true,
                subeAdi = "Merkez Sube",
                subeKisaAdi = "Merkez",
                ulke = "Turkiye",
                sehirAdi = m.MusavirSehir,
                ilceAdi = m.MusavirIlce,
                telefon = m.MuhasebeciTel,
                caddeAdi = "Merkez",
                eposta = m.MuhasebeciEPosta,
                webSitesi = "www.site.com"
            } };
        }
        /// <summary>
        /// The constructor leaves this null, so a request built from MusteriOlusturShort carries no
        /// credit entries.
        /// </summary>
        public List<Kredilistesi> krediListesi { get; set; }
        public string kullaniciAdi { get; set; }
        public kurumTuru kurumTuru { get; set; }
        public string musteriAdi { get; set; }
        public string sehir { get; set; }
        public string sorumluAd { get; set; }
        public string sorumluCepTel { get; set; }
        public string sorumluEPosta { get; set; }
        public string sorumluSoyad { get; set; }
        public string sorumluTckn { get; set; }
        public string ad { get; set; }
        public string soyad { get; set; }
        public List<Sozlesmelistesi> sozlesmeListesi { get; set; }
        public List<Subelistesi> subeListesi { get; set; }
        public string ticaretOdasi { get; set; }
        public string ticaretSicilNo { get; set; }
        public string unvan { get; set; }
        public string vergiDairesi { get; set; }
        public string vknTckn { get; set; }
        public string bayiVknTckn { get; set; }
        public string kaydedenAd { get; set; }
        public string kaydedenSoyad { get; set; }
        public string kaydedenTel { get; set; }
        public string musteriTemsilcisi { get; set; }
        public string kurumsalEposta { get; set; }
        public string vergiDairesiIl { get; set; }
        public string kepAdresi { get; set; }
        public string mersisNo { get; set; }
        /// <summary>
        /// Not set by the constructor, so it is sent as false unless the caller sets it.
        /// </summary>
        public bool AktifPasif { get; set; }
        public bool BayiMi { get; set; }
        public int BayiOdemeYuzde { get; set; }
        public int FirmaId { get; set; }
        public int referansId { get; set; }
        public bool KullaniciMailGonder { get; set; }
        public List<Etiketlistesi> etiketListesi { get; set; } 
    }
    /// <summary>
    /// One credit entry for krediListesi. It uses KontorKredituru rather than the Kredituru that
    /// KontorYukleRequest uses.
    /// </summary>
    public class Kredilistesi
    {
        public birimTuru birimTuru { get; set; }
        public islemTuru islemTuru { get; set; }
        public KontorKredituru krediTuru { get; set; }
    }

    /// <summary>
    /// Unlike Kredituru, it has a fiyat field instead of birimFiyat and has no date fields.
    /// </summary>
    public class KontorKredituru
    {
        public int birimMiktari { get; set; }
        public string  faturaNo { get; set; }
        public int fiyat { get; set; }
        public odemeTuru odemeTuru { get; set; }
        public int taksitSayisi { get; set; }
    }

    /// <summary>
    /// imzaTarihi and FesihTarihi are non-nullable DateTime values. They are serialized as
    /// DateTime.MinValue when unset, not omitted.
    /// </summary>
    public class Sozlesmelistesi
    {
        public int referansId { get; set; }
        public List<Hizmetlistesi> hizmetListesi { get; set; }
        public string sozlesmeBaslangicTarihi { get; set; }
        public string sozlesmeBitisTarihi { get; set; }
        public tarifeTuru tarifeTuru { get; set; }
        public DateTime imzaTarihi { get; set; }
        public int imzaDurum { get; set; }
        public bool otomatikYenilenme { get; set; }
        public DateTime FesihTarihi { get; set; }
    }

    /// <summary>
    /// iptalTarihi is a string, unlike the DateTime dates in Sozlesmelistesi, so it goes out as
    /// null when unset.
    /// </summary>
    public class Hizmetlistesi
    {
        public List<Etiketlistesi> etiketListesi { get; set; }
        public hizmetTuru hizmetTuru { get; set; }
        public int referansId { get; set; }
        public string iptalTarihi { get; set; }
        public int fiyat { get; set; }
        public string aciklama { get; set; }
    }

    /// <summary>
    /// Carries its own kurumTuru and hizmetTuru. The constructor only ever passes empty lists of
    /// these.
    /// </summary>
    public class Etiketlistesi
    {
        public int referansId { get; set; }
        public string etiket { get; set; }
        public etiketTuru etiketTuru { get; set; }
        public string DurumAciklamasi { get; set; }
        public string IslemDurumu { get; set; }
        public string IslemTuru { get; set; }
        public kurumTuru kurumTuru { get; set; }
        public hizmetTuru hizmetTuru { get; set; }
    }

    /// <summary>
    /// Branch record. Strings the constructor does not set go out as null, and taniticiList stays
    /// null.
    /// </summary>
    public class Subelistesi
    {
        public string binaAdi { get; set; }
        public string binaNo { get; set; }
        public string caddeAdi { get; set; }
        public string eposta { get; set; }
        public string fax { get; set; }
        public string ilceAdi { get; set; }
        public string kapiNo { get; set; }
        public string postaKodu { get; set; }
        public string sehirAdi { get; set; }
        public string subeAdi { get; set; }
        public string telefon { get; set; }
        public string webSitesi { get; set; }
        public string ulke { get; set; }
        public string efaturaGbEtiket { get; set; }
        public string efaturaPkEtiket { get; set; }
        public string eirsaliyeGbEtiket { get; set; }
        public string eirsaliyePkEtiket { get; set; }
        public List<Taniticilist> taniticiList { get; set; }
        public string subeKisaAdi { get; set; }
        public bool ResmiSube { get; set; }
        public bool MerkezMi { get; set; }
        public int FirmaId { get; set; }
        public int referansId { get; set; }
        /// <summary>
        /// An int, so an unset branch code is sent as 0 rather than null.
        /// </summary>
        public int subeKodu { get; set; }
    }

}
