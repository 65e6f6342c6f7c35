/*
 * Checks how WelririxConfiguration answers enablement, queueing and mapping-file queries from the
 * loaded messaging settings. Each test loads settings, builds a configuration and then changes
 * settings.Config or one mapping. The same configuration object is expected to reflect each change
 * on its next call.
 */
using System.IO;
using Welririx.Core.Messaging.Configuration.Adapters;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void MessagingSwitchedOffDisablesEveryNoun()
        {
            var settings = Settings.Load();
            var configuration = new WelririxConfiguration();
            Assert.True(configuration.IsEnabled());
            Assert.True(configuration.IsInboundEnabledFor("Address", MessageVerb.Process));

            // Only the global switch changes and the Address mappings stay as they were, yet every
            // query is expected to turn false.
            settings.Config.MessagingEnabled = false;

            Assert.False(configuration.IsEnabled());
            Assert.False(configuration.IsInboundEnabledFor("Address", MessageVerb.Process));
            Assert.False(configuration.IsOutboundEnabledFor("Address", MessageVerb.Sync, "Welririx.Property.Address"));
        }

        [Fact]
        public void DirectionsNeedTheirSectionAndAMapping()
        {
            var settings = Settings.Load();
            var configuration = new WelririxConfiguration();

            Assert.True(configuration.IsInboundEnabledFor("Address", MessageVerb.Process));
            // Address has an inbound section for Process but not for Sync, and Unmapped has no
            // mapping at all.
            Assert.False(configuration.IsInboundEnabledFor("Address", MessageVerb.Sync));
            Assert.False(configuration.IsInboundEnabledFor("Unmapped", MessageVerb.Process));
            Assert.True(configuration.IsOutboundEnabledFor("Address", MessageVerb.Sync, "Welririx.Property.Address"));
            // The outbound direction is checked separately: Address Sync has an outbound section,
            // while Address Process does not.
            Assert.False(configuration.IsOutboundEnabledFor("Address", MessageVerb.Process, null));

            // Turning off automatic messaging on the outbound section disables that direction even
            // though the mapping still exists.
            settings.Config.Mappings.GetMappingByNounVerb("Address", "Sync").Outbound.AutomaticMessagingEnabled = false;
            Assert.False(configuration.IsOutboundEnabledFor("Address", MessageVerb.Sync, "Welririx.Property.Address"));
        }

        [Fact]
        public void QueueingFollowsTheMappingOverTheGlobalSwitch()
        {
            var settings = Settings.Load();
            var configuration = new WelririxConfiguration();
            var outbound = settings.Config.Mappings.GetMappingByNounVerb("Address", "Sync").Outbound;

            // The global switch starts off, yet the Address Sync mapping turns queueing on.
            Assert.False(configuration.IsQueueingEnabled());
            Assert.True(configuration.IsQueueingEnabledFor("Address", MessageVerb.Sync, "Welririx.Property.Address"));

            // A null mapping value defers to the global switch, so queueing follows the global
            // false here and the global true below.
            outbound.QueueingEnabled = null;
            Assert.False(configuration.IsQueueingEnabledFor("Address", MessageVerb.Sync, "Welririx.Property.Address"));

            settings.Config.QueueingEnabled = true;
            Assert.True(configuration.IsQueueingEnabledFor("Address", MessageVerb.Sync, "Welririx.Property.Address"));
            // With no mapping at all, the global switch alone decides.
            Assert.True(configuration.IsQueueingEnabledFor("Unmapped", MessageVerb.Sync, null));

            // An explicit false on the mapping still wins over the global true.
            outbound.QueueingEnabled = false;
            Assert.False(configuration.IsQueueingEnabledFor("Address", MessageVerb.Sync, "Welririx.Property.Address"));
        }

        [Fact]
        public void MappingFilesLieUnderTheirRoot()
        {
            var settings = Settings.Load();
            var mapping = settings.Config.Mappings.GetMappingByNounVerb("Address", "Process");
            mapping.Inbound.MappingFile = "Import.xml";
            var configuration = new WelririxConfiguration();

            // A bare file name is resolved under Root/config/mappings, while a missing outbound
            // section or an unknown noun yields null.
            Assert.Equal(Path.Combine(Settings.Root, "config", "mappings", "Import.xml"),
                configuration.Mapping.GetInboundMappingFile("Address", MessageVerb.Process, null));
            Assert.Null(configuration.Mapping.GetOutboundMappingFile("Address", MessageVerb.Process, null));
            Assert.Null(configuration.Mapping.GetInboundMappingFile("Unmapped", MessageVerb.Process, null));
        }
    }
}
