/*
 * Wraps another routable message and forwards each property shown here to it, except
 * OriginatingLog, so reads and writes go straight to the wrapped instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Utilities;

namespace Welririx.Core.Messaging
{
    public class ResponseMessageDecorator : IRoutableMessage
    {
        /// <summary>
        /// The wrapped message; the constructor's Check.Require refuses null, so every forwarding
        /// accessor can dereference it.
        /// </summary>
        private IRoutableMessage Message { get; set; }
        public ResponseMessageDecorator(IRoutableMessage message)
        {
            Welririx.Core.Check.Require(message != null);
            Message = message;
        }

        /// <summary>
        /// Stored on the decorator itself and not passed to the wrapped message.
        /// </summary>
        public IInboxEntryLog OriginatingLog { get; set; }

        public int? Priority
        {
            get { return Message.Priority; }
            set { Message.Priority = value; }
        }

        public string Noun
        {
            get { return Message.Noun; }
            set { Message.Noun = value; }
        }

        public MessageVerb Verb
        {
            get { return Message.Verb; }
            set { Message.Verb = value; }
        }

        public string Type
        {
            get { return Message.Type; }
            set { Message.Type = value; }
        }

        public string Data
        {
            get { return Message.Data; }
            set { Message.Data = value; }
        }

        public MessageDirection Direction
        {
            get { return Message.Direction; }
            set { Message.Direction = value; }
        }

        public object Object
        {
            get { return Message.Object; }
            set { Message.Object = value; }
        }

        public MessageTrigger Trigger
        {
            get { return Message.Trigger; }
            set { Message.Trigger = value; }
        }

        public HeaderProperties Headers
        {
            get { return Message.Headers; }
            set { Message.Headers = value; }
        }

        public IRoutableMessage OriginatingMessage
        {
            get { return Message.OriginatingMessage; }
            set { Message.OriginatingMessage = value; }
        }

        /// <summary>
        /// Read-only here, but the wrapped message's own dictionary is returned, so changing its
        /// entries changes the wrapped message's variables.
        /// </summary>
        public IDictionary<string, object> Variables
        {
            get { return Message.Variables; }
        }
    }
}
