/*
 * Turns a sequence of message headers into a HeaderProperties, copying five known keys into named
 * properties and every other header into a dictionary keyed by header name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// Convert from any list of headers to the typical HeaderProperties
	/// </summary>
	internal static class HeaderPropertiesFactory
	{
		public static HeaderProperties GetProperties(IEnumerable<IHeader> headers)
		{
			// Key matching is exact and case-sensitive; ToDictionary throws if two leftover
			// headers share a key.
			var properties = new HeaderProperties
							{
								BodType = GetKeyValue(headers, "BODType"),
								TenantId = GetKeyValue(headers, "TenantId"),
								FromLogicalId = GetKeyValue(headers, "FromLogicalId"),
								ToLogicalId = GetKeyValue(headers, "ToLogicalId"),
								MessageId = GetKeyValue(headers, "MessageId"),
								AdditionalProperties = headers.Where(x => x.Key != "BODType" 
                    && x.Key != "TenantId"
										&& x.Key != "FromLogicalId" 
                    && x.Key != "ToLogicalId"
										&& x.Key != "MessageId").ToDictionary(x => x.Key, x => x.Value)
							};
			return properties;
		}

		private static string GetKeyValue(IEnumerable<IHeader> headers, string key)
		{
			// SingleOrDefault throws when two headers carry this key, and yields null when none
			// does, so a missing header becomes a null property.
			var result = headers.SingleOrDefault(x => x.Key == key);
			if (result != null)
				return result.Value;

			return null;
		}
	}
}
