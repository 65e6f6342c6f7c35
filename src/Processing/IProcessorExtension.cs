namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// Can veto the processing of a message, and runs before and after it.
    /// </summary>
    public interface IProcessorExtension
    {
        bool CanProcess(IProcessingContext context);
        void BeforeProcess(IProcessingContext context);
        void AfterProcess(IProcessingContext context);
    }
}
