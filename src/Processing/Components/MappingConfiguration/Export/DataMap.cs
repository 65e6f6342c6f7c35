/*
 * One export mapping from Source to Target with an optional default value; CreateIfNull is stored
 * as text, so a missing attribute can still mean true.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "DataMap")]
  public class DataMap
  {
    #region Constructors

    public DataMap()
    {
      CreateIfNull = true;
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public string Source { get; set; }

    [XmlAttribute]
    public string Target { get; set; }

    [XmlAttribute]
    public string DefaultValue { get; set; }

    [XmlAttribute("CreateIfNull")]
    public string RawCreateIfNull { get; set; }

    [XmlIgnore]
    public bool CreateIfNull
    {
      // The setter writes lowercase "true" or "false", which Boolean.TryParse reads back.
      set { RawCreateIfNull = value.ToString().ToLower(); }
      get
      {
        // A blank or missing attribute means true; text that TryParse rejects, such as "yes",
        // gives false.
        if (string.IsNullOrWhiteSpace(RawCreateIfNull))
        {
          return true;
        }
        bool result;
        Boolean.TryParse(RawCreateIfNull, out result);
        return result;
      }
    }

    #endregion
  }
}
