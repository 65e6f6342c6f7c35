using Welririx.Core;
using Welririx.Resources;
using Welririx.Core.Security;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    /// <summary>
    /// Field level formatter for SourceSystemJournalEntry-Process.
    /// Adds no behaviour to the base class.
    /// </summary>
    [FieldFormatterAttribute("SourceSystemJournalEntry", "Process")]
    public class ProcessSourceSystemJournalEntryFieldFormatter : ComponentFieldFormatterBase
    {
    }
}
