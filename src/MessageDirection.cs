namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The direction of a message. Inbound is the same as Import; Outbound, To and SyncOutbound
    /// are the same as Export; Both matches either.
    /// </summary>
    public enum MessageDirection
    {
        Import = 1,
        Inbound = Import,
        Export = 2,
        Outbound = Export,
        To = Export,
        SyncOutbound = Export,
        Both = 3
    }
}
