using System;
using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Processing.Components.Import
{
	/// <summary>
	/// Enum used to specify an action to be performed.
	/// </summary>
    [Flags()]
	public enum ImportAction
	{
		/// <summary>
		/// Flag values can be combined; 0x1 is not used, so Lookup starts at 0x2.
		/// </summary>
		None		= 0x0,
		Lookup		= 0x2,
		Select		= 0x4,
		Create		= 0x8,
		Update		= 0x10,
        Sync        = 0x20
	}
}
