using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DmsServer;
using DocumentWorkflow.Types;
using DocumentWorkflow.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocumentWorkflow.Tests
{
    /// <summary>
    /// The client's settings come from a per-user file under APPDATA, chosen once per process; every
    /// test that starts the client calls Init first, so the file is in place before the first read.
    /// </summary>
    public static class TestEnvironment
    {
        public const string AppAssemblyName = "DocumentWorkflow.Tests";
        public static readonly string ServerUri;
        public static readonly string AppData = Path.Combine(Path.GetTempPath(), "dms-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            ServerUri = "http://127.0.0.1:" + FreePort();

            Directory.CreateDirectory(Path.Combine(AppData, "DalnerixDMS"));
            File.WriteAllText(Path.Combine(AppData, "DalnerixDMS", AppAssemblyName + ".config"),
                "<configuration><appSettings><add key=\"ServerUri\" value=\"" + ServerUri + "\" /></appSettings></configuration>");
            Environment.SetEnvironmentVariable("APPDATA", AppData);
            DmsConfigurationManager.AppAssemblyName = AppAssemblyName;
        }

        /// <summary>
        /// A fresh AppDomain whose own .config sets ServerUri, for the case where the per-user file
        /// does not exist (the source of settings is chosen once per AppDomain).
        /// </summary>
        public static AppDomain DomainWithOwnConfig(string serverUri)
        {
            var config = Path.Combine(AppData, "own.config");
            File.WriteAllText(config,
                "<configuration><appSettings><add key=\"ServerUri\" value=\"" + serverUri + "\" /></appSettings></configuration>");
            return AppDomain.CreateDomain("own-config", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static StandInDmsServer server;

        public static void Init()
        {
        }

        /// <summary>Starts the stand-in DMS server (ERP system Optima) at ServerUri, once.</summary>
        public static void StartServer()
        {
            if (server != null)
                return;
            server = new StandInDmsServer(ServerUri + "/", ErpSystem.Optima,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json"));
            server.Start();
        }
    }
}
