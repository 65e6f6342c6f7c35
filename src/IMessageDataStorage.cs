using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// A stored text of a message: its XML or its processing result.
    /// </summary>
    public interface IMessageDataStorageBase : IComponent
    {
        string MessageData { get; set; }
        long MessageDataKey { get; set; }
    }

    public interface IMessageDataStorage : IMessageDataStorageBase
    {
    }

    public interface IMessageDataStorageCollectionBase : IComponentCollection
    {
        long MessageDataKey { get; set; }
    }

    public interface IMessageDataStorageCollection : IMessageDataStorageCollectionBase
    {
    }
}
