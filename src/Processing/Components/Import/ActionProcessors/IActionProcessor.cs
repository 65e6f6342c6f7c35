namespace Welririx.Core.Messaging.Processing.Components.Import.ActionProcessors
{
    /// <summary>
    /// The Simple Action Processor attempts to create and update records based on 
    /// user supplied mappings.
    /// </summary>
    public interface IActionProcessor
    {
        #region Methods

        /// <summary>
        /// Each method carries out one record action on the target component.
        /// </summary>
        void Add(object target);
        void Update(object target);
        void Delete(object target);
        void None(object target);

        #endregion
    }
}
