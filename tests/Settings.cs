using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;
using Welririx.Messaging.Example;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.Core.Messaging.Tests
{
    /// <summary>
    /// The shipped settings, loaded afresh into the host's configuration context, over an empty
    /// store, with the module's shared configuration and manager made anew from them.
    /// </summary>
    public static class Settings
    {
        /// <summary>The status of the last inbox log.</summary>
        public static InboundMessageStatus LastImport
        {
            get { return (InboundMessageStatus)(int)MemoryStore.Rows("INBOXENTRYLOG").Last().GetValue("STATUS"); }
        }

        /// <summary>The failure text of the last inbox log.</summary>
        public static string LastImportError
        {
            get
            {
                var key = MemoryStore.Rows("INBOXENTRYLOG").Last().GetValue("PROCESSINGRESULT");
                var row = MemoryStore.Rows("MessageDataStorage").FirstOrDefault(r => Equals(r.GetValue("MESSAGEDATAKEY"), key));
                return row == null ? null : (string)row.GetValue("MESSAGEDATA");
            }
        }

        /// <summary>The XML of the last outbox entry.</summary>
        public static System.Xml.XmlDocument LastExport
        {
            get
            {
                var document = new System.Xml.XmlDocument();
                document.LoadXml((string)MemoryStore.Rows("COR_OUTBOX_ENTRY").Last().GetValue("C_XML"));
                return document;
            }
        }

        /// <summary>The values of a column over a table's rows.</summary>
        public static object[] Column(string table, string column)
        {
            return MemoryStore.Rows(table).Select(r => r.GetValue(column)).ToArray();
        }

        public static string Root
        {
            get
            {
                var folder = new DirectoryInfo(AppContext.BaseDirectory);
                while (!System.IO.File.Exists(Path.Combine(folder.FullName, "config", "messaging.xml")))
                    folder = folder.Parent;
                return folder.FullName;
            }
        }

        public static string File(string path)
        {
            return Path.Combine(Root, path);
        }

        public static MessagingConfig Load()
        {
            MemoryStore.Clear();
            var settings = new MessagingHost().Boot(File("config/messaging.xml"), TextWriter.Null);
            foreach (var factory in new[] { typeof(MessagingConfigurationFactory), typeof(MessagingManagerFactory) })
                factory.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return settings;
        }
    }

    /// <summary>The example's host, running commands as the program does and answering what they printed.</summary>
    public class Host
    {
        private readonly MessagingHost _host = new MessagingHost();

        /// <summary>Receives a message written to a file, and processes the imports.</summary>
        public string Import(string noun, string verb, string xml)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            System.IO.File.WriteAllText(path, xml);
            return Run("receive " + noun + " " + verb + " " + path, "process-imports");
        }

        public string Run(params string[] lines)
        {
            var output = new StringWriter();
            foreach (var line in lines)
                _host.Execute(line, output);
            return output.ToString();
        }
    }
}
