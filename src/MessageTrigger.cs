namespace Welririx.Core.Messaging
{
    /// <summary>
    /// What caused a message: a business event, a user, or the REST action on the component.
    /// </summary>
    public enum MessageTrigger
    {
        TypicalEvent = 0,
        Manual = 1,
        Get = 2,
        Post = 3,
        Put = 4,
        Delete = 5
    }
}
