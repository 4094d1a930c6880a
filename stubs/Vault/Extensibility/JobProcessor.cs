// Stand-in for Autodesk.Connectivity.JobProcessor.Extensibility (the Job Processor's job interface): the
// job members the project's code reads, written from its callers.
using System.Collections.Generic;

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
}
