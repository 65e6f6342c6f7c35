using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;
using System.Reflection;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters
{
    /// <summary>
    /// <para>
    /// NullFieldFormatter.
    /// Provides the ability to populate any non-populated target field that is mapped to a non-existing node.
    /// The default populated value will either be a space or a one (1),
    /// depending upon the translation source mapping and the database data type for the target field.
    /// </para>
    /// </summary>
    public class NullFieldFormatter : ComponentFieldFormatterBase
    {
        #region Public Methods

        /// <summary>
        /// Implements the ComponentFieldFormatterBase.BeforeMapFrom event handler.
        /// Populates the target field based on the mapped node existing criteria.
        /// Note: NullFieldFormatter is specifically designed to populate a non-populated, previously mapped target field
        /// Scenario: target field constraint violation
        /// Primary Key violation: one or more primary keys do not have an accompanying SOAP document element
        /// We now populate the target - this can be pull logic or directly on the target value ref
        /// Foreign Key violation: one or more foreign keys do not have an accompanying SOAP document element
        /// We do not know how to populate this
        /// Any other constraint violation: required database field criteria is not Null, yet, the SOAP document element does not exist
        /// Example: SOAP has old/incorrect format and omitted elements/attributes
        /// We do not know how to populate this
        /// </summary>
        /// <param name="context">IProcessingContext.</param>
        /// <param name="source">XPathNavigator.</param>
        /// <param name="target">Object.</param>
        /// <param name="translation">IMappingTranslation.</param>
        /// <param name="value">Object.</param>
        /// <param name="extendedProperties">Object[].</param>
        /// <param name="cancelMapping">bool.</param>
        public override void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            // Populate the target when the source is not Null.
            if (source != null)
            {
                // Whitespace-only values count as empty, so "  " is also a candidate for
                // defaulting.
                bool isValueEmpty = value == null || string.IsNullOrWhiteSpace(value.ToString());
                NodeExistence nodeExistence = NodeCheckExistence.DetermineExistence(source, translation.Source);

                // Scenario: target field violation; candidate for this formatter activity
                if (isValueEmpty && nodeExistence != NodeExistence.HasValue && translation.Destination == TargetDestination.Local)
                {
                    IComponent comp = target as IComponent;
                    // Set the target field when the target represents a component
                    if (comp != null)
                    {
                        // Determine the target attribute drill-down criteria
                        bool isPopulated;

                        // A dotted target such as "Owner.Key" names a property on a nested
                        // component, so the schema must come from that component's type.
                        if (translation.Target.Contains('.'))
                        {
                            isPopulated = SetDrillDownValue(comp, translation, ref value);
                        }
                        else
                        {
                            isPopulated = SetLocalValue(comp, translation, ref value);
                        }

                        // Non-key or unmatched columns are left empty; a null value becomes an
                        // empty string, while a non-null whitespace value is passed on as is.
                        if (!isPopulated && value == null)
                        {
                            value = "";
                        }
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Sets the local target attribute value.
        /// An attribute is 'local' when it is accessible from within the instance of the target component (not drilled into subsequent components).
        /// </summary>
        /// <param name="comp">IComponent.</param>
        /// <param name="translation">IMappingTranslation.</param>
        /// <param name="value">Object.</param>
        private bool SetLocalValue(IComponent comp, IMappingTranslation translation, ref object value)
        {
            bool retVal = false;

            // The last component represents the target system having one or more associated table (drill-down capabilities)
            SchemaTable schemaTable = comp.GetTheSchemaTable();
            // Schema column names are looked up in upper case.
            string targetColumnName = translation.Target.ToUpper();
            SchemaColumn schemaColumn = schemaTable.Columns.GetByName(targetColumnName);

            // The schema column is primary key
            if (schemaColumn != null && schemaColumn.IsPrimary)
            {
                retVal = true;

                // Primary key defaults: 1 for integer, long and decimal columns, a single space
                // for strings; other key types keep their current value yet still report true.
                if (schemaColumn.IsInteger || schemaColumn.IsLong)
                {
                    value = 1;
                }
                else if (schemaColumn.IsDecimal)
                {
                    value = 1m;
                }
                else if (schemaColumn.IsString)
                {
                    value = " ";
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the drill down target attribute value.
        /// An attribute is 'drill down' when it is not accessible from within the instance of the target component.
        /// It must be accessed from one or more instance levels down.
        /// </summary>
        /// <param name="comp">IComponent.</param>
        /// <param name="translation">IMappingTranslation.</param>
        /// <param name="value">Object.</param>
        private bool SetDrillDownValue(IComponent comp, IMappingTranslation translation, ref object value)
        {
            bool retVal = false;

            // Returns one member array per path segment; the last non-empty entry is the target
            // property and the one before it is the component that owns it.
            MemberInfo[][] nestedInfo = MethodSet.GetTypeNestedMemberArray(comp.GetType(), translation.Target, MemberTypes.Property, BindingFlags.Default);

            // The last component represents the target system having one or more associated table (drill-down capabilities)
            PropertyInfo last = nestedInfo.LastOrDefault(p => p.Length > 0)[0] as PropertyInfo;
            string targetColumnName = last.Name.ToUpper();

            // Requires at least two path segments, which the dotted target guarantees.
            PropertyInfo propertyInfo = nestedInfo[nestedInfo.Length - 2][0] as PropertyInfo;
            Type type = propertyInfo.PropertyType;
            string typeName = type.FullName;

            // Remove the leading "I" when an interface is present (from more recent releases, older versions do not include the interface - for additional information see ErrorTracker ID: 31422).
            if (type.IsInterface && type.Name.StartsWith("I"))
            {
                // Turns an interface name like "A.B.IFoo" into "A.B.Foo" so a concrete component
                // can be created to read its schema.
                typeName = typeName.Remove(typeName.LastIndexOf('.') + 1, 1);
            }

            // A temporary component is created only to read its schema table; it is not attached
            // to the target.
            IComponent tempComp = ServerApplication.NewComponent(typeName, comp.UserInfo);
            SchemaTable schemaTable = tempComp.GetTheSchemaTable();
            SchemaColumn schemaColumn = schemaTable.Columns.GetByName(targetColumnName);

            // The schema column is primary key
            if (schemaColumn != null && schemaColumn.IsPrimary)
            {
                retVal = true;

                if (schemaColumn.IsInteger || schemaColumn.IsLong)
                {
                    value = 1;
                }
                else if (schemaColumn.IsDecimal)
                {
                    value = 1m;
                }
                else if (schemaColumn.IsString)
                {
                    value = " ";
                }
            }

            return retVal;
        }

        #endregion Private Methods

    } // NullFieldFormatter class.

} // end namespace
