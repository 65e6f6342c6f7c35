/*
 * A Name and Value pair stored as XML attributes, used for export headers and metadata.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  public class Item
  {
    #region Constructors

    public Item()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Name { get; set; }

    [XmlAttribute]
    public String Value { get; set; }

    #endregion
  }
}
