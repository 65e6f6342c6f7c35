/*
 * One export step: an ordered element with data, metadata and variable mappings, plus an optional
 * Link that decides whether it is a child step.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "Step")]
  public class Step
  {
    #region Constructors

    public Step()
    {
      DataMappings = new List<DataMap>();
      MetaDataDataMappings = new List<MetadataMap>();
      Variables = new List<Variable>();
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Id { get; set; }

    [XmlAttribute]
    public String Order { get; set; }

    /// <summary>
    /// Order is kept as text, so "3" gives 3, while blank or non-numeric text such as "first" gives
    /// null.
    /// </summary>
    [XmlIgnore]
    public int? OrderInt
    {
      get
      {
        if (!String.IsNullOrWhiteSpace(Order))
        {
          int result;
          if (int.TryParse(Order, out result))
          {
            return result;
          }
          return null;
        }
        return null;
      }
    }

    [XmlAttribute]
    public String ElementName { get; set; }

    [XmlElement]
    public Link Link { get; set; }

    /// <summary>
    /// With IsNullable, an explicit xsi:nil element deserializes to null and replaces the empty
    /// list made by the constructor.
    /// </summary>
    [XmlArray(IsNullable = true)]
    public List<DataMap> DataMappings { get; set; }

    [XmlArray(IsNullable = true)]
    public List<MetadataMap> MetaDataDataMappings { get; set; }

    [XmlArray(IsNullable = true)]
    public List<Variable> Variables { get; set; }

    [XmlIgnore]
    public bool IsChild
    {
      get
      {
        // A step is a child unless it has no Link, or its Link names a TargetBusinessObject
        // without a StepId. A Link with both values blank still counts as a child.
        bool result = true;
        if (this.Link == null)
        {
          result = false;
        }
        else if (!string.IsNullOrEmpty(this.Link.TargetBusinessObject) && string.IsNullOrWhiteSpace(this.Link.StepId))
        {
          result = false;
        }
        return result;
      }
    }

    #endregion
  }
}
