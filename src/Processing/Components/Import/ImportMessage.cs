/*
 * Carries the outcome of importing one record: its step id, the component worked on, the Result,
 * the record state taken and optional XML. Assigning Component also captures that component's
 * primary-key values into PrimaryKeys.
 */
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Security;

namespace Welririx.Core.Messaging.Processing.Components.Import {
    public class ImportMessage {
        private IList<PrimaryKey> _primaryKeys;
        private IComponent _component;
        public string StepId { get; set; }
        public object PrimaryKey {
            get {
                object value = null;
                // Delegates to the component's own PrimaryKey and gives null while no component is
                // set.
                if (this.Component != null) {
                    value = this.Component.PrimaryKey;
                }

                return value;
            }
        }

        public IList<PrimaryKey> PrimaryKeys {
            get {
                // Created on first read, so PrimaryKeys is never null.
                if (_primaryKeys == null) {
                    _primaryKeys = new List<PrimaryKey>();
                }

                return _primaryKeys;
            }
        }

        public IComponent Component {
            get {
                return _component;
            }
            set {
                // A non-null component appends one PrimaryKey per schema column flagged IsPrimary,
                // with the value read from the component's data; null clears the list instead.
                if (value != null) {

                    var table = value.GetTheSchemaTable();

                    foreach (var primaryKey in table.Columns.Where(c => c.IsPrimary)) {
                        var key = value.GetDataValue(primaryKey.Name);

                        this.PrimaryKeys.Add(new PrimaryKey(primaryKey.CommonID, key));
                    }
                } else {
                    this.PrimaryKeys.Clear();
                }

                _component = value;
            }
        }
        public Result Result { get; set; }
        public string Xml { get; set; }

        public RecordState StateTaken { get; set; }
    }
}
