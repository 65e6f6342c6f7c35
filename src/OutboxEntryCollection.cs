using System;
using System.Runtime.Serialization;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
namespace Welririx.Core.Messaging {
    /// <summary>
    /// Collection of outbox entries.
    /// </summary>
    [Serializable]
    public class OutboxEntryCollection : OutboxEntryCollectionBase, IOutboxEntryCollection  { 
        /// <summary>
        /// No-args constructor.
        /// </summary>
        public OutboxEntryCollection() {}
        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">Serialization data</param>
        /// <param name="context">Serialization context</param>
        public OutboxEntryCollection(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Gets an indication of whether this business-object is read-only or browsable; not available for updates.
        /// </summary>
        /// <remarks>This component should not be used for updates  [as it should be browse]...</remarks>
        public override bool IsReadOnly => true;

        #region DataBrowse.
        /// <summary>
        /// Loads current business-object's collection from the data-store.
        /// </summary>
        /// <param name="select">Optional select clause; overrides default column build.</param>
        /// <param name="where">Optional where clause; overrides default key build.</param>
        /// <param name="orderby">Optional order-by clause.</param>
        /// <param name="CheckNull">flag for checking nulls.</param>
        /// <param name="bRequiresJoin">flag for whether a join is required.</param>
        /// <param name="scope">Mapping scope; the database schema is always used.</param>
        /// <returns>Indication of success or failure.</returns>
        /// <remarks>This method will read the default user's data-store. Override signature to specify users.</remarks>
        /// <seealso cref="Welririx.Core.Business.Component.Load"/>
        /// <seealso cref="Welririx.Core.Serialization.ISerializableData"/>
        public override Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin,
        Welririx.Core.Data.Mapping.MappingScope scope) => base.Load(select, where, orderby, CheckNull, bRequiresJoin, MappingScope.UsingDatabaseSchema);

        #endregion

    }
}
