namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration
{
	/// <summary>
	/// Enum representing which type of configuration is being processed.
	/// </summary>
	public enum ConfigurationType
	{
		/// <summary>
		/// Import is 0, and Export is fixed at 2, so 1 is never a valid value.
		/// </summary>
		Import,
		Export = 2
	}
}
