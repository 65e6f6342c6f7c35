using System;
using System.Runtime.Serialization;

using Welririx.Core;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Resources;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// This class represents a collection of OutboxEntryQueue
	/// business components.
	/// </summary>
	[Serializable()]
	public class OutboxEntryQueueCollection : OutboxEntryQueueCollectionBase, IOutboxEntryQueueCollection
	{
		#region PUBLIC CONSTRUCTORS
		/// <summary>
		/// The constructor ensures that the proper Component Moniker, label and key
		/// columns are available to the object.
		/// </summary>
		public OutboxEntryQueueCollection() : base()
		{
		}

		/// <summary>
		/// Designed for .NET serialization. This method will be called in the
		/// target component. All the elements that were contained in the GetObjectData()
		/// of the source component will be available in the SerializationInfo.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public OutboxEntryQueueCollection(SerializationInfo info
            , StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region BUSINESS METHODS
		/// <summary>
		/// Loads a list of <see cref="IOutboxEntryQueue"/> objects for processing.
		/// Filters based on available configured Mappings.
		/// </summary>
		/// <returns>Results Indicating the status of the operation</returns>
		public Result LoadQueuedEntriesToProcess()
		{
			// These stay null when no messaging configuration is found, and the load then runs
			// with no moniker filter and no batch limit.
			string[] enabledMonikers = null;
			int? batchSize = null;

		    MessagingConfig config = ServerApplication.ConfigContext.GetConfig("MESSAGING") as MessagingConfig;

			if (config != null)
			{
				enabledMonikers = config.Config.Mappings.GetEnabledOutboundMappingsForPolling();
				// The batch size is taken from the inbound processing settings and applies to
				// outbound polling too.
				batchSize = config.Config.InboundProcessing.BatchSize;
			}

			// No date cut-off is passed, so every eligible entry is considered and the oldest come
			// first.
			return LoadQueuedEntriesToProcessForMoniker(enabledMonikers, null, batchSize);
		}

		/// <summary>
		/// Loads a list of <see cref="IOutboxEntryQueue"/> objects for processing.
		/// Filters based on available configured Mappings.
		/// </summary>
		/// <param name="enabledMonikers">The monikers to limit to</param>		
		/// <param name="lastAddedDateTime">The last date time processed</param>		
		/// <param name="batchSize">the batch size to limit the records to</param>		
		/// <returns>Results Indicating the status of the operation</returns>
		public Result LoadQueuedEntriesToProcessForMoniker(string[] enabledMonikers, DateTime? lastAddedDateTime, int? batchSize)
		{
			// ready
			IDOperativeByCommonID statusCheck = new IDOperativeByCommonID(
				"CORE.MESSAGING",
				"OutboxEntryQueue.OutboxEntryLog.Status",
				ComparisonOperator.GreaterThan,
				(int)OutboxEntryLogStatus.Status.Ready);

			DBOperativeCollection operatives = new DBOperativeCollection();
			operatives.Add(statusCheck);

			IDOperative[] monikers;

			// A null or empty moniker list adds no moniker filter, so entries for every moniker
			// are loaded.
			if (enabledMonikers != null && enabledMonikers.Length > 0)
			{
				monikers = MessageDataAccess.CreateEnabledMonikerFilterOperatives(enabledMonikers);

				// Only a non-empty set of filter operatives is added, so an empty result never
				// narrows the query to nothing.
				if (monikers != null && monikers.Length > 0)
				{
					// update the collection
					operatives.Add(monikers);
				}
			}

			// if the last date time was passed through we can use this to filter out
			// the entries already processed that do not need to look at again
			if (lastAddedDateTime.HasValue)
			{
				// Strictly greater than, so an entry added exactly at the given time is skipped,
				// as it counts as already processed.
				IDOperativeByCommonID dateTimeCheck = new IDOperativeByCommonID(
					"CORE.MESSAGING",
					"OutboxEntryQueue.AddedDateTime",
					ComparisonOperator.GreaterThan,
					lastAddedDateTime.Value);
				operatives.Add(dateTimeCheck);
			}

			// oldest first
			IDOperativeByCommonID dateOrder = new IDOperativeByCommonID(
				"CORE.MESSAGING",
				"OutboxEntryQueue.AddedDateTime",
				OrderByDirection.Ascending);

			// Ordering is kept in its own collection, apart from the filters, because Load takes
			// the two separately.
			DBOperativeCollection dbOrderByOperatives = new DBOperativeCollection();

			dbOrderByOperatives.Add(dateOrder);

			// apply the sort
			DBOperativeCollection dbQueryOperatives = operatives;

			// call the load passing the filter operatives through
			return Load(null, dbQueryOperatives, dbOrderByOperatives, true, true, 0, batchSize ?? 0);
		}
		#endregion
	}
}
