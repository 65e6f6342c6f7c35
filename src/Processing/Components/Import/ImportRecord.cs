namespace Welririx.Core.Messaging.Processing.Components.Import
{
    using System;
    using System.Xml.XPath;

    using MappingConfiguration.Import;
    using Messaging.Utilities;

    /// <summary>
    /// Maps a record's state onto the action reported for it. Add becomes Create; Update and Delete
    /// keep their names.
    /// </summary>
    public static class RecordStateExtensions
    {
        public static DeterminedAction ToActionTaken(this RecordState state)
        {
            DeterminedAction action = DeterminedAction.None;
            switch (state)
            {
                case RecordState.Add:
                    action = DeterminedAction.Create;
                    break;

                case RecordState.Update:
                    action = DeterminedAction.Update;
                    break;

                case RecordState.Delete:
                    action = DeterminedAction.Delete;
                    break;

                case RecordState.None:
                    action = DeterminedAction.None;
                    break;
                default:
                    // Any RecordState value not listed above fails loudly here, so adding a state
                    // means adding a case.
                    throw new NotImplementedException(string.Format("'{0}' is not implemented.", state));
            }

            return action;
        }
    }

    /// <summary>
    /// This class provides the ability to store what state the incoming record is currently being processed.
    /// </summary>
    public class ImportRecord
    {
        /// <summary>
        /// A new record starts with no action and an empty message, so Message is never null until
        /// a caller replaces it.
        /// </summary>
        public ImportRecord()
        {
            this.State = RecordState.None;
            this.Message = new ImportMessage();
        }

        /// <summary>
        /// Gets or sets the record state to be applied against the incoming source.
        /// </summary>
        public RecordState State { get; set; }

        /// <summary>
        /// Gets or sets the source xml element.
        /// </summary>
        public XPathNavigator Source { get; set; }

        /// <summary>
        /// Gets or sets details pertaining to the result after process is completed.
        /// </summary>
        public ImportMessage Message { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether the record was cancelled during processing.
        /// </summary>
        public bool IsCancelled { get; set; }
    }
}
