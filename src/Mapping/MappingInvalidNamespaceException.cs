/*
 * Mapping exception that records the namespace prefix and URI involved; each constructor mirrors a
 * MappingException constructor and stores both values.
 */
using System;

namespace Welririx.Core.Messaging.Mapping
{
	public class MappingInvalidNamespaceException : MappingException
	{
		/// <summary>
		/// Set only by the constructors; either may be null, as nothing here checks them.
		/// </summary>
		public string Prefix { get; private set; }
		public string Uri { get; private set; }

		public MappingInvalidNamespaceException(string prefix, string uri)
			: base()
		{
			this.Prefix = prefix;
			this.Uri = uri;
		}

		public MappingInvalidNamespaceException(string prefix, string uri, string message)
			: base(message)
		{
			this.Prefix = prefix;
			this.Uri = uri;
		}

		public MappingInvalidNamespaceException(string prefix, string uri, string message, Exception innerException)
			: base(message, innerException)
		{
			this.Prefix = prefix;
			this.Uri = uri;
		}
	}
}
