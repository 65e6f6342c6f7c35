/*
 * Descriptive header for an export configuration: version and change details plus a list of Items
 * serialized under a Metadata element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  public class Information
  {
    #region Constructors

    public Information()
    {
      MetaData = new List<Item>();
    }

    #endregion

    #region Properties

    [XmlElement]
    public String Version { get; set; }

    [XmlElement]
    public String ChangeBy { get; set; }

    /// <summary>
    /// The property is not nullable, so an absent element leaves DateTime.MinValue, and present
    /// text must be an XML dateTime.
    /// </summary>
    [XmlElement]
    public DateTime ChangeDate { get; set; }

    [XmlElement]
    public String ChangeComment { get; set; }

    [XmlElement]
    public String Reference { get; set; }

    [XmlArray("Metadata")]
    public List<Item> MetaData { get; set; }

    #endregion
  }
}
