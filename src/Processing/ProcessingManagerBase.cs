/*
 * Runs a routable message through a fixed pipeline that subclasses fill in. Process validates the
 * message, looks up processor extensions for its noun, verb, type and direction, and builds a
 * context through the abstract GetContext. Each extension's CanProcess is then asked in order.
 * Only if none refuses do all BeforeProcess hooks run, then the abstract ProcessInternal, then all
 * AfterProcess hooks. The configuration is fixed at construction, either from the factory
 * singleton or from the caller.
 */
#region Using Directives

using System;

using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Logging;

using Welririx.Core.Messaging.Processing;

#endregion

// ReSharper disable CheckNamespace
namespace Welririx.Core.Messaging.Processing
// ReSharper restore CheckNamespace
{
	public abstract class ProcessingManagerBase : IProcessingManager
	{
		#region Constructors

		/// <summary>
		/// Uses MessagingConfigurationFactory.Instance; a null instance makes Initialize throw
		/// ArgumentNullException.
		/// </summary>
		public ProcessingManagerBase()
		{
			Initialize(MessagingConfigurationFactory.Instance);
			Logger.Log.Info("ProcessingManagerBase initialized with configuration factory instance.");
		}

		public ProcessingManagerBase(IConfiguration configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}

			Initialize(configuration);
			Logger.Log.Info("ProcessingManagerBase initialized with configuration passed in.");
		}

		#endregion

		#region Properties

		public IConfiguration Configuration { get; protected set; }

		#endregion

		#region Public Methods

		public void Process(IRoutableMessage message)
		{
			// Requirements
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			if (message.Verb == null)
			{
				throw new ArgumentNullException("message", "The message.Verb cannot be null");
			}

			// Noun is rejected when empty or whitespace as well as null, still reported as
			// ArgumentNullException.
			if (String.IsNullOrWhiteSpace(message.Noun))
			{
				throw new ArgumentNullException("message", "The message.Noun cannot be null");
			}

			Logger.Log.Info("ProcessingManagerBase process started.");

			var processorExtensions = Configuration.Processing.GetProcessorExtensions(message.Noun, message.Verb, message.Type, message.Direction);
			// A null lookup result becomes an empty array, so CanProcess comes back true and
			// ProcessInternal runs with no hooks.
			processorExtensions = processorExtensions ?? new IProcessorExtension[0];

			var context = GetContext(message);
			// Subclasses must return a non-null context from GetContext.
			Check.Require(context != null, "Context cannot be null.");

			var canProcess = CanProcessForProcessorExtensions(context, processorExtensions);
			if (canProcess)
			{
				// There is no try/finally, so an exception from a BeforeProcess hook or
				// ProcessInternal skips the remaining steps, including every AfterProcess hook.
				InvokeProcessorExtensionsBefore(context, processorExtensions);

				ProcessInternal(context);

				InvokeProcessorExtensionsAfter(context, processorExtensions);

				Logger.Log.Info("ProcessingManagerBase process completed.");
			}
			else
			{
				Logger.Log.Info("ProcessingManagerBase process cancelled due to CanProcess in one of the processor extensions returning false.");
			}
		}

		#endregion

		#region Protected & Private Methods

		private void Initialize(IConfiguration configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}

			this.Configuration = configuration;
		}

		protected virtual void InvokeProcessorExtensionsBefore(IProcessingContext context, IProcessorExtension[] processorExtensions)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			if (processorExtensions == null)
			{
				throw new ArgumentNullException("processorExtensions");
			}

			// Hooks run in the order the configuration returned them; the first one to throw stops
			// the rest.
			foreach (var processorExtension in processorExtensions)
			{
				processorExtension.BeforeProcess(context);
				Logger.Log.InfoFormat("{0} processing extension before process invoked.", processorExtension.GetType().FullName);
			}
		}

		protected virtual void InvokeProcessorExtensionsAfter(IProcessingContext context, IProcessorExtension[] processorExtensions)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			if (processorExtensions == null)
			{
				throw new ArgumentNullException("processorExtensions");
			}

			foreach (var processorExtension in processorExtensions)
			{
				processorExtension.AfterProcess(context);
				Logger.Log.InfoFormat("{0} processing extension after process invoked.", processorExtension.GetType().FullName);
			}
		}

		protected abstract void ProcessInternal(IProcessingContext context);
		protected abstract IProcessingContext GetContext(IRoutableMessage message);

		/// <summary>
		/// Stops at the first extension returning false, so CanProcess is not called on later
		/// extensions; an empty array yields true.
		/// </summary>
		protected virtual bool CanProcessForProcessorExtensions(IProcessingContext context, IProcessorExtension[] processorExtensions)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			if (processorExtensions == null)
			{
				throw new ArgumentNullException("processorExtensions");
			}

			var result = true;
			foreach (var processorExtension in processorExtensions)
			{
				if (!processorExtension.CanProcess(context))
				{
					Logger.Log.InfoFormat("{0} processing extension's CanProcess returned false.", processorExtension.GetType().FullName);
					result = false;
					break;
				}
			}

			return result;
		}

		protected void LogInfo(IRoutableMessage message, string logMessage, params object[] args)
		{
			// logMessage goes through String.Format, so literal braces in it must be doubled;
			// message and message.Verb must be non-null.
			Logger.Log.InfoFormat("Noun='{0}' Verb='{1}' Moniker='{2}': {3}", message.Noun, message.Verb.Verb, message.Type, String.Format(logMessage, args));
		}

		#endregion
	}
}
