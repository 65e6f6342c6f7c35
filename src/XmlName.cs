using System.Diagnostics.CodeAnalysis;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Class used to help with fully qualified xml names.
    /// </summary>
    public struct XmlName
    {
        public const char PrefixSeparator = ':';

        private string _prefix;

        /// <summary>
        /// Gets or sets the Prefix.
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set
            {
                HasPrefix = !string.IsNullOrWhiteSpace(value);
                _prefix = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has a prefex.
        /// </summary>
        public bool HasPrefix { get; set; }

        /// <summary>
        /// Gets or sets the name of the local.
        /// </summary>
        public string LocalName { get; set; }

        /// <summary>
        /// Gets the name based on the prefix and local name.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/>
        /// </returns>
        public string Name
        {
            // For example, Prefix "ns" and LocalName "item" give "ns:item"; with no prefix only
            // "item".
            get
            {
                if (HasPrefix)
                    return Prefix + PrefixSeparator + LocalName;
                else
                    return LocalName;
            }
        }

        /// <summary>
        /// Parses the string and returns a XmlName.
        /// </summary>
        /// <param name="name">The name to be parsed.</param>
        /// <returns>An XmlName struct.</returns>
        public static XmlName Parse(string name)
        {
            string prefix = "";
            string localName = name;

            // Only the first separator splits the name, so "a:b:c" gives prefix "a" and local name
            // "b:c"; a null name throws.
            int seperator = name.IndexOf(PrefixSeparator);

            if (seperator > -1)
            {
                prefix = name.Substring(0, seperator);
                localName = name.Substring(seperator + 1);
            }

            // With no separator the prefix is "" and HasPrefix ends up false.
            return new XmlName { Prefix = prefix, LocalName = localName };
        }
    }
}
