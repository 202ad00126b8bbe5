/*
 * Wraps the book service's REST API in static methods that share one RestSharp client and one
 * cached bearer token. Login stores the token and credentials. Every other call builds its request
 * through GetRequest, which adds that token, then posts and returns the service's Result<T>.
 * Exceptions are turned into a failed Result carrying the error text, except in XSLTIndir, which
 * lets them reach the caller.
 */
using ElreNor.Common;
using System;
using System.Collections.Generic;
using System.Net;

namespace QualeNo.Services
{
    public class DefterService
    {

        /// <summary>
        /// Cached bearer token: Login sets it, and the getter falls back to Service.Token only
        /// while it is still null.
        /// </summary>
        private static string token;
        public static string Token
        {
            get
            {
                if (token == null)
                    token = Service.Token;
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// UserName and Password are set only by a successful Login.
        /// </summary>
        public static string UserName { get; set; }
        public static string Password { get; set; }
        /// <summary>
        /// A single client is shared by every call and rooted at DefaultValues.ServiceUrl, so the
        /// paths below are relative to it.
        /// </summary>
        public static RestSharp.RestClient Client { get; set; } = new RestSharp.RestClient(DefaultValues.ServiceUrl);

        /// <summary>
        /// Attaches the current Token as a Bearer Authorization header, so any call made before a
        /// token exists sends whatever the getter falls back to.
        /// </summary>
        private static RestSharp.RestRequest GetRequest(string path)
        {
            RestSharp.RestRequest request = new RestSharp.RestRequest(path, RestSharp.Method.Get);
            request.AddHeader("Authorization", "Bearer " + Token);
            return request;
        }

        /// <summary>
        /// On HTTP 200 the credentials are remembered, and the body with its double quotes stripped
        /// becomes both Token and Data: a body of "abc" in quotes yields abc. Any other status
        /// returns Success false with the raw body and the client's error message. An exception
        /// returns Success false with its message in both Message and Errors.
        /// </summary>
        public static Result<string> Login(string username, string password)
        {
            RestSharp.RestRequest request = new RestSharp.RestRequest("/values/token", RestSharp.Method.Get);
            request.AddJsonBody(new GalviNix.Common.TokenRequest() { username = username, password = password });
            

            
            try
            {
                var response = Client.Post(request);
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    UserName = username;
                    Password = password;

                    Token = response.Content.Replace("\"", "");
                    return new Result<string>()
                    {
                        Success = true,
                        Data = response.Content.Replace("\"", "")
                    };
                }
                else
                {
                    return new Result<string>()
                    {
                        Success = false,
                        Data = response.Content,
                        Message = response.ErrorMessage
                    };
                }
            }
            catch (Exception ex)
            {
                return new Result<string>()
                {
                    Message = ex.Message,
                    Errors = new List<string>() { ex.Message },
                    Success = false
                };


            }
        }

        /// <summary>
        /// Sends the mukellef and the file together as one JSON object with mukellef and
        /// DefterDosya properties.
        /// </summary>
        public static Result<int> DefterGonder(GalviNix.Common.Mukellef mukellef, GalviNix.Common.DefterDosya defterDosya)
        {
            try
            {
                var request = GetRequest("/Defter/DefterSakla");
                request.AddJsonBody(new
                {
                    mukellef,
                    DefterDosya = defterDosya
                });

                return Client.Post<Result<int>>(request);
                
            }
            catch (Exception ex)
            {
                // This catch pattern repeats in every call below. It builds a failed Result whose
                // Message carries the inner exception's message when there is one, and otherwise
                // the exception's own message.
                var result = new Result<int>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }

        /// <summary>
        /// vkn, yil and ay go as request parameters rather than in a JSON body; DefterSil and
        /// SaklamaDurumGuncelle send the same three.
        /// </summary>
        public static Result<List<GalviNix.Common.DefterDosya>> DefterListele(string vkn, string yil, string ay)
        {
            try
            {
                var request = GetRequest("/Defter/DefterListele");
                request.AddParameter("vkn", vkn);
                request.AddParameter("yil", yil);
                request.AddParameter("ay", ay);

                return Client.Post<Result<List<GalviNix.Common.DefterDosya>>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<List<GalviNix.Common.DefterDosya>>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }

        /// <summary>
        /// SaklananListeForm.DefterIndir writes the returned Dosya as Base64 content, naming the
        /// file from DosyaAdi and DosyaFormat.
        /// </summary>
        public static Result<GalviNix.Common.DefterDosya> DefterGetir(int id)
        {
            try
            {
                var request = GetRequest("/Defter/DefterGetir");
                request.AddParameter("dosyaId", id);


                return Client.Post<Result<GalviNix.Common.DefterDosya>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<GalviNix.Common.DefterDosya>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }

        public static Result<bool> DefterSil(string vkn, string yil, string ay)
        {
            try
            {
                var request = GetRequest("/Defter/DefterSil");
                request.AddParameter("vkn", vkn);
                request.AddParameter("yil", yil);
                request.AddParameter("ay", ay);

                return Client.Post<Result<bool>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<bool>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }
        public static Result<bool> SaklamaDurumGuncelle(string vkn, string yil, string ay)
        {
            try
            {
                var request = GetRequest("/Defter/SaklamaDurumGuncelle");
                request.AddParameter("vkn", vkn);
                request.AddParameter("yil", yil);
                request.AddParameter("ay", ay);

                return Client.Post<Result<bool>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<bool>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }

        /// <summary>
        /// This method, GibQueueLogKaydet and DefterDosyaGuncelle each post the given object
        /// unchanged as the JSON body.
        /// </summary>
        public static Result<bool> GibFileStatusKaydet(ElreNor.Common.Datum datum)
        {
            try
            {
                var request = GetRequest("/Defter/GibFileStatusKaydet");
                request.AddJsonBody(datum);

                return Client.Post<Result<bool>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<bool>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }

        public static Result<bool> GibQueueLogKaydet(ElreNor.Common.Queuelog queuelog)
        {
            try
            {
                var request = GetRequest("/Defter/GibQueueLogKaydet");
                request.AddJsonBody(queuelog);

                return Client.Post<Result<bool>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<bool>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }

        public static Result<bool> DefterDosyaGuncelle(ElreNor.Common.DefterDosyaGuncelleRequest dd)
        {
            try
            {
                var request = GetRequest("/Defter/DefterDosyaGuncelle");
                request.AddJsonBody(dd);

                return Client.Post<Result<bool>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<bool>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Supplies the tree that SaklananListeForm.Listele binds to its grid; the form sees a
        /// failure only as Success false.
        /// </summary>
        public static Result<DefterHiyerarsiResponse> DefterHiyerarsi(DefterHiyerarsiRequest dd)
        {
            try
            {
                var request = GetRequest("/Defter/DefterHiyerarsi");
                request.AddJsonBody(dd);
                return Client.Post<Result<DefterHiyerarsiResponse>>(request);

            }
            catch (Exception ex)
            {
                var result = new Result<DefterHiyerarsiResponse>();
                result.Success = false;
                result.Message = "Servis Çağırma Hatası! " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                return result;
            }
        }


        /// <summary>
        /// Downloads the text at s synchronously, without the bearer token and without the
        /// try/catch the other calls use.
        /// </summary>
        internal static string XSLTIndir(string s)
        {
            using (var client = new WebClient())
            {

                return client.DownloadString(s);
            }
        }
    }
}
