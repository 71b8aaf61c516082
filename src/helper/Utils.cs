/*
 * Static helpers that read the state of the Outlook add-in's environment: its own install folder,
 * the add-in manifest version, the newest log file, the Office, Outlook and WebView2 versions from
 * the registry, and whether the process is elevated. The add-in keys can also be written, and a
 * log folder emptied. Most helpers return "" instead of throwing when a folder, file, key or value
 * is missing. OfficeVersion feeds the registry path that GetInDoNotDisableAddinList reads.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Xml.Linq;
using Microsoft.Win32;
using RepairRegistry;

namespace AcceleratorOutlookBot.Helper
{
    public static class Utils
    {
        public static string GetCurrentFolder()
        {
            // This is the folder of the assembly holding Utils, which need not be the process
            // working directory.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// The version of the add-in's VSTO deployment manifest; "" when the add-in is not installed.
        /// </summary>
        public static string GetAddInVersion(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return "";
            }
            // Only the first *.vsto file that GetFiles returns is read, and that order is not
            // guaranteed when there are several.
            var manifest = Directory.GetFiles(folder, "*.vsto").FirstOrDefault();
            if (manifest == null)
            {
                return "";
            }
            // LocalName is matched so the manifest's XML namespace is ignored. The first
            // assemblyIdentity in document order wins, and a missing element or version attribute
            // gives "".
            var identity = XDocument.Load(manifest).Descendants().FirstOrDefault(x => x.Name.LocalName == "assemblyIdentity");
            return identity?.Attribute("version")?.Value ?? "";
        }

        /// <summary>
        /// The arguments of Properties.strings.LastLogUpdates: {0} the newest log file's name, {1} its last write time.
        /// </summary>
        public static string[] GetAddInLastLogging(string logFolder)
        {
            // Files are ranked newest first by LastWriteTime. A missing or empty folder yields two
            // empty strings, so both format arguments still exist.
            var newest = Directory.Exists(logFolder)
                ? new DirectoryInfo(logFolder).GetFiles().OrderByDescending(f => f.LastWriteTime).FirstOrDefault()
                : null;
            return newest == null
                ? new[] { "", "" }
                : new[] { newest.Name, newest.LastWriteTime.ToString() };
        }

        /// <summary>
        /// Returns the collected error text, empty when every file was deleted. One failing file
        /// does not stop the rest, and subfolders are untouched. A missing folder makes GetFiles
        /// throw, and that is not caught here.
        /// </summary>
        public static string ClearFolder(string folder)
        {
            var errorMessage = string.Empty;
            foreach (var file in new DirectoryInfo(folder).GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch (IOException ex)
                {
                    // An IOException, such as a file held open elsewhere, gets the localized
                    // prefix. Other failures, such as access denied, add only their message.
                    errorMessage += $"{Properties.strings.LogsUsedAnotherProcess}: {ex.Message}" + Environment.NewLine;
                }
                catch (Exception ex)
                {
                    errorMessage += ex.Message + Environment.NewLine;
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// The highest Office version that has an Outlook key for this user; "" when none.
        /// </summary>
        public static string OfficeVersion
        {
            get
            {
                // The list is walked from its last entry, and the first version whose Outlook key
                // opens is returned. For a list of 15.0 then 16.0, 16.0 is checked first.
                foreach (var version in AppConstants.OfficeVersionsList.Reverse())
                {
                    using (var key = Registry.CurrentUser.OpenSubKey(AppConstants.SoftwareMicrosoftOffice + version + AppConstants.Outlook))
                    {
                        if (key != null)
                        {
                            return version;
                        }
                    }
                }
                return "";
            }
        }

        public static string GetInDoNotDisableAddinList()
        {
            // When OfficeVersion is "", the path is built without a version segment.
            return Convert.ToString(RegistryHelper.GetRegistryValue(DiRegistries.CurrentUser, AppConstants.SoftwareMicrosoftOffice + OfficeVersion + AppConstants.OutlookResiliencyDoNotDisableAddinList, AppConstants.ZalnoFenOutlookAddOnNew, ""));
        }

        public static string WebView2Version
        {
            get
            {
                return Convert.ToString(RegistryHelper.GetRegistryValue(DiRegistries.CurrentUser, AppConstants.WebView2Runtime, "pv", ""));
            }
        }

        public static string GetOutlookVersion()
        {
            // The 32-bit path is tried before the 64-bit one. The key's default value holds the
            // Outlook executable path, and that file's version is returned.
            foreach (var appPath in new[] { AppConstants.RegOutlook32Bit, AppConstants.RegOutlook64Bit })
            {
                using (var key = Registry.LocalMachine.OpenSubKey(appPath))
                {
                    var outlookExe = key?.GetValue("") as string;
                    if (!string.IsNullOrEmpty(outlookExe))
                    {
                        return FileVersionInfo.GetVersionInfo(outlookExe).FileVersion;
                    }
                }
            }
            return "";
        }

        public static bool IsUserAdmin()
        {
            // This reflects the current token. Under UAC, a non-elevated process of an
            // administrator reports false.
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static bool IsRunAsAdmin
        {
            get
            {
                return IsUserAdmin();
            }
        }

        /// <summary>
        /// Sets a value on each CRM Together add-in key found under Outlook's Addins path.
        /// </summary>
        public static void OpenKeyAndSetValue(RegistryKey root, string addinsPath, bool writable, string name, string value, RegistryValueKind kind)
        {
            var addins = new[] { AppConstants.ZalnoFenOutlookAddOnOld, AppConstants.ZalnoFenOutlookAddOnNew, AppConstants.ZalnoFenOutlookAppContainerPlus, AppConstants.ZalnoFenOutlookAppContainerLite, AppConstants.ZalnoFenOutlookAppContainerSage300 };
            foreach (var addin in addins)
            {
                // A doubled backslash counts as one, as in RegistryHelper.
                using (var key = root.OpenSubKey((addinsPath + addin).Replace(@"\\", @"\"), writable))
                {
                    // Add-ins without a key are skipped through the null check. SetValue requires
                    // writable to be true.
                    key?.SetValue(name, value, kind);
                }
            }
        }
    }
}
