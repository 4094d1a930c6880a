// Stand-in for the Vault Job Processor, the host program of job handlers: it plays the host's part
// and no more. It signs in to a vault kept in a folder, loads the job handlers of the given
// assemblies, hands them its connection and an Inventor server (the stubs/Inventor stand-in), and
// runs the queued jobs, highest priority (lowest number) first, through the handler that can
// process each job type; each job is marked Success or Failure in the queue.
//
//   JobProcessor.exe --extension <dll> [--vault <folder>] [--user <name>] [--password <pwd>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
            var options = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("--")) continue;
                if (!options.TryGetValue(args[i], out var values)) options[args[i]] = values = new List<string>();
                while (i + 1 < args.Length && !args[i + 1].StartsWith("--")) values.Add(args[++i]);
            }
            string Option(string name, string fallback = null) => options.TryGetValue(name, out var v) && v.Count > 0 ? v[0] : fallback;

            try
            {
                var services = new Services
                {
                    Connection = FolderVault.LogIn(Option("--vault"), Option("--user", "Administrator"), Option("--password", string.Empty)),
                    InventorObject = new Inventor.InventorServerClass(),
                };
                var handlers = (options.TryGetValue("--extension", out var dlls) ? dlls : new List<string>())
                    .SelectMany(dll => LoadExtension(dll).GetTypes())
                    .Where(t => typeof(IJobHandler).IsAssignableFrom(t) && !t.IsAbstract)
                    .Select(t => (IJobHandler)Activator.CreateInstance(t)).ToList();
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

        /// <summary>Loads an extension assembly; what it needs is found in its own folder, as the host does.</summary>
        private static Assembly LoadExtension(string dll)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(dll));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string path = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return System.IO.File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            return Assembly.LoadFrom(Path.GetFullPath(dll));
        }
    }
}
