/*
 * Exercises the DotLiquid mapping in two ways. Once end to end, through the Acknowledge reply that
 * an Address import produces. Once by rendering small templates directly with DotLiquidMapper,
 * passing a stub processing context and reading the rendered text back through the ref parameter.
 */
using System;
using System.IO;
using System.Linq;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing;
using Welririx.Property;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class DotLiquidTests
    {
        public DotLiquidTests()
        {
            Settings.Load();
        }

        [Fact]
        public void AnImportedMessageIsAcknowledgedThroughItsTemplate()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<Address><GPSXCoordinate>1.5</GPSXCoordinate></Address>");
            // Importing an Address should queue one outbound Acknowledge whose XML embeds the
            // escaped original message and echoes the inbox MessageId header value as BODID.
            new Host().Run("receive Address Process " + file, "process-imports");

            var log = Assert.Single(MemoryStore.Rows("OUTBOXENTRYLOG"));
            Assert.Equal("Acknowledge", log.GetValue("VERB"));
            Assert.Equal(2L, log.GetValue("ORIGINATINGENTRYKEY"));
            var inbox = MemoryStore.Rows("INBOXHEADERLOG").Single();
            var xml = (string)Assert.Single(MemoryStore.Rows("COR_OUTBOX_ENTRY")).GetValue("C_XML");
            Assert.True(xml.Contains("<ResponseExpression actionCode=\"Accepted\">"), xml);
            Assert.Contains("<Address noun=\"Address\" verb=\"Process\">&lt;Address&gt;&lt;GPSXCoordinate&gt;1.5", xml);
            Assert.Contains("<BODID>" + inbox.GetValue("C_HEADER_VALUE") + "</BODID>", xml);

            // The same path is reused with unclosed XML, so the second import fails to parse and
            // its acknowledgement carries Rejected with the parser's message.
            File.WriteAllText(file, "<Address>");
            new Host().Run("receive Address Process " + file, "process-imports");
            var failed = (string)MemoryStore.Rows("COR_OUTBOX_ENTRY").Last().GetValue("C_XML");
            Assert.Contains("<ResponseExpression actionCode=\"Rejected\">There is an error in XML document", failed);
        }

        [Fact]
        public void AMemberTheObjectLacksRendersEmpty()
        {
            var template = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".liquid");
            // The expected output treats Street and Street.Name as absent on the model, so both
            // render as empty text between the bars: "[2.5||]".
            File.WriteAllText(template, "[{{ Model.GPSXCoordinate }}|{{ Model.Street }}|{{ Model.Street.Name }}]");
            string rendered = null;

            new DotLiquidMapper().MapTo(new ComponentProcessingContextStub(), new Address { GPSXCoordinate = 2.5 }, ref rendered,
                new MappingTranslation { Source = template });

            Assert.Equal("[2.5||]", rendered);
        }

        [Fact]
        public void ADecimalAndAListOfTheModelRenderTheirValues()
        {
            var template = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".liquid");
            File.WriteAllText(template, "[{{ Model.Amount }}|{% for line in Model.Lines %}{{ line }};{% endfor %}]");
            string rendered = null;

            // An anonymous object works as the model: the decimal renders as 12.75, and the for
            // loop writes each list item followed by ';'.
            new DotLiquidMapper().MapTo(new ComponentProcessingContextStub(), new { Amount = 12.75m, Lines = new[] { "a", "b" }.ToList() }, ref rendered,
                new MappingTranslation { Source = template });

            Assert.Equal("[12.75|a;b;]", rendered);
        }

        /// <summary>
        /// A processing context whose constructor sets only Message, which is all the direct MapTo
        /// calls here provide.
        /// </summary>
        private class ComponentProcessingContextStub : Processing.Components.ComponentProcessingContext
        {
            public ComponentProcessingContextStub()
            {
                Message = new Message();
            }
        }
    }
}
