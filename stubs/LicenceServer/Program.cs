// Runs the licence web service stand-in until Enter is pressed or the process is stopped.
using System;
using System.Threading;

namespace LicenceServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var server = new RefusingLicenceServer(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                Console.WriteLine($"Licence server stand-in refusing every request at {server.Address}");
                // Started in the background (no console input), it runs until the process is stopped.
                if (Console.IsInputRedirected)
                    Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
            }
        }
    }
}
