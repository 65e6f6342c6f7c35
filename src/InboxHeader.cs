using System;
using System.Xml;
using System.Runtime.Serialization;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The DB specific implementation of the InboxHeader class.
    /// Represents a read only view of an <see cref="Welririx.Core.Messaging.IInboxEntry">Inbox Entry</see> key/value pair.
    /// </summary>
    [Serializable()]
    public class InboxHeader : Welririx.Core.Messaging.InboxHeaderBase, Welririx.Core.Messaging.IInboxHeader, Welririx.Core.Messaging.IInboxHeaderBase, Welririx.Core.Business.IComponent, Welririx.Core.Business.INonValidateComponent, Welririx.Core.Business.IReadOnlyComponent, System.IDisposable, System.Xml.Serialization.IXmlSerializable, Welririx.Core.Business.ITransactable, Welririx.Core.Business.IStateManager, Welririx.Core.Messaging.IHeader
    {
        #region Constructors
        /// <summary>
        /// Instantiates a InboxHeader
        /// </summary>
        public InboxHeader() : base()
        {
        }

        /// <summary>
        /// Instantiates a InboxHeader by the xml serialization constructor
        /// </summary>
        public InboxHeader(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Constants
        /// <summary>
        /// Save point names are declared but Add, Delete and Update throw before any transaction
        /// work.
        /// </summary>
        private const string AddSavePoint = "A_849102257746815_11";
        private const string DeleteSavePoint = "D_849102257746815_11";
        private const string UpdateSavePoint = "U_849102257746815_11";
        #endregion

        #region Overrides
        /// <summary>
        /// Persist this component to the DB
        /// Adds a record of this component in the database.
        /// </summary>
        /// <returns></returns>
        public override Welririx.Core.Result Add()
        {
            // Headers are read-only, so adding is always refused by throwing rather than by
            // returning a failed Result; callers must catch the exception.
            throw new System.NotSupportedException("This operation is not supported for types of InboxHeader");
        }

        /// <summary>
        /// Deletes a record in the database based on this component's key.
        /// </summary>
        /// <returns></returns>
        public override Welririx.Core.Result Delete()
        {
            // Deleting is refused the same way; a header cannot be removed through this component.
            throw new System.NotSupportedException("This operation is not supported for types of InboxHeader");
        }

        /// <summary>
        /// Updates a record in the database
        /// </summary>
        /// <returns></returns>
        public override Welririx.Core.Result Update()
        {
            // Updating is refused as well, so property setters on the base class change only the
            // in-memory copy and are never persisted from here.
            throw new System.NotSupportedException("This operation is not supported for types of InboxHeader");
        }

        /// <summary>
        /// Indicates whether this is a read only component
        /// </summary>
        public override bool IsReadOnly
        {
            // Always true, matching the refusals in Add, Delete and Update.
            get { return true; }
        }
        #endregion

        #region IInboxHeader Members
        /// <summary>
        /// The Header Key
        /// </summary>
        public string Key
        {
            // Reading through HeaderKey may trigger LoadByKey when auto-load applies, so this
            // getter can hit the database.
            get { return HeaderKey; }
        }

        /// <summary>
        /// The Header Value
        /// </summary>
        public string Value
        {
            get { return HeaderValue; }
        }
        #endregion
    }
}
