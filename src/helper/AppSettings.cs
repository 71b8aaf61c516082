/*
 * Reads and writes per-user registry settings for one of several add-in variants, choosing the key
 * or value name for each variant through a switch on AcceleratorType. AutoStart,
 * DiagnosticsLastRun, IsAutoFixEnable, AppTitle and AutoStartDelete switch on the shared static
 * AppConstants.AccType, so whichever variant was assigned there last decides which entry every
 * later call touches. AddInStatus, AddInLoggingStatus and AppInstalledFolder take the variant as
 * an argument instead, so a caller can query any variant whatever AccType holds. Access goes
 * through RegistryHelper on the current-user hive, and raw registry objects are converted with
 * Convert.
 */
using Microsoft.Win32;
using RepairRegistry;
using System;
using System.IO;


namespace AcceleratorOutlookBot.Helper
{
    /// <summary>
    /// Every switch maps Plus, Lite and Sage300 to their own suffixed name and sends any other
    /// AcceleratorType value to the unsuffixed name, so an enum member added without a case
    /// silently shares the default entries.
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// The getter returns the string form of RegistryHelper.CheckRegistryKeyExist for the
        /// variant's name under the Run key, not the data stored there, while the setter writes the
        /// given string as that value's data; AutoStartDelete removes the same value.
        /// </summary>
        public static string AutoStart
        {
            get
            {
                switch (AppConstants.AccType)
                {
                    case AcceleratorType.Plus:
                        return Convert.ToString(RegistryHelper.CheckRegistryKeyExist(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStartPlus));
                    case AcceleratorType.Lite:
                        return Convert.ToString(RegistryHelper.CheckRegistryKeyExist(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStartLite));
                    case AcceleratorType.Sage300:
                        return Convert.ToString(RegistryHelper.CheckRegistryKeyExist(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStart300));
                    default:
                        return Convert.ToString(RegistryHelper.CheckRegistryKeyExist(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStart));
                }
            }
            set
            {
                switch (AppConstants.AccType)
                {
                    case AcceleratorType.Plus:
                        // Only the Plus branch replaces a null value with an empty string; the
                        // other three branches pass value to SetRegistryValue unchanged.
                        RegistryHelper.SetRegistryValue(DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStartPlus, value ?? "");
                        break;
                    case AcceleratorType.Lite:
                        RegistryHelper.SetRegistryValue(DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStartLite, value);
                        break;
                    case AcceleratorType.Sage300:
                        RegistryHelper.SetRegistryValue(DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStart300, value);
                        break;
                    default:
                        RegistryHelper.SetRegistryValue(DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStart, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Getter and setter do not round-trip: the setter stores whatever string it is given,
        /// while the getter converts the stored data with Convert.ToDateTime, which parses text by
        /// the current culture and throws FormatException on text it cannot read, then returns a
        /// localized sentence rather than the date itself.
        /// </summary>
        public static string DiagnosticsLastRun
        {
            get
            {
                // This initial value is always replaced, since every switch branch, including
                // default, assigns the variable.
                var diagnosticsLastRun = DateTime.Now;

                switch (AppConstants.AccType)
                {
                    case AcceleratorType.Plus:
                        // Convert.ToDateTime turns a null result into DateTime.MinValue rather
                        // than throwing.
                        diagnosticsLastRun = Convert.ToDateTime(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRunPlus, DateTime.Now));
                        break;
                    case AcceleratorType.Lite:
                        diagnosticsLastRun = Convert.ToDateTime(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRunLite, DateTime.Now));
                        break;
                    case AcceleratorType.Sage300:
                        diagnosticsLastRun = Convert.ToDateTime(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRun300, DateTime.Now));
                        break;
                    default:
                        diagnosticsLastRun = Convert.ToDateTime(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRun, DateTime.Now));
                        break;
                }
                // hh is the 12-hour clock with no AM/PM marker, so 14:07 and 02:07 both print as
                // 02:07; the formatted text fills the placeholder of the DiagnosticsLastRun
                // resource string.
                return string.Format(Properties.strings.DiagnosticsLastRun, diagnosticsLastRun.ToString("dd MMM yyyy hh:mm"));
            }
            set
            {
                switch (AppConstants.AccType)
                {
                    case AcceleratorType.Plus:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRunPlus, value);
                        break;
                    case AcceleratorType.Lite:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRunLite, value);
                        break;
                    case AcceleratorType.Sage300:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRun300, value);
                        break;
                    default:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.DiagnosticsLastRun, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads LoadBehavior from the Outlook add-in key of the given variant, whose path is built
        /// by joining the Office key, the Outlook add-ins subpath, a backslash and the add-in name;
        /// Convert.ToInt32 returns a stored integer as is, parses a stored string and maps null to
        /// 0.
        /// </summary>
        public static int AddInStatus(AcceleratorType AccType)
        {
            switch (AccType)
            {
                case AcceleratorType.Plus:
                    return Convert.ToInt32(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAppContainerPlus, AppConstants.LoadBehavior, 0));
                case AcceleratorType.Lite:
                    return Convert.ToInt32(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAppContainerLite, AppConstants.LoadBehavior, 0));
                case AcceleratorType.Sage300:
                    return Convert.ToInt32(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAppContainerSage300, AppConstants.LoadBehavior, 0));
                default:
                    return Convert.ToInt32(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAddOnNew, AppConstants.LoadBehavior, 0));
            }
        }

        /// <summary>
        /// Turns the variant's logging flag under the TSOutlookAddIn key into one of two localized
        /// labels; Convert.ToBoolean accepts a stored bool, a nonzero or zero integer, or the text
        /// True or False in any letter case, and throws FormatException on other strings such as 1.
        /// </summary>
        public static string AddInLoggingStatus(AcceleratorType AccType)
        {
            var loggingMode = false;
            switch (AccType)
            {
                case AcceleratorType.Plus:
                    loggingMode = Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.LoggingModePlus, false));
                    break;
                case AcceleratorType.Lite:
                    loggingMode = Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.LoggingModeLite, false));
                    break;
                case AcceleratorType.Sage300:
                    loggingMode = Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.LoggingMode300, false));
                    break;
                default:
                    loggingMode = Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.LoggingMode, false));
                    break;
            }
            return loggingMode ? Properties.strings.AddinLoggingOn : Properties.strings.AddinLoggingOff;
        }

        /// <summary>
        /// The setter stores value.ToString(), which is True or False, and the getter parses those
        /// exact strings back with Convert.ToBoolean, so the pair round-trips; a null result from
        /// the registry read converts to false.
        /// </summary>
        public static bool IsAutoFixEnable
        {
            get
            {
                switch (AppConstants.AccType)
                {
                    case AcceleratorType.Plus:
                        return Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFixPlus, false));
                    case AcceleratorType.Lite:
                        return Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFixLite, false));
                    case AcceleratorType.Sage300:
                        return Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFix300, false));
                    default:
                        return Convert.ToBoolean(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFix, false));
                }
            }
            set
            {
                switch (AppConstants.AccType)
                {
                    case AcceleratorType.Plus:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFixPlus, value.ToString());
                        break;
                    case AcceleratorType.Lite:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFixLite, value.ToString());
                        break;
                    case AcceleratorType.Sage300:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFix300, value.ToString());
                        break;
                    default:
                        RegistryHelper.SetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.HKCU_TSOutlookAddInConfig, AppConstants.AutoFix, value.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the current variant's value from the per-user Run key, undoing what the
        /// AutoStart setter writes.
        /// </summary>
        public static void AutoStartDelete()
        {
            switch (AppConstants.AccType)
            {
                case AcceleratorType.Plus:
                    RegistryHelper.DeleteRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStartPlus);
                    break;
                case AcceleratorType.Lite:
                    RegistryHelper.DeleteRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStartLite);
                    break;
                case AcceleratorType.Sage300:
                    RegistryHelper.DeleteRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStart300);
                    break;
                default:
                    RegistryHelper.DeleteRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SOFTWAREMicrosoftWindowsCurrentVersionRun, AppConstants.AutoStart);
                    break;
            }
        }

        /// <summary>
        /// Derives the install folder from the add-in's registered Manifest value: the |vstolocal
        /// marker is stripped and only the directory part is kept, so
        /// C:\Apps\Bot\Addin.vsto|vstolocal becomes C:\Apps\Bot.
        /// </summary>
        public static string AppInstalledFolder(AcceleratorType AccType)
        {
            // Convert.ToString maps a null registry result to an empty string, which the check
            // below turns into an empty return instead of a call to Path.
            var CurrenrAssemblyPath = string.Empty;
            switch (AccType)
            {
                case AcceleratorType.Plus:
                    CurrenrAssemblyPath = Convert.ToString(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAppContainerPlus, AppConstants.Manifest, ""));
                    break;
                case AcceleratorType.Lite:
                    CurrenrAssemblyPath = Convert.ToString(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAppContainerLite, AppConstants.Manifest, ""));
                    break;
                case AcceleratorType.Sage300:
                    CurrenrAssemblyPath = Convert.ToString(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAppContainerSage300, AppConstants.Manifest, ""));
                    break;
                default:
                    CurrenrAssemblyPath = Convert.ToString(RegistryHelper.GetRegistryValue(RepairRegistry.DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + AppConstants.OutlookAddins + @"\" + AppConstants.ZalnoFenOutlookAddOnNew, AppConstants.Manifest, ""));
                    break;
            }

            if (!string.IsNullOrEmpty(CurrenrAssemblyPath))
            {
                // Replace removes every occurrence of the marker, not only a trailing one, and
                // leaves a path without it unchanged.
                CurrenrAssemblyPath = CurrenrAssemblyPath.Replace("|vstolocal", "");
                return Path.GetDirectoryName(CurrenrAssemblyPath);
            }
            return "";
        }

        /// <summary>
        /// Chooses the title constant for the current AccType without touching the registry.
        /// </summary>
        public static string AppTitle
        {
            get
            {
                switch (AppConstants.AccType)
                {
                    case AcceleratorType.Plus:
                        return AppConstants.AppTitlePlus;
                    case AcceleratorType.Lite:
                        return AppConstants.AppTitleLite;
                    case AcceleratorType.Sage300:
                        return AppConstants.AppTitleSage300;
                    default:
                        return AppConstants.AppTitle;
                }
            }
        }
    }
}
