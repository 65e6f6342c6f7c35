// The host's part: what the suite does around the messaging module. It adds business
// components, stores received messages as the suite's inbound service does, calls the
// MessagingManager, and prints what changed in the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;
using Welririx.Core.Messaging;

namespace Welririx.Messaging.Example
{
    /// <summary>
    /// Drives the messaging module from text commands: each Execute snapshots the watched tables,
    /// runs one command, then prints the rows that differ.
    /// </summary>
    public class MessagingHost
    {
        /// <summary>
        /// Maps each watched table to the column whose value identifies a row. Snapshot, Report,
        /// Key and Describe work only on these tables.
        /// </summary>
        private static readonly Dictionary<string, string> LogTables = new Dictionary<string, string>
        {
            { "INBOXENTRYLOG", "INBOXENTRYLOGKEY" },
            { "OUTBOXENTRYLOG", "OUTBOXENTRYLOGKEY" },
            { "OUTBOXENTRYQUEUE", "QUEUEID" },
            { "COR_OUTBOX_ENTRY", "C_ID" }
        };

        /// <summary>
        /// Signs the user in with their culture, loads the settings as the suite's configuration
        /// context and tells what they enable.
        /// </summary>
        public MessagingConfig Boot(string settingsPath, TextWriter output)
        {
            // Sets en-US as the default for new threads and, with the next line, for the running
            // thread. Later parsing and printing, including int.Parse in MessagingConfig.Load,
            // then follow en-US rules.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentCulture;
            var settings = MessagingConfig.Load(settingsPath);
            // Registers the loaded settings under the MESSAGING name. Program calls Boot once
            // before reading any command line, so every Execute runs with them in place.
            ServerApplication.ConfigContext.SetConfig("MESSAGING", settings);
            output.WriteLine("Messaging enabled: {0}", settings.Config.MessagingEnabled);
            // Shows yes or no for whether each mapping has an Inbound and an Outbound section,
            // which is how MessagingConfig.Load marks a direction as configured.
            foreach (var mapping in settings.Config.Mappings)
                output.WriteLine("  {0} {1} {2}: inbound {3}, outbound {4}", mapping.Noun, mapping.Verb, mapping.BusinessObjectMoniker,
                    mapping.Inbound != null ? "yes" : "no", mapping.Outbound != null ? "yes" : "no");
            return settings;
        }

        /// <summary>Runs one command line and prints what it did, or the failure.</summary>
        public void Execute(string line, TextWriter output)
        {
            // A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs
            // of it, so "  show   X " gives two words.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # do nothing and print nothing, not even a
            // report.
            if (words.Length == 0 || words[0].StartsWith("#"))
                return;
            // Taken before the try, so the report also covers commands that fail partway; anything
            // Snapshot itself throws leaves Execute uncaught.
            var before = Snapshot();
            try
            {
                // Fetched before the switch for the commands that call the manager directly;
                // Export fetches the instance again itself.
                var manager = MessagingManagerFactory.Instance;
                switch (words[0])
                {
                    case "add":
                        // Every word after the moniker is a NAME=value assignment.
                        Add(words[1], words.Skip(2), output);
                        break;
                    case "export":
                        // Arguments are noun, verb, moniker and key, then an optional trigger name
                        // matched ignoring case; without it TypicalEvent is used. An unknown
                        // trigger name makes Enum.Parse throw, and the general handler prints it.
                        Export(words[1], MessageVerb.GetVerb(words[2]), words[3], words[4],
                            words.Length > 5 ? (MessageTrigger)Enum.Parse(typeof(MessageTrigger), words[5], true) : MessageTrigger.TypicalEvent);
                        break;
                    case "receive":
                        // The third argument is a file path whose whole text becomes the message
                        // XML.
                        Receive(words[1], words[2], File.ReadAllText(words[3]), output);
                        break;
                    case "process-imports":
                        // Filters by noun and verb only when both are given; a noun alone runs the
                        // unfiltered call.
                        if (words.Length > 2)
                            manager.ProcessImports(words[1], MessageVerb.GetVerb(words[2]));
                        else
                            manager.ProcessImports();
                        break;
                    case "process-export-queue":
                        // One argument goes to the single-string overload; with none the
                        // unfiltered call runs.
                        if (words.Length > 1)
                            manager.ProcessExportQueue(words[1]);
                        else
                            manager.ProcessExportQueue();
                        break;
                    case "resubmit":
                        // The argument is an outbox entry log key. The log is loaded first, so a
                        // missing key fails before the manager is called.
                        manager.ReSubmit(Load<IOutboxEntryLog>(words[1]));
                        break;
                    case "reprocess":
                        // Works like resubmit, but takes an inbox entry log key.
                        manager.ReProcess(Load<IInboxEntryLog>(words[1]));
                        break;
                    case "show":
                        Show(words[1], output);
                        break;
                    default:
                        output.WriteLine("Unknown command '{0}'.", words[0]);
                        // Returns before Report, so an unknown command prints no store changes.
                        return;
                }
            }
            catch (ResultException ex)
            {
                // A ResultException carries a Result, which is printed through
                // Converter.ResultToString.
                output.WriteLine("Failed: {0}", Converter.ResultToString(ex.Result));
            }
            catch (Exception ex)
            {
                // Catches every other failure, such as a missing argument or an unreadable file. A
                // missing argument fails because reading words[n] past the end throws
                // IndexOutOfRangeException.
                output.WriteLine("Failed: {0}", ex.Message);
            }
            // Runs after success or after a caught failure, printing what the command changed
            // since the snapshot.
            Report(before, output);
        }

        /// <summary>Adds a business component with the given property values, as the suite would.</summary>
        private static void Add(string moniker, IEnumerable<string> assignments, TextWriter output)
        {
            var component = ServerApplication.NewComponent(moniker, null);
            foreach (var assignment in assignments)
            {
                // Splits at the first '=' only, so "NOTE=a=b" sets NOTE to "a=b". An assignment
                // with no '=' has no parts[1], and the IndexOutOfRangeException ends the command.
                var parts = assignment.Split(new[] { '=' }, 2);
                component.SetProperty(parts[0], parts[1]).Assert();
            }
            // All properties are set before the single Add, and the key printed next is read after
            // Add.
            component.Add().Assert();
            output.WriteLine("Added {0} {1}", moniker, component.PrimaryKey);
        }

        /// <summary>Loads a component and exports it through the manager.</summary>
        private static void Export(string noun, MessageVerb verb, string moniker, string key, MessageTrigger trigger)
        {
            var component = ServerApplication.NewComponent(moniker, null);
            component.PrimaryKey = key;
            // Loads by the given key. A load that finds no row is turned into an
            // ApplicationException naming the moniker and key.
            var loaded = component.LoadByKey();
            loaded.Assert();
            if (loaded.IsNoDataFound)
                throw new ApplicationException(string.Format("No {0} {1}.", moniker, key));
            // The factory is given only the component, trigger, moniker and verb; the noun
            // argument is compared afterwards.
            var message = MessageFactory.CreateOutboundMessage(component, trigger, moniker, verb);
            // != compares ordinally and case-sensitively, so "item" against a factory noun "Item"
            // also rebuilds the headers.
            if (message.Noun != noun)
            {
                // The suite names the noun; the headers the factory made for the configured one
                // are made again for it.
                var configuration = MessagingConfigurationFactory.Instance;
                var headers = message.Headers;
                // For verb text Sync and noun Item this gives Sync.Item.
                headers.BodType = verb.Verb + "." + noun;
                headers.ToLogicalId = configuration.GetToLogicalId(noun, verb, moniker);
                headers.MessageId = configuration.GenerateUniqueMessageName(noun, verb);
                // HeaderProperties is a struct, so Headers returned a copy; the edits take effect
                // only when the copy is assigned back.
                message.Headers = headers;
                message.Noun = noun;
            }
            MessagingManagerFactory.Instance.Export(message);
        }

        /// <summary>
        /// Stores a received message as the suite's inbound service does: an inbox entry, and its
        /// log ready to process, with a new message id header.
        /// </summary>
        private static void Receive(string noun, string verb, string xml, TextWriter output)
        {
            var entry = ServerApplication.NewComponent<IInboxEntry>();
            // Inserts the inbox row directly with the XML and a processed flag of 0. The creation
            // time is rendered as the dialect's current-date SQL function rather than as a bound
            // value.
            var insert = entry.UserInfo.UsersDefaultProvider.SqlBuilder.CreateInsertBuilder<IInboxEntry>()
                .SetValueFor("C_XML", xml)
                .SetValueFor("C_WAS_PROCESSED", 0)
                .SetLiteralValueFor("C_CREATED_DATE_TIME", entry.UserInfo.UsersDefaultProvider.Dialect.RenderCurrentDateFunction())
                .AssociateWith(entry);
            // Writes the generated primary key into entry.MessageId as an Int64. The log and
            // header below read that value, so this insert has to run first.
            insert.SetPkBindDelegate((component, value) => ((IInboxEntry)component).MessageId = Converter.ConvertToInt64(value));
            int rows;
            insert.Execute(out rows).Assert();

            var log = ServerApplication.NewComponent<IInboxEntryLog>();
            log.Noun = noun;
            log.Verb = verb;
            // Links the log to the inbox row just inserted through the same MessageId.
            log.MessageId = entry.MessageId;
            log.Status = InboundMessageStatus.ReadyToProcess;
            log.Xml.MessageData = xml;
            var header = ServerApplication.NewComponent<IInboxHeaderLog>();
            header.HeaderKey = "MessageId";
            // A fresh GUID each time, so receiving the same file twice gives two different
            // MessageId headers.
            header.HeaderValue = Guid.NewGuid().ToString();
            header.InboxId = entry.MessageId;
            // The header is attached to the log before log.Add; no separate Add is called for it.
            log.InboxHeaderLogs.Add(header);
            log.Add().Assert();
            // The printed log key is the one to pass to the reprocess command.
            output.WriteLine("Received {0} {1}: inbox log {2}", noun, verb, log.InboxEntryLogKey);
        }

        /// <summary>
        /// Loads a component of type T by primary key, as Export does inline. Throws
        /// ApplicationException naming the type and key when no row is found.
        /// </summary>
        private static T Load<T>(string key) where T : class, IComponent
        {
            var component = ServerApplication.NewComponent<T>();
            component.PrimaryKey = key;
            var loaded = component.LoadByKey();
            loaded.Assert();
            if (loaded.IsNoDataFound)
                throw new ApplicationException(string.Format("No {0} {1}.", typeof(T).Name, key));
            return component;
        }

        private static Dictionary<string, Dictionary<string, string>> Snapshot()
        {
            // For each watched table, maps each row's key to its one-line description; two rows
            // with the same key make ToDictionary throw ArgumentException.
            return LogTables.Keys.ToDictionary(t => t, t => MemoryStore.Rows(t).ToDictionary(r => Key(t, r), r => Describe(t, r)));
        }

        /// <summary>Prints the logs, queue rows and outbox entries the command added or changed.</summary>
        private static void Report(Dictionary<string, Dictionary<string, string>> before, TextWriter output)
        {
            foreach (var table in LogTables.Keys)
            {
                var rows = MemoryStore.Rows(table);
                foreach (var row in rows)
                {
                    var description = Describe(table, row);
                    string previous;
                    // A row is printed when its key is new or its description differs, so a change
                    // of status alone prints the row's new line.
                    if (!before[table].TryGetValue(Key(table, row), out previous) || previous != description)
                        output.WriteLine("{0} {1}", table, description);
                }
                // Keys present in the snapshot but gone now are printed as removed, for example a
                // queue row deleted by the command.
                foreach (var key in before[table].Keys.Except(rows.Select(r => Key(table, r))))
                    output.WriteLine("{0} {1} removed", table, key);
            }
        }

        private static string Key(string table, IComponentData row)
        {
            // Works only for tables in LogTables; any other name throws KeyNotFoundException.
            return Converter.CastToString(row.GetValue(LogTables[table]));
        }

        private static string Describe(string table, IComponentData row)
        {
            // Starts with the key, then adds whichever of NOUN, VERB and MONIKER the row has, in
            // that order, for example "7 Item Sync ReadyToProcess".
            var parts = new List<string> { Key(table, row) };
            foreach (var column in new[] { "NOUN", "VERB", "MONIKER" }.Where(row.HasColumn))
                parts.Add(Converter.CastToString(row.GetValue(column)));
            if (row.HasColumn("STATUS"))
            {
                var status = Convert.ToInt32(row.GetValue("STATUS"));
                // STATUS is read as InboundMessageStatus for rows with an INBOXENTRYLOGKEY column
                // and as OutboundMessageStatus otherwise; a number with no enum name prints as
                // digits.
                parts.Add(row.HasColumn("INBOXENTRYLOGKEY") ? ((InboundMessageStatus)status).ToString() : ((OutboundMessageStatus)status).ToString());
            }
            if (row.HasColumn("PROCESSINGRESULT"))
            {
                // PROCESSINGRESULT holds a storage key. Text resolves it, and only the first line
                // of the result, trimmed, is shown.
                var error = Text(row.GetValue("PROCESSINGRESULT"));
                if (!string.IsNullOrEmpty(error))
                    parts.Add("error: " + error.Split('\n')[0].Trim());
            }
            // Convert.ToInt64 turns null into 0; only values above 1 are printed.
            if (row.HasColumn("ORIGINATINGENTRYKEY") && Convert.ToInt64(row.GetValue("ORIGINATINGENTRYKEY")) > 1)
                parts.Add("answers log " + row.GetValue("ORIGINATINGENTRYKEY"));
            // The pattern match skips a null or non-string C_XML, and the XML is printed on its
            // own indented line.
            if (row.HasColumn("C_XML") && row.GetValue("C_XML") is string xml)
                parts.Add(Environment.NewLine + "    " + xml);
            return string.Join(" ", parts);
        }

        private static string Text(object storageKey)
        {
            // Equals compares the stored objects, so the key has to match in both value and boxed
            // type. No matching row gives null, which Describe treats as no error.
            var row = MemoryStore.Rows("MessageDataStorage").FirstOrDefault(r => Equals(r.GetValue("MESSAGEDATAKEY"), storageKey));
            return row == null ? null : Converter.CastToString(row.GetValue("MESSAGEDATA"));
        }

        /// <summary>Prints the rows of a table, one column a line.</summary>
        private static void Show(string table, TextWriter output)
        {
            // Accepts any table name, not only the watched ones.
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
