/*
 * Represents one OUTBOXHEADERLOG row as a header key and value pair, and runs its add, delete and
 * update inside transactions. Add, Delete and Update each begin a transaction under their own
 * savepoint name and then run the matching internal operation from the base class. They commit on
 * success and roll back on a failed result or an exception. Key and Value read HeaderKey and
 * HeaderValue, so the row can be read through IHeader.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.Messaging
{
	#region OutboxHeaderLogBase class

	// Class to provide access to the OUTBOXHEADERLOG table

	[Serializable]
	public class OutboxHeaderLog : OutboxHeaderLogBase, IOutboxHeaderLog, IHeader
	{
		#region TransactionManagement
		/// <summary>
		/// Each operation passes the same name to begin, commit and rollback, so these three names
		/// keep the steps of one operation paired with each other.
		/// </summary>
		private const string AddSavePoint = "A_849104161477040_11";
		private const string DeleteSavePoint = "D_849104161477040_11";
		private const string UpdateSavePoint = "U_849104161477040_11";
		#endregion TransactionManagement

		#region constructors

	 	/// Constructor
		public OutboxHeaderLog()
			: base()
		{
		}


		#region Serialization ctors
		public OutboxHeaderLog(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Serialization ctor
		#endregion constructors


		#region Boilerplate

		public override Result Add()
		{
			Result result = Result.Success;

			// If the transaction cannot begin, its failed result is returned and AddInternal never
			// runs.
			result = base.BeginTransaction(AddSavePoint);

			if (result.IsSuccess)
			{
				try
				{
					result = AddInternal();
					if (result.IsSuccess)
					{
						result = base.CommitTransaction(AddSavePoint);
					}
					else
					{
						result = result.Add(base.RollBackTransaction(AddSavePoint));
					}
				}
				catch (System.Exception exception)
				{
					// Here result still holds the begin result or the AddInternal result,
					// whichever was assigned last. It gains both the rollback result and a
					// ComponentAddFailed error that carries the exception.
					result = result.Add(base.RollBackTransaction(AddSavePoint));
					result = result.Add(new Result((long)ResultCode.ComponentAddFailed, ResultSeverity.Error, exception));
				}
			}
			return result;
		}

		public override Result Delete()
		{
			Result result = Result.Success;

			result = base.BeginTransaction(DeleteSavePoint);

			if (result.IsSuccess)
			{
				try
				{
					result = DeleteInternal();
					if (result.IsSuccess)
					{
						result = base.CommitTransaction(DeleteSavePoint);
					}
					else
					{
						result = result.Add(base.RollBackTransaction(DeleteSavePoint));
					}
				}
				catch (System.Exception exception)
				{
					result = result.Add(base.RollBackTransaction(DeleteSavePoint));
					// This is the same pattern as Add, but the error code is
					// ComponentDeleteFailed.
					result = result.Add(new Result((long)ResultCode.ComponentDeleteFailed, ResultSeverity.Error, exception));
				}
			}
			return result;
		}

		public override Result Update()
		{
			Result result = Result.Success;

			result = base.BeginTransaction(UpdateSavePoint);

			if (result.IsSuccess)
			{
				try
				{
					result = UpdateInternal();
					if (result.IsSuccess)
					{
						result = base.CommitTransaction(UpdateSavePoint);
					}
					else
					{
						result = result.Add(base.RollBackTransaction(UpdateSavePoint));
					}
				}
				catch (System.Exception exception)
				{
					result = result.Add(base.RollBackTransaction(UpdateSavePoint));
					// This is the same pattern as Add, but the error code is
					// ComponentUpdateFailed.
					result = result.Add(new Result((long)ResultCode.ComponentUpdateFailed, ResultSeverity.Error, exception));
				}
			}
			return result;
		}

		#endregion Boilerplate

		public string Key
		{
			get
			{
				return HeaderKey;
			}
		}

		public string Value
		{
			get
			{
				return HeaderValue;
			}
		}
	}
	#endregion OutboxHeaderLogBase class

}
