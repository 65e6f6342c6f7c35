using System;
using System.IO;
using Welririx.Core;
using Welririx.Core.ConfigurationNew.Derived.Messaging;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.Core.Messaging.Tests
{
    /// <summary>The shipped settings, loaded afresh into the host's configuration context.</summary>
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
            var settings = MessagingConfig.Load(File("config/messaging.xml"));
            ServerApplication.ConfigContext.SetConfig("MESSAGING", settings);
            return settings;
        }
    }
}
