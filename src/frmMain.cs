/*
 * Keeps a tray-resident window that watches four Outlook add-in variants and repairs their
 * registry state when Outlook has turned them off. RefreshAddinStatus fills a parallel set of
 * fields for each variant (folder, version, installed flag, LoadBehavior), and every other handler
 * reads those fields rather than querying again. A ten-second timer re-reads the state and, when
 * an installed variant's LoadBehavior is neither 1 nor 3, shows the window and either runs the
 * repair or asks first, depending on the autofix setting. Closing the window only hides it, unless
 * IsRealExit has been set by the Quit menu item or because no variant is installed. Diagnostics
 * and email use the Outlook COM object model, and each handler writes its progress to txtLogs and
 * shows exceptions in a message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AcceleratorOutlookBot.Helper;
using Microsoft.Win32;
using RepairRegistry;
using System.Drawing;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using System.Text;
using System.Collections.Generic;

namespace AcceleratorOutlookBot
{
    public partial class frmMain : Form
    {    
        /// <summary>
        /// These four strings, together with the folder, LoadBehavior and installed-flag fields
        /// below, form parallel sets for AcceleratorType.Current, Plus, Lite and Sage300.
        /// RefreshAddinStatus overwrites all of them at once, so they stay consistent only after it
        /// has run.
        /// </summary>
        string AddinVersion = string.Empty;
        string AddinVersionPlus = string.Empty;
        string AddinVersionLite = string.Empty;
        string AddinVersionSage300 = string.Empty;
        /// <summary>
        /// Installed folder of the AcceleratorType.Current variant. frmMain_Load compares it with
        /// BotFolderPath, and chkAutoStart_CheckedChanged uses it as the autostart location when it
        /// is not empty.
        /// </summary>
        string InstalledFolder = string.Empty;
        string InstalledFolderPlus = string.Empty;
        string InstalledFolderLite = string.Empty;
        string InstalledFolderSage300 = string.Empty;
        /// <summary>
        /// Folder the bot itself runs from, set once in frmMain_Load.
        /// </summary>
        string BotFolderPath = string.Empty;
        /// <summary>
        /// Raw LoadBehavior values read through AppSettings.AddInStatus. Every check in this class
        /// treats 1 or 3 as enabled and any other value, such as 0 or 2, as disabled.
        /// </summary>
        int LoadBehavior;
        int LoadBehaviorPlus;
        int LoadBehaviorLite;
        int LoadBehaviorSage300;
        /// <summary>
        /// Set true only when the matching version string is non-empty. When all four are false,
        /// the bot closes itself for real.
        /// </summary>
        bool IsAddinInstalled = false;
        bool IsAddinInstalledPlus = false;
        bool IsAddinInstalledLite = false;
        bool IsAddinInstalledSage300 = false;
        /// <summary>
        /// Decides whether frmMain_FormClosing lets the form close or cancels the close and hides
        /// the window. It is set true only by the Quit menu item, by CheckAndQuitIfAppUninstalled
        /// and by contextMenu_ItemClicked.
        /// </summary>
        bool IsRealExit = false;
        /// <summary>
        /// Log folder of the variant selected in cboInstalledVersions, and the folder used by View,
        /// Clear and Email Logs. It stays empty until the combo first gets an item.
        /// </summary>
        string CurrentLogFolder = string.Empty;
        #region Event Handlers

        public frmMain(string[] args)
        {
            // The designer sets the English captions. The lines after this replace them with the
            // localized resource strings, so they must run after InitializeComponent has created
            // the controls.
            InitializeComponent();
            btnViewLogs.Text = Properties.strings.ViewLogs;
            btnClear.Text = Properties.strings.ClearLogs;
            btnEmailLogs.Text = Properties.strings.EmailLogs;
            btnRunDiagnostics.Text = Properties.strings.RunDiagnostics;
            btnRepair.Text = Properties.strings.Repair;
            chkAutoFix.Text = Properties.strings.AutoFix;
            chkAutoStart.Text = Properties.strings.AutoStart;
            btnClear.Text = Properties.strings.Clear;
            btnClose.Text = Properties.strings.Close;
            toolStripMenuItemQuit.Text = Properties.strings.Quit;

            // When the first argument equals AppConstants.StartMinimized, the window is hidden
            // before it is ever shown, so the bot starts with only its tray icon visible.
            if (args.Length > 0 && args[0] == AppConstants.StartMinimized)
            {
                ShowBot(false);
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception in the setup steps below is shown in a message box, and the rest
                // of the load is skipped.
                Text = AppSettings.AppTitle;
                lblVersion.Text = string.Format(Properties.strings.Version, AppConstants.CurrentVersion);

                // The checkbox is checked only when the stored AutoStart value equals "True". The
                // designer sets it checked, so any other stored value changes the state and raises
                // chkAutoStart_CheckedChanged, which deletes the autostart entry.
                chkAutoStart.Checked = AppSettings.AutoStart == bool.TrueString ? true : false;
                // Assigning Checked here raises chkAutoFix_CheckedChanged when the value differs
                // from the designer default, which writes the same value back to AppSettings.
                chkAutoFix.Checked = AppSettings.IsAutoFixEnable;

                // Must run before the folder comparison below, because InstalledFolder is empty
                // until RefreshAddinStatus fills it.
                RefreshAddinStatus();

                BotFolderPath = Utils.GetCurrentFolder();
                // When the bot runs from a folder other than the installed folder of the
                // AcceleratorType.Current variant, the autostart entry is rewritten to point at
                // this running copy's executable.
                if (InstalledFolder != BotFolderPath)
                {
                    AppSettings.AutoStart = $"{BotFolderPath}\\AcceleratorOutlookBot.exe";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnViewLogs_Click(object sender, EventArgs e)
        {
            try
            {
                // Separator lines frame each action's output so that successive runs can be told
                // apart in txtLogs.
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                txtLogs.Text += string.Format(Properties.strings.OpeningLogFolder, CurrentLogFolder) + Environment.NewLine;
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                // Nothing is opened when the folder is missing or CurrentLogFolder is empty.
                // Otherwise Process.Start is given Path.GetDirectoryName of the log folder, which
                // is its parent directory, and the shell opens that directory.
                if (System.IO.Directory.Exists(CurrentLogFolder))
                {
                    System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(CurrentLogFolder));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClearLogs_Click(object sender, EventArgs e)
        {
            try
            {
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                txtLogs.Text += string.Format(Properties.strings.ClearingLogFiles, CurrentLogFolder) + Environment.NewLine;
                if (System.IO.Directory.Exists(CurrentLogFolder))
                {
                    // Utils.ClearFolder reports its problems as a returned message rather than by
                    // throwing. An empty result means nothing went wrong, so no message box is
                    // shown.
                    var errorMessage = Utils.ClearFolder(CurrentLogFolder);
                    // A message that contains the "used by another process" text gets a fixed
                    // explanation in the dialog instead of the raw text. The raw text still goes
                    // to txtLogs.
                    if (errorMessage.Contains(Properties.strings.LogsUsedAnotherProcess))
                    {
                        MessageBox.Show(Properties.strings.LogsUsedAnotherProcessMsg, AppConstants.AppTitle);
                        txtLogs.Text += errorMessage + Environment.NewLine;
                    }
                    else if (!String.IsNullOrEmpty(errorMessage))
                    {
                        MessageBox.Show(errorMessage, AppConstants.AppTitle);
                        txtLogs.Text += errorMessage + Environment.NewLine;
                    }

                }
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnEmailLogs_Click(object sender, EventArgs e)
        {
            // Passes CurrentLogFolder as the attachment folder, so every file directly inside the
            // selected variant's log folder is attached.
            ComposeEmail("Accelerator Logs", "Please find the attached logs.", CurrentLogFolder);
        }
                
        /// <summary>
        /// Creates an Outlook mail item through COM, sets its subject and body, and attaches every
        /// top-level file in attFolder. Subfolders are not searched. The message is only shown to
        /// the user, never sent from here, and it is displayed only when attFolder exists. Any COM
        /// or file error ends in a message box.
        /// </summary>
        private void ComposeEmail(string subject, string body, string attFolder)
        {
            try
            {
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                txtLogs.Text += Properties.strings.ComposingEmailDetail + Environment.NewLine;
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                // Creating Outlook.Application starts Outlook or connects to a running instance,
                // so this call fails when Outlook is not installed.
                Outlook.Application objApp = new Outlook.Application();
                Outlook.NameSpace objNamespace = objApp.GetNamespace("MAPI");
                Outlook.MailItem mailItem = (Outlook.MailItem)objApp.CreateItem(Outlook.OlItemType.olMailItem);

                mailItem.Subject = subject;
                mailItem.Body = body;
                
                if (System.IO.Directory.Exists(attFolder))
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(attFolder);
                    foreach (System.IO.FileInfo file in di.GetFiles())
                    {
                        // The Type.Missing arguments leave the attachment type, position and
                        // display name at Outlook's defaults.
                        mailItem.Attachments.Add(file.FullName, Type.Missing, Type.Missing, Type.Missing);
                    }
                    mailItem.Display(Type.Missing);
                }

                // Releases the runtime's COM reference so the process does not keep Outlook's
                // application object alive after the email window is up.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(objApp);
                objApp = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnRunDiagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-reads every variant's state first, so the report and the enable checks below
                // use current registry values rather than those of the last timer tick.
                RefreshAddinStatus();

                txtLogs.Text += Properties.strings.Diagnostics + Environment.NewLine;
                // Printed before the timestamp is updated near the end of this method, so it shows
                // when diagnostics last ran, not the current run.
                txtLogs.Text += AppSettings.DiagnosticsLastRun + Environment.NewLine;

                // The same report block follows for each installed variant, in the order Current,
                // Plus, Lite and Sage300. Variants that are not installed produce no output.
                if (IsAddinInstalled == true)
                {
                    txtLogs.Text += "Addin Name: Accelerator Pro" + Environment.NewLine;
                    txtLogs.Text += (IsAddinInstalled == true ? Properties.strings.AddinInstalledYes : Properties.strings.AddinInstalledNo) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.AddinVersion, AddinVersion) + Environment.NewLine;
                    // For example, LoadBehavior 2 is printed as disabled with the text
                    // "LoadBehavior: 2", while 1 and 3 are printed as enabled.
                    txtLogs.Text += (LoadBehavior == 1 || LoadBehavior == 3 ? Properties.strings.AddinStatusEnabled : string.Format(Properties.strings.AddinStatusDisabled, "LoadBehavior: " + LoadBehavior.ToString())) + Environment.NewLine;
                    txtLogs.Text += AppSettings.AddInLoggingStatus(AcceleratorType.Current) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.LastLogUpdates, Utils.GetAddInLastLogging(Extension.GetLogFolder(InstalledFolder))) + Environment.NewLine;
                    // This check does not depend on the variant, so each block prints the same
                    // do-not-disable status.
                    txtLogs.Text += (Utils.GetInDoNotDisableAddinList() == "1" ? Properties.strings.InDoNotDisableListYes : Properties.strings.InDoNotDisableListNo) + Environment.NewLine;
                    txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                    // Runs the repair, or prompts for it, when this variant is installed but
                    // disabled. Several disabled variants can therefore trigger several repairs in
                    // one diagnostics run.
                    CheckAndEnableAddin(LoadBehavior, IsAddinInstalled);
                }

                if (IsAddinInstalledPlus == true)
                {
                    txtLogs.Text += "Addin Name: Accelerator Plus" + Environment.NewLine;
                    txtLogs.Text += (IsAddinInstalledPlus == true ? Properties.strings.AddinInstalledYes : Properties.strings.AddinInstalledNo) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.AddinVersion, AddinVersionPlus) + Environment.NewLine;
                    txtLogs.Text += (LoadBehaviorPlus == 1 || LoadBehaviorPlus == 3 ? Properties.strings.AddinStatusEnabled : string.Format(Properties.strings.AddinStatusDisabled, "LoadBehavior: " + LoadBehaviorPlus.ToString())) + Environment.NewLine;
                    txtLogs.Text += AppSettings.AddInLoggingStatus(AcceleratorType.Plus) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.LastLogUpdates, Utils.GetAddInLastLogging(Extension.GetLogFolder(InstalledFolderPlus))) + Environment.NewLine;
                    txtLogs.Text += (Utils.GetInDoNotDisableAddinList() == "1" ? Properties.strings.InDoNotDisableListYes : Properties.strings.InDoNotDisableListNo) + Environment.NewLine;
                    txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                    CheckAndEnableAddin(LoadBehaviorPlus, IsAddinInstalledPlus);
                }

                if (IsAddinInstalledLite == true)
                {
                    txtLogs.Text += "Addin Name: Accelerator Lite" + Environment.NewLine;
                    txtLogs.Text += (IsAddinInstalledLite == true ? Properties.strings.AddinInstalledYes : Properties.strings.AddinInstalledNo) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.AddinVersion, AddinVersionLite) + Environment.NewLine;
                    txtLogs.Text += (LoadBehaviorLite == 1 || LoadBehaviorLite == 3 ? Properties.strings.AddinStatusEnabled : string.Format(Properties.strings.AddinStatusDisabled, "LoadBehavior: " + LoadBehaviorLite.ToString())) + Environment.NewLine;
                    txtLogs.Text += AppSettings.AddInLoggingStatus(AcceleratorType.Lite) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.LastLogUpdates, Utils.GetAddInLastLogging(Extension.GetLogFolder(InstalledFolderLite))) + Environment.NewLine;
                    txtLogs.Text += (Utils.GetInDoNotDisableAddinList() == "1" ? Properties.strings.InDoNotDisableListYes : Properties.strings.InDoNotDisableListNo) + Environment.NewLine;
                    txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                    CheckAndEnableAddin(LoadBehaviorLite, IsAddinInstalledLite);
                }
                
                if (IsAddinInstalledSage300 == true)
                {
                    txtLogs.Text += "Addin Name: Accelerator Sage300" + Environment.NewLine;
                    txtLogs.Text += (IsAddinInstalledSage300 == true ? Properties.strings.AddinInstalledYes : Properties.strings.AddinInstalledNo) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.AddinVersion, AddinVersionSage300) + Environment.NewLine;
                    txtLogs.Text += (LoadBehaviorSage300 == 1 || LoadBehaviorSage300 == 3 ? Properties.strings.AddinStatusEnabled : string.Format(Properties.strings.AddinStatusDisabled, "LoadBehavior: " + LoadBehaviorSage300.ToString())) + Environment.NewLine;
                    txtLogs.Text += AppSettings.AddInLoggingStatus(AcceleratorType.Sage300) + Environment.NewLine;
                    txtLogs.Text += string.Format(Properties.strings.LastLogUpdates, Utils.GetAddInLastLogging(Extension.GetLogFolder(InstalledFolderSage300))) + Environment.NewLine;
                    txtLogs.Text += (Utils.GetInDoNotDisableAddinList() == "1" ? Properties.strings.InDoNotDisableListYes : Properties.strings.InDoNotDisableListNo) + Environment.NewLine;
                    txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                    CheckAndEnableAddin(LoadBehaviorSage300, IsAddinInstalledSage300);
                }
                
                // Environment details follow the per-variant blocks and are printed even when no
                // variant is installed.
                txtLogs.Text += string.Format(Properties.strings.WebView2RuntimeVersion, Utils.WebView2Version) + Environment.NewLine;
                txtLogs.Text += "Outlook Version: " +  Utils.GetOutlookVersion() + Environment.NewLine;
                txtLogs.Text += "Is User Admin: " +  Utils.IsUserAdmin().ToString() + Environment.NewLine;

                // A second COM connection to Outlook, used only to list its COM add-ins and
                // released right after.
                Outlook.Application app = new Outlook.Application();
                txtLogs.Text += "Outlook Addin List:" + Environment.NewLine;
                txtLogs.Text += "==============" + Environment.NewLine;
                txtLogs.Text += GetOutlookAddInsList(app) + Environment.NewLine;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                app = null;
                // Saved only when every step above succeeded. An exception skips this line, so the
                // previous timestamp remains.
                AppSettings.DiagnosticsLastRun = DateTime.Now.ToString();
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Lists each COM add-in registered with the given Outlook instance as an indented
        /// "description: Enabled/Disabled" line, based on the add-in's Connect flag. Any exception
        /// during the loop is swallowed, so the caller gets the lines gathered up to that point, or
        /// an empty string.
        /// </summary>
        public static string GetOutlookAddInsList(Microsoft.Office.Interop.Outlook._Application app)
        {
            var sb = new StringBuilder();

            try
            {
                foreach (Microsoft.Office.Core.COMAddIn addin in app.COMAddIns)
                {
                    if (addin.Connect)
                        sb.AppendLine($"  {addin.Description}: Enabled");
                    else
                        sb.AppendLine($"  {addin.Description}: Disabled");
                }
            }
            catch
            {
            }

            return sb.ToString();
        }

        private void btnRepair_Click(object sender, EventArgs e)
        {
            try
            {
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                //*******************************************
                // REPAIR Process
                //*******************************************

                // Get the version number of Outlook (i.e. 9.0 = Outlook 2000, 10.0 = Outlook 2002, 11.0 = Outlook 2003, 12.0 = Outlook 2007)
                string OfficeVersion = Utils.OfficeVersion;
                // Every registry path below is built from this version under
                // AppConstants.SoftwareMicrosoftOffice. An empty or wrong version makes the opens
                // return null, and the matching sections are then skipped.
                txtLogs.Text += string.Format(Properties.strings.OutlookVersion, OfficeVersion) + Environment.NewLine;
                // Opened read-only and used only as a test that Office settings exist for this
                // version. The repair writes to its own subkeys below.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion, false);

                // If we're in CurrentUser then check LocalMachine setting is not overriding the new CurrentUser
                if (key == null && Utils.IsRunAsAdmin == true)
                {
                    key = Registry.LocalMachine.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion, false);
                }

                // When neither hive has the Office version key, none of the registry steps run,
                // but the restart message is still shown at the end.
                if (key != null)
                {
                    #region DoNotDisableAddinList  

                    // Each section below follows the same pattern: change the current-user key if
                    // it exists, then the local-machine key of the same path only when running as
                    // administrator. A missing key is skipped without a message.
                    RegistryKey resiliency = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyDoNotDisableAddinList, true);
                    if (resiliency != null)
                    {
                        txtLogs.Text += "DoNotDisableAddinList" + Environment.NewLine;
                        // SetValueForAll is an extension from the RepairRegistry namespace. Here
                        // it is given the add-in name, the value "1" as a DWord and true for its
                        // last argument.
                        resiliency.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld, "1", RegistryValueKind.DWord, true);
                    }

                    if (Utils.IsRunAsAdmin)
                    {
                        RegistryKey resiliency2 = Registry.LocalMachine.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyDoNotDisableAddinList, true);
                        if (resiliency2 != null)
                        {
                            txtLogs.Text += "DoNotDisableAddinList2" + Environment.NewLine;
                            resiliency2.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld, "1", RegistryValueKind.DWord, true);
                        }
                    }

                    #endregion  

                    #region AddinList                                     
                    RegistryKey disabled = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyAddinList, true);
                    if (disabled != null)
                    {
                        txtLogs.Text += "AddinList" + Environment.NewLine;
                        disabled.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld, "1", RegistryValueKind.DWord, true);
                    }

                    if (Utils.IsRunAsAdmin)
                    {
                        RegistryKey disabled2 = Registry.LocalMachine.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyAddinList, true);
                        if (disabled2 != null)
                        {
                            txtLogs.Text += "AddinList2" + Environment.NewLine;
                            disabled2.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld, "1", RegistryValueKind.DWord, true);
                        }
                    }
                    #endregion

                    #region RenderForMonitorDpi
                    // This is caused by ActiveX controls, we will try to change back to default value
                    RegistryKey dpi = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookOptions, true);
                    if (dpi != null)
                    {
                        txtLogs.Text += "RenderForMonitorDpi" + Environment.NewLine;
                        // Resets RenderForMonitorDpi to 0 under the Outlook options key, as a
                        // DWord, and closes the key once written.
                        dpi.SetValue("RenderForMonitorDpi", "0", RegistryValueKind.DWord);
                        dpi.Close();
                    }

                    if (Utils.IsRunAsAdmin)
                    {
                        RegistryKey dpi2 = Registry.LocalMachine.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookOptions, true);
                        if (dpi2 != null)
                        {
                            txtLogs.Text += "RenderForMonitorDpi2" + Environment.NewLine;
                            dpi2.SetValue("RenderForMonitorDpi", "0", RegistryValueKind.DWord);
                            dpi2.Close();
                        }
                    }
                    #endregion

                    #region NotificationReminderAddinData
                    RegistryKey Ndisabled = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyNotificationReminderAddinData, true);
                    if (Ndisabled != null)
                    {
                        txtLogs.Text += "NotificationReminderAddinData" + Environment.NewLine;
                        // Written with false as the last argument, unlike the other SetValueForAll
                        // calls. The next call then writes a dtype value of 0 under the same
                        // add-in name.
                        Ndisabled.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld, "1542880841", RegistryValueKind.DWord, false);
                        txtLogs.Text += "NotificationReminderAddinData dtype" + Environment.NewLine;
                        Ndisabled.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld + @"\dtype ", "0", RegistryValueKind.DWord, true);
                    }

                    if (Utils.IsRunAsAdmin)
                    {
                        RegistryKey Ndisabled2 = Registry.LocalMachine.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyNotificationReminderAddinData, true);
                        if (Ndisabled2 != null)
                        {
                            txtLogs.Text += "NotificationReminderAddinData2" + Environment.NewLine;
                            Ndisabled2.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld, "1542880841", RegistryValueKind.DWord, false);
                            txtLogs.Text += "NotificationReminderAddinData2 dtype" + Environment.NewLine;
                            Ndisabled2.SetValueForAll(AppConstants.ZalnoFenOutlookAddOnOld + @"\dtype ", "0", RegistryValueKind.DWord, true);
                        }
                    }
                    #endregion

                    #region CrashingAddinList
                    RegistryKey cdisabled = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyCrashingAddinList, true);
                    if (cdisabled != null)
                    {
                        txtLogs.Text += "CrashingAddinList" + Environment.NewLine;
                        // Deletes every value under the crashing-add-in list, not only this
                        // add-in's entry, so records for other add-ins are removed as well.
                        foreach (string valueName in cdisabled.GetValueNames())
                        {
                            txtLogs.Text += "CrashingAddinList:" + valueName + Environment.NewLine;
                            cdisabled.DeleteValue(valueName);
                        }
                    }

                    if (Utils.IsRunAsAdmin)
                    {
                        RegistryKey cdisabled2 = Registry.LocalMachine.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyCrashingAddinList, true);
                        if (cdisabled2 != null)
                        {
                            txtLogs.Text += "CrashingAddinList2" + Environment.NewLine;
                            foreach (string valueName in cdisabled2.GetValueNames())
                            {
                                txtLogs.Text += "CrashingAddinList2:" + valueName + Environment.NewLine;
                                cdisabled2.DeleteValue(valueName);
                            }
                        }
                    }
                    #endregion

                    #region DisabledItems
                    RegistryKey diabled = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyDisabledItems, true);
                    if (diabled != null)
                    {
                        txtLogs.Text += "DisabledItems" + Environment.NewLine;
                        // Clears every value in Outlook's disabled-items list in the same way,
                        // which also re-allows any other items listed there.
                        foreach (string valueName in diabled.GetValueNames())
                        {
                            txtLogs.Text += "DisabledItems:" + valueName + Environment.NewLine;
                            diabled.DeleteValue(valueName);
                        }
                    }

                    if (Utils.IsRunAsAdmin)
                    {
                        RegistryKey cdisabled2 = Registry.LocalMachine.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyDisabledItems, true);
                        if (cdisabled2 != null)
                        {
                            txtLogs.Text += "DisabledItems2" + Environment.NewLine;
                            foreach (string valueName in cdisabled2.GetValueNames())
                            {
                                txtLogs.Text += "DisabledItems2:" + valueName + Environment.NewLine;
                                cdisabled2.DeleteValue(valueName);
                            }
                        }
                    }
                    #endregion

                    #region LoadBehavior - Changes will only be applied when Outlook is running 32bit                           
                    //Fix empty LoadBehavior keys.  Check for CRM Together (Old) and CRM Together Pro and CRM Together Lite
                    if (Utils.IsRunAsAdmin)
                    {
                        // Warmup is set to 1 and LoadBehavior to 3 under the add-ins key through
                        // Utils.OpenKeyAndSetValue. The WOW6432Node local-machine path is written
                        // only when running as administrator, while the current-user path below is
                        // always written.
                        Utils.OpenKeyAndSetValue(Registry.LocalMachine, AppConstants.SOFTWAREWOW6432NodeMicrosoftOffice + AppConstants.OutlookAddins, true, "Warmup", "1", RegistryValueKind.DWord);
                        Utils.OpenKeyAndSetValue(Registry.LocalMachine, AppConstants.SOFTWAREWOW6432NodeMicrosoftOffice + AppConstants.OutlookAddins, true, AppConstants.LoadBehavior, "3", RegistryValueKind.DWord);
                        txtLogs.Text += "LocalMachine Warmup and LoadBehavior" + Environment.NewLine;
                    }
                    Utils.OpenKeyAndSetValue(Registry.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins, true, "Warmup", "1", RegistryValueKind.DWord);
                    Utils.OpenKeyAndSetValue(Registry.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins, true, AppConstants.LoadBehavior, "3", RegistryValueKind.DWord);
                    txtLogs.Text += "CurrentUser Warmup and LoadBehavior" + Environment.NewLine;
                    #endregion
                }
                txtLogs.Text += "-----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                // Registry changes take effect only when Outlook next loads its add-ins, so the
                // user is asked to restart Outlook.
                MessageBox.Show(Properties.strings.RestartOutlook, AppSettings.AppTitle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing the text raises txtLogs_TextChanged, which hides the Email Contents button
            // again.
            txtLogs.Clear();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Only hides the window. The designer also makes this button the form's CancelButton,
            // so the Esc key hides the window the same way.
            ShowBot(false);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppConstants.LinkUrl);
        }

        private void chkAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //Create shortcut for the root folder.  The path will need to saved, because the bot could be installed via Admin which will results in different path.
                if (chkAutoStart.Checked)
                {
                    // The stored path points at AcceleratorOutlookBot.exe inside the installed
                    // folder of the AcceleratorType.Current variant, or inside the running bot's
                    // folder when that installed folder is empty.
                    AppSettings.AutoStart = $"{(string.IsNullOrEmpty(InstalledFolder) ? Utils.GetCurrentFolder() : InstalledFolder)}\\AcceleratorOutlookBot.exe";   
                }
                else
                {
                    AppSettings.AutoStartDelete();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void notifyACBot_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Runs before showing, so a double-click on the tray icon after every variant has been
            // uninstalled closes the bot instead of opening it.
            CheckAndQuitIfAppUninstalled();
            ShowBot(true);
        }

        /// <summary>
        /// CheckAndQuitIfAppUninstalled
        /// </summary>
        private void CheckAndQuitIfAppUninstalled()
        {
            try
            {
                // Uses the installed flags from the last RefreshAddinStatus call. Only when all
                // four are false is the close treated as a real exit, which frmMain_FormClosing
                // then allows.
                if (!IsAddinInstalled && !IsAddinInstalledPlus && !IsAddinInstalledLite && !IsAddinInstalledSage300)
                {
                    IsRealExit = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// ShowBot
        /// </summary>
        /// <param name="value"></param>
        private void ShowBot(bool value)
        {
            try
            {
                if (value)
                {
                    // Show comes before restoring WindowState, because hiding the window also sets
                    // it to Minimized.
                    Show();
                    WindowState = FormWindowState.Normal;
                    // PerformClick raises Click only when the button can be selected, so the
                    // repair runs here only after btnRepair has been made visible. It starts
                    // hidden and is shown by the decline branches of the enable prompts.
                    btnRepair.PerformClick();
                }
                else
                {
                    this.Hide();
                    WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// CheckAndEnableAddin
        /// </summary>
        /// <param name="loadBehavior"></param>
        /// <param name="isAddinInstalled"></param>
        private void CheckAndEnableAddin(int loadBehavior, bool isAddinInstalled)
        {
            // Acts only on an installed variant whose LoadBehavior is neither 1 nor 3. With
            // autofix on, the repair runs without asking. With autofix off, a Yes answer runs the
            // repair and a No answer reveals the Repair button so the user can run it later.
            if (loadBehavior != 1 && loadBehavior != 3 && isAddinInstalled == true)
            {
                if (AppSettings.IsAutoFixEnable)
                {
                    // The repair does not read sender or e, so null arguments are enough.
                    btnRepair_Click(null, null);
                }
                else
                {
                    if (MessageBox.Show(Properties.strings.ReEnableBodyMsg, Properties.strings.ReEnableTitleMsg, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        //Re-enable the addin
                        btnRepair_Click(null, null);
                    }
                    else
                    {
                        btnRepair.Visible = true;
                    }
                }
            }
        }

        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Marks the next close as a real exit, so frmMain_FormClosing lets the form close
            // instead of hiding it.
            IsRealExit = true;
        }

        /// <summary>
        /// Runs every 10 seconds (the designer sets Interval to 10000 and enables the timer at
        /// start). It first quits if the flags from the previous refresh show nothing installed,
        /// then refreshes and checks each variant for a disabled state.
        /// </summary>
        private void timerAutoCheck_Tick(object sender, EventArgs e)
        {
            CheckAndQuitIfAppUninstalled();

            try
            {
                // Rebuilds the combo's data source each time, which resets its selection to the
                // first entry and resets CurrentLogFolder with it.
                RefreshAddinStatus();
                // True when any installed variant has a LoadBehavior other than 1 or 3. For
                // example, Plus installed with LoadBehavior 2 matches even when the other three
                // variants are fine.
                if ((LoadBehavior != 1 && LoadBehavior != 3 && IsAddinInstalled == true) ||
                    (LoadBehaviorPlus != 1 && LoadBehaviorPlus != 3 && IsAddinInstalledPlus == true) ||
                    (LoadBehaviorLite != 1 && LoadBehaviorLite != 3 && IsAddinInstalledLite == true) ||
                    (LoadBehaviorSage300 != 1 && LoadBehaviorSage300 != 3 && IsAddinInstalledSage300 == true))
                {
                    // The timer is stopped while the prompt or repair runs, so that ticks handled
                    // during a modal message box cannot start another prompt. It is re-enabled
                    // afterwards only on the non-exception path.
                    timerAutoCheck.Enabled = false;
                    // ShowInTaskbar is set false in the designer and not changed in this class, so
                    // this branch brings the window up.
                    if (!this.ShowInTaskbar)
                    {
                        ShowBot(true);
                    }

                    if (AppSettings.IsAutoFixEnable)
                    {
                        btnRepair_Click(null, null);
                    }
                    else
                    {
                        if (MessageBox.Show(Properties.strings.ReEnableBodyMsg, Properties.strings.ReEnableTitleMsg, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            btnRepair_Click(null, null);
                        }
                        else
                        {
                            btnRepair.Visible = true;
                        }
                    }
                    timerAutoCheck.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds all per-variant fields from AppSettings and Utils, in order: installed folders,
        /// then versions from those folders, then installed flags from the versions, then
        /// LoadBehavior values. Later steps depend on earlier ones, so the order matters. It ends
        /// by refilling cboInstalledVersions with one entry per installed variant.
        /// </summary>
        private void RefreshAddinStatus()
        {
            InstalledFolder = AppSettings.AppInstalledFolder(AcceleratorType.Current);
            InstalledFolderPlus = AppSettings.AppInstalledFolder(AcceleratorType.Plus);
            InstalledFolderLite = AppSettings.AppInstalledFolder(AcceleratorType.Lite);
            InstalledFolderSage300 = AppSettings.AppInstalledFolder(AcceleratorType.Sage300);

            AddinVersion = Utils.GetAddInVersion(InstalledFolder);
            AddinVersionPlus = Utils.GetAddInVersion(InstalledFolderPlus);
            AddinVersionLite = Utils.GetAddInVersion(InstalledFolderLite);
            AddinVersionSage300 = Utils.GetAddInVersion(InstalledFolderSage300);

            // A variant counts as installed only when a non-empty version was read from its
            // folder. An empty or missing folder therefore means not installed.
            IsAddinInstalled = string.IsNullOrEmpty(AddinVersion) ? false : true;
            IsAddinInstalledPlus = string.IsNullOrEmpty(AddinVersionPlus) ? false : true;
            IsAddinInstalledLite = string.IsNullOrEmpty(AddinVersionLite) ? false : true;
            IsAddinInstalledSage300 = string.IsNullOrEmpty(AddinVersionSage300) ? false : true;

            LoadBehavior = AppSettings.AddInStatus(AcceleratorType.Current);
            LoadBehaviorPlus = AppSettings.AddInStatus(AcceleratorType.Plus);
            LoadBehaviorLite = AppSettings.AddInStatus(AcceleratorType.Lite);
            LoadBehaviorSage300 = AppSettings.AddInStatus(AcceleratorType.Sage300);

            // Entries are added in the fixed order Current, Plus, Lite and Sage300, so index 0 is
            // always the first installed variant in that order.
            var logs = new List<AddInTypeWithLogFolder>();
            if (IsAddinInstalled)
            {
                logs.Add(new AddInTypeWithLogFolder() { Type = "Accelerator Pro", LogFolder = Extension.GetLogFolder(InstalledFolder) });
            }
            if (IsAddinInstalledPlus)
            {
                logs.Add(new AddInTypeWithLogFolder() { Type = "Accelerator Plus", LogFolder = Extension.GetLogFolder(InstalledFolderPlus) });
            }
            if (IsAddinInstalledLite)
            {
                logs.Add(new AddInTypeWithLogFolder() { Type = "Accelerator Lite", LogFolder = Extension.GetLogFolder(InstalledFolderLite) });
            }
            if (IsAddinInstalledSage300)
            {
                logs.Add(new AddInTypeWithLogFolder() { Type = "Accelerator 300", LogFolder = Extension.GetLogFolder(InstalledFolderSage300) });
            }

            // DisplayMember and ValueMember name the properties of AddInTypeWithLogFolder that the
            // combo shows and returns.
            cboInstalledVersions.DataSource = logs;
            cboInstalledVersions.DisplayMember = "Type";
            cboInstalledVersions.ValueMember = "LogFolder";

            // Selecting index 0 raises cboInstalledVersions_SelectedIndexChanged, which sets
            // CurrentLogFolder. With no installed variant the list is empty and CurrentLogFolder
            // keeps its previous value.
            if (cboInstalledVersions.Items.Count > 0)
            {
                cboInstalledVersions.SelectedIndex = 0;
            }
        }

        private void chkAutoFix_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores the checkbox state in AppSettings, which CheckAndEnableAddin and the
                // timer read each time they decide whether to repair without asking.
                if (chkAutoFix.Checked)
                {
                    AppSettings.IsAutoFixEnable = true;
                }
                else
                {
                    AppSettings.IsAutoFixEnable = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Without a real exit, the close is cancelled and the window is hidden, so the
                // window's close button only sends the bot back to the tray.
                if (!IsRealExit)
                {
                    ShowBot(false);
                    e.Cancel = true;
                }
                else
                {
                    // On a real exit the tray icon is hidden and disposed before the process ends,
                    // so the tray icon does not remain after the bot exits.
                    notifyACBot.Visible = false;
                    notifyACBot.Icon = null;
                    notifyACBot.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripMenuItemQuit_Click(object sender, EventArgs e)
        {
            try
            {
                // Must be set before Close, because frmMain_FormClosing reads the flag to decide
                // whether to cancel.
                IsRealExit = true;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cboInstalledVersions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pattern match skips a null or foreign selected item, so CurrentLogFolder changes
            // only when an AddInTypeWithLogFolder entry is selected.
            if (cboInstalledVersions.SelectedItem is AddInTypeWithLogFolder selected)
            {
                CurrentLogFolder = selected.LogFolder;
            }
        }

        private void btnEmailContent_Click(object sender, EventArgs e)
        {
            try
            {
                // The log text is saved to TSOutlookContents.log in a TSOutlook folder under the
                // user's temp path, and that folder is attached through ComposeEmail. Every other
                // file already in that folder is attached as well.
                string tempDir = Path.Combine(Path.GetTempPath(), "TSOutlook");
                Directory.CreateDirectory(tempDir);
                // Splitting on '\n' turns the text box contents into lines, and WriteAllLines adds
                // its own line ending after each one.
                File.WriteAllLines(Path.Combine(tempDir, $"TSOutlookContents.log"), txtLogs.Text.Split('\n'));
                ComposeEmail("Accelerator Contents", "Please find the attached contents.", tempDir);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtLogs_TextChanged(object sender, EventArgs e)
        {
            // The Email Contents button is visible only while txtLogs has text. The designer
            // starts it hidden.
            if (string.IsNullOrEmpty(txtLogs.Text))
            {
                btnEmailContent.Visible = false;
            }
            else
            {
                btnEmailContent.Visible = true;
            }
        }
        #endregion                
    }
}
