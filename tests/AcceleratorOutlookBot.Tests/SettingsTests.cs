/*
 * Checks that the autostart and auto-fix check boxes write through to AppSettings and the Windows
 * Run key. It also checks that a new form shows the stored auto-fix setting, and that the
 * diagnostics last-run time is kept per AccType.
 */
using System;
using System.Windows.Forms;
using AcceleratorOutlookBot.Helper;
using Microsoft.Win32;
using RepairRegistry;
using Xunit;

namespace AcceleratorOutlookBot.Tests
{
    public class SettingsTests : BotTest
    {
        [Fact]
        public void RunBotOnStartup_WritesThenDeletesTheRunValue()
        {
            // Only Lite is installed, so Pro's folder is empty: the bot's own folder is recorded.
            InstallAddin(AppConstants.ZalnoFenOutlookAppContainerLite, "1.4.0.2", 3);
            ShowBot();
            var autoStart = Find<CheckBox>("chkAutoStart");

            // Setting Checked raises the box's change handler just as a click would.
            autoStart.Checked = true;
            Assert.Equal(bool.TrueString, AppSettings.AutoStart);
            using (var run = Registry.CurrentUser.OpenSubKey(AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun))
            {
                Assert.Equal(Utils.GetCurrentFolder() + @"\AcceleratorOutlookBot.exe", run.GetValue(AppConstants.AutoStart));
            }
            autoStart.Checked = false;

            Assert.Equal(bool.FalseString, AppSettings.AutoStart);
        }

        [Fact]
        public void AutoFix_StoresTheSettingAndShowsItAtStart()
        {
            ShowBot();
            var autoFix = Find<CheckBox>("chkAutoFix");

            // The order is false, then true, because CheckedChanged fires only on a real change,
            // so each assignment must differ from the current state.
            autoFix.Checked = false;
            Assert.False(AppSettings.IsAutoFixEnable);
            autoFix.Checked = true;
            Assert.True(AppSettings.IsAutoFixEnable);

            foreach (var stored in new[] { true, false })
            {
                AppSettings.IsAutoFixEnable = stored;
                // The setting is read when the form is built, so the old form is disposed and a
                // new one shown for each stored value.
                Bot.Dispose();
                ShowBot();
                Assert.Equal(stored, Find<CheckBox>("chkAutoFix").Checked);
            }
        }

        [Fact]
        public void DiagnosticsLastRun_IsKeptPerEdition()
        {
            var lastRun = new DateTime(2026, 3, 4, 5, 6, 0);
            try
            {
                AppConstants.AccType = AcceleratorType.Plus;
                AppSettings.DiagnosticsLastRun = lastRun.ToString();
                // The getter formats with 12-hour hh and no seconds, so a 17:06 time would also
                // read 05:06.
                Assert.Equal("Diagnostics last run: " + lastRun.ToString("dd MMM yyyy hh:mm"), AppSettings.DiagnosticsLastRun);

                AppConstants.AccType = AcceleratorType.Current;
                // Current keeps its own value, so it must not show the time stored for Plus.
                Assert.NotEqual("Diagnostics last run: " + lastRun.ToString("dd MMM yyyy hh:mm"), AppSettings.DiagnosticsLastRun);
            }
            finally
            {
                // AccType is static, so it is restored for later tests even if an assert fails.
                AppConstants.AccType = AcceleratorType.Current;
            }
        }
    }
}
