using System;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Marks a class so that it can be discovered by the DefaultMapperConfiguration class
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class MessageAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the Noun that can be handled by the assembly
        /// </summary>
        public string Noun { get; set; }
        /// <summary>
        /// Gets or sets the order in which the formatter should be executed
        /// </summary>
        public Int32 Order { get; set; }
        /// <summary>
        /// Gets or sets the moniker for which this implementation should be selected
        /// </summary>
        public string Moniker { get; set; }
        /// <summary>
        /// Gets or sets the verb that can be handled by the assembly
        /// </summary>
        public MessageVerb Verb { get; set; }
        /// <summary>
        /// Gets or sets the MessageDirection that applies to the noun/verb combination
        /// </summary>
        public MessageDirection Direction { get; set; }

        /// <summary>
        /// Initializes a new instance of the MessageAttribute class.
        /// </summary>
        public MessageAttribute(string noun, string verb, MessageDirection direction, int? order)
            : this(noun, verb, null, direction, order)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MessageAttribute class.
        /// </summary>
        public MessageAttribute(string noun, string verb, string moniker, MessageDirection direction, int? order)
        {
            // Noun is stored as given, so a null noun stays null, and the discovery filters treat
            // a null Noun as matching every noun.
            Noun = noun;
            // A null, empty or whitespace verb leaves Verb unset, and the discovery filters treat
            // a null Verb as matching every verb. Only a verb with text is looked up through
            // MessageVerb.GetVerb.
            if (!String.IsNullOrWhiteSpace(verb))
                Verb = MessageVerb.GetVerb(verb);
            // Formatter attributes always pass Both here. Processing manager and extension
            // attributes pass the caller's direction, and their filters match Import or Export
            // exactly.
            Direction = direction;
            // Moniker is never null after construction: a missing moniker becomes an empty string.
            // Formatter filters treat a whitespace moniker as matching any moniker. Filters that
            // compare against null never see a null here.
            Moniker = moniker ?? string.Empty;
            // A missing order becomes 0. MergeTypesFromAttributes sorts discovered types by this
            // value in ascending order, so unordered classes sort with any class that explicitly
            // uses 0. Manager and extension attributes always pass null, so they all get 0.
            Order = order ?? 0;
        }
    }

    /// <summary>
    /// Marks a class so that it can be discovered as an implementation of IFieldFormatter
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class FieldFormatterAttribute : MessageAttribute
    {
        /// <summary>
        /// Initializes a new instance of the FieldFormatterAttribute class.
        /// </summary>
        public FieldFormatterAttribute()
            : this((string)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FieldFormatterAttribute class.
        /// </summary>
        public FieldFormatterAttribute(string verb)
            : this(null, verb)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FieldFormatterAttribute class.
        /// </summary>
        public FieldFormatterAttribute(string type, string verb)
            : base(type, verb, MessageDirection.Both, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FieldFormatterAttribute class.
        /// </summary>
        public FieldFormatterAttribute(string type, string verb, Int32 order)
            : base(type, verb, MessageDirection.Both, order)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FieldFormatterAttribute class.
        /// </summary>
        public FieldFormatterAttribute(string type, string verb, string moniker, Int32 order)
            : base(type, verb, moniker, MessageDirection.Both, order)
        {
        }
    }

    /// <summary>
    /// Marks a class so that it can be discovered as an implementation of IDataFormatter
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class DataFormatterAttribute : MessageAttribute
    {
        /// <summary>
        /// Initializes a new instance of the DataFormatterAttribute class.
        /// </summary>
        public DataFormatterAttribute()
            : this((string)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataFormatterAttribute class.
        /// </summary>
        public DataFormatterAttribute(string verb)
            : this(null, verb)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataFormatterAttribute class.
        /// </summary>
        public DataFormatterAttribute(string type, string verb)
            : base(type, verb, MessageDirection.Both, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataFormatterAttribute class.
        /// </summary>
        public DataFormatterAttribute(string type, string verb, Int32 order)
            : base(type, verb, MessageDirection.Both, order)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DataFormatterAttribute class.
        /// </summary>
        public DataFormatterAttribute(string type, string verb, string moniker, Int32 order)
            : base(type, verb, moniker, MessageDirection.Both, order)
        {
        }
    }

    /// <summary>
    /// Marks a class so that it can be discovered as an implementation of IProcessingManager
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ProcessingManagerAttribute : MessageAttribute
    {
        /// <summary>
        /// Initializes a new instance of the ProcessingManagerAttribute class.
        /// </summary>
        public ProcessingManagerAttribute(string noun, string verb, MessageDirection direction)
            : base(noun, verb, direction, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProcessingManagerAttribute class.
        /// </summary>
        public ProcessingManagerAttribute(string noun, string verb, string moniker, MessageDirection direction)
            : base(noun, verb, moniker, direction, null)
        {
        }
    }

    /// <summary>
    /// Marks a class so that it can be discovered as an implementation of IProcessorExtension
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ProcessorExtensionAttribute : MessageAttribute
    {
        /// <summary>
        /// Initializes a new instance of the ProcessorExtensionAttribute class.
        /// </summary>
        public ProcessorExtensionAttribute(string noun, string verb, MessageDirection direction)
            : base(noun, verb, direction, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ProcessorExtensionAttribute class.
        /// </summary>
        public ProcessorExtensionAttribute(string noun, string verb, string moniker, MessageDirection direction)
            : base(noun, verb, moniker, direction, null)
        {
        }
    }
}
