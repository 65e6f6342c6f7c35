/*
 * Maps a named metadata value to a Target in an export step; both are read as XML attributes.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "MetadataMap")]
  public class MetadataMap
  {
    #region Constructors

    public MetadataMap()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Name { get; set; }

    [XmlAttribute]
    public string Target { get; set; }

    #endregion
  }
}
