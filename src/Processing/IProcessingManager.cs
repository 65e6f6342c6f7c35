namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// Processes a message: maps it between its business object and its XML.
    /// </summary>
    public interface IProcessingManager
    {
        void Process(IRoutableMessage message);
    }

    public interface IInboundProcessingManager : IProcessingManager
    {
    }

    public interface IOutboundProcessingManager : IProcessingManager
    {
    }
}
