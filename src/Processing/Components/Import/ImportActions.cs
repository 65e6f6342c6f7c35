/*
 * Turns a comma-separated list of import action names into one ImportAction flag value. Names are
 * matched case-insensitively and combined with bitwise OR, and a None entry anywhere wins over all
 * the others.
 */
using System;

namespace Welririx.Core.Messaging.Processing.Components.Import
{
    public static class ImportActions
    {
        /// <summary>
        /// The receiver value is ignored; the result comes only from the string.
        /// </summary>
        public static ImportAction Convert(this ImportAction importAction, string actions)
        {
            return Convert(actions);
        }

        public static ImportAction Convert(string actions)
        {
            if (string.IsNullOrWhiteSpace(actions)) throw new ArgumentNullException("actions");

            bool isNone = false;
            ImportAction aggregate = ImportAction.None;

            foreach (string action in actions.SeparateBy(','))
            {
                ImportAction importAction;

                bool success = Enum.TryParse<ImportAction>(action, true, out importAction);

                if (!success) throw new InvalidCastException(string.Format("Unknown import action found; '{0}'.", action.Trim()));

                // For "Create,None", parsing stops at None and the result is None, even though
                // Create was already read.
                if (importAction == ImportAction.None)
                {
                    isNone = true;
                    aggregate = ImportAction.None;
                    break;
                }

                aggregate |= importAction;
            }

            if (!isNone) aggregate = aggregate & ~ImportAction.None;

            return aggregate;
        }
    }
}
