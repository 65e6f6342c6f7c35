using Welririx.Core.Messaging.Processing.Components.Import.ActionProcessors;

namespace Welririx.Core.Messaging.Processing.Components.Import.StepProcessors
{
  /// <summary>
  /// Structure used by SyncStepProcessor to store information about records that will be deleted after
  /// XA is completed
  /// </summary>
  public class SyncDelayDelete
  {
    // Properties
    public ImportRecord Record { get; protected set; }
    /// <summary>
    /// The processor is kept with the record so the deletion can be carried out later by the same
    /// processor.
    /// </summary>
    public IActionProcessor ActionProcessor { get; protected set; }

    // Constructors
    public SyncDelayDelete( ImportRecord	record, IActionProcessor actionProcessor )
    {
      Record = record;
      ActionProcessor = actionProcessor;
    }
  }
}
