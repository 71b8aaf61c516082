/*
 * Drives the main form as a user would, through BotTest's helpers. It checks the title, version
 * label and listed add-ins after start, the autostart record, and the pane text from View Logs and
 * Clear. It also checks the vendor link's call, and that Close and the window's X only hide the
 * form while the tray menu's Quit disposes it.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AcceleratorOutlookBot.Helper;
using RepairRegistry;
using Xunit;

namespace AcceleratorOutlookBot.Tests
{
    public class FormTests : BotTest
    {
        [Fact]
        public void Start_ShowsTitleVersionAndInstalledAddins()
        {
            InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            InstallAddin(AppConstants.ZalnoFenOutlookAppContainerLite, "1.4.0.2", 3);

            ShowBot();

            Assert.True(Bot.Visible);
            Assert.Equal("CRM Together Support Bot", Bot.Text);
            Assert.Equal("App Version: " + typeof(frmMain).Assembly.GetName().Version, Find<Label>("lblVersion").Text);
            // Items are AddInTypeWithLogFolder objects whose Type is the display name, and the
            // pair must appear in exactly this order.
            Assert.Equal(new[] { "Accelerator Pro", "Accelerator Lite" }, Find<ComboBox>("cboInstalledVersions").Items.Cast<AddInTypeWithLogFolder>().Select(a => a.Type));
            // The bot lives outside the add-in's folder, so it records itself to run at startup.
            Assert.Equal(bool.TrueString, AppSettings.AutoStart);
            // Only constructed, never shown: the start-minimized argument alone must leave it
            // hidden and minimized, and the using block disposes it because BotTest disposes only
            // Bot.
            using (var hidden = new frmMain(new[] { AppConstants.StartMinimized }))
            {
                Assert.False(hidden.Visible);
                Assert.Equal(FormWindowState.Minimized, hidden.WindowState);
            }
        }

        [Fact]
        public void ViewLogs_WritesTheSelectedLogFolderToThePane()
        {
            var folder = InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            ShowBot();

            Click("btnViewLogs");

            // Extension.GetLogFolder is the same mapping WriteLog uses, so the pane must name the
            // installed add-in's log folder.
            Assert.Contains("Opening Log folder, Files are " + Extension.GetLogFolder(folder), Pane);
        }

        [Fact]
        public void VendorLink_HandsTheProductPageToProcessStart()
        {
            ShowBot();

            // Mono 6.8 finds xdg-open but returns before running it, so its shell execution always fails:
            // the Win32Exception is Process.Start's own, the one call in the link's handler.
            var error = Assert.Throws<TargetInvocationException>(() => Raise("linkLabel1_LinkClicked", new LinkLabelLinkClickedEventArgs(null)));
            // Invoking through reflection wraps whatever the handler throws, so the Win32Exception
            // sits in InnerException.
            Assert.IsType<Win32Exception>(error.InnerException);
        }

        [Fact]
        public void Clear_EmptiesThePaneAndHidesEmailContents()
        {
            ShowBot();
            // View Logs is what reveals the email-contents button, giving Clear something to hide.
            Click("btnViewLogs");
            Assert.True(Find<Button>("btnEmailContent").Visible);

            Click("btnClear");

            Assert.Equal("", Pane);
            Assert.False(Find<Button>("btnEmailContent").Visible);
        }

        [Fact]
        public void CloseAndX_HideTheBot_QuitEndsIt()
        {
            InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            ShowBot();

            Click("btnClose");
            Assert.False(Bot.Visible);
            Raise("notifyACBot_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.True(Bot.Visible);
            // Close stands in for the window's X: the form must cancel it and hide, staying
            // undisposed, unlike the Quit menu item that follows.
            Bot.Close();
            Assert.False(Bot.Visible);
            Assert.False(Bot.IsDisposed);

            ((ToolStripMenuItem)typeof(frmMain).GetField("toolStripMenuItemQuit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Bot)).PerformClick();

            Assert.True(Bot.IsDisposed);
        }
    }
}
