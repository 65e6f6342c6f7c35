using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;

using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// Business Class for InboxEntryCollection
	/// </summary>
	///
	[Serializable()]
	public class InboxEntryCollection : InboxEntryCollectionBase, IInboxEntryCollection
	{
		public InboxEntryCollection() : base()
		{
		}

        /// <summary>
        /// Constructor for internal serialization. Shouldn't be called from code.
        /// </summary>
        public InboxEntryCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{}

        /// <summary>
        /// This is always true, so forms treat every inbox collection as read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }       
        }

        /// <summary>
        /// Overrides Load() to use the USER mapping scope for InboxEntry's loading iframework mappings. This is done so that from a client UI
        /// perspective, this property displays 'value names' e.g. "insert", "update" where as a UI user wants to see this, the default UI mapping 
        /// scope displays values as defaulted to on the mappings table e.g. 10,20, etc.
        /// 
        /// Given we know user wants to see as well as understand values better through mappings, we use the USER scope which will by default locale 
        /// language context.
        /// </summary>
        public override Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin, MappingScope scope)
        {
            // Whatever scope the caller passes is discarded and USER is forced. This keeps
            // collection loads showing the same mapped value names as a single InboxEntry load,
            // rather than the raw stored codes.
            return base.Load(select, where, orderby, CheckNull, bRequiresJoin, MappingScope.USER);
        }
    }
}
