/*
 * An xUnit class fixture, made once for the tests that use it and disposed after the last of them.
 * It starts the local results server as a dotnet process and waits until its port accepts
 * connections. It then saves the machine's api.cfg, writes the test credentials, reads them back
 * and configures the library. Dispose puts the saved config back and stops the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace QuadeRo.Integration.Tests
{
    /// <summary>
    /// Starts the stand-in results server (stubs/TenpinResultsServer, built with the solution) on
    /// localhost:59481, and points the library at it once for the whole run, as a caller would:
    /// save and read the configuration, TARGET Local, SetConfiguration.
    /// </summary>
    public class ResultsServerFixture : IDisposable
    {
        /// <summary>
        /// The same two values go to the server's command line and into the saved config, so the
        /// headers the library sends match what the server requires.
        /// </summary>
        public const string AssocId = "VIC-TEST";
        public const string AssocKey = "stand-in key";

        readonly Process server;
        readonly string configFile = $"{IntegrationConfig.DATAPATH}\\api.cfg";
        readonly byte[] savedConfig;

        public ResultsServerFixture()
        {
            // The test assembly sits in tests/<project>/bin/<configuration>/net48.
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string configuration = output.Parent.Name;
            // Five steps up, from net48 through the configuration, bin, project and tests folders,
            // reach the solution root. The configuration name, such as Debug, picks the server's
            // matching build folder.
            string root = output.Parent.Parent.Parent.Parent.Parent.FullName;
            string dll = Path.Combine(root, "stubs", "TenpinResultsServer", "bin", configuration, "net10.0", "TenpinResultsServer.dll");

            // The arguments are quoted because the key contains a space. Logging at Warning keeps
            // the server's console output short.
            server = Process.Start(new ProcessStartInfo("dotnet",
                $"\"{dll}\" --AssocId \"{AssocId}\" --AssocKey \"{AssocKey}\" --Logging:LogLevel:Default=Warning")
            {
                UseShellExecute = false
            });
            // The fixture waits up to 30 seconds for the server to accept connections.
            WaitForPort(59481, TimeSpan.FromSeconds(30));

            // The existing config is captured before SaveConfiguration overwrites it.
            savedConfig = File.Exists(configFile) ? File.ReadAllBytes(configFile) : null;
            IntegrationConfig.SaveConfiguration(new ConfigSettings { ApiKey = AssocId, ApiPassword = AssocKey });
            ConfigSettings settings = IntegrationConfig.ReadConfiguration();
            TenpinResultsWebAPI.TARGET = TargetEnvironment.Local;
            TenpinResultsWebAPI.SetConfiguration(settings);
        }

        void WaitForPort(int port, TimeSpan timeout)
        {
            var stopwatch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    // A connection that succeeds means the server is listening, and the return
                    // ends the loop.
                    using (new TcpClient("localhost", port)) return;
                }
                catch (SocketException) when (stopwatch.Elapsed < timeout && !server.HasExited)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            if (savedConfig != null) File.WriteAllBytes(configFile, savedConfig);
            else File.Delete(configFile);
            // Kill is called only while the process is still running.
            if (!server.HasExited) server.Kill();
            server.Dispose();
        }
    }
}
