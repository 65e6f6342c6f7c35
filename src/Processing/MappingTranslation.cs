/*
 * Plain implementation of IMappingTranslation that holds one source-to-target mapping with its
 * destination, optional flag and default.
 */
using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Processing
{
  #region Using Directives



  #endregion

  public class MappingTranslation : IMappingTranslation
  {
    #region Constructors

    /// <summary>
    /// CreateIfNull and TargetRequired start true, which matches what DataMap and Map report when
    /// their attributes are blank.
    /// </summary>
    public MappingTranslation()
    {
      CreateIfNull = true;
      TargetRequired = true;
    }

    #endregion

    #region IMappingTranslation Members

    public string Source { get; set; }
    public string Target { get; set; }
    public Mapping.TargetDestination Destination { get; set; }
    public bool IsOptional { get; set; }
    public string DefaultValue { get; set; }
    public bool CreateIfNull { get; set; }
    public bool TargetRequired { get; set; }

    #endregion
  }
}
