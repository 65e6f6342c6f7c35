/*
 * A list of export Steps used as the Steps array of the export configuration.
 */
using System.Collections.Generic;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export
{
  public class StepCollection : List<Step>
  {
    #region Constructors

    public StepCollection()
    {
    }

    #endregion
  }
}
