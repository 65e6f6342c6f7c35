using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Messaging.Resources;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// Queue entry whose Add, Update and Delete each run inside their own transaction, so a failure
	/// leaves no partial change behind.
	/// </summary>
	[Serializable()]
	public class OutboxEntryQueue : OutboxEntryQueueBase, IOutboxEntryQueue
	{
		#region PRIVATE SAVE POINT CONST
		/// <summary>
		/// Each operation uses its own save point name, so begin, commit and rollback calls for one
		/// operation always refer to the same point.
		/// </summary>
		private const string AddSavePoint = "A_849103451059117_11";
		private const string DeleteSavePoint = "D_849103451059117_11";
		private const string UpdateSavePoint = "U_849103451059117_11";
		#endregion

		#region PUBLIC CONSTRUCTORS
		/// <summary>
        /// Public Constructor
        /// </summary>
		public OutboxEntryQueue()
		{
			// Constructor
		}

		/// <summary>
		/// Designed for .NET serialization. This method will be called in the
		/// target component. All the elements that were contained in the GetObjectData()
		/// of the source component will be available in the SerializationInfo.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public OutboxEntryQueue(System.Runtime.Serialization.SerializationInfo info
            , System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Constructor
		}
		#endregion	

		#region PUBLIC METHODS
		/// <summary>
		/// Creates a component of the appropriate class and loads it by the
		/// key values stored for this queue entry.
		/// </summary>
		/// <param name="comp">Out parameter.  A new instance of a component.</param>
		/// <returns>Result indicating status of the execution of the method.</returns>
		public Result CreateComponent(out IComponent comp)
		{
			// Results are accumulated with + so that an error from any key and from LoadByKey all
			// reach the caller.
			Result result = Result.Success;

			// Instantiate the new component
			comp = ServerApplication.NewComponent(Moniker, UserInfo);

			// Get the SchemaTable of the new Component.
			SchemaTable table = comp.GetTheSchemaTable();			

			// We iterate all keys to populate primary keys of new component.
			foreach (IOutboxEntryQueueKey key in OutboxEntryQueueKeys)
			{	
				// Get the SchemaColumn of the primary key column we are populating.
				SchemaColumn keyColumn = table.Columns.GetByName(key.Column);
				// A stored key column missing from the target schema stops the key loop, but
				// LoadByKey still runs afterwards, so the returned result can hold both errors.
				if (keyColumn == null)
				{
					result += new Result("Messaging", -1, 
						ResultSeverity.Error, "Unable to get the keyColumn \"" + key.Column + 
						"\" in order to create the component");
					break; 
				}

				// Set the value in the component comp.
				result = result + comp.SetDataValue(key.Column, CommonMapperUtils.MapValue(keyColumn, key.PrimaryKey));
			}

			// Load the component comp by the key(s) valued we just assigned.
            result = result + comp.LoadByKey();

			return result;
		}

		/// <summary> 
		/// Custom Add method.  Provides transaction control.
		/// </summary>
        /// <returns>A Result object.</returns>        		
		public override Result Add()
		{
			Result theResult = Result.Success;

			theResult = BeginTransaction(AddSavePoint);

			if (theResult.IsSuccess)
			{
				try
				{
					// Child collections are processed along with this entry, so the add covers its
					// dependent rows in the same transaction.
					ProcessCollectionsRecursively = true;

					// 1. Add this component -------------------
					theResult = AddInternal();

					if (theResult.IsSuccess)
					{
						theResult = CommitTransaction(AddSavePoint);
					}
					else
					{
						// On failure the rollback result is appended, so the caller sees both the
						// original error and any rollback problem.
						theResult = theResult.Add(RollBackTransaction(AddSavePoint));
					}
				}
				catch (Exception e)
				{
					// An exception rolls back to the save point and is reported as error 2031, so
					// it is never thrown past this method.
					theResult = theResult.Add(RollBackTransaction(AddSavePoint));
					theResult = theResult.Add(new Result(2031L, 
						ResultSeverity.Error, e));
				}
			}
			return theResult;
		}

		/// <summary> 
		/// Custom Delete method.  Provides transaction control.
		/// </summary>
        /// <returns>A Result object.</returns>		
		public override Result Delete()
		{
			Result theResult = Result.Success;

			theResult = BeginTransaction(DeleteSavePoint);

			if (theResult.IsSuccess)
			{
				try
				{
					// Key rows are deleted before the entry itself, and the entry is deleted only
					// when that step succeeds.
					theResult += OutboxEntryQueueKeys.Delete();
					if (theResult.IsSuccess)					
					{
						theResult += DeleteInternal();	
					}
					
					if (theResult.IsSuccess)
					{
						theResult = CommitTransaction(DeleteSavePoint);
					}
					else
					{
						theResult = theResult.Add(RollBackTransaction(DeleteSavePoint));				
					}
				}
				catch (Exception e)
				{
					theResult = theResult.Add(RollBackTransaction(DeleteSavePoint));
					// An exception rolls back the delete and is reported as error 2033.
					theResult = theResult.Add(new Result(2033L, 
						ResultSeverity.Error, e));
				}
			}
			return theResult;
		}

		/// <summary> 
		/// Custom Update method.  Provides transaction control.
		/// </summary>
		/// <returns>A Result object.</returns>				
		public override Result Update()
		{
			Result theResult = Result.Success;

			theResult = BeginTransaction(UpdateSavePoint);

			if (theResult.IsSuccess)
			{
				try
				{
					// As in Add, child collections are saved with the entry inside the same
					// transaction.
					ProcessCollectionsRecursively = true;

					theResult = UpdateInternal();
					if (theResult.IsSuccess)					
					{
						theResult = CommitTransaction(UpdateSavePoint);
					}
					else
					{
						theResult = theResult.Add(RollBackTransaction(UpdateSavePoint));
					}
				}
				catch (Exception e)
				{
					theResult = theResult.Add(RollBackTransaction(UpdateSavePoint));
					// An exception rolls back the update and is reported as error 2032.
					theResult = theResult.Add(new Result(2032L, 
						ResultSeverity.Error, e));
				}
			}
			return theResult;
		}

		#endregion //Public Methods		
	}
}
