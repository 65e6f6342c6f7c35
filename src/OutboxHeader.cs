namespace Welririx.Core.Messaging
{
	#region System Namespaces
	using System;
	#endregion

	#region Welririx Namespaces
	using Attributes = Welririx.Core.Attributes;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	#endregion
	
	#region OutboxHeader
	/// <summary>
	/// <para>
	/// <code>
	/// Welririx.Core.Messaging.OutboxHeader clsOutboxHeader = (Welririx.Core.Messaging.OutboxHeader)Welririx.Core.Business.Util.NewComponent("OutboxHeader", "Core.Messaging", "8.4.0.0");
	/// Dim clsOutboxHeader As Welririx.Core.Messaging.OutboxHeader = CType(Welririx.Core.Business.Util.NewComponent("OutboxHeader", "Core.Messaging", "8.4.0.0"), Welririx.Core.Messaging.OutboxHeader)
	/// </code>
	/// </para>
	/// <para>
	/// Creates a new instance of OutboxHeader to be customized
	/// and used.
	/// </para>
	/// <para>
	/// Would like to enforce Factory Architecture, but remote delegates not 
	/// obtainable.
	/// </para>
	/// </summary>
	[Serializable()]
	public class OutboxHeader : OutboxHeaderBase, IOutboxHeader
	{
		/// <summary>
		/// Savepoint names for this type's transactions; only DeleteSavePoint is used below, since
		/// Add and Update always throw.
		/// </summary>
		private const string AddSavePoint = "A_849101143258921_11";
		private const string UpdateSavePoint = "U_849101143258921_11";
		private const string DeleteSavePoint = "D_849101143258921_11";

		#region Constructors
		/// <summary>
		/// Default OutboxHeader constructor.
		/// This constructor should not be called by developers, instead
		/// the NewComponent() method should be employed.
		/// </summary>
		public OutboxHeader() {
		}
		#endregion
			
		#region Special Constructors
		/// <summary>
		/// OutboxHeader Constructor for Serialization
		/// Deserialize the Component across the Client Server boundry.
		/// </summary>
		/// <param name="info">The serialization info</param>
		/// <param name="context">The streaming context</param>
		public OutboxHeader(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context) {
		}
		#endregion

		#region CRUD
		/// <summary>
		/// This function adds any data associated with this object into the
		/// underlying data store.  This function will not add any
		/// child objects of that are not loaded, even if they are
		/// valid and has changed.
		/// </summary>
		/// <returns>Status flag reflecting success or failure reason.</returns>
		public override Result Add()
		{
			// Always throws instead of returning a failed Result, so callers that only check the
			// returned status will not catch this; headers cannot be inserted through this
			// component.
			throw new NotSupportedException("This operation is not supported for types of OutboxHeader"); ;
		}

		/// <summary>
		/// This function deletes data associated with this object from the
		/// underlying data store.  This function will not delete any
		/// child objects of that are not loaded, even if they are
		/// valid and has changed.
		/// </summary>
		/// <returns>Status flag reflecting success or failure reason.</returns>
		public override Result Delete()
		{
			Result oResult = Result.Success;
			// The delete runs under its own savepoint so a failure rolls back only this row's
			// work. If BeginTransaction fails, nothing is deleted and its result is returned
			// unchanged.
			oResult = this.BeginTransaction(DeleteSavePoint);
			if (oResult.IsSuccess)
			{
				try
				{
					// The result is combined with += so any warnings from BeginTransaction are
					// kept alongside the delete outcome.
					oResult += this.DataSrc.Delete(this, UserInfo.UserName);

					if (oResult.IsSuccess)
						oResult = this.CommitTransaction(DeleteSavePoint);
					else
						oResult = oResult.Add(this.RollBackTransaction(DeleteSavePoint));
				}
				catch (System.Exception oEx)
				{
					// Rollback is attempted before the exception is recorded, so the savepoint is
					// never left open when the data source throws.
					oResult = oResult.Add(this.RollBackTransaction(DeleteSavePoint));
					oResult = oResult.Add(new Result(2033, ResultSeverity.Error, oEx));
				}
			}
			return oResult;
		}

		/// <summary>
		/// This function updates data associated with this object from the
		/// underlying data store.  This function will not update any
		/// child objects of that are not loaded, even if they are
		/// valid and has changed.
		/// </summary>
		/// <returns>Status flag reflecting success or failure reason.</returns>
		public override Result Update()
		{
			// Always throws, matching IsReadOnly; existing header rows are never changed through
			// this component.
			throw new NotSupportedException("This operation is not supported for types of OutboxHeader"); ;
		}
		#endregion

		#region Methods
		#endregion

		#region Read-Only Property Access
		/// <summary>
		/// Defines the component as read only
		/// </summary>
		public override bool IsReadOnly {
			get {
				// Fixed to true for every instance, which matches Add and Update being
				// unsupported.
				return true;
			}
		}
		#endregion
		/// <summary>
		/// Read-only alias of HeaderKey, so reading it can trigger the same auto-load by key.
		/// </summary>
		public string Key
		{
			get
			{
				return this.HeaderKey;
			}
		}

		/// <summary>
		/// Read-only alias of HeaderValue, with the same auto-load behaviour.
		/// </summary>
		public string Value
		{
			get
			{
				return this.HeaderValue;
			}
		}
	}
	#endregion
}
