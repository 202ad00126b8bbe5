using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using QualeNo.Services;
using RestSharp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the tests share: the sign-in against the stand-in server that test.sh starts, and a
    /// way to answer the message boxes that the forms show.
    /// </summary>
    static class Ortak
    {
        static bool girildi;

        public static void GirisYap()
        {
            if (girildi) return;
            var sonuc = Service.Login("musavir", "1234");
            Assert.True(sonuc.Success, sonuc.Message);
            girildi = true;
        }

        /// <summary>
        /// Runs the action and closes each dialog that it opens (answering Yes/OK), giving back the
        /// texts of those dialogs; a dialog for which doldur answers true is left open that time.
        /// </summary>
        public static List<string> Diyaloglarla(Action action, Func<Form, bool> doldur = null)
        {
            var metinler = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (doldur?.Invoke(form) == true) continue;
                    var alan = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    metinler.Add((string)alan?.GetValue(form) ?? form.Text);
                    form.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return metinler;
        }

        /// <summary>
        /// Waits up to 30 seconds until kosul holds, answering the window messages meanwhile unless
        /// the windows run on a thread of their own.
        /// </summary>
        public static void Bekle(Func<bool> kosul, bool mesajlar = true)
        {
            for (var son = DateTime.Now.AddSeconds(30); !kosul() && DateTime.Now < son; Thread.Sleep(50))
                if (mesajlar) Application.DoEvents();
            Assert.True(kosul());
        }

        /// <summary>
        /// A client of the stand-in server at adres whose file downloads (updates/GetDosya) fail, as
        /// when the update server can't send a file it lists.
        /// </summary>
        public static RestClient IndirmesizIstemci(string adres) =>
            new RestClient(new RestClientOptions(adres) { ConfigureMessageHandler = h => new IndirmeYok(h) });

        sealed class IndirmeYok : DelegatingHandler
        {
            public IndirmeYok(HttpMessageHandler h) : base(h) { }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage istek, CancellationToken iptal) =>
                istek.RequestUri.AbsolutePath.EndsWith("/GetDosya")
                    ? Task.FromResult(new HttpResponseMessage(HttpStatusCode.InternalServerError))
                    : base.SendAsync(istek, iptal);
        }

        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Under Mono, Application.StartupPath is the folder of the command line's first item (the
        /// test host's); this points it at a fresh folder of the test's until disposed. The folder
        /// lies under one named Temp, as a program may be installed.
        /// </summary>
        public sealed class ProgramKlasoru : IDisposable
        {
            readonly string[] eskiArgs = Environment.GetCommandLineArgs();
            public readonly string Yol = Path.Combine(Path.GetTempPath(), "Temp", "program-" + Guid.NewGuid().ToString("N"));

            public ProgramKlasoru(string exe)
            {
                Directory.CreateDirectory(Yol);
                var args = (string[])eskiArgs.Clone();
                args[0] = Path.Combine(Yol, exe);
                mono_runtime_set_main_args(args.Length, args);
                Assert.Equal(Yol, Application.StartupPath);
            }

            public void Dispose()
            {
                mono_runtime_set_main_args(eskiArgs.Length, eskiArgs);
                Directory.Delete(Yol, true);
            }
        }
    }
}
