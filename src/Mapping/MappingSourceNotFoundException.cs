/*
 * Mapping exception that records which mapping source could not be found.
 */
using System;

namespace Welririx.Core.Messaging.Mapping
{
	public class MappingSourceNotFoundException : MappingException
	{
		/// <summary>
		/// Hides Exception.Source, so reading Source through an Exception reference returns the
		/// base value, not this one.
		/// </summary>
		public string Source { get; private set; }

		public MappingSourceNotFoundException(string source)
			: base()
		{
			this.Source = source;
		}

		public MappingSourceNotFoundException(string source, string message)
			: base(message)
		{
			this.Source = source;
		}

		public MappingSourceNotFoundException(string source, string message, Exception innerException)
			: base(message, innerException)
		{
			this.Source = source;
		}
	}
}
