using Welririx.Core.Messaging;

namespace Welririx.Core.Interfaces.CoreInterfaces.Messaging
{
    /// <summary>
    /// What a handler works with: the manager and the message being handled.
    /// </summary>
    public interface IMessagingContext
    {
        IMessagingManager Manager { get; }
        IRoutableMessage Message { get; set; }
    }
}
