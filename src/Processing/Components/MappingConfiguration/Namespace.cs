/*
 * A Prefix and Uri pair read as XML attributes, and the NamespaceCollection list that both import
 * and export configurations use for their Namespaces arrays.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "Namespace")]
  public class Namespace
  {
    #region Constructors

    public Namespace()
    {
    }

    #endregion

    #region Properties

    [XmlAttribute(AttributeName = "Prefix")]
    public string Prefix { get; set; }

    [XmlAttribute(AttributeName = "Uri")]
    public string Uri { get; set; }

    #endregion
  }

  public class NamespaceCollection : List<Namespace>
  {
    #region Constructors

    public NamespaceCollection()
    {
    }

    #endregion
  }
}
