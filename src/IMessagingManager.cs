/*
 * Declares the manager that moves messages: export, import, export of queued components,
 * resubmitting outbox logs and reprocessing inbox logs, each for one item or a collection. The
 * ProcessImports and ProcessExportQueue overloads take no item and may be narrowed by noun and
 * verb, by type pairs or by moniker.
 */
using System.Collections.Generic;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The entry point of the module: exports, imports, the export queue, resubmits and
    /// reprocesses.
    /// </summary>
    public interface IMessagingManager
    {
        void Export(IRoutableMessage message);
        void Export(IRoutableMessage[] messages);
        void Import(IInboxEntryLog entry);
        void Import(IInboxEntryLogCollection entries);
        void ExportFromQueue(IOutboxEntryQueue entry);
        void ExportFromQueue(IOutboxEntryQueueCollection entries);
        void ReSubmit(IOutboxEntryLog entry);
        void ReSubmit(IOutboxEntryLogCollection entries);
        void ReProcess(IInboxEntryLog entry);
        void ReProcess(IInboxEntryLogCollection entries);
        void ProcessImports();
        void ProcessImports(string noun, MessageVerb verb);
        void ProcessImports(KeyValuePair<string, string>[] enabledTypes);
        void ProcessExportQueue();
        void ProcessExportQueue(string moniker);
        void ProcessExportQueue(string[] monikers);
    }
}
