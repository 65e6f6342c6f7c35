/*
 * Connects an export step to another step or business object. Step.IsChild reads
 * TargetBusinessObject and StepId from this link to decide whether the owning step is a child.
 */
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  #region Using Directives

  using System;

  #endregion

  public class Link
  {
    #region Constructors

    public Link()
    {

    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Id { get; set; }

    [XmlAttribute]
    public String StepId { get; set; }

    [XmlAttribute]
    public String ParentProperty { get; set; }

    [XmlAttribute]
    public String TargetBusinessObject { get; set; }

    [XmlAttribute]
    public String TargetProperty { get; set; }

    [XmlAttribute]
    public String LoadId { get; set; }

    #endregion
  }
}
