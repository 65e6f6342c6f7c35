using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Processing;
using System;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR
{
    /// <summary>
    /// Base class for CDR inbound formatters: finds applications by the number held in a document
    /// element.
    /// </summary>
    public abstract class CDRInboundBase : ComponentDataFormatterBase
    {
        /// <summary>
        /// Gets Application Number
        /// </summary>
        /// <param name="source">XPath Navigator</param>
        /// <param name="elementName">Element Name</param>
        /// <returns>Application Number</returns>
        protected string GetApplicationNumber(XPathNavigator source, string elementName)
        {
            // Set the xpath and perform the query
            string xpath = string.Format("{0}/DocumentID/ID/text()", elementName);
            // The path is relative to the navigator's current position, not an absolute "//"
            // query.
            XPathNavigator applicationKey = source.SelectSingleNode(xpath);

            // Make sure that something was found
            string applicationNumber = applicationKey != null ? applicationKey.Value : "";

            // See if a valid Application Number was extracted
            if (string.IsNullOrWhiteSpace(applicationNumber))
            {
                // A missing or blank number fails here, before any load is tried.
                throw new System.ArgumentException(string.Format("Could not retrieve application key. xpath: {0}", xpath));
            }
            
            return applicationNumber;
        }

        /// <summary>
        /// Gets the Application
        /// </summary>
        /// <typeparam name="T">Called component</typeparam>
        /// <param name="source">XPath Navigator</param>
        /// <param name="elementName">Element Name</param>
        /// <param name="applicationNumerProperty">Application Number Property</param>
        /// <returns>Application Component</returns>
        protected T GetApplication<T>(XPathNavigator source, string elementName, string applicationNumerProperty) where T : IComponent
        {
            return GetApplication<T>(applicationNumerProperty, GetApplicationNumber(source, elementName));
        }

        /// <summary>
        /// Get Application
        /// </summary>
        /// <typeparam name="T">Called Component</typeparam>
        /// <param name="applicationNumerProperty">Application Number Property</param>
        /// <param name="applicationNumber">Application Number</param>
        /// <returns>Application Component</returns>
        protected T GetApplication<T>(string applicationNumerProperty, string applicationNumber) where T : IComponent
        {
            T application = ServerApplication.NewComponent<T>();
            application.SetProperty(applicationNumerProperty, applicationNumber);

            // The application is loaded by the number property, not by its primary key, and a miss
            // raises a ResultException.
            Result result = application.LoadByID();
            result.Assert();
            if (result.IsNoDataFound)
            {
                throw new ResultException(
                    new Result(-1, ResultSeverity.Error, string.Format("Could not find '{0}' with application number {1}.",
                    typeof(T).FullName,
                    applicationNumber)));
            }

            return application;
        }
    }
}
