/*
 * Declares the field formatter for the Process RemittanceAdvice message, adding nothing to its
 * base class.
 */
using Welririx.Core.Messaging;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Billing
{
    [FieldFormatter("RemittanceAdvice", "Process")]
    public class ProcessRemittanceAdviceFieldFormatter : ComponentFieldFormatterBase
    {
    }
}
