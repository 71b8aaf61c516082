// Stand-in for Microsoft Outlook's object model (Microsoft.Office.Interop.Outlook):
// Outlook is a host program that cannot run on this machine. Only what the bot calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public interface _Application
    {
        Microsoft.Office.Core.COMAddIns COMAddIns { get; }
    }

    public class Application : _Application
    {
        public Microsoft.Office.Core.COMAddIns COMAddIns
        {
            get { return new Microsoft.Office.Core.COMAddIns(); }
        }

        public NameSpace GetNamespace(string Type)
        {
            return new NameSpace();
        }

        public object CreateItem(OlItemType ItemType)
        {
            return new MailItem();
        }
    }

    public class NameSpace
    {
    }

    public class MailItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>
        /// Shows the composed mail on standard output, where Outlook would open its window.
        /// </summary>
        public void Display(object Modal)
        {
            Console.WriteLine("Subject: " + Subject);
            Console.WriteLine("Body: " + Body);
            foreach (var source in Attachments.Sources)
            {
                Console.WriteLine("Attachment: " + source);
            }
        }
    }

    public class Attachments
    {
        internal List<object> Sources { get; } = new List<object>();

        public void Add(object Source, object Type, object Position, object DisplayName)
        {
            Sources.Add(Source);
        }
    }
}
