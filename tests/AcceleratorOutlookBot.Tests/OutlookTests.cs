/*
 * Checks the mails the bot composes and its diagnostics list of Outlook add-ins. MailItem.Display
 * writes the subject, the body and each attachment to standard output. Each test therefore
 * captures that output around a click and matches whole lines in it.
 */
using System;
using System.IO;
using Microsoft.Win32;
using RepairRegistry;
using Xunit;

namespace AcceleratorOutlookBot.Tests
{
    public class OutlookTests : BotTest
    {
        /// <summary>
        /// Runs the action with Console.Out pointed at a StringWriter and returns all that was
        /// written, restoring the previous writer in finally even if the action throws, since later
        /// tests share the console.
        /// </summary>
        private string DisplayedMail(Action action)
        {
            var output = Console.Out;
            var mail = new StringWriter();
            Console.SetOut(mail);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(output);
            }
            return mail.ToString();
        }

        [Fact]
        public void EmailLogs_AttachesEveryLogFile()
        {
            var pro = InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            // Both logs share a timestamp, so the mail must carry every file, not just the newest.
            var first = WriteLog(pro, "a.log", DateTime.Now);
            var second = WriteLog(pro, "b.log", DateTime.Now);
            ShowBot();

            var mail = DisplayedMail(() => Click("btnEmailLogs"));

            Assert.Contains("Subject: Accelerator Logs" + Environment.NewLine, mail);
            Assert.Contains("Attachment: " + first + Environment.NewLine, mail);
            Assert.Contains("Attachment: " + second + Environment.NewLine, mail);
        }

        [Fact]
        public void EmailContents_MailsThePaneSavedToALog()
        {
            // The contents log lands outside Root, so BotTest's cleanup misses it and the test
            // deletes it itself.
            var contents = Path.Combine(Path.GetTempPath(), "TSOutlook", "TSOutlookContents.log");
            ShowBot();
            Click("btnRunDiagnostics");
            var pane = Pane;

            var mail = DisplayedMail(() => Click("btnEmailContent"));

            Assert.Contains("Subject: Accelerator Contents" + Environment.NewLine, mail);
            Assert.Contains("Attachment: " + contents + Environment.NewLine, mail);
            Assert.Contains(pane.Trim(), File.ReadAllText(contents));
            File.Delete(contents);
        }

        [Fact]
        public void RunDiagnostics_ListsOutlooksAddinsEnabledOrNot()
        {
            InstallAddin(AppConstants.ZalnoFenOutlookAddOnNew, "2.1.0.7", 3);
            // FriendlyName becomes the listed name, and Connect is LoadBehavior & 1: here 2 & 1 =
            // 0 gives Disabled, while the installed add-in's 3 & 1 = 1 gives Enabled under its key
            // name.
            SetKey(Registry.CurrentUser, AddinsPath + "Contoso.Notes", "FriendlyName", "Contoso Notes");
            SetKey(Registry.CurrentUser, AddinsPath + "Contoso.Notes", AppConstants.LoadBehavior, 2, RegistryValueKind.DWord);
            ShowBot();

            Click("btnRunDiagnostics");

            // Mono's registry gives key names in lower case.
            Assert.Contains("  " + AppConstants.ZalnoFenOutlookAddOnNew + ": Enabled" + Environment.NewLine, Pane, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("  Contoso Notes: Disabled" + Environment.NewLine, Pane);
        }
    }
}
