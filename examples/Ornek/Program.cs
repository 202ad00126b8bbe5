// Example: a taxpayer's ledger package sent to the e-ledger integrator through GalviNix.HizliService.
// Creates the fiscal year, sends the package, then reads its state twice and prints its files.
using System.IO.Compression;
using GalviNix.Common;
using GalviNix.HizliService;

// The provider acts for this VKN with the taxpayer's web-service user.
var mukellef = new Mukellef { VKN = "1234567890", WSKullanici = "ege.ws", WSParola = "ws1234" };
var provider = new HizliBilisimProvider { VKN = mukellef.VKN, UserName = mukellef.WSKullanici, Password = mukellef.WSParola };
int yil = DateTime.Today.Year;

// The fiscal year covers the current calendar year; a failure is only printed and the run goes on.
var donem = provider.DefterDonemOlustur(new FisicalYearSaveRequest
{
    FiscalYearStart = $"{yil}-01-01",
    FiscalYearEnd = $"{yil}-12-31",
    PeriodTypeId = FisicalYearSaveRequest.PeriodTypes.Normal
});
Console.WriteLine("Dönem: " + (donem.IsSucceeded ? donem.Data : donem.Message));

var paket = new MemoryStream();
// leaveOpen keeps paket usable once the archive is disposed, which completes the zip before
// ToArray reads it; it holds a Y and a K entry for January.
using (var zip = new ZipArchive(paket, ZipArchiveMode.Create, true))
    foreach (var tur in new[] { "Y", "K" })
        using (var yazici = new StreamWriter(zip.CreateEntry($"{mukellef.VKN}-{yil}01-{tur}-000001.xml").Open()))
            yazici.Write("<defter/>");

var gonderim = provider.DefterGonder(new SendDefterRequest { FileContent = Convert.ToBase64String(paket.ToArray()), periodCoveredStart = $"{yil}-01-01" });
if (!gonderim.IsSucceeded)
{
    Console.WriteLine("Gönderilemedi: " + gonderim.Message);
    return 1;
}
// The state is read twice with no pause between reads; a null eDefters list is treated as empty.
for (int i = 0; i < 2; i++)
{
    var durum = provider.DefterDurumOku(gonderim.processId, true);
    Console.WriteLine($"{gonderim.processId}: {durum.process?.ProcessStateString ?? durum.Message}");
    foreach (var defter in durum.eDefters ?? Array.Empty<Edefter>())
        Console.WriteLine("  " + defter.fileName);
}
return 0;
