/*
 * Runs the updater window in one of two modes chosen by Program.Mode. The default mode runs
 * GuncellemeUpdateService on a worker thread and shows its Log events in the list. "change" mode
 * moves files staged under Temp over the application's files, stopping processes that hold them,
 * then launches the main program and exits. Files this updater itself holds are copied beside the
 * target with a "2" suffix and recorded in the registry, and Renameler moves them into place at
 * the start of the next run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Elrenor.Guncelle
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Full path including the hive name, the form Registry.SetValue and Registry.GetValue
        /// expect; Renameler opens the same key by its subkey path under CurrentUser.
        /// </summary>
        private string registryKeyPath = @"HKEY_CURRENT_USER\Software\elrenor\Rename";

        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores value under the name key when value is non-empty, then reads the name back,
        /// giving "false" when it is absent. ProcessDir passes the staged "2" copy as key and the
        /// real target as value, so the pair survives until Renameler runs.
        /// </summary>
        public string Rename(string key, string value)
        {
            if (!string.IsNullOrEmpty(value))
                Registry.SetValue(registryKeyPath, key, value, RegistryValueKind.String);
            return Registry.GetValue(registryKeyPath, key, "false").ToString();
        }
        /// <summary>
        /// Finishes moves recorded by Rename: each value name is a source file and its data the
        /// destination. On failure the row is listed and the entry kept, so the move is retried on
        /// the next run.
        /// </summary>
        private void Renameler()
        {
            var key = @"Software\elrenor\Rename";
            using RegistryKey regkey = Registry.CurrentUser.OpenSubKey(key, true);
            if (regkey == null)
                return;
            var valueNames = regkey.GetValueNames();
            foreach (var valueName in valueNames)
            {
                var value = Registry.GetValue(@"HKEY_CURRENT_USER\" + key, valueName, string.Empty)?.ToString();
                if (value == null) { continue; }
                try
                {
                    // Copy then delete acts as a move that may overwrite the destination; the
                    // registry entry is removed only after both succeed.
                    File.Copy(valueName, value, true);
                    File.Delete(valueName);
                    regkey.DeleteValue(valueName);
                }
                catch (Exception ex)
                {
                    AddListItem(Path.GetFileName(value), "Rename", "Başarısız", valueName + " Değiştirilemedi: " + ex.Message);
                }
            }

        }
        /// <summary>
        /// Renameler runs first in both modes, so moves left by an earlier change pass are done
        /// before anything else touches the files.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Renameler();
            if (Program.Mode == "change")
            {
                System.Threading.Thread.Sleep(1000);
                var tempPath = Path.Combine(Application.StartupPath, "Temp");
                if (Directory.Exists(tempPath))
                {
                    ProcessDir(tempPath);
                }

                // With no path set, the main program is taken to be elrenornet.exe in the
                // updater's own folder.
                if (string.IsNullOrEmpty(Program.AppPath))
                {
                    Program.AppPath = Path.Combine(Application.StartupPath, "elrenornet.exe");
                }
                // The program starts only when the file exists and StartProgram was passed as
                // true; in every other case the not-found message is shown before exiting.
                if (File.Exists(Program.AppPath) && Program.StartProgram)
                {
                    Process.Start(Program.AppPath);
                }
                else
                {
                    MessageBox.Show(Path.GetFileName(Program.AppPath) + " Bulunamadı");
                }
                Application.Exit();
            }
            else
            {
                // The update runs on a worker; the form is changed only on its own thread.
                GuncellemeUpdateService.Log += (t, p, d, a) => Invoke(new Action(() => AddListItem(t, p, d, a)));
                Text = "Güncelleme yapılırken Kapatmayın";
                // Guncelle does network and disk work, so it runs off the UI thread; afterwards
                // the completion title and message go back through Invoke, and the close button,
                // hidden by the designer's ControlBox = false, is enabled.
                Task.Run(() =>
                {
                    GuncellemeUpdateService.Guncelle();
                    Invoke(new Action(() =>
                    {
                        this.Text = "Güncelleme Tamamlandı";
                        MessageBox.Show("Güncelleme Tamamlandı");
                        ControlBox = true;
                    }));
                });
            }
        }

        /// <summary>
        /// Returns the first process with a loaded module named dllAdi, ignoring case, or null.
        /// Processes whose module list cannot be read are skipped, so a DLL held only by such a
        /// process is not found.
        /// </summary>
        static Process DllKullananProcess(string dllAdi)
        {
            try
            {
                Process[] processes = Process.GetProcesses();
                foreach (Process process in processes)
                {
                    try
                    {
                        foreach (ProcessModule module in process.Modules)
                        {
                            if (module.ModuleName.Equals(dllAdi, StringComparison.OrdinalIgnoreCase))
                            {
                                return process;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Set when any new file fails to be put in place; as a field shared by the whole recursion
        /// it keeps every Temp directory processed afterwards, parents included, from being
        /// deleted.
        /// </summary>
        private bool tempKalsin;

        /// <summary>
        /// Replays the tree under dir onto the application folder, subdirectories first. A path is
        /// mapped back by cutting the "\Temp" segment after the startup path: with startup C:\App,
        /// C:\App\Temp\lib\a.dll becomes C:\App\lib\a.dll. An existing target is removed by a rule
        /// chosen by extension, then the new file is copied over it and the Temp copy deleted.
        /// </summary>
        private void ProcessDir(string dir)
        {
            foreach (var item in Directory.GetDirectories(dir))
            {
                var ch = item.Remove(Application.StartupPath.Length, (Path.DirectorySeparatorChar + "Temp").Length);
                if (!Directory.Exists(ch)) Directory.CreateDirectory(ch);
                ProcessDir(item);
            }


            foreach (var file in Directory.GetFiles(dir))
            {
                var chnFile = file.Remove(Application.StartupPath.Length, (Path.DirectorySeparatorChar + "Temp").Length);
                var fName = Path.GetFileName(chnFile);
                var ext = Path.GetExtension(chnFile);

                // A target that does not exist yet needs no removal and goes straight to the copy.
                if (File.Exists(chnFile))
                {
                    if (ext == ".exe")
                    {
                        // The running updater cannot overwrite its own executable, so the new one
                        // is copied beside it with "2" before the four-character ".exe", e.g.
                        // app.exe to app2.exe, and the swap is left to Renameler.
                        if (fName == Path.GetFileName(Application.ExecutablePath))
                        {
                            var copyFile = chnFile.Insert(chnFile.Length - 4, "2");
                            File.Copy(file, copyFile, true);

                            Rename(copyFile, chnFile);

                            continue;
                        }

                        // Up to ten rounds, one second apart after the first: while a process
                        // named after the file runs, the first one is killed and awaited up to 60
                        // seconds; once none runs, the old file is deleted and the loop ends.
                        // After ten rounds the copy below is still attempted.
                        for (int u = 0; u < 10; u++)
                        {
                            if (u > 0) System.Threading.Thread.Sleep(1000);
                            var kill = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(fName));
                            if (kill != null && kill.Length > 0)
                            {
                                try
                                {
                                    kill.FirstOrDefault()?.Kill();
                                    kill.FirstOrDefault()?.WaitForExit((int)TimeSpan.FromSeconds(60).TotalMilliseconds);
                                }
                                catch (Exception ex)
                                {
                                    AddListItem(fName, "Kill Process", "Başarısız", "Process " + fName + " Kapatma Başarısız: " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Bin içindeki dosyayı sil
                                    File.Delete(chnFile);

                                    AddListItem(fName, "Delete", "Başarılı", fName + " Silindi");
                                }
                                catch (Exception ex)
                                {
                                    AddListItem(chnFile, "Delete", "Başarısız", "Process " + fName + " Delete Failed: " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                                }
                                break;
                            }
                        }
                    }
                    else if (ext == ".dll")
                    {
                        // Tells the code after the loop that the file was staged for Renameler and
                        // must not be copied now.
                        var renamed = false;
                        // Same ten-round pattern as for executables, but the holder is found
                        // through its loaded modules, and deletion is tried only when no process
                        // holds the DLL.
                        for (int u = 0; u < 10; u++)
                        {
                            if (u > 0) System.Threading.Thread.Sleep(1000);
                            try
                            {
                                Process process = DllKullananProcess(fName);

                                if (process == null)
                                {
                                    try
                                    {
                                        File.Delete(chnFile);
                                        AddListItem(fName, "Delete", "Başarılı", chnFile + " Silindi");
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        AddListItem(fName, "Delete", "Başarısız", chnFile + "Silinemedi: " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                                    }
                                }
                                else
                                {
                                    // Killing this updater would end the update, so when it is the
                                    // holder the DLL is staged as a "2" copy for Renameler
                                    // instead.
                                    if (process.ProcessName == Path.GetFileNameWithoutExtension(Application.ExecutablePath))
                                    {
                                        var copyFile = chnFile.Insert(chnFile.Length - 4, "2");
                                        File.Copy(file, copyFile, true);

                                        Rename(copyFile, chnFile);

                                        renamed = true;
                                        break;
                                    }
                                    try
                                    {
                                        process.Kill();
                                        process.WaitForExit((int)TimeSpan.FromSeconds(60).TotalMilliseconds);
                                    }
                                    catch (Exception ex)
                                    {
                                        AddListItem(fName, "Kill Process", "Başarısız", "Process " + fName + " Kill Failed: " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                AddListItem(fName, "Delete", "Başarısız", "Process " + fName + " Failed: " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                            }
                        }
                        if (renamed) continue;
                    }
                    else
                    {
                        // Bin içindeki dosyayı sil
                        try
                        {
                            File.Delete(chnFile);
                            AddListItem(fName, "Delete", "Başarılı", chnFile + " Silindi");
                        }
                        catch (Exception ex)
                        {
                            AddListItem(fName, "Delete", "Başarısız", chnFile + " Silinemedi: " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                            // A file that could not be deleted stays in Temp and its copy is
                            // skipped, so a later change pass can retry it.
                            tempKalsin = true;
                            continue;
                        }
                    }
                }
                try
                {
                    // Yeni Dosyayı Kopyala
                    File.Copy(file, chnFile, true);
                    AddListItem(fName, "Copy", "Başarılı", chnFile + " Yenisiyle Değiştirildi");
                    // The Temp copy is deleted only after a successful copy, so a failed copy
                    // leaves the new file available for a later pass.
                    try
                    {
                        File.Delete(file);
                        AddListItem(fName, "Temp Delete", "Başarılı", file + " Silindi");
                    }
                    catch (Exception ex2)
                    {
                        AddListItem(fName, "Temp Delete", "Başarısız", file + " Silinemedi");
                    }
                }
                catch (Exception ex)
                {
                    AddListItem(fName, "Copy", "Başarısız", fName + " Değiştirilemedi : " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                    tempKalsin = true;
                }
            }
            // Temp keeps a new file that could not be put in place, for the next change.
            if (!tempKalsin) Directory.Delete(dir, true);
        }

        /// <summary>
        /// Inserts at index 0 so the newest row is on top; the four texts fill the file, action,
        /// status and description columns in order. It touches the ListView directly, so calls from
        /// other threads go through Invoke, as the Log handler does.
        /// </summary>
        private void AddListItem(string title, string process, string durum, string desc)
        {
            ListViewItem lw = new ListViewItem();
            lw.Text = title;
            lw.SubItems.Add(process);
            lw.SubItems.Add(durum);
            lw.SubItems.Add(desc);
            listView1.Items.Insert(0, lw);
        }
    }
}
