/*
 * Holds one field mapping rule as settable properties. The constructor makes a new rule required,
 * not optional, aimed at the business entity and with CreateIfNull on. Source, Target and
 * DefaultValue start as null.
 */
namespace Welririx.Core.Messaging.Mapping.Components
{
    public class ComponentMappingTranslation : IMappingTranslation
    {
        #region IComponentMappingTranslation Members

        public ComponentMappingTranslation()
        {
            //Set defaults
            this.IsOptional = false;
            this.Destination = TargetDestination.BusinessEntity;
            this.CreateIfNull = true;
            this.TargetRequired = true;
        }

        /// <summary>
        /// ComponentFieldFormatterBase.FormatDateTime reads this as a property name on the source
        /// component.
        /// </summary>
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Field formatters match on this path, for example "ServiceStatus.Code" in
        /// SyncAssetMasterFieldFormatter.
        /// </summary>
        public string Target
        {
            get;
            set;
        }

        public TargetDestination Destination
        {
            get;
            set;
        }

        public bool IsOptional
        {
            get;
            set;
        }

        public string DefaultValue
        {
            get;
            set;
        }

        public bool CreateIfNull
        {
            get;
            set;
        }

        public bool TargetRequired
        {
            get;
            set;
        }

        #endregion
    }
}
