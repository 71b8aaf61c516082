/*
 * Exercises the bot's repair work against registry values and log files that BotTest creates and
 * removes. It covers picking an add-in and clearing its logs, diagnostics, the Repair button's
 * reset of Outlook's resiliency lists, the auto-check timer, and the Utils helpers.
 * AppSettings.IsAutoFixEnable decides whether a disabled add-in is re-enabled at once or only
 * after a Yes, which BotTest's timer supplies through Answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AcceleratorOutlookBot.Helper;
using Microsoft.Win32;
using RepairRegistry;
using Xunit;

namespace AcceleratorOutlookBot.Tests
{
    public class RepairTests : BotTest
    {
        private const string Office16 = @"Software\Microsoft\Office\16.0";

        [Fact]
        public void PickingAnAddin_MovesTheLogFolder()
        {
            InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            var plus = InstallAddin(AppConstants.ZalnoFenOutlookAppContainerPlus, "3.0.1.0", 3);
            ShowBot();

            // Index 1 is the second listed add-in, so View Logs must now name its folder instead
            // of the first one's.
            Find<ComboBox>("cboInstalledVersions").SelectedIndex = 1;
            Click("btnViewLogs");

            Assert.Contains("Opening Log folder, Files are " + Extension.GetLogFolder(plus), Pane);
        }

        [Fact]
        public void ClearLogs_EmptiesOnlyTheSelectedAddinsLogs()
        {
            var pro = InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            var lite = InstallAddin(AppConstants.ZalnoFenOutlookAppContainerLite, "1.4.0.2", 3);
            WriteLog(pro, "a.log", DateTime.Now);
            WriteLog(pro, "b.log", DateTime.Now);
            var liteLog = WriteLog(lite, "a.log", DateTime.Now);
            ShowBot();

            // With the selection left as it starts, only the first listed add-in's logs go; the
            // other add-in's log survives and no message box opens.
            Click("btnClearLogs");

            Assert.Empty(Directory.GetFiles(Extension.GetLogFolder(pro)));
            Assert.True(File.Exists(liteLog));
            Assert.Empty(MessageBoxCaptions);
        }

        [Fact]
        public void RunDiagnostics_ReportsTheAddin_AndAutoFixReEnablesIt()
        {
            // LoadBehavior 2 has its low bit clear, so the add-in starts out disabled.
            var pro = InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 2);
            var lastWrite = new DateTime(2026, 12, 1, 9, 30, 0);
            // old.log is two days older, so new.log is the one diagnostics reports with its last
            // write time.
            WriteLog(pro, "old.log", lastWrite.AddDays(-2));
            WriteLog(pro, "new.log", lastWrite);
            SetKey(Registry.CurrentUser, Office16 + AppConstants.OutlookResiliencyDoNotDisableAddinList, AppConstants.ZalnoFenOutlookAddOnNew, 1, RegistryValueKind.DWord);
            SetKey(Registry.CurrentUser, AppConstants.WebView2Runtime, "pv", "120.0.2210.91");
            // This test assembly carries Outlook's file version (see the project file).
            SetKey(Registry.LocalMachine, AppConstants.RegOutlook32Bit, "", typeof(RepairTests).Assembly.Location);
            // With auto-fix on, diagnostics re-enables the add-in without a prompt.
            AppSettings.IsAutoFixEnable = true;
            ShowBot();

            Click("btnRunDiagnostics");

            var nl = Environment.NewLine;
            // The pane lines must come in this order, the last-update line using the default
            // ToString of the newest log's write time.
            Assert.Contains(string.Join(nl, "Addin Name: Accelerator Pro", "Yes", "App Version: 2.1.0.7", "Disabled", "Off", $"Last update '{lastWrite}', new.log", "Yes"), Pane);
            Assert.Contains("WebView 2 Runtime Version: 120.0.2210.91" + nl + "Outlook Version: 16.0.17328.20000" + nl, Pane);
            // A value of 3 sets the low bit again, so the add-in is connected.
            Assert.Equal(3, LoadBehaviorOf(AppConstants.ZalnoFenOutlookAddOnNew));
        }

        [Fact]
        public void Repair_ResetsOutlooksResiliencyAndReEnablesTheAddins()
        {
            InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 2);
            // Each resiliency list gets an entry the repair must clear or keep, and the DPI option
            // starts at 1.
            SetKey(Registry.CurrentUser, Office16 + AppConstants.OutlookResiliencyDisabledItems, "5C2A0F", new byte[] { 1, 2 }, RegistryValueKind.Binary);
            SetKey(Registry.CurrentUser, Office16 + AppConstants.OutlookResiliencyCrashingAddinList, "crm", 1, RegistryValueKind.DWord);
            SetKey(Registry.CurrentUser, Office16 + AppConstants.OutlookResiliencyDoNotDisableAddinList, "Other", 1, RegistryValueKind.DWord);
            SetKey(Registry.CurrentUser, Office16 + AppConstants.OutlookResiliencyAddinList, "Other", 1, RegistryValueKind.DWord);
            SetKey(Registry.CurrentUser, Office16 + AppConstants.OutlookOptions, "RenderForMonitorDpi", 1, RegistryValueKind.DWord);
            AppSettings.IsAutoFixEnable = false;
            ShowBot();

            // No: the add-in stays disabled and the Repair button appears.
            Click("btnRunDiagnostics");
            // BotTest's default Answer is No, so the diagnostics prompt is declined and
            // LoadBehavior stays 2.
            Assert.Equal(2, LoadBehaviorOf(AppConstants.ZalnoFenOutlookAddOnNew));
            Click("btnRepair");

            // No Outlook executable path is set here, so the version shown is only the 16.0 of the
            // Office keys this test created.
            Assert.Contains("Outlook Version: 16.0" + Environment.NewLine, Pane);
            // Disabled items and crashing add-ins are emptied entirely, while the other two lists
            // gain the bot's own add-in names.
            Assert.Empty(Registry.CurrentUser.OpenSubKey(Office16 + AppConstants.OutlookResiliencyDisabledItems).GetValueNames());
            Assert.Empty(Registry.CurrentUser.OpenSubKey(Office16 + AppConstants.OutlookResiliencyCrashingAddinList).GetValueNames());
            Assert.Equal(1, Registry.CurrentUser.OpenSubKey(Office16 + AppConstants.OutlookResiliencyDoNotDisableAddinList).GetValue(AppConstants.ZalnoFenOutlookAddOnNew));
            Assert.Equal(1, Registry.CurrentUser.OpenSubKey(Office16 + AppConstants.OutlookResiliencyAddinList).GetValue(AppConstants.ZalnoFenOutlookAppContainerSage300));
            Assert.Equal(0, Registry.CurrentUser.OpenSubKey(Office16 + AppConstants.OutlookOptions).GetValue("RenderForMonitorDpi"));
            Assert.Equal(3, LoadBehaviorOf(AppConstants.ZalnoFenOutlookAddOnNew));
            // Boxes with an empty caption are left out, and the two titled ones must appear in
            // this order.
            Assert.Equal(new[] { "Outlook Auto Fix", AppConstants.AppTitle }, MessageBoxCaptions.Where(c => c != ""));
        }

        [Fact]
        public void RunDiagnostics_YesToReEnable_RepairsTheAddin()
        {
            InstallAddin(AppConstants.ZalnoFenOutlookAppContainerLite, "1.4.0.2", 2);
            AppSettings.IsAutoFixEnable = false;
            // Answer Yes makes BotTest's timer accept the re-enable prompt.
            Answer = DialogResult.Yes;
            ShowBot();

            Click("btnRunDiagnostics");

            Assert.Equal(3, LoadBehaviorOf(AppConstants.ZalnoFenOutlookAppContainerLite));
        }

        [Fact]
        public void AutoCheck_NoAddinInstalled_QuitsTheBot()
        {
            ShowBot();

            // The tick finds no installed add-in and must close and dispose the whole bot.
            Raise("timerAutoCheck_Tick", EventArgs.Empty);

            Assert.True(Bot.IsDisposed);
        }

        [Fact]
        public void AutoCheck_DisabledAddin_ShowsTheBotAndRepairs()
        {
            InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            AppSettings.IsAutoFixEnable = true;
            ShowBot();
            Click("btnClose");
            // The add-in is disabled only after the bot is hidden, as if Outlook turned it off
            // while the bot waited in the tray.
            SetKey(Registry.CurrentUser, AddinsPath + AppConstants.ZalnoFenOutlookAddOnNew, AppConstants.LoadBehavior, 2, RegistryValueKind.DWord);

            Raise("timerAutoCheck_Tick", EventArgs.Empty);

            Assert.True(Bot.Visible);
            Assert.Equal(3, LoadBehaviorOf(AppConstants.ZalnoFenOutlookAddOnNew));
        }

        [Fact]
        public void LastLogging_IsTheNewestLogFile_OrNothing()
        {
            // This folder is never installed; WriteLog creates its log folder, which is all
            // GetAddInLastLogging reads.
            var addin = Path.Combine(Root, "addin");
            var lastWrite = new DateTime(2026, 11, 5, 8, 0, 0);
            WriteLog(addin, "a.log", lastWrite.AddMinutes(-5));
            WriteLog(addin, "b.log", lastWrite);
            WriteLog(addin, "c.log", lastWrite.AddDays(-1));

            // Traced: b.log at lastWrite beats a.log five minutes earlier and c.log a day earlier,
            // so the result is its name and time text.
            Assert.Equal(new[] { "b.log", lastWrite.ToString() }, Utils.GetAddInLastLogging(Extension.GetLogFolder(addin)));
            // A missing folder gives two empty strings rather than an exception.
            Assert.Equal(new[] { "", "" }, Utils.GetAddInLastLogging(Path.Combine(Root, "missing")));
        }

        [Fact]
        public void OfficeVersion_IsTheHighestInstalled()
        {
            // With no Office key the version is empty; once 15.0 and 16.0 both hold an Outlook
            // key, the higher one wins.
            Assert.Equal("", Utils.OfficeVersion);
            SetKey(Registry.CurrentUser, @"Software\Microsoft\Office\15.0\Outlook", "x", "1");
            SetKey(Registry.CurrentUser, Office16 + AppConstants.Outlook, "x", "1");

            Assert.Equal("16.0", Utils.OfficeVersion);
        }
    }
}
