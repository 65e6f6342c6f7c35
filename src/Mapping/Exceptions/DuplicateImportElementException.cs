/*
 * Exception carrying the XPath node found twice during an import; its Message appends that node's
 * OuterXml directly after the base text, with no separator.
 */
using System;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Exceptions
{
	public class DuplicateImportElementException : Exception
	{
		public XPathNavigator DuplicateElement { get; protected set; }

		public DuplicateImportElementException(XPathNavigator duplicateElement)
		{
			this.DuplicateElement = duplicateElement;
		}

		public DuplicateImportElementException(XPathNavigator duplicateElement, string message)
			: base(message)
		{
			this.DuplicateElement = duplicateElement;
		}

		public override string Message
		{
			get { return base.Message + this.DuplicateElement.OuterXml; }
		}
	}
}
