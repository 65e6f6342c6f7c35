namespace Welririx.Core.Messaging.Mapping.Components
{
	/// <summary>
	/// Selects how a mapped value is written to a target component.
	/// </summary>
	public enum PropertyMechanism
	{
        /// <summary>
		/// Using the components public SetProperty(string, object) method.
        /// </summary>
		SetProperty,

        /// <summary>
        /// Using Reflection to locate a Property or Field.
        /// </summary>
		Reflection
	}
}
