/*
 * Resolves formatters by moniker through ServerApplication and caches them in one static
 * dictionary shared by all callers and type arguments.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Welririx.Core.Messaging.Mapping
{
	public static class FormatterCache
	{
		private static readonly object _sync = new object();
		private static readonly IDictionary<string, IFormatter> _cache = new ConcurrentDictionary<string, IFormatter>();

		public static T Get<T>(string moniker) where T : IFormatter
		{
			if (string.IsNullOrWhiteSpace(moniker))
			{
				throw new ArgumentNullException("moniker", "moniker parameter cannot be null.");
			}
			
			// This first read is not locked; the concurrent dictionary lets it run while another
			// thread is adding to it.
			var formatter = _cache.ContainsKey(moniker) ? _cache[moniker] : null;
			if (formatter == null)
			{
				lock (_sync)
				{
					// Checked again under the lock, so two threads that miss together resolve the
					// moniker only once.
					formatter = _cache.ContainsKey(moniker) ? _cache[moniker] : null;
					if (formatter == null)
					{
						formatter = ServerApplication.Resolve<IFormatter>(moniker);
						_cache.Add(moniker, formatter);
					}
				}
			}

			// A cached formatter that is not assignable to T throws InvalidCastException.
			return (T) formatter;
		}
	}
}
