/*
 * Holds the header rows of one outbox entry and builds a HeaderProperties value from them on
 * demand. The value is cached until a row is added or a header's key or value changes. Add hooks
 * each added header's PropertyChanged event to clear the cache, and GetProperties rebuilds the
 * value from all rows when the cache is empty.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// A collection of OutboxHeaderLog
	/// </summary>
	[Serializable()]
	public class OutboxHeaderLogCollection : OutboxHeaderLogCollectionBase, IOutboxHeaderLogCollection
	{
		private HeaderProperties? _properties = null;

		#region constructors

	 	/// Constructor
		public OutboxHeaderLogCollection()
			: base()
		{
		}

		#region Serialization ctors

		public OutboxHeaderLogCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Serialization ctor

		#endregion constructors

		#region Boilerplate

		public override Result Add(IComponent comp)
		{
			IOutboxHeaderLog header = comp as IOutboxHeaderLog;
			if (header != null)
			{
				Component component = (Component)header;
				component.PropertyChanged += delegate(object source, PropertyChangedEventArgs args)
				{
					// If changing one of these properties, break the lazy property load.
					if (args.PropertyName == "HeaderKey" || args.PropertyName == "HeaderValue")
						_properties = null;
				};
			}
			// The cache is cleared for every addition, including items that are not
			// IOutboxHeaderLog, because the set of headers has changed.
			_properties = null;
			return base.Add(comp);
		}

		#endregion Boilerplate

		public HeaderProperties GetProperties(IOutboxEntryLog entry)
		{
			if (!_properties.HasValue)
			{
				// Every item must be castable to IHeader. The entry's noun and verb are read only
				// while the cache is empty, so a later call with a different entry gets the cached
				// value.
				HeaderProperties properties = HeaderPropertiesFactory.GetProperties(this.Cast<IHeader>());
				properties.BodNoun = entry.Noun;
				properties.BodVerb = MessageVerb.GetVerb(entry.Verb);
				_properties = properties;
			}
			return _properties.Value;
		}
	}
}
