/*
 * Mapping exception that records the target value that was rejected; each constructor mirrors a
 * MappingException constructor and stores it in Target.
 */
using System;

namespace Welririx.Core.Messaging.Mapping
{
	public class MappingInvalidTargetFormat : MappingException
	{
		public string Target { get; private set; }

		public MappingInvalidTargetFormat(string target)
			: base()
		{
			this.Target = target;
		}

		public MappingInvalidTargetFormat(string target, string message)
			: base(message)
		{
			this.Target = target;
		}

		public MappingInvalidTargetFormat(string target, string message, Exception innerException)
			: base(message, innerException)
		{
			this.Target = target;
		}
	}
}
