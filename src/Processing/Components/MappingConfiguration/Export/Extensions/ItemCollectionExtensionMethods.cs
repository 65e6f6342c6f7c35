/*
 * Name lookups over a list of export Items, matching names by exact, case-sensitive comparison and
 * taking the first match.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Extensions
{
	public static class ItemCollectionExtensionMethods
	{
		public static String GetValue(this List<Item> items, String name)
		{
			// Returns an empty string when no item matches, but a matched item's own Value, which
			// may be null.
			String result = "";
			Item item = items.Find(t => t.Name == name);
			if (item != null)
			{
				result = item.Value;
			}
			return result;
		}

		public static bool ItemExist(this List<Item> items, String name)
		{
			return items.Find(t => t.Name == name) != null;
		}
	}
}
