using System;
using System.Collections.Generic;
using Welririx.Core;

namespace Welririx.Core.Messaging
{
    public class Message : IRoutableMessage
    {
        public int? Priority { get; set; }
        public string Noun { get; set; }
        public string Type { get; set; }
        public string Data { get; set; }
        public MessageDirection Direction { get; set; } // Standard Welririx.Core.MessageDirection enum for inbound/outbound messsages
        public MessageVerb Verb { get; set; }    // Standard Welririx.Core.MessageVerb enum for inbound/outbound messagess
        /// <summary>
        /// Noun specific object (for example, for 'UsageReading" noun, this object would be a "UsageReading" object)
        /// </summary>
        public object Object { get; set; }
        public MessageTrigger Trigger { get; set; }
        public HeaderProperties Headers { get; set; }
        public IRoutableMessage OriginatingMessage { get; set; }

        /// <summary>
        /// Created lazily on first read, so Variables never returns null and needs no setter.
        /// </summary>
        private IDictionary<string, object> _variables;
        public IDictionary<string, object> Variables
        {
            get
            {
                if (_variables == null)
                {
                    _variables = new Dictionary<string, object>();
                }

                return _variables;
            }
        }
    }
}
