using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Logging = Welririx.Core.Logging;
using Welririx.Core.Attributes;
using Welririx.Core.Data;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// A container of outbox headers used when calling the save operation.
	/// </summary>
	[Serializable]
	public class OutboxHeaderCollection : OutboxHeaderCollectionBase, IOutboxHeaderCollection
	{
		private const string DeleteSavePoint = "DC_849101143258921_11";

		/// <summary>
		/// This caches the properties built by GetProperties. Null means they must be rebuilt, and
		/// Add resets it to null when a header's key or value changes.
		/// </summary>
		private HeaderProperties? _properties; 
 
		/// <summary> 
		/// Initalizes a new instane of the  <see cref="OutboxHeaderCollection"/>  class.
		/// </summary> 
		public OutboxHeaderCollection()
		{
		}

		/// <summary> 
		/// Deserializes a new instance of the  <see cref="OutboxHeaderCollection"/>  class. 
		/// </summary> 
		/// <param name="info"> 
		/// The serialization data used when deserializing the collection object. 
		/// </param> 
		/// <param name="context"> 
		/// The streaming context object used when deserializing the collection object. 
		/// </param> 
		public OutboxHeaderCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary> 
		/// Gets a flag that indicates that the OutboxHeaderCollection is read only. 
		/// </summary> 
		public override bool IsReadOnly 
		{ 
			get 
			{ 
				// The collection always reports itself read-only, whatever it contains.
				return true; 
			} 
		} 

		/// <summary> 
		/// Adds an item to the  <see cref="OutboxHeaderCollection"/> . 
		/// </summary> 
		/// <param name="comp"> 
		/// The component to include in the collection. 
		/// </param> 
		/// <returns> 
		/// An instation of the  <see cref="Core.Result"/> object indicating the success of the operation. 
		/// </returns> 
		public override Result Add(Business.IComponent comp)
		{
			var header = comp as IOutboxHeader;
			if (header != null)
			{
				// listen for changes to the properties, and reset the generated properties cache if they change
				((Business.Component) header).PropertyChanged += 
					(source, args)=> 
						{
							// Only HeaderKey and HeaderValue invalidate the cache. The noun and
							// verb come from the entry passed to GetProperties, so a later call
							// with a different entry still gets the cached value.
							if (args.PropertyName == "HeaderKey" ||
								args.PropertyName == "HeaderValue")
							{
								_properties = null;
							}
						};
			}
			
			_properties = null;
			return base.Add(comp);
		}

		/// <summary> 
		/// Creates new records for the OutboxHeaderCollection entries. 
		/// </summary> 
		/// <returns> 
		/// An instation of the  <see cref="Core.Result"/> object indicating the success of the insert operation. 
		/// </returns> 
		public override Result Add()
		{ 
			// Insert all the new records at once
			var sqlBuilder = UserInfo.UsersDefaultProvider.SqlBuilder.CreateInsertBuilder<IOutboxHeader>();
			// Every header in the collection is added as a row of one batch insert, not just new
			// ones. The outbox id is taken from the header's entry, not from the C_OUTBOX_ID
			// field.
			foreach (IOutboxHeader header in this)
			{
				sqlBuilder.SetValueFor("C_HEADER_KEY", header.HeaderKey);
				sqlBuilder.SetValueFor("C_HEADER_VALUE", header.HeaderValue);
				sqlBuilder.SetValueFor("C_OUTBOX_ID", header.OutboxEntry.MessageId);	
				sqlBuilder.AssociateWith(header);
			}

			// Bind back to include the default database values 
			Action<object, object> rowIdBinder = (header, key) => ((IOutboxHeader) header).HeaderId = Converter.ConvertToInt64(key);
			// After the insert, each generated key is written back to its associated header's
			// HeaderId, converted to Int64.
			sqlBuilder.SetPkBindDelegate(rowIdBinder);

			int rowsAffected;
			return sqlBuilder.Execute(out rowsAffected);
		}
 
		/// <summary> 
		/// Returns the object that represents the 
		/// header "properties" for messages (i.e. a concatenation of the headers in a specific format) 
		/// </summary> 
		/// <param name="entry">The outbox entry</param> 
		/// <returns>The properties for the headers associated with the outbox entry.</returns> 
		public HeaderProperties GetProperties(IOutboxEntryLog entry) 
		{ 
			// The properties are built once per cache lifetime from all headers in the collection.
			if (!_properties.HasValue)
			{
				var properties = HeaderPropertiesFactory.GetProperties(this.Cast<IHeader>());
				properties.BodNoun = entry.Noun;
				properties.BodVerb = MessageVerb.GetVerb(entry.Verb);
				_properties = properties; 
			}

			return _properties.Value;
		} 

		/// <summary> 
		/// Deletes the headers of an outbox entry from the database and clears the references to the entry in the outbox log tables. 
		/// </summary> 
		/// <param name="entry">The message whose headers are deleted.</param> 
		/// <returns>An instance of a Welririx.Core.Result object indicating the success of the operation.</returns> 
		public Result Delete(IOutboxEntry entry) 
		{ 
			var result = Result.Success; 
			// All three statements below run inside the DeleteSavePoint transaction. If it cannot
			// be opened, nothing is executed and the failed result is returned.
			result = BeginTransaction(DeleteSavePoint); 

			if (result.IsSuccess)
			{
				try
				{
					int rowsAffected;

					var parameters = new DBParameterCollection();
					parameters.Add(new DBParameter("@p_messageId", entry.MessageId));
					// Log references to the entry are cleared before the header rows are deleted.
					// Each later statement runs only while every earlier one has succeeded.
					var stmt = new DBStmtAndAll( 
						"UPDATE CORE_MESSAGING.OutboxEntryLog " +
						"SET C_ID = NULL " +
						"WHERE C_ID = @p_messageId", parameters);

					result = DataServices.ExecSqlNonSelect(UserInfo.UsersDefaultProvider, stmt, out rowsAffected);

					if (result.IsSuccess)
					{
						parameters = new DBParameterCollection();
						parameters.Add(new DBParameter("@p_messageId", entry.MessageId));
						stmt = new DBStmtAndAll(
							"UPDATE CORE_MESSAGING.OutboxHeaderLog " +
							"SET C_ID = NULL, C_OUTBOX_ID = NULL " +
							"WHERE C_OUTBOX_ID = @p_messageId", parameters);

						result += DataServices.ExecSqlNonSelect(UserInfo.UsersDefaultProvider, stmt, out rowsAffected);
					}

					if (result.IsSuccess)
					{
						parameters = new DBParameterCollection();
						parameters.Add(new DBParameter("@p_messageId", entry.MessageId));
						stmt = new DBStmtAndAll( 
							"DELETE FROM COR_OUTBOX_HEADERS " +
							"WHERE C_OUTBOX_ID = @p_messageId", parameters);

						result += DataServices.ExecSqlNonSelect(UserInfo.UsersDefaultProvider, stmt, out rowsAffected);
					}

					if (result.IsSuccess)
					{
						result += CommitTransaction(DeleteSavePoint);
					}
					else
					{
						// The rollback result is merged into result, then result is added to
						// itself again, so the Delete outcome reports failure whenever any step
						// failed.
						result += result.Add(RollBackTransaction(DeleteSavePoint));
					}
				}
				catch (Exception e)
				{
					// Any exception rolls back to the savepoint and adds error 2033 wrapping the
					// exception, so callers get a Result instead of a throw.
					result = result.Add(RollBackTransaction(DeleteSavePoint));
					result = result.Add(new Result(2033L, ResultSeverity.Error, e));
				}
			} 

			return result; 
		} 
	}
}
