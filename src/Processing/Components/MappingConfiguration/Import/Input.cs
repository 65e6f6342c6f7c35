using System.Xml.Serialization;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
  #region Using Directives

  using System;

  #endregion

  /// <summary>
  /// One value fed into an import step, either from a prior step's output or from a default.
  /// </summary>
  public class Input
  {
    #region Constructors

    public Input()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Target { get; set; }

    [XmlAttribute]
    public String OutputId { get; set; }

    private string _variableId = "";

    [XmlAttribute]
    public String VariableId
    {
      // When VariableId is blank, OutputId is returned in its place. Serialization then writes the
      // OutputId value as VariableId too.
      get
      {
        if (string.IsNullOrWhiteSpace(_variableId) && !string.IsNullOrWhiteSpace(OutputId))
        {
          return OutputId;
        }
        return _variableId;
      }
      set { _variableId = value; }
    }

    /// <summary>
    /// Gets or sets the default id.
    /// </summary>
    /// <value>
    /// The default id.
    /// </value>
    [XmlAttribute]
    public String DefaultId { get; set; }

    /// <summary>
    /// Gets or sets the default value.
    /// </summary>
    /// <value>
    /// The default value.
    /// </value>
    [XmlAttribute]
    public String DefaultValue { get; set; }

    #endregion
  }
}
