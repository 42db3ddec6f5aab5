// Stand-in for the DMS web service, which is another program and not part of this project.
// Usage: DmsServer.exe [prefix, default http://127.0.0.1:8090/] [ErpSystem, default XL]
using System;
using System.IO;
using System.Threading;
using DocumentWorkflow.Types;

namespace DmsServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
            var erpSystem = args.Length > 1 ? (ErpSystem)Enum.Parse(typeof(ErpSystem), args[1], true) : ErpSystem.XL;
            var server = new StandInDmsServer(prefix, erpSystem,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json"));
            server.Start();
            Console.WriteLine("DMS stand-in server ({0}) listening on {1}", erpSystem, prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
