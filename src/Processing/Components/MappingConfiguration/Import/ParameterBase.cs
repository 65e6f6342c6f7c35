/*
 * Empty base type shared by the parameter kinds in ExtendedAction.Parameters.
 */
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
    public class ParameterBase
    {
    }
}
