using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Listeners
{
	/// <summary>
	/// This listener will call event which can then be custom coded to perform special actions.
	/// </summary>
	public class FormulaMessagingListener : AbstractMessagingListener
	{
		public override void BeforeMessageExported(IMessagingContext context)
		{
			InvokeEvent(context, "BeforeMessageExported");
		}

		public override void AfterMessageExported(IMessagingContext context)
		{
			InvokeEvent(context, "AfterMessageExported");
		}

		public override void AfterMessageImported(IMessagingContext context, IInboxEntryLog entry)
		{
			InvokeEvent(context, "AfterMessageImported");
		}

		/// <summary>
		/// The event name passed here is the string the scripted agency events are looked up by, so
		/// renaming an override's literal changes which script runs.
		/// </summary>
		private void InvokeEvent(IMessagingContext context, string @event)
		{
			// We only call formula if we are dealing with a message which contains a message of a component.
			var component = context.Message.Object as Business.IComponent;
			// Messages whose object is not a component, including null objects, raise no event at
			// all.
			if (component != null)
			{
				object result = null;
				var returnValue = ServerApplication.InvokeAllAgencyEvents(component.MonikerName, @event, component.UserInfo, 
					ref result, component);

				// A failing script is only logged; it never stops the import or export that raised
				// the event.
				if (returnValue.HasFailed)
				{
					Messaging.Logging.Logger.Log.ErrorFormat("Error while invoking Messaging event \"{0}\".  "
						+ "Error: {1}", @event, Converter.ResultToString(returnValue));
				}
			}
		}
	}
}
