using System;
using System.Linq;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The verb of a business object document (BOD), e.g. Sync or Process. Verbs compare by name.
    /// </summary>
    [Serializable]
    public sealed class MessageVerb
    {
        public static readonly MessageVerb Process = new MessageVerb("Process", true);
        public static readonly MessageVerb Sync = new MessageVerb("Sync", false);
        public static readonly MessageVerb Acknowledge = new MessageVerb("Acknowledge", true);
        public static readonly MessageVerb Confirm = new MessageVerb("Confirm", true);

        private static readonly MessageVerb[] Verbs = { Process, Sync, Acknowledge, Confirm };

        private MessageVerb(string verb, bool supportsExplicitRouting)
        {
            Verb = verb;
            SupportsExplicitRouting = supportsExplicitRouting;
        }

        /// <summary>
        /// Gets the name of the verb.
        /// </summary>
        public string Verb { get; private set; }

        /// <summary>
        /// Gets whether a message with this verb is sent to a configured receiver (ToLogicalId)
        /// rather than published to every subscriber.
        /// </summary>
        public bool SupportsExplicitRouting { get; private set; }

        /// <summary>
        /// Gets the verb with the given name, compared regardless of case.
        /// </summary>
        /// <exception cref="ArgumentException">The name is not a known verb.</exception>
        public static MessageVerb GetVerb(string verb)
        {
            var result = Verbs.FirstOrDefault(x => string.Equals(x.Verb, verb == null ? null : verb.Trim(), StringComparison.OrdinalIgnoreCase));
            if (result == null)
                throw new ArgumentException(string.Format("'{0}' is not a known message verb.", verb), "verb");
            return result;
        }

        public static bool operator ==(MessageVerb left, MessageVerb right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return string.Equals(left.Verb, right.Verb, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(MessageVerb left, MessageVerb right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as MessageVerb);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Verb);
        }

        public override string ToString()
        {
            return Verb;
        }
    }
}
