/*
 * Descriptive header for an import configuration: version and change details plus a list of
 * MetaDataItem entries serialized under a Metadata element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
  #region Using Directives



  #endregion

  public class Information
  {
    #region Constructors

    public Information()
    {
      MetaData = new List<MetaDataItem>();
    }

    #endregion

    #region Properties

    [XmlElement]
    public String Version { get; set; }

    [XmlElement]
    public String ChangeBy { get; set; }

    /// <summary>
    /// The property is not nullable, so an absent ChangeDate leaves DateTime.MinValue.
    /// </summary>
    [XmlElement]
    public DateTime ChangeDate { get; set; }

    [XmlElement]
    public String ChangeComment { get; set; }

    [XmlElement]
    public String Reference { get; set; }

    [XmlArray("Metadata")]
    public List<MetaDataItem> MetaData { get; set; }

    #endregion
  }
}
