namespace Welririx.Core.Messaging.Utilities
{
	/// <summary>
	/// Unknown means the check was skipped, so it must not be read as Missing.
	/// </summary>
	public enum NodeExistence
	{
        /// <summary>
		/// The node does not exist.
        /// </summary>
		Missing,
	
        /// <summary>
        /// The node exists and has a value.
        /// </summary>
        HasValue,
        
        /// <summary>
        /// The node exists but does not have a value.
        /// </summary>
        Exists,
        
        /// <summary>
        /// The nodes existence was not checked.
        /// </summary>
        Unknown
	}
}
