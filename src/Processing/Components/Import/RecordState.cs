/*
 * Enumerates four record states: Add, Update, Delete and None.
 */
namespace Welririx.Core.Messaging.Processing.Components.Import
{
	public enum RecordState
	{
		Add,
        Update,
        Delete,
        None
	}
}
