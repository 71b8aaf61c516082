// Stand-in for Microsoft Office's COM add-in list (Microsoft.Office.Core), as Outlook reports it:
// Outlook is a host program that cannot run on this machine. Only what the bot calls.
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Microsoft.Office.Core
{
    public class COMAddIn
    {
        public string Description { get; internal set; }
        public bool Connect { get; internal set; }
    }

    /// <summary>
    /// The add-ins Outlook would load: the subkeys of HKCU Software\Microsoft\Office\Outlook\Addins.
    /// </summary>
    public class COMAddIns : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            var addIns = new List<COMAddIn>();
            using (var addinsKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\Outlook\Addins"))
            {
                foreach (var name in addinsKey?.GetSubKeyNames() ?? new string[0])
                {
                    using (var key = addinsKey.OpenSubKey(name))
                    {
                        addIns.Add(new COMAddIn
                        {
                            Description = key.GetValue("FriendlyName", name).ToString(),
                            Connect = (System.Convert.ToInt32(key.GetValue("LoadBehavior", 0)) & 1) == 1
                        });
                    }
                }
            }
            return addIns.GetEnumerator();
        }
    }
}
