/*
 * Static helpers that pull the component out of a routable message and read the common id of a
 * component's primary key column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing.Components;
using Welririx.Core.Messaging.Utilities;

namespace Welririx.Core.Messaging.Processing.Components.Utilities
{
    public static class ComponentProcessingUtility
    {
        public static IComponent ExtractComponent(IRoutableMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            if (message.Object == null)
            {
                throw new ArgumentNullException("message", "message.Object cannot be null");
            }

            IComponent component = null;

            // A collection is searched for IComponent items whose MonikerName equals message.Type.
            // SingleOrDefault throws if more than one matches, and Check.Require rejects no match.
            if(message.Object is IEnumerable<Object>)
            {
                var collection = message.Object as IEnumerable<Object>;
                var componentCollection = collection.Where(o => o is IComponent).Select(o => o as IComponent);
                component = componentCollection.Where(c => c.MonikerName == message.Type).SingleOrDefault();
                Check.Require(component != null, "Unable to find component in object collection.");
            }
            else
            {
                // A single object must itself be an IComponent.
                Check.Require(message.Object is IComponent, "Object of type IComponent is required.");
                component = message.Object as IComponent;
            }

            return component;
        }
        
        public static string GetPrimaryKeyCommonID(IComponent component)
        {
            SchemaTable schemaTable = component.GetTheSchemaTable();
            // Only the first entry of PrimaryKeyColl is used, matched to a column by name, so a
            // composite key yields the first key column's CommonID.
            SchemaColumn primaryKeyColumn = schemaTable.Columns.SingleOrDefault(c => c.Name == Converter.CastToString(schemaTable.PrimaryKeyColl[0]));

            string commonId = primaryKeyColumn.CommonID;

            return commonId;
        }
    }
}
