using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RepairRegistry;
using Xunit;

// The tests share one registry and one message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AcceleratorOutlookBot.Tests
{
    /// <summary>
    /// Registry data as Outlook and the installer leave it, the bot's form as Program creates it,
    /// and a timer that closes every message box the bot opens. All is removed after each test.
    /// </summary>
    public abstract class BotTest : IDisposable
    {
        protected const string AddinsPath = @"Software\Microsoft\Office\Outlook\Addins\";
        /// <summary>
        /// A fresh folder per test, so add-in folders and logs from different tests never meet.
        /// </summary>
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "acbot-" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> MessageBoxCaptions = new List<string>();
        /// <summary>
        /// The reply every closed message box gives. Tests set Yes to accept an offered repair.
        /// </summary>
        protected DialogResult Answer = DialogResult.No;
        protected frmMain Bot;
        /// <summary>
        /// Each entry is root, path and value name. A null name means the key at path is deleted
        /// with everything below it.
        /// </summary>
        private readonly List<Tuple<RegistryKey, string, string>> madeRegistry = new List<Tuple<RegistryKey, string, string>>();
        private readonly Timer closer = new Timer { Interval = 100 };

        protected BotTest()
        {
            Directory.CreateDirectory(Root);
            // The null name marks the whole config key for deletion after the test, even if it
            // already existed.
            Remember(Registry.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, null);
            // Only the Run value is removed afterwards. An existing Run key stays.
            Remember(Registry.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStart);
            closer.Tick += (s, e) =>
            {
                // Any open form other than frmMain is taken to be a message box.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain)).ToList())
                {
                    // Captions are kept in closing order, and tests compare that order.
                    MessageBoxCaptions.Add(form.Text);
                    form.DialogResult = Answer;
                    form.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            Bot?.Dispose();
            // Mono's registry writes a changed key back when it is finalized: let that happen before the keys go.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Undoing in reverse removes later entries before earlier ones.
            foreach (var made in Enumerable.Reverse(madeRegistry))
            {
                if (made.Item3 == null)
                {
                    made.Item1.DeleteSubKeyTree(made.Item2, false);
                }
                else
                {
                    using (var key = made.Item1.OpenSubKey(made.Item2, true))
                    {
                        key?.DeleteValue(made.Item3, false);
                    }
                }
            }
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Sets a registry value, and remembers to remove it, or the first key on its path that was missing.
        /// </summary>
        protected void SetKey(RegistryKey root, string path, string name, object value, RegistryValueKind kind = RegistryValueKind.String)
        {
            // This must come before CreateSubKey, or no part of the path would be missing any
            // more.
            Remember(root, path, name);
            using (var key = root.CreateSubKey(path))
            {
                key.SetValue(name, value, kind);
            }
        }

        private void Remember(RegistryKey root, string path, string name)
        {
            var parts = path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            // Tries each prefix from the root down. For A\B\C that is A, then A\B, then A\B\C.
            for (var i = 1; i <= parts.Length; i++)
            {
                var part = string.Join(@"\", parts.Take(i));
                using (var key = root.OpenSubKey(part))
                {
                    if (key == null)
                    {
                        // Deleting the first missing key later takes everything created below it,
                        // the value included.
                        madeRegistry.Add(Tuple.Create(root, part, (string)null));
                        return;
                    }
                }
            }
            // The whole path existed, so only the value is removed and neighbouring keys and
            // values stay.
            madeRegistry.Add(Tuple.Create(root, path, name));
        }

        /// <summary>
        /// Installs an add-in as its installer would: a folder with its VSTO manifest, named by the Manifest value.
        /// </summary>
        protected string InstallAddin(string addinKey, string version, int loadBehavior)
        {
            var folder = Path.Combine(Root, addinKey);
            var manifest = Path.Combine(folder, "CRMTogether.vsto");
            Directory.CreateDirectory(folder);
            // The version written here is what the bot reports as App Version.
            File.WriteAllText(manifest, "<?xml version=\"1.0\" encoding=\"utf-8\"?><asmv1:assembly xmlns:asmv1=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\">"
                + $"<assemblyIdentity name=\"CRMTogether.vsto\" version=\"{version}\" xmlns=\"urn:schemas-microsoft-com:asm.v1\" /></asmv1:assembly>");
            SetKey(Registry.CurrentUser, AddinsPath + addinKey, AppConstants.Manifest, manifest + "|vstolocal");
            // The bot reports 3 as enabled and 2 as disabled.
            SetKey(Registry.CurrentUser, AddinsPath + addinKey, AppConstants.LoadBehavior, loadBehavior, RegistryValueKind.DWord);
            return folder;
        }

        protected string WriteLog(string addinFolder, string name, DateTime lastWrite)
        {
            var path = Path.Combine(Extension.GetLogFolder(addinFolder), name);
            Directory.CreateDirectory(Extension.GetLogFolder(addinFolder));
            File.WriteAllText(path, "log " + name);
            // Set after writing, because writing would reset it. The bot picks the newest log by
            // this time.
            File.SetLastWriteTime(path, lastWrite);
            return path;
        }

        protected frmMain ShowBot(params string[] args)
        {
            Bot = new frmMain(args);
            Bot.Show();
            // Lets the form's load work and queued messages run before the test inspects it.
            Application.DoEvents();
            return Bot;
        }

        protected T Find<T>(string name) where T : Control
        {
            // Searches nested controls too. An unknown name throws.
            return (T)Bot.Controls.Find(name, true)[0];
        }

        protected void Click(string button)
        {
            Find<Button>(button).PerformClick();
            Application.DoEvents();
        }

        protected string Pane
        {
            get { return Find<TextBox>("txtLogs").Text; }
        }

        /// <summary>
        /// Calls a handler that only Windows or a timer raises (tray icon, link, timer tick, tray menu).
        /// </summary>
        protected void Raise(string handler, EventArgs e = null)
        {
            // The sender is always null here.
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Bot, new object[] { null, e });
            Application.DoEvents();
        }

        protected static int LoadBehaviorOf(string addinKey)
        {
            // Throws if the key or the value is missing.
            return (int)Registry.CurrentUser.OpenSubKey(AddinsPath + addinKey).GetValue(AppConstants.LoadBehavior);
        }
    }
}
