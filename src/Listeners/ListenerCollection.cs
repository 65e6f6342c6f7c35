using System;
using System.Collections.Generic;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;

namespace Welririx.Core.Messaging.Listeners
{
	/// <summary>
	/// This is used in place of a single listener when multiple Listeners need to be invoked.  Since listeners can be defined
	/// in the config file and via agency automation, it is quite possible that we need to execute multiple listeners
	/// at a once.  This class allows to call those listeners methods at the same time in one call.
	/// </summary>
	public class ListenerCollection : List<IMessagingListener>,  IMessagingListener
	{
		public ListenerCollection()
		{
		}

		/// <summary>
		/// Listeners are called in the order of the given sequence.
		/// </summary>
		public ListenerCollection(IEnumerable<IMessagingListener> listeners)
		{
			AddRange(listeners);
		}

		#region IMessagingListener Members

		public void BeforeMessageExported(IMessagingContext context)
		{
			// Listeners run in list order. An exception from one listener stops the loop, so the
			// listeners after it are not called for this event.
			foreach (var listener in this)
			{
				listener.BeforeMessageExported(context);
			}
		}

		public void AfterMessageExported(IMessagingContext context)
		{
			foreach (var listener in this)
			{
				listener.AfterMessageExported(context);
			}
		}

		/// <summary>
		/// The same rule holds for every member below: calls are sequential, with no isolation
		/// between listeners.
		/// </summary>
		public void MessageExportFailure(IMessagingContext context, Exception exception)
		{
			foreach (var listener in this)
			{
				listener.MessageExportFailure(context, exception);
			}
		}

		public void BeforeMessageQueueExported(IMessagingContext context, IOutboxEntryQueue message)
		{
			foreach (var listener in this)
			{
				listener.BeforeMessageQueueExported(context, message);
			}
		}

		public void AfterMessageQueueExported(IMessagingContext context, IOutboxEntryQueue message)
		{
			foreach (var listener in this)
			{
				listener.AfterMessageQueueExported(context, message);
			}
		}

		public void MessageQueueExportFailure(IMessagingContext context, IOutboxEntryQueue message, Exception exception)
		{
			foreach (var listener in this)
			{
				listener.MessageQueueExportFailure(context, message, exception);
			}
		}

		public void BeforeMessageImported(IMessagingContext context, IInboxEntryLog entry)
		{
			foreach (var listener in this)
			{
				listener.BeforeMessageImported(context, entry);
			}
		}

		public void AfterMessageImported(IMessagingContext context, IInboxEntryLog entry)
		{
			foreach (var listener in this)
			{
				listener.AfterMessageImported(context, entry);
			}
		}

		public void MessageImportFailure(IMessagingContext context, IInboxEntryLog entry, Exception exception)
		{
			foreach (var listener in this)
			{
				listener.MessageImportFailure(context, entry, exception);
			}
		}

		#endregion
	}
}
