/*
 * The Defaults list of an import configuration, holding DefaultItem entries serialized as Default
 * elements.
 */
using System.Collections.Generic;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
	#region Using Directives



	#endregion

	public class DefaultSection : List<DefaultItem>
	{
		#region Constructors

		public DefaultSection()
		{
		}

		#endregion
	}
}
