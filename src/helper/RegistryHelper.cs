using Microsoft.Win32;

namespace RepairRegistry
{
    /// <summary>
    /// Every method below works under HKEY_CURRENT_USER.
    /// </summary>
    public enum DiRegistries
    {
        CurrentUser
    }

    public static class RegistryHelper
    {
        /// <summary>
        /// Opens a key of the chosen root. A doubled backslash (as in Office's Addins paths) counts as one, as Windows takes it:
        /// Mono's registry would open that key as a second, separately cached copy and miss the other's changes.
        /// </summary>
        private static RegistryKey OpenSubKey(DiRegistries registry, string subKey, bool writable = false)
        {
            return Registry.CurrentUser.OpenSubKey(subKey.Replace(@"\\", @"\"), writable);
        }

        public static bool CheckRegistryKeyExist(DiRegistries registry, string subKey, string valueName)
        {
            using (var key = OpenSubKey(registry, subKey))
            {
                // A missing key and a missing value both give false.
                return key?.GetValue(valueName) != null;
            }
        }

        public static object GetRegistryValue(DiRegistries registry, string subKey, string valueName, object defaultValue)
        {
            using (var key = OpenSubKey(registry, subKey))
            {
                // defaultValue comes back when either the key or the value is missing.
                return key?.GetValue(valueName, defaultValue) ?? defaultValue;
            }
        }

        public static void SetRegistryValue(DiRegistries registry, string subKey, string valueName, string value)
        {
            // CreateSubKey makes any missing keys on the path. The same backslash folding as
            // OpenSubKey keeps reads and writes on one key.
            using (var key = Registry.CurrentUser.CreateSubKey(subKey.Replace(@"\\", @"\")))
            {
                key.SetValue(valueName, value);
            }
        }

        public static void DeleteRegistryValue(DiRegistries registry, string subKey, string valueName)
        {
            using (var key = OpenSubKey(registry, subKey, true))
            {
                // Neither a missing key nor a missing value throws here.
                key?.DeleteValue(valueName, false);
            }
        }
    }
}
