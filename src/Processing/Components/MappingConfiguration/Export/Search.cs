/*
 * Describes export search filters. Each Search pairs a SourceProperty and a Value with an Operator
 * string, and SearchCollection groups them under a ParentElement.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "Search")]
  public class Search
  {
    #region Constructors

    public Search()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String SourceProperty { get; set; }

    [XmlAttribute]
    public String Operator { get; set; }

    [XmlAttribute]
    public String Value { get; set; }

    #endregion
  }

  public class SearchCollection
  {
    #region Constructors

    public SearchCollection()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String ParentElement { get; set; }

    /// <summary>
    /// The constructor creates no list, so Searches stays null unless it is set or deserialized.
    /// </summary>
    [XmlArray]
    public List<Search> Searches { get; set; }

    #endregion
  }
}
