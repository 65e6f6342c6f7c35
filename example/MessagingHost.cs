// The host's part: what the suite does around the messaging module.
using System;
using System.IO;
using System.Linq;
using Welririx.Core;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;

namespace Welririx.Messaging.Example
{
    public class MessagingHost
    {
        /// <summary>Loads the settings as the suite's configuration context and tells what they enable.</summary>
        public void Boot(string settingsPath, TextWriter output)
        {
            var settings = MessagingConfig.Load(settingsPath);
            ServerApplication.ConfigContext.SetConfig("MESSAGING", settings);
            output.WriteLine("Messaging enabled: {0}", settings.Config.MessagingEnabled);
            foreach (var mapping in settings.Config.Mappings)
                output.WriteLine("  {0} {1} {2}: inbound {3}, outbound {4}", mapping.Noun, mapping.Verb, mapping.BusinessObjectMoniker,
                    mapping.Inbound != null ? "yes" : "no", mapping.Outbound != null ? "yes" : "no");
        }

        /// <summary>Runs one command line and prints what it did, or the failure.</summary>
        public void Execute(string line, TextWriter output)
        {
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                return;
            try
            {
                switch (words[0])
                {
                    case "show":
                        Show(words[1], output);
                        break;
                    default:
                        output.WriteLine("Unknown command '{0}'.", words[0]);
                        break;
                }
            }
            catch (ResultException ex)
            {
                output.WriteLine("Failed: {0}", Converter.ResultToString(ex.Result));
            }
            catch (Exception ex)
            {
                output.WriteLine("Failed: {0}", ex.Message);
            }
        }

        /// <summary>Prints the rows of a table, one column a line.</summary>
        private static void Show(string table, TextWriter output)
        {
            var rows = MemoryStore.Rows(table);
            output.WriteLine("{0}: {1} row(s)", table, rows.Length);
            foreach (var row in rows)
            {
                output.WriteLine("  -");
                foreach (var column in row.ColumnNames)
                    output.WriteLine("    {0} = {1}", column, Converter.CastToString(row.GetValue(column)));
            }
        }
    }
}
