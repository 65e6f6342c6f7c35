using System;
using System.Data;
using System.Linq;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Class InboxHeaderLogCollection
    /// </summary>
    [Serializable]
    public class InboxHeaderLogCollection : InboxHeaderLogCollectionBase, IInboxHeaderLogCollection
    {
        #region constructor/initialization
        /// <summary>
        /// Initializes a new instance of the InboxHeaderLogCollection class.
        /// </summary>
        public InboxHeaderLogCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes an instance of InboxHeaderLogCollection from a serialized representation
        /// </summary>
        /// <param name="info">Serialized object information</param>
        /// <param name="context">Streaming Context </param>
        public InboxHeaderLogCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region methods
        /// <summary>
        /// Each added header log gets a handler that clears the cached header properties whenever
        /// its key or value changes, so GetProperties rebuilds them on the next call.
        /// </summary>
        public override Result Add(IComponent comp)
        {
            //We add this in order to reset the _properties field if one of the HeaderProperties is altered.
            IInboxHeaderLog child = comp as IInboxHeaderLog;
            if (child != null)
            {
                ((Component)child).PropertyChanged += (source, args) =>
                {
                    //Check the property change names. These same ones should be contained in HeaderProperties field.
                    if (args.PropertyName == "HeaderKey" || args.PropertyName == "HeaderValue")
                    {
                        _properties = null;
                    }
                };
            }

            _properties = null;
            return base.Add(comp);
        }

        /// <summary>
        /// Null means nothing is cached yet; the cached value is built lazily and reset by the
        /// handlers attached in Add.
        /// </summary>
        private HeaderProperties? _properties = null;

        /// <summary>
        /// The first call fixes BodNoun and BodVerb from the given entry; later calls return the
        /// cached value and ignore their entry until a header change clears the cache.
        /// </summary>
        public HeaderProperties GetProperties(IInboxEntryLog entry)
        {
            if (_properties == null)
            {
                HeaderProperties properties = HeaderPropertiesFactory.GetProperties(this.Cast<IHeader>());

                properties.BodNoun = entry.Noun;
                properties.BodVerb = MessageVerb.GetVerb(entry.Verb);

                _properties = properties;
            }

            return _properties.Value;
        }
        #endregion

    }
}
