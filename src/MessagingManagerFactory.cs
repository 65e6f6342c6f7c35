namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Holds the messaging manager the module shares, created on first use from the
    /// application's registered implementation.
    /// </summary>
    public static class MessagingManagerFactory
    {
        private static readonly object _sync = new object();
        private static IMessagingManager _instance;

        /// <summary>
        /// Gets the shared manager.
        /// </summary>
        public static IMessagingManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_sync)
                    {
                        if (_instance == null)
                            _instance = ServerApplication.Resolve<IMessagingManager>();
                    }
                }
                return _instance;
            }
        }
    }
}
