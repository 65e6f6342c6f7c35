using Welririx.Core.Messaging.Configuration;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Holds the configuration the module shares, created once through the
    /// <see cref="MessagingConfigurationProvider"/>.
    /// </summary>
    public static class MessagingConfigurationFactory
    {
        private static readonly object _sync = new object();
        private static IConfiguration _instance;

        /// <summary>
        /// Gets the shared configuration.
        /// </summary>
        public static IConfiguration Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_sync)
                    {
                        if (_instance == null)
                            _instance = new MessagingConfigurationProvider().GetConfiguration();
                    }
                }
                return _instance;
            }
        }
    }
}
