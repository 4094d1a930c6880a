// Stand-in for Autodesk.Connectivity.JobProcessor.Extensibility (the Job Processor's job interface): the
// job, the handler the Job Processor runs it through and what it hands the handler, written from
// their callers.
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Autodesk.Connectivity.JobProcessor.Extensibility
{
    public interface IJob
    {
        long Id { get; }
        string JobType { get; }
        string Description { get; }
        int Priority { get; }
        IDictionary<string, string> Params { get; }
    }

    public enum JobOutcome
    {
        Success,
        Failure,
    }

    /// <summary>What the Job Processor hands a handler: its vault connection and the Inventor server it hosts.</summary>
    public interface IJobProcessorServices
    {
        Connection Connection { get; }
        object InventorObject { get; }
    }

    /// <summary>A handler of job types, registered with the Job Processor.</summary>
    public interface IJobHandler
    {
        bool CanProcess(string jobType);
        JobOutcome Execute(IJobProcessorServices context, IJob job);
        void OnJobProcessorStartup(IJobProcessorServices context);
        void OnJobProcessorShutdown(IJobProcessorServices context);
    }
}
