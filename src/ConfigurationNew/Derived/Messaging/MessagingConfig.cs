/*
 * Reads the messaging settings from an XML file into plain setting objects. Load takes every value
 * from attributes: switches and identifiers on the root, processing defaults on InboundProcessing
 * and OutboundProcessing, global listeners, and one Mapping element per noun/verb pair under
 * Mappings, each with optional Inbound, Outbound and Formatters sections. Text, Bool and Int turn
 * attributes into strings or nullable values, and the element classes only hold what was read.
 * MappingConfigCollection then answers lookups by noun, verb and moniker, ignoring case and
 * choosing by list order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Welririx.Core.ConfigurationNew.Derived.Messaging
{
    /// <summary>
    /// The MESSAGING settings section, read from a settings file such as config/messaging.xml.
    /// </summary>
    public class MessagingConfig
    {
        /// <summary>
        /// Rejects a null settings object, so Config is never null on a constructed instance.
        /// </summary>
        public MessagingConfig(MessagingConfigElements config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            Config = config;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public MessagingConfigElements Config { get; private set; }

        /// <summary>
        /// Reads a settings file. Relative mapping roots are taken from the file's own folder.
        /// </summary>
        public static MessagingConfig Load(string path)
        {
            // XDocument.Load throws for a missing file or malformed XML, so nothing is built from
            // a bad file.
            var root = XDocument.Load(path).Root;
            // The path is made absolute first, so a relative settings path is resolved against the
            // working folder; config/messaging.xml run from /app gives /app/config.
            var folder = Path.GetDirectoryName(Path.GetFullPath(path));
            // Missing attributes leave the switches false and the identifiers and
            // DefaultMapperType null; the processing sections always get an object, even without
            // their element.
            var config = new MessagingConfigElements
            {
                MessagingEnabled = Bool(root, "MessagingEnabled") ?? false,
                QueueingEnabled = Bool(root, "QueueingEnabled") ?? false,
                IsMappingConfigValidationEnabled = Bool(root, "MappingConfigValidationEnabled") ?? false,
                TenantId = Text(root, "TenantId"),
                LogicalId = Text(root, "LogicalId"),
                AccountingEntityId = Text(root, "AccountingEntityId"),
                LocationId = Text(root, "LocationId"),
                RevisionId = Text(root, "RevisionId"),
                VariationId = Text(root, "VariationId"),
                DefaultMapperType = Text(root, "DefaultMapperType"),
                InboundProcessing = ReadProcessing(root.Element("InboundProcessing"), folder),
                OutboundProcessing = ReadProcessing(root.Element("OutboundProcessing"), folder),
                Listeners = ReadListeners(root.Element("Listeners")) ?? new ListenerConfigCollection()
            };
            // Without a Mappings element the empty collection from the MessagingConfigElements
            // constructor is kept. Mapping elements are added in file order, and the lookups below
            // return the first match, so that order matters.
            var mappings = root.Element("Mappings");
            if (mappings != null)
                config.Mappings.AddRange(mappings.Elements("Mapping").Select(ReadMapping));
            return new MessagingConfig(config);
        }

        private static ProcessingConfigElement ReadProcessing(XElement element, string folder)
        {
            // Defaults used when the element is missing: the mapping root is the settings folder,
            // the handler list is empty and BatchSize is null.
            var processing = new ProcessingConfigElement { MappingRoot = folder, Handlers = new HandlerConfigCollection() };
            if (element != null)
            {
                // Path.Combine returns an absolute MappingRoot unchanged and appends a relative
                // one: folder /app/config with "maps" gives /app/config/maps, and no attribute
                // gives /app/config.
                processing.MappingRoot = Path.Combine(folder, Text(element, "MappingRoot") ?? "");
                processing.DefaultProcessingManagerType = Text(element, "DefaultProcessingManagerType");
                processing.BatchSize = Int(element, "BatchSize");
                // A missing Handlers element keeps the empty list rather than null.
                processing.Handlers = ReadHandlers(element.Element("Handlers")) ?? processing.Handlers;
            }
            return processing;
        }

        /// <summary>
        /// Inbound, Outbound and Formatters are each null unless their element exists; the polling
        /// lookups and Boot's listing treat a non-null section as that direction being configured.
        /// </summary>
        private static MappingConfigElement ReadMapping(XElement element)
        {
            var mapping = new MappingConfigElement
            {
                Noun = Text(element, "Noun"),
                Verb = Text(element, "Verb"),
                BusinessObjectMoniker = Text(element, "BusinessObjectMoniker"),
                MapperType = Text(element, "MapperType"),
                Listeners = ReadListeners(element.Element("Listeners"))
            };
            var inbound = element.Element("Inbound");
            if (inbound != null)
            {
                mapping.Inbound = new InboundMappingConfigElement();
                ReadDirection(inbound, mapping.Inbound);
            }
            var outbound = element.Element("Outbound");
            if (outbound != null)
            {
                // AutomaticMessagingEnabled falls back to false, but QueueingEnabled stays null
                // when absent, so a missing attribute can be told apart from an explicit false.
                mapping.Outbound = new OutboundMappingConfigElement
                {
                    AutomaticMessagingEnabled = Bool(outbound, "AutomaticMessagingEnabled") ?? false,
                    QueueingEnabled = Bool(outbound, "QueueingEnabled"),
                    ToLogicalId = Text(outbound, "ToLogicalId")
                };
                // ReadDirection takes the inbound type, which the outbound section derives from,
                // so one method fills the shared fields of both.
                ReadDirection(outbound, mapping.Outbound);
            }
            var formatters = element.Element("Formatters");
            if (formatters != null)
            {
                mapping.Formatters = new FormattersConfigElement
                {
                    DataFormatterType = Text(formatters, "DataFormatterType"),
                    FieldFormatterType = Text(formatters, "FieldFormatterType"),
                    ClearDefaultFormatters = Bool(formatters, "ClearDefaultFormatters")
                };
            }
            return mapping;
        }

        private static void ReadDirection(XElement element, InboundMappingConfigElement direction)
        {
            direction.MappingFile = Text(element, "MappingFile");
            direction.ProcessingManagerType = Text(element, "ProcessingManagerType");
            direction.ProcessorExtensionType = Text(element, "ProcessorExtensionType");
            // Unlike the processing defaults, a direction with no Handlers element gets null here,
            // not an empty list.
            direction.Handlers = ReadHandlers(element.Element("Handlers"));
        }

        private static HandlerConfigCollection ReadHandlers(XElement element)
        {
            if (element == null)
                return null;
            // ClearDefaultHandlers is null when the attribute is absent; each Handler element adds
            // one entry in file order.
            var handlers = new HandlerConfigCollection { ClearDefaultHandlers = Bool(element, "ClearDefaultHandlers") };
            handlers.AddRange(element.Elements("Handler").Select(x => new HandlerConfigElement { HandlerType = Text(x, "HandlerType") }));
            return handlers;
        }

        private static ListenerConfigCollection ReadListeners(XElement element)
        {
            if (element == null)
                return null;
            var listeners = new ListenerConfigCollection { ClearDefaultListeners = Bool(element, "ClearDefaultListeners") };
            listeners.AddRange(element.Elements("Listener").Select(x => new ListenerConfigElement { ListenerType = Text(x, "ListenerType") }));
            return listeners;
        }

        /// <summary>
        /// Only attributes are read, never child elements of that name. An absent attribute gives
        /// null and an empty one gives "".
        /// </summary>
        private static string Text(XElement element, string name)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// Blank or missing text gives null. Otherwise bool.Parse accepts only true or false,
        /// ignoring case and surrounding spaces, so "yes" throws FormatException and stops Load.
        /// </summary>
        private static bool? Bool(XElement element, string name)
        {
            var text = Text(element, name);
            return string.IsNullOrWhiteSpace(text) ? (bool?)null : bool.Parse(text);
        }

        /// <summary>
        /// int.Parse follows the current culture, which Boot sets to en-US before calling Load.
        /// Text that is not a number throws FormatException, and too large a value throws
        /// OverflowException.
        /// </summary>
        private static int? Int(XElement element, string name)
        {
            var text = Text(element, name);
            return string.IsNullOrWhiteSpace(text) ? (int?)null : int.Parse(text);
        }
    }

    /// <summary>
    /// The settings of the messaging section.
    /// </summary>
    public class MessagingConfigElements
    {
        /// <summary>
        /// Gives every collection and processing section a value, so an instance built without Load
        /// has no null lists; Load replaces Listeners and both processing sections with what it
        /// read.
        /// </summary>
        public MessagingConfigElements()
        {
            Mappings = new MappingConfigCollection();
            Listeners = new ListenerConfigCollection();
            InboundProcessing = new ProcessingConfigElement { Handlers = new HandlerConfigCollection() };
            OutboundProcessing = new ProcessingConfigElement { Handlers = new HandlerConfigCollection() };
        }

        public bool MessagingEnabled { get; set; }
        public bool QueueingEnabled { get; set; }
        public bool IsMappingConfigValidationEnabled { get; set; }
        public string TenantId { get; set; }
        public string LogicalId { get; set; }
        public string AccountingEntityId { get; set; }
        public string LocationId { get; set; }
        public string RevisionId { get; set; }
        public string VariationId { get; set; }
        public string DefaultMapperType { get; set; }
        public ProcessingConfigElement InboundProcessing { get; set; }
        public ProcessingConfigElement OutboundProcessing { get; set; }
        public ListenerConfigCollection Listeners { get; set; }
        /// <summary>
        /// The setter is private, so mappings are only added to the collection created in the
        /// constructor.
        /// </summary>
        public MappingConfigCollection Mappings { get; private set; }
    }

    /// <summary>
    /// The inbound or outbound processing defaults.
    /// </summary>
    public class ProcessingConfigElement
    {
        public string MappingRoot { get; set; }
        public string DefaultProcessingManagerType { get; set; }
        /// <summary>
        /// Null when the BatchSize attribute is absent or blank.
        /// </summary>
        public int? BatchSize { get; set; }
        public HandlerConfigCollection Handlers { get; set; }
    }

    public class HandlerConfigElement
    {
        public string HandlerType { get; set; }
    }

    /// <summary>
    /// A plain list of handlers plus a nullable flag that stays null when ClearDefaultHandlers is
    /// not given.
    /// </summary>
    public class HandlerConfigCollection : List<HandlerConfigElement>
    {
        public bool? ClearDefaultHandlers { get; set; }
    }

    public class ListenerConfigElement
    {
        public string ListenerType { get; set; }
    }

    /// <summary>
    /// Like HandlerConfigCollection, with ClearDefaultListeners null when the attribute is absent.
    /// </summary>
    public class ListenerConfigCollection : List<ListenerConfigElement>
    {
        public bool? ClearDefaultListeners { get; set; }
    }

    public class FormattersConfigElement
    {
        public string DataFormatterType { get; set; }
        public string FieldFormatterType { get; set; }
        public bool? ClearDefaultFormatters { get; set; }
    }

    /// <summary>
    /// The inbound section of a mapping.
    /// </summary>
    public class InboundMappingConfigElement
    {
        public string MappingFile { get; set; }
        public string ProcessingManagerType { get; set; }
        public string ProcessorExtensionType { get; set; }
        public HandlerConfigCollection Handlers { get; set; }
    }

    /// <summary>
    /// The outbound section of a mapping.
    /// </summary>
    public class OutboundMappingConfigElement : InboundMappingConfigElement
    {
        public bool AutomaticMessagingEnabled { get; set; }
        /// <summary>
        /// Nullable, unlike MessagingConfigElements.QueueingEnabled: null means the mapping set
        /// nothing.
        /// </summary>
        public bool? QueueingEnabled { get; set; }
        public string ToLogicalId { get; set; }
    }

    /// <summary>
    /// One noun/verb mapping, optionally for one business object moniker.
    /// </summary>
    public class MappingConfigElement
    {
        public string Noun { get; set; }
        public string Verb { get; set; }
        public string BusinessObjectMoniker { get; set; }
        public string MapperType { get; set; }
        public InboundMappingConfigElement Inbound { get; set; }
        public OutboundMappingConfigElement Outbound { get; set; }
        public FormattersConfigElement Formatters { get; set; }
        public ListenerConfigCollection Listeners { get; set; }
    }

    /// <summary>
    /// The mappings, looked up by noun, verb and moniker regardless of case.
    /// </summary>
    public class MappingConfigCollection : List<MappingConfigElement>
    {
        /// <summary>
        /// Gets the mapping of a noun and verb. Of several, the one for the given moniker comes
        /// first, then one for no moniker, then any other.
        /// </summary>
        public MappingConfigElement GetMappingByNounVerb(string noun, string verb, string moniker = null)
        {
            // Noun and verb are matched ignoring case; two nulls count as equal, since
            // string.Equals returns true for them.
            var candidates = this.Where(x => Same(x.Noun, noun) && Same(x.Verb, verb)).ToArray();
            // Order of choice: a mapping for the given moniker, if one was passed; then a mapping
            // with a blank moniker; then the first candidate. With mappings (Item, Sync, ITEM) and
            // (Item, Sync, none), moniker "item" gets the first and "PART" the second. With only
            // the first mapping, "PART" still gets it.
            return candidates.FirstOrDefault(x => !string.IsNullOrWhiteSpace(moniker) && Same(x.BusinessObjectMoniker, moniker))
                   ?? candidates.FirstOrDefault(x => string.IsNullOrWhiteSpace(x.BusinessObjectMoniker))
                   ?? candidates.FirstOrDefault();
        }

        public MappingConfigElement GetMappingByMonikerVerb(string moniker, string verb)
        {
            // Returns the first match, with no fallback to mappings without a moniker. A null
            // moniker only matches mappings whose moniker attribute was absent, not ones where it
            // was "".
            return this.FirstOrDefault(x => Same(x.BusinessObjectMoniker, moniker) && Same(x.Verb, verb));
        }

        public MappingConfigElement[] GetMappingsByMoniker(string moniker)
        {
            return this.Where(x => Same(x.BusinessObjectMoniker, moniker)).ToArray();
        }

        /// <summary>
        /// Gets the noun/verb pairs that have an inbound section, for polling the inbox.
        /// </summary>
        public KeyValuePair<string, string>[] GetEnabledInboundMappingsForPolling()
        {
            // The pairs are not made distinct, so two mappings for the same noun and verb with
            // different monikers give the pair twice.
            return this.Where(x => x.Inbound != null).Select(x => new KeyValuePair<string, string>(x.Noun, x.Verb)).ToArray();
        }

        /// <summary>
        /// Gets the monikers that have an outbound section, for polling the export queue.
        /// </summary>
        public string[] GetEnabledOutboundMappingsForPolling()
        {
            // Distinct uses the default comparer, which is case-sensitive, so ITEM and item both
            // appear.
            return this.Where(x => x.Outbound != null && !string.IsNullOrWhiteSpace(x.BusinessObjectMoniker))
                .Select(x => x.BusinessObjectMoniker).Distinct().ToArray();
        }

        private static bool Same(string left, string right)
        {
            return string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
        }
    }
}
