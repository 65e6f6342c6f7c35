namespace Welririx.Core.Messaging.Processing.Components.Import.ExtendedActionProcessors
{
    /// <summary>
    /// The Extended Action Processor can be used to identify components that have package code 
    /// attached to them, and delegates processing responsibility to that package code.  It is then up 
    /// to that package code to perform the create or update, ie: LUMSActivityCreate for the ACIV component. 
    /// </summary>
    /// <remarks>
    /// This was designed after the Simple Action Processor was created and used in a few places (POL, APF, PH).  
    /// The Simple Action Processor does not have enough information to handle the requirements for these few 
    /// processing tasks, so a generic Extended Action Processor was created.  The Simple Action Processor is 
    /// still prefered, because it should be able to handle most requirements.  Having this here allows for 
    /// cases such as these without having to create a new type of processor, or to write an implementor 
    /// that uses either processor.
    /// </remarks>
    public interface IExtendedActionProcessor
    {
        #region Methods

        /// <summary>
        /// (Whether there's an override method for the particular action.)
        /// </summary>
        /// <param name="action">Current determined action.</param>
        /// <returns>Yes / No.</returns>
        bool HasOverrideAction(Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.DeterminedAction action);

        /// <summary>
        /// Execute the overriden action for the specified target and determined action.
        /// </summary>
        /// <param name="target">Target component.</param>
        /// <param name="action">Current determined action.</param>
        void ExecuteOverrideFor(object target, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.DeterminedAction action);

        /// <summary>
        /// If any or all overriden actions are executed, execute any action not overriden for the specified target.
        /// </summary>
        /// <param name="target">Target component.</param>
        void ExecuteNonOverrideFors(object target);
        #endregion
    }
}
