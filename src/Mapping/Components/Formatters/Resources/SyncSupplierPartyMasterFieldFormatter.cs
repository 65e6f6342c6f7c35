using Welririx.Core;
using Welririx.Resources;
using Welririx.Core.Security;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Mapping;


namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    #region Component-Filtered Formatters
    /// <summary>
    /// Field level mapper for <see cref="IVendor"/> based components.
    /// </summary>
    [FieldFormatterAttribute("SupplierPartyMaster", "Sync")]
    public class SyncSupplierPartyMasterFieldFormatter : ComponentFieldFormatterBase
    {
    }
    #endregion
}
