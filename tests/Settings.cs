using System;
using System.IO;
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

        public string Run(params string[] lines)
        {
            var output = new StringWriter();
            foreach (var line in lines)
                _host.Execute(line, output);
            return output.ToString();
        }
    }
}
