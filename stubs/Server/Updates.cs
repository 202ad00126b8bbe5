// Stand-in for the remote services (portal, ledger store, update server, integrator) that can't be had here.
// This file is the update server: it serves the folder <updates root>/<Program> as it is on disk.
using System.Diagnostics;
using System.IO.Compression;
using System.Security.Cryptography;
using GalviNix.Common;

namespace Server;

/// <summary>Same JSON shape as DosyaBilgi of QualeNo and Elrenor.Guncelle (those types live in net48 programs).</summary>
public sealed record DosyaBilgi(string Path, string Adi, string Vers, long Boyut, string Hash);

/// <summary>Same JSON shape as Klasor of QualeNo and Elrenor.Guncelle.</summary>
public sealed record Klasor(string Adi, string Path, List<Klasor> Klasorler, List<DosyaBilgi> Dosyalar);

/// <summary>GuncellemeDenetleRequest / GetDosyaRequest as the programs send them (Tarih is not needed).</summary>
public sealed class GuncellemeIstek
{
    public string ClientId { get; set; }
    public string Program { get; set; }
    public string Data { get; set; }
    public string Path { get; set; }
}

public static class Updates
{
    public static void MapUpdates(this WebApplication app, string root)
    {
        // The programs send these as GET with a JSON body; the query string is read when there is none.
        var g = app.MapGroup("/api/updates");

        g.MapGet("/GuncellemeDenetle", async (HttpContext ctx) =>
        {
            var req = await Oku(ctx);
            var dir = ProgramKlasoru(root, req.Program);
            if (dir == null) return Results.Json(Sonuc.Hata<Klasor>($"Program adı geçersiz: '{req.Program}'."));
            if (!Directory.Exists(dir)) return Results.Json(Sonuc.Hata<Klasor>($"'{req.Program}' için güncelleme klasörü yok."));
            return Results.Json(Sonuc.Tamam(Agac(dir, "")));
        });

        g.MapGet("/GetDosyaBilgi", async (HttpContext ctx) =>
        {
            var req = await Oku(ctx);
            var (dir, full) = Coz(root, req);
            if (full == null) return Results.Json(Sonuc.Hata<DosyaBilgi>($"Yol geçersiz: '{req.Path}'."));
            if (!File.Exists(full)) return Results.Json(Sonuc.Hata<DosyaBilgi>($"Dosya yok: '{req.Path}'."));
            return Results.Json(Sonuc.Tamam(Bilgi(new FileInfo(full), Path.GetRelativePath(dir, full))));
        });

        g.MapGet("/GetDosya", async (HttpContext ctx) =>
        {
            var req = await Oku(ctx);
            var (_, full) = Coz(root, req);
            if (full == null) return Results.BadRequest($"Yol geçersiz: '{req.Path}'.");
            if (!File.Exists(full)) return Results.NotFound($"Dosya yok: '{req.Path}'.");
            return Results.Bytes(await File.ReadAllBytesAsync(full), "application/octet-stream", Path.GetFileName(full));
        });

        g.MapGet("/GetDosyaZip", async (HttpContext ctx) =>
        {
            var req = await Oku(ctx);
            var (_, full) = Coz(root, req);
            if (full == null) return Results.BadRequest($"Yol geçersiz: '{req.Path}'.");
            if (!File.Exists(full)) return Results.NotFound($"Dosya yok: '{req.Path}'.");
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, leaveOpen: true))
                zip.CreateEntryFromFile(full, Path.GetFileName(full));
            return Results.Bytes(ms.ToArray(), "application/zip", Path.GetFileName(full) + ".zip");
        });

        g.MapGet("/GetDirZip", async (HttpContext ctx) =>
        {
            var req = await Oku(ctx);
            var (_, full) = Coz(root, req, klasorOlabilir: true);
            if (full == null) return Results.BadRequest($"Yol geçersiz: '{req.Path}'.");
            if (!Directory.Exists(full)) return Results.NotFound($"Klasör yok: '{req.Path}'.");
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, leaveOpen: true))
                foreach (var f in Directory.EnumerateFiles(full, "*", SearchOption.AllDirectories).Order(StringComparer.Ordinal))
                    zip.CreateEntryFromFile(f, Path.GetRelativePath(full, f).Replace('\\', '/'));
            return Results.Bytes(ms.ToArray(), "application/zip", (Path.GetFileName(full) is { Length: > 0 } n ? n : req.Program) + ".zip");
        });
    }

    static async Task<GuncellemeIstek> Oku(HttpContext ctx)
    {
        var req = Istek.Oku<GuncellemeIstek>(await Istek.Metin(ctx.Request)) ?? new GuncellemeIstek();
        var q = ctx.Request.Query;
        req.Program ??= q.TryGetValue("program", out var p) ? p.ToString() : null;
        req.Path ??= q.TryGetValue("path", out var y) ? y.ToString() : null;
        return req;
    }

    /// <summary>The program's folder under the root; null for a name that is not a plain folder name.</summary>
    static string ProgramKlasoru(string root, string program)
    {
        if (string.IsNullOrWhiteSpace(program) || program.IndexOfAny(new[] { '/', '\\', ':' }) >= 0 || program is "." or "..")
            return null;
        return Path.GetFullPath(Path.Combine(root, program));
    }

    /// <summary>
    /// Resolves req.Path inside the program's folder ('\' taken as '/'); null when it is absolute or
    /// leaves the folder. The folder itself counts only where a folder is asked for.
    /// </summary>
    static (string dir, string full) Coz(string root, GuncellemeIstek req, bool klasorOlabilir = false)
    {
        var dir = ProgramKlasoru(root, req.Program);
        if (dir == null) return (null, null);
        var rel = (req.Path ?? "").Replace('\\', '/');
        if (rel.StartsWith('/') || Path.IsPathRooted(rel) || (rel.Length >= 2 && rel[1] == ':')) return (dir, null);
        var full = Path.GetFullPath(Path.Combine(dir, rel)).TrimEnd('/');
        if (full == dir.TrimEnd('/')) return (dir, klasorOlabilir ? full : null);
        return (dir, full.StartsWith(dir.TrimEnd('/') + "/", StringComparison.Ordinal) ? full : null);
    }

    static Klasor Agac(string dir, string rel)
    {
        var full = rel.Length == 0 ? dir : Path.Combine(dir, rel);
        var dosyalar = new DirectoryInfo(full).GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal)
            .Select(f => Bilgi(f, Path.Combine(rel, f.Name))).ToList();
        var klasorler = Directory.GetDirectories(full).Order(StringComparer.Ordinal)
            .Select(d => Agac(dir, Path.Combine(rel, Path.GetFileName(d)))).ToList();
        return new Klasor(rel.Length == 0 ? "" : Path.GetFileName(rel), rel, klasorler, dosyalar);
    }

    static DosyaBilgi Bilgi(FileInfo f, string rel)
    {
        string hash, vers = null;
        using (var s = f.OpenRead()) hash = Convert.ToHexStringLower(MD5.HashData(s));
        try { vers = FileVersionInfo.GetVersionInfo(f.FullName).ProductVersion; } catch (Exception) { }
        return new DosyaBilgi(rel, f.Name, vers, f.Length, hash);
    }
}
