// Stand-in for the Vault Job Processor, the host program of job handlers: it plays the host's part
// and no more. It signs in to a vault kept in a folder, loads the job handlers of the given
// assemblies, hands them its connection and an Inventor server (the stubs/Inventor stand-in), and
// runs the queued jobs, highest priority (lowest number) first, through the handler that can
// process each job type; each job is marked Success or Failure in the queue.
//
//   JobProcessor.exe --extension <dll> [--vault <folder>] [--user <name>] [--password <pwd>]
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Autodesk.Connectivity.JobProcessor
{
    internal static class Program
    {
        private sealed class Services : IJobProcessorServices
        {
            public Connection Connection { get; set; }
            public object InventorObject { get; set; }
        }

        private sealed class QueuedJob : IJob
        {
            private readonly VaultJob job;

            public QueuedJob(VaultJob job)
            {
                this.job = job;
                Params = job.ParamArray.ToDictionary(p => p.Name, p => p.Val);
            }

            public long Id => job.Id;
            public string JobType => job.Typ;
            public string Description => job.Descr;
            public int Priority => job.Priority;
            public IDictionary<string, string> Params { get; }
        }

        private static int Main(string[] args)
        {
            var options = new HostArguments(args);

            try
            {
                var services = new Services
                {
                    Connection = FolderVault.LogIn(options.Option("--vault"), options.Option("--user", "Administrator"), options.Option("--password", string.Empty)),
                    InventorObject = new Inventor.InventorServerClass(),
                };
                var handlers = options.LoadExtensions<IJobHandler>();
                handlers.ForEach(h => h.OnJobProcessorStartup(services));
                int failures = Run(services, handlers);
                handlers.ForEach(h => h.OnJobProcessorShutdown(services));
                return failures == 0 ? 0 : 2;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>Runs the queued jobs that a handler can process; gives the number that failed.</summary>
        internal static int Run(IJobProcessorServices services, List<IJobHandler> handlers)
        {
            var vault = services.Connection.WebServiceManager.Vault;
            int failures = 0;
            foreach (var job in vault.Data.Jobs.Where(j => j.Status == "Queued").OrderBy(j => j.Priority).ThenBy(j => j.Id).ToList())
            {
                var handler = handlers.FirstOrDefault(h => h.CanProcess(job.Typ));
                if (handler == null)
                {
                    Console.WriteLine($"Job {job.Id} {job.Typ}: no handler, left in the queue.");
                    continue;
                }
                Console.WriteLine($"Job {job.Id} {job.Typ}: {job.Descr}");
                try
                {
                    job.Status = handler.Execute(services, new QueuedJob(job)).ToString();
                }
                catch (Exception ex)
                {
                    job.Status = JobOutcome.Failure.ToString();
                    job.StatusMessage = ex.Message;
                }
                if (job.Status != JobOutcome.Success.ToString()) failures++;
                Console.WriteLine($"  {job.Status}{(job.StatusMessage != null ? ": " + job.StatusMessage : string.Empty)}");
                vault.Save();
            }
            return failures;
        }
    }
}
