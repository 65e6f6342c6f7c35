/*
 * Signals a failed message mapping, with the three usual constructors: none, a message, or a
 * message and its cause.
 */
using System;

namespace Welririx.Core.Messaging.Mapping
{
    /// <summary>
    /// A failure to map a message.
    /// </summary>
    public class MappingException : Exception
    {
        public MappingException()
        {
        }

        public MappingException(string message)
            : base(message)
        {
        }

        public MappingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
