/*
 * Gathers the fixed value names, registry subpaths and display strings used by the settings code,
 * together with AccType, the process-wide switch that decides which variant those settings read
 * and write. Most members are constants or getters that return the same literal on every read. The
 * Extension class applies one registry operation to all add-in names at once on a caller-supplied
 * RegistryKey, and builds a log folder path from a base directory.
 */
using AcceleratorOutlookBot.Helper;
using Microsoft.Win32;
using System;
using System.Reflection;

namespace RepairRegistry
{
    public static class AppConstants
    {
        public const string GuidPlus = "5E311F7A-86D7-4592-9F0B-70F13E84B583";
        public const string GuidLite = "6E311F7A-86D7-4592-9F0B-70F13E84B584";
        public const string Guid300 = "7E311F7A-86D7-4592-9F0B-70F13E84B585";
        /// <summary>
        /// Each setting comes as an unsuffixed base name plus Plus, Lite and 300 forms; AppSettings
        /// picks one per AcceleratorType, which keeps each variant's value separate under the same
        /// key.
        /// </summary>
        public const string AutoStart = "AutoStart";
        public const string AutoStartPlus = "AutoStartPlus";
        public const string AutoStartLite = "AutoStartLite";
        public const string AutoStart300 = "AutoStart300";
        public const string AutoFix = "AutoFix";
        public const string AutoFixPlus = "AutoFixPlus";
        public const string AutoFixLite = "AutoFixLite";
        public const string AutoFix300 = "AutoFix300";
        public const string DiagnosticsLastRun = "DiagnosticsLastRun";
        public const string DiagnosticsLastRunPlus = "DiagnosticsLastRunPlus";
        public const string DiagnosticsLastRunLite = "DiagnosticsLastRunLite";
        public const string DiagnosticsLastRun300 = "DiagnosticsLastRun300";
        public const string LoggingMode = "loggingMode";
        public const string LoggingModePlus = "loggingModePlus";
        public const string LoggingModeLite = "loggingModeLite";
        public const string LoggingMode300 = "loggingMode300";
        public const string LoadBehavior = "LoadBehavior";
        public const string Manifest = "Manifest";
        public const string StartMinimized = "/StartMinimized";
        /// <summary>
        /// The second path is the WOW6432Node form of the first, both ending at the OUTLOOK.EXE
        /// entry under App Paths.
        /// </summary>
        public static string RegOutlook32Bit = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\OUTLOOK.EXE";
        public static string RegOutlook64Bit = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\App Paths\OUTLOOK.EXE";
        /// <summary>
        /// Office version key names, listed in ascending order.
        /// </summary>
        public static string[] OfficeVersionsList = new string[] { "15.0", "16.0", "17.0", "18.0" };

        /// <summary>
        /// Each title getter backs one branch of AppSettings.AppTitle.
        /// </summary>
        public static string AppTitle
        {
            get
            {
                return "CRM Together Support Bot";
            }
        }
        public static string AppTitlePlus
        {
            get
            {
                return "CRM Together Support Bot - Plus";
            }
        }
        public static string AppTitleLite
        {
            get
            {
                return "CRM Together Support Bot - Lite";
            }
        }
        public static string AppTitleSage300
        {
            get
            {
                return "CRM Together Support Bot - Sage 300";
            }
        }

        public static string LinkUrl
        {
            get
            {
                return "https://vendor.example/products/accelerator/?utm_source=acbot&utm_medium=acbot&utm_campaign=acbot&utm_id=acbot";
            }
        }



        /// <summary>
        /// These add-in names serve both as key names, appended by AppSettings to the Office
        /// add-ins path, and as value names read and written by the Extension methods.
        /// </summary>
        public static string ZalnoFenOutlookAddOnNew
        {
            get
            {
                return "CRM Together Outlook App Container";
            }
        }

        /// <summary>
        /// Not referenced by AppSettings; GetValueForAll reads a value under this name.
        /// </summary>
        public static string ZalnoFenOutlookAddOnOld
        {
            get
            {
                return "CRM Together Outlook Add On";
            }
        }
        public static string ZalnoFenOutlookAppContainerPlus
        {
            get
            {
                return "CRM Together Outlook App Container - Plus";
            }
        }
        public static string ZalnoFenOutlookAppContainerLite
        {
            get
            {
                return "CRM Together Outlook App Container - Lite";
            }
        }
        public static string ZalnoFenOutlookAppContainerSage300
        {
            get
            {
                return "CRM Together Outlook App Container - Sage 300";
            }
        }
        public static string SoftwareMicrosoftOffice
        {
            get
            {
                return @"Software\Microsoft\Office\";
            }
        }
        public static string HKCU_TSOutlookAddInConfig
        {
            get
            {
                return @"Software\TSOutlookAddIn";
            }
        }
        /// <summary>
        /// The Outlook Resiliency, Options, Addins and Outlook subpaths begin with a backslash and
        /// are partial paths, not keys that can be opened on their own.
        /// </summary>
        public static string OutlookResiliencyDoNotDisableAddinList
        {
            get
            {
                return @"\Outlook\Resiliency\DoNotDisableAddinList";
            }
        }
        public static string OutlookResiliencyAddinList
        {
            get
            {
                return @"\Outlook\Resiliency\AddinList";
            }
        }
        public static string OutlookResiliencyDisabledItems
        {
            get
            {
                return @"\Outlook\Resiliency\DisabledItems";
            }
        }

        public static string OutlookOptions
        {
            get
            {
                return @"\Outlook\Options";
            }
        }
        public static string OutlookAddins
        {
            get
            {
                return @"\Outlook\Addins\";
            }
        }
        public static string Outlook
        {
            get
            {
                return @"\Outlook";
            }
        }
        /// <summary>
        /// A client entry under the EdgeUpdate Clients node, identified by the fixed braced GUID in
        /// its path.
        /// </summary>
        public static string WebView2Runtime
        {
            get
            {
                return @"Software\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
            }
        }
        public static string OutlookResiliencyNotificationReminderAddinData
        {
            get
            {
                return @"\Outlook\Resiliency\NotificationReminderAddinData";
            }
        }
        public static string OutlookResiliencyCrashingAddinList
        {
            get
            {
                return @"\Outlook\Resiliency\CrashingAddinList";
            }
        }

        public static string SOFTWAREWOW6432NodeMicrosoftOffice
        {
            get
            {
                return @"SOFTWARE\WOW6432Node\Microsoft\Office";
            }
        }
        /// <summary>
        /// The per-user Run key that AppSettings uses for every AutoStart value.
        /// </summary>
        public static string SOFTWAREMicrosoftWindowsCurrentVersionRun
        {
            get
            {
                return @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
            }
        }

        public static string LogsUsedByAnotherProcess
        {
            get
            {
                return "Seems like logs are being used by another process, so please close Outlook and close log file if it's opened.";
            }
        }

        /// <summary>
        /// Version of the assembly this class is compiled into, read through reflection on each
        /// access.
        /// </summary>
        public static Version CurrentVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Holds the enum's zero value until assigned; being one plain static property, a single
        /// assignment changes the variant seen by every AppSettings member that reads it, on every
        /// thread.
        /// </summary>
        public static AcceleratorType AccType { get; set; }
    }
    /// <summary>
    /// Plain holder pairing a type label with a log folder path, with no validation of either.
    /// </summary>
    public class AddInTypeWithLogFolder
    {
        public string Type { get; set; }
        public string LogFolder { get; set; }
    }



    public static class Extension
    {
        /// <summary>
        /// Builds five lines, each made of three spaces, an add-in name and its value with no
        /// separator between them; a missing value leaves just the name, because ?. yields null and
        /// string concatenation treats null as empty. By default the key is closed afterwards, so a
        /// caller that still needs it must pass false.
        /// </summary>
        public static string GetValueForAll(this RegistryKey registryKey, bool closed = true)
        {
            string sValue = string.Empty;
            sValue += "   " + AppConstants.ZalnoFenOutlookAddOnOld + registryKey.GetValue(AppConstants.ZalnoFenOutlookAddOnOld)?.ToString() + Environment.NewLine;
            sValue += "   " + AppConstants.ZalnoFenOutlookAddOnNew + registryKey.GetValue(AppConstants.ZalnoFenOutlookAddOnNew)?.ToString() + Environment.NewLine;
            sValue += "   " + AppConstants.ZalnoFenOutlookAppContainerPlus + registryKey.GetValue(AppConstants.ZalnoFenOutlookAppContainerPlus)?.ToString() + Environment.NewLine;
            sValue += "   " + AppConstants.ZalnoFenOutlookAppContainerLite + registryKey.GetValue(AppConstants.ZalnoFenOutlookAppContainerLite)?.ToString() + Environment.NewLine;
            sValue += "   " + AppConstants.ZalnoFenOutlookAppContainerSage300 + registryKey.GetValue(AppConstants.ZalnoFenOutlookAppContainerSage300)?.ToString() + Environment.NewLine;
            if (closed)
            {
                registryKey.Close();
            }
            return sValue;
        }
        /// <summary>
        /// Writes the same value and kind under the given first name and then the four fixed add-in
        /// names, in that order, closing the key afterwards unless closed is false;
        /// RegistryKey.SetValue throws if the key was opened read-only.
        /// </summary>
        public static void SetValueForAll(this RegistryKey registryKey, string zalnoFenOutlookAddOnOld, object value, RegistryValueKind kind, bool closed = true)
        {
            registryKey.SetValue(zalnoFenOutlookAddOnOld, value, kind);
            registryKey.SetValue(AppConstants.ZalnoFenOutlookAddOnNew, value, kind);
            registryKey.SetValue(AppConstants.ZalnoFenOutlookAppContainerPlus, value, kind);
            registryKey.SetValue(AppConstants.ZalnoFenOutlookAppContainerLite, value, kind);
            registryKey.SetValue(AppConstants.ZalnoFenOutlookAppContainerSage300, value, kind);
            if (closed)
            {
                registryKey.Close();
            }
        }

        /// <summary>
        /// Appends the logs subfolder with a trailing backslash, so C:\Data becomes C:\Data\logs\,
        /// and a null base gives \logs\.
        /// </summary>
        public static string GetLogFolder(this string value)
        {
            return value + @"\logs\";
        }

    }
}
