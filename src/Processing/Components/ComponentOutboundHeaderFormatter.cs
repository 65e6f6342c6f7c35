/*
 * Adds header blocks to an outbound component XML message after mapping. AfterMapDocumentTo finds
 * the document's top element and takes its prefix and namespace URI. It inserts an ApplicationArea
 * as that element's first child. Based on the message verb, it then puts a Process, Sync or
 * Acknowledge block first inside DataArea, creating DataArea when it is absent. Each block is
 * built with LINQ to XML, given the root's prefix declaration, converted to an XmlNode and
 * imported into the target document. Values come from the message headers, the configuration
 * object, the extracted component's primary key and, for Acknowledge, the originating message's
 * own ApplicationArea.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Mapping.Components.Formatters;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Security;
using Welririx.Core.Messaging.Processing.Components.Utilities;

namespace Welririx.Core.Messaging.Processing.Components
{
    /// <summary>
    /// Executes a formatter for nid Component outbound messages.
    /// </summary>
    [DataFormatter(Direction=MessageDirection.Outbound)]
    public class ComponentOutboundHeaderFormatter : ComponentDataFormatterBase
    {
        /// <summary>
        /// Supplies the accounting entity, location and fallback tenant values; it is set once at
        /// construction and read by the header builders.
        /// </summary>
        public IConfiguration Configuration { get; private set; }

        #region .ctor
        /// <summary>
        /// Uses the shared configuration instance from MessagingConfigurationFactory.
        /// </summary>
        public ComponentOutboundHeaderFormatter()
        {
            Configuration = MessagingConfigurationFactory.Instance;
        }

        /// <summary>
        /// Takes the configuration from the caller; it is stored without a null check, so a null
        /// shows up only when a header builder first reads it.
        /// </summary>
        public ComponentOutboundHeaderFormatter(IConfiguration configuration)
        {
            Configuration = configuration;
        }
        #endregion

        #region AfterMapDocumentTo
        public override void AfterMapDocumentTo(IProcessingContext context, object source, ref XmlNode target)
        {
            // A whole XmlDocument and a node inside one both lead to the same document element, so
            // headers are placed under the top-level element rather than under target itself.
            var root = (target is XmlDocument) ? (target as XmlDocument).DocumentElement : target.OwnerDocument.DocumentElement;
            var prefix = root.Prefix;
            // An element without a namespace reports an empty URI, which converts to no namespace,
            // so header elements are then created unqualified.
            var ns = (XNamespace)(root.NamespaceURI ?? "");
            var verb = context.Message.Verb.Verb;

            // The common header is inserted before the verb is checked, so an unsupported verb
            // throws after ApplicationArea is already in the target.
            AddCommonHeader(context, root, prefix, ns);
            if (verb == MessageVerb.Process.Verb)
            {
                CreateProcessHeader(context, root, prefix, ns);
            }
            else if (verb == MessageVerb.Sync.Verb)
            {
                CreateSyncHeader(context, root, prefix, ns);
            }
            else if (verb == MessageVerb.Acknowledge.Verb)
            {
                CreateAcknowledgeHeader(context, root, prefix, ns);
            }
            else
            {
                throw new NotSupportedException($"Unable to create header, Header for verb '{verb}' is not implemented.");
            }
        }
        #endregion

        #region AddCommonHeader
        public void AddCommonHeader(IProcessingContext context, XmlElement root, string prefix, XNamespace xNS)
        {
            // ComponentID and ConfirmationCode are fixed strings. LogicalID is copied from the
            // message headers. BODID comes from GetBodId, which throws if the message id, noun or
            // verb is blank.
            var applicationArea = new XElement(xNS + "ApplicationArea",
                    new XElement(xNS + "Sender",
                                new XElement(xNS + "LogicalID", context.Message.Headers.FromLogicalId ),
                                new XElement(xNS + "ComponentID", "erp"),
                                new XElement(xNS + "ConfirmationCode", "OnError")
                                ),
                    new XElement(xNS + "CreationDateTime", GetIONDateString()),
                    new XElement(xNS + "BODID", GetBodId(context))
                    );
            SetNamespaceAttribute(applicationArea, prefix, xNS);
            // Inserted before the root's current first child, so ApplicationArea ends up ahead of
            // any mapped content.
            AppendToParent(root, applicationArea);
        }
        #endregion

        #region CreateProcessHeader
        /// <summary>
        /// Creates the "<Process>" header based on a message context.
        /// </summary>
        /// 
        /// <param name="context">The message context</param>
        /// <param name="root">The document to add it to</param>
        /// <param name="prefix">The namespace prefix to use</param>
        /// <param name="xNS">The namespace uri based on prefix</param>
        public void CreateProcessHeader(IProcessingContext context, XmlElement root, string prefix, XNamespace xNS)
        {
            // Child order is TenantID, AccountingEntityID, LocationID, ActionCriteria; the action
            // code comes from the trigger, so a Get or Delete trigger throws here.
            var dataArea = new XElement(xNS + "Process",
                new XElement(xNS + "TenantID", GetTenantId(context)),
                new XElement(xNS + "AccountingEntityID", Configuration.GetAccountingEntityId()),
                new XElement(xNS + "LocationID", Configuration.GetLocationId()),
                GetActionCriteriaElement(context, xNS));
            AppendToDataArea(context, root, dataArea, prefix, xNS);
        }
        #endregion

        #region CreateSyncHeader
        /// <summary>
        /// Creates the "<Sync>" header based on a message context.
        /// </summary>
        /// 
        /// <param name="context">The message context</param>
        /// <param name="root">The document to add it to</param>
        /// <param name="prefix">The namespace prefix to use</param>
        /// <param name="xNS">The namespace uri based on prefix</param>
        public void CreateSyncHeader(IProcessingContext context, XmlElement root, string prefix, XNamespace xNS)
        {
            // Same layout as Process, except ActionCriteria also carries a ChangeStatus with an
            // EffectiveDateTime stamped with the current UTC time, placed after the
            // ActionExpression.
            var dataArea = new XElement(xNS + "Sync",
                new XElement(xNS + "TenantID", GetTenantId(context)),
                new XElement(xNS + "AccountingEntityID", Configuration.GetAccountingEntityId()),
                new XElement(xNS + "LocationID", Configuration.GetLocationId()),
                GetActionCriteriaElement(context, xNS, new XElement(xNS + "ChangeStatus", new XElement(xNS + "EffectiveDateTime", GetIONDateString()))));
            AppendToDataArea(context, root, dataArea, prefix, xNS);
        }
        #endregion

        #region CreateAcknowledgeHeader
        /// <summary>
        /// Creates the "<Acknowledge>" header based on a message context.
        /// </summary>
        /// 
        /// <param name="context">The message context</param>
        /// <param name="root">The document to add it to</param>
        /// <param name="prefix">The namespace prefix to use</param>
        /// <param name="xNS">The namespace uri based on prefix</param>
        public void CreateAcknowledgeHeader(IProcessingContext context, XmlElement root, string prefix, XNamespace xNS)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            if (context.Message == null)
            {
                throw new ArgumentNullException(nameof(context), "context.Message cannot be null");
            }
            if (context.Message.OriginatingMessage == null)
            {
                throw new ArgumentNullException(nameof(context), "context.Message.OriginatingMessage cannot be null");
            }

            // The originating message's raw XML text; GetOriginalApplicationArea throws if it is
            // blank, so an acknowledgement needs the request's text and not only its object.
            var originatingXml = context.Message.OriginatingMessage.Data;
            // Acknowledge holds TenantID, a copy of the request's ApplicationArea, and a
            // ResponseCriteria that reports Accepted.
            var dataArea = new XElement(xNS + "Acknowledge",
                new XElement(xNS + "TenantID", GetTenantId(context)),
                GetOriginalApplicationArea(context, originatingXml, prefix, xNS),
                GetResponseCriteriaElement(context, xNS));
            AppendToDataArea(context, root, dataArea, prefix, xNS);
        }

        private XElement GetOriginalApplicationArea(IProcessingContext context, string originatingXml, string prefix, XNamespace xNS)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            if (context.NamespaceManager == null)
            {
                throw new ArgumentNullException(nameof(context), "context.NamespaceManager cannot be null");
            }
            if (string.IsNullOrWhiteSpace(originatingXml))
            {
                throw new ArgumentNullException(nameof(originatingXml));
            }

            // XPathDocument reads the whole string up front, so the navigator stays usable after
            // LoadNavigator disposes its reader; malformed XML throws at this point.
            var originatingNavigator = LoadNavigator(originatingXml);
            // The '//' search takes the first ApplicationArea anywhere in the originating
            // document. It uses the outbound root's prefix, resolved through
            // context.NamespaceManager. If nothing matches, the navigator is null.
            var originatingApplicationAreaNavigator = originatingNavigator.SelectSingleNode("//" + GetName(prefix, "ApplicationArea"), context.NamespaceManager);
            
            // Each field is read relative to that ApplicationArea. GetChildNavigatorValue returns
            // an empty string for a missing node or a null navigator, so absent fields become
            // empty elements instead of errors.
            var result = new XElement(xNS + "OriginalApplicationArea",
                    new XElement(xNS + "LogicalID", GetChildNavigatorValue(context, originatingApplicationAreaNavigator, GetName(prefix, "Sender/LogicalID"))),
                    new XElement(xNS + "ComponentID", GetChildNavigatorValue(context, originatingApplicationAreaNavigator, GetName(prefix, "Sender/ComponentID"))),
                    new XElement(xNS + "TaskID", GetChildNavigatorValue(context, originatingApplicationAreaNavigator, GetName(prefix, "Sender/TaskID"))),
                    new XElement(xNS + "ConfirmationCode", GetChildNavigatorValue(context, originatingApplicationAreaNavigator, GetName(prefix, "Sender/ConfirmationCode"))),
                    new XElement(xNS + "CreationDateTime", GetChildNavigatorValue(context, originatingApplicationAreaNavigator, GetName(prefix, "CreationDateTime"))),
                    new XElement(xNS + "BODID", GetChildNavigatorValue(context, originatingApplicationAreaNavigator, GetName(prefix, "BODID")))
                );
            return result;
        }
        #endregion

        #region AppendToDataArea
        private void AppendToDataArea(IProcessingContext context, XmlElement root, XElement dataAreaHeader, string prefix, XNamespace xNS)
        {
            SetNamespaceAttribute(dataAreaHeader, prefix, xNS);
            var path = GetName(prefix, "DataArea");
            // Reuses an existing DataArea under root; otherwise one is built with
            // XmlUtilities.AddElement and appended to root, so it lands after ApplicationArea.
            var dataArea = (root.SelectSingleNode(path, context.NamespaceManager) as XmlElement) ?? (root.AppendChild(XmlUtilities.AddElement(context.NamespaceManager, root, path)) as XmlElement);
            // The verb header becomes DataArea's first child, ahead of the mapped business data.
            AppendToParent(dataArea, dataAreaHeader);
        }
        #endregion

        #region AppendToParent
        private void AppendToParent(XmlElement parent, XElement child)
        {
            // Passing FirstChild prepends. When parent has no children, FirstChild is null and
            // InsertBefore appends instead, which gives the same single-child result.
            AppendToParent(parent, parent.FirstChild, child);
        }

        private void AppendToParent(XmlElement parent, XmlNode refChild, XElement child)
        {
            // The XElement is turned into a standalone XmlDocument, and its document element is
            // deep-copied into the target's document with ImportNode. A node owned by another
            // document cannot be inserted directly.
            var importedNode = (Welririx.Core.XmlExtensions.GetXmlNode(child) as XmlDocument).DocumentElement;
            parent.InsertBefore(parent.OwnerDocument.ImportNode(importedNode, true), refChild);
        }
        #endregion

        #region GetName
        /// <summary>
        /// Builds a qualified name for XPath: prefix 'ns' with 'DataArea' gives 'ns:DataArea',
        /// while a blank prefix gives plain 'DataArea'. The prefix must be registered in the
        /// context's namespace manager for the query to resolve.
        /// </summary>
        private string GetName(string prefix, string localName)
        {
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                return prefix + ":" + localName;
            }
            return localName;
        }
        #endregion

        #region SetNamespaceAttribute
        private void SetNamespaceAttribute(XElement element, string prefix, XNamespace xNS)
        {
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                // Declares the root's prefix on the header element, so LINQ to XML writes its
                // namespaced children with that prefix instead of a default namespace declaration;
                // with a blank prefix nothing is added.
                element.SetAttributeValue(XNamespace.Xmlns + prefix, xNS.NamespaceName);
            }
        }
        #endregion

        #region GetResponseCriteriaElement
        private XElement GetResponseCriteriaElement(IProcessingContext context, XNamespace xNS, params Object[] content)
        {
            // GetResponseCode returns the constant 'Accepted', so the actionCode attribute, the
            // ResponseExpression text, ReasonCode and Reason all carry that same value.
            var responseCode = GetResponseCode(context);
            return new XElement(xNS + "ResponseCriteria",
                new XElement(xNS + "ResponseExpression",
                    new XAttribute("actionCode", responseCode),
                    responseCode),
                new XElement(xNS + "ChangeStatus",
                    new XElement(xNS + "ReasonCode", responseCode),
                    new XElement(xNS + "Reason", responseCode)
                )
            );
        }

        private string GetResponseCode(IProcessingContext context)
        {
            return "Accepted";
        }
        #endregion

        #region GetActionCriteriaElement
        private XElement GetActionCriteriaElement(IProcessingContext context, XNamespace xNS, params Object[] content)
        {
            // Any extra content follows ActionExpression inside ActionCriteria; Process passes
            // none and Sync passes a ChangeStatus element.
            return new XElement(xNS + "ActionCriteria",
                new XElement(xNS + "ActionExpression",
                    new XAttribute("actionCode", GetActionCode(context))
                ),
                content
            );
        }

        private string GetActionCode(IProcessingContext context)
        {
            string actionCode = "";
            var trigger = context.Message.Trigger;
            // Post maps to 'Add' and Put to 'Change'. Get and Delete throw NotSupportedException,
            // and any other trigger throws NotImplementedException, so only Post and Put triggers
            // can produce a Process or Sync header.
            switch (context.Message.Trigger)
            {
                case MessageTrigger.Post:
                    actionCode = "Add";
                    break;

                case MessageTrigger.Put:
                    actionCode = "Change";
                    break;

                case MessageTrigger.Get:
                case MessageTrigger.Delete:
                    throw new NotSupportedException($"The '{trigger}' is not supported. Verb='{context.Message.Verb.Verb}' Noun='{context.Message.Noun}'.");

                default:
                    throw new NotImplementedException($"Unknown trigger found: '{trigger}'. Verb='{context.Message.Verb.Verb}' Noun='{context.Message.Noun}'.");
            }
            return actionCode;
        }
        #endregion

        #region GetIONDateString
        public string GetIONDateString()
        {
            // Current UTC time as year-month-day, a literal 'T', then hours, minutes and seconds,
            // with no fraction and no zone suffix. Each call reads the clock again, so
            // CreationDateTime and EffectiveDateTime can differ.
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss");
        }
        #endregion

        #region GetBodId
        public string GetBodId(IProcessingContext context)
        {
            if(context == null) { throw new ArgumentNullException(nameof(context)); }
            if(context.Message == null) { throw new ArgumentNullException(nameof(context), "context.Message cannot be null"); }
            if(string.IsNullOrWhiteSpace(context.Message.Noun)) { throw new ArgumentNullException(nameof(context), "context.Message.Noun cannot be null"); }
            if(context.Message.Verb == null) { throw new ArgumentNullException(nameof(context), "context.Message.Verb cannot be null"); }
            if(string.IsNullOrWhiteSpace(context.Message.Verb.Verb)) { throw new ArgumentNullException(nameof(context), "context.Message.Verb.Verb cannot be null"); }

            var nounId = GetNounId(context);
            var nounName = context.Message.Noun;
            var verb = context.Message.Verb.Verb;
            var messageId = context.Message.Headers.MessageId;
            // A blank message id raises ApplicationException rather than the ArgumentNullException
            // used for the other missing parts.
            if (string.IsNullOrWhiteSpace(messageId))
            {
                throw new ApplicationException("The messageId cannot be empty or null for creating the BODID ");
            }
            // Example: "dorveren-nid:T1:E1:E1:42:?Item&verb=Sync&messageId=abc".
            return $"{nounId}?{nounName}&verb={verb}&messageId={messageId}";
        }

        private string GetNounId(IProcessingContext context)
        {
            if (context == null) { throw new ArgumentNullException(nameof(context)); }
            if (context.Message == null) { throw new ArgumentNullException(nameof(context), "context.Message cannot be null"); }
            if (context.Message.Object == null) { throw new ArgumentNullException(nameof(context), "context.Message.Object cannot be null"); }

            var tenantId = GetTenantId(context);
            // The accounting entity id fills both the second and third segments of the id.
            var entityId = Configuration.GetAccountingEntityId();
            var accountingId = Configuration.GetAccountingEntityId();
            // Throws through Check.Require when the message object holds no matching component.
            var component = ComponentProcessingUtility.ExtractComponent(context.Message);
            var resourceKeyValue = component.PrimaryKey;

            // The trailing empty string makes the id end in ':', which is why the BODID shows ':?'
            // between the key and the noun name.
            return string.Join(":", "dorveren-nid", tenantId, entityId, accountingId, resourceKeyValue, "");
        }
        #endregion

        #region LoadNavigator
        private XPathNavigator LoadNavigator(string xml)
        {
            XPathNavigator navigator = null;

            using (StringReader reader = new StringReader(xml))
            {
                navigator = new XPathDocument(reader).CreateNavigator();
            }

            return navigator;
        }
        #endregion

        #region GetChildNavigatorValue
        private string GetChildNavigatorValue(IProcessingContext context, XPathNavigator parent, string xpath)
        {
            // The null-conditional call lets a missing ApplicationArea fall through to the
            // empty-string result.
            var navigator = parent?.SelectSingleNode(xpath, context.NamespaceManager);

            if (navigator != null)
            {
                return navigator.Value;
            }

            return "";
        }
        #endregion

        private string GetTenantId(IProcessingContext context)
        {
            if (context == null) { throw new ArgumentNullException(nameof(context)); }
            if (context.Message == null) { throw new ArgumentNullException(nameof(context), "context.Message cannot be null"); }

            // A non-blank tenant id in the message header wins; otherwise the configured tenant id
            // is used.
            var messageTenantId = context.Message.Headers.TenantId;

            if (!string.IsNullOrWhiteSpace(messageTenantId))
            {
                return context.Message.Headers.TenantId;
            }

            return Configuration.GetTenantId();
        }
    }
}
