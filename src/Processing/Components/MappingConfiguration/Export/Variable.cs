/*
 * Declares a named export-step variable with a Property and a DefaultValue, each stored as an XML
 * attribute; Step starts with an empty list of these.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "Variable")]
  public class Variable
  {
    #region Constructors

    public Variable()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public string Name { get; set; }

    [XmlAttribute]
    public string Property { get; set; }

    [XmlAttribute]
    public String DefaultValue { get; set; }
    #endregion
  }
}
