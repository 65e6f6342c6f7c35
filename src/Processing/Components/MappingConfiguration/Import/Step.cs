/*
 * One import step against a TargetBusinessObject with an Action. It carries inputs, outputs,
 * mappings, extended actions and a Link that can make it a child of another step.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
  #region Using Directives



  #endregion

  [XmlType(TypeName = "Step")]
  public class Step
  {
    #region Constructors

    public Step()
    {
			// A Link always exists after construction, so IsChild has to check StepId rather than
			// rely on Link being null.
			Link = new Link();
      ExtendedActions = new List<ExtendedAction>();
      Mappings = new List<Map>();
      Inputs = new List<Input>();
      Outputs = new List<Output>();
    }

    #endregion

    #region Properties

    [XmlAttribute]
    public String Id { get; set; }

    [XmlAttribute]
    public String Order { get; set; }

    /// <summary>
    /// An Order of "10" gives 10, and blank or non-numeric text gives null.
    /// </summary>
    [XmlIgnore]
    public int? OrderInt
    {
      get
      {
        if (!String.IsNullOrWhiteSpace(Order))
        {
          int result;
          if (int.TryParse(Order,out result))
          {
            return result;
          }
          return null;
        }
        return null;
      }
    }

    [XmlAttribute]
    public String TargetBusinessObject { get; set; }

    [XmlAttribute]
    public String Action { get; set; }

    [XmlAttribute]
    public string UpdateCheck { get; set; }

    [XmlAttribute]
    public bool AllowNullSelect { get; set; }

		/// <summary>
		/// With IsNullable, an xsi:nil element replaces the constructor's empty list with null; the
		/// same applies to Outputs and Mappings.
		/// </summary>
		[XmlArray(IsNullable = true)]
    public List<Input> Inputs { get; set; }

    [XmlArray(IsNullable = true)]
    public List<Output> Outputs { get; set; }

    [XmlArray(IsNullable = true)]
    public List<Map> Mappings { get; set; }

    [XmlElement]
		public Link Link { get; set; }

		/// <summary>
		/// Because this is a plain XmlElement on a list, ExtendedAction elements sit directly under
		/// Step with no wrapper, and every repeated one is collected.
		/// </summary>
		[XmlElement("ExtendedAction")]
    public List<ExtendedAction> ExtendedActions { get; set; }

    [XmlAttribute]
    public string VariableId { get; set; }

    [XmlAttribute]
    public string VariableType { get; set; }

		[XmlIgnore]
		public bool IsChild
		{
			get
			{
				// The step is a child only when a Link is present with a non-blank StepId, and a
				// whitespace-only StepId counts as blank.
				bool result = false;
				if (this.Link != null && !string.IsNullOrWhiteSpace(this.Link.StepId))
				{
					result = true;
				}

				return result;
			}
		}

    [XmlAttribute]
    public bool Optional { get; set; }
    #endregion
  }
}
