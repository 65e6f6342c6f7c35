using Welririx.Core;
using Welririx.Resources;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    /// <summary>
    /// Data level formatter for LawsonGLAccountMaster-Sync.
    /// Adds no behaviour to the base class.
    /// </summary>
    [DataFormatterAttribute("LawsonGLAccountMaster", "Sync")]
    public class SyncGLAccountMasterDataFormatter : ComponentDataFormatterBase
    {
        
    }
}
