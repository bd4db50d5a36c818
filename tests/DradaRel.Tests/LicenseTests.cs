/*
 * Tests CLicenseChecker and CUpdateChecker against a local Python HTTP server rather than a real
 * network. Vendor creates a unique temp folder with an empty M1.XML, makes it the current
 * directory, and points the static WebRequest.DefaultWebProxy at a loopback port, so the checkers'
 * requests reach server.py. Start launches that server and polls until it accepts connections.
 * Dispose stops it, restores the directory and proxy, and deletes the folder. Every test wraps a
 * Vendor in using, so this global state is put back even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DradaRel.LicenseChecker;
using Xunit;

namespace DradaRel.Tests
{
    /// <summary>
    /// Runs in a temp folder holding M1.XML (the machine id) with the web proxy set to
    /// 127.0.0.1:Port; Start() runs stubs/vendor-service/server.py there, serving Dir.
    /// </summary>
    public class Vendor : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets its own
        /// folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "dradarel-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The port is picked at construction so the proxy can point at it before the server
        /// exists.
        /// </summary>
        public readonly int Port = FreePort();
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly IWebProxy oldProxy = WebRequest.DefaultWebProxy;
        private Process server;

        public Vendor()
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "M1.XML"), "");
            Environment.CurrentDirectory = Dir;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port; it is read back and the listener
        /// released for server.py to take.
        /// </summary>
        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public Vendor Start()
        {
            // Walks up from the test binary's folder until one holds
            // stubs/vendor-service/server.py. TrimEnd is needed because GetDirectoryName of a path
            // ending in '/' returns the same folder.
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "stubs", "vendor-service", "server.py")))
                d = Path.GetDirectoryName(d.TrimEnd('/'));
            ProcessStartInfo psi = new ProcessStartInfo("python3",
                "\"" + Path.Combine(d, "stubs", "vendor-service", "server.py") + "\" " + Port + " \"" + Dir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            server = Process.Start(psi);
            // The redirected output and error are read asynchronously and discarded, so full pipe
            // buffers cannot block the server.
            server.OutputDataReceived += (s, e) => { };
            server.ErrorDataReceived += (s, e) => { };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // Tries to connect up to 100 times, 100 ms apart (about 10 seconds), and returns on
            // the first success. The assertion fails at once if the process has already exited.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); return this; }
                }
                catch (SocketException) { Thread.Sleep(100); }
                Assert.False(server.HasExited, "the stand-in stopped");
            }
            throw new TimeoutException("the stand-in does not answer on " + Port);
        }

        public void Dispose()
        {
            // server is null when Start was never called, as in the no-server test.
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit(5000);
            }
            Environment.CurrentDirectory = oldDir;
            WebRequest.DefaultWebProxy = oldProxy;
            // A failed delete is ignored so cleanup cannot hide the test's own result.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public class LicenseTests
    {
        [Fact]
        public void CheckRight_StandInRefusesAsFailUser()
        {
            using (new Vendor().Start())
            {
                CLicenseChecker c = new CLicenseChecker();
                // done starts false, so Assert.True shows the lambda ran and CheckRight returned
                // true.
                bool done = false;
                Assert.Empty(Boxes.Close(() => done = c.CheckRight()));
                Assert.True(done);
                Assert.Equal(Enum_Right.FailUser, c.m_Enum_Right);
                Assert.Null(c.m_hname);
                Assert.Null(c.m_hno);
                Assert.Null(c.m_expiredate);
            }
        }

        [Fact]
        public void InsertRight_StandInNeverRegisters()
        {
            using (new Vendor().Start())
            {
                // ok starts true, so the later Assert.False shows InsertRight itself returned
                // false.
                bool ok = true;
                Assert.Empty(Boxes.Close(() => ok = CLicenseChecker.InsertRight("hname=H&hno=" + Sam.Code + "&rname=R&tel=1")));
                Assert.False(ok);
            }
        }

        [Fact]
        public void IsUpdateFileExists_NewerAndSameVersion()
        {
            using (Vendor v = new Vendor().Start())
            {
                // The server serves Dir, so this file is the version the checker reads. 1.2
                // against 1.1 gives true, and equal versions give false.
                File.WriteAllText(Path.Combine(v.Dir, "version.txt"), "1.2.0.0\n");
                Assert.True(CUpdateChecker.IsUpdateFileExists(new Version(1, 1, 0, 0)));
                Assert.False(CUpdateChecker.IsUpdateFileExists(new Version(1, 2, 0, 0)));
            }
        }

        [Fact]
        public void IsUpdateFileExists_NoServerGivesFalseAndTheReason()
        {
            // Without Start nothing listens on Port. The error is read from a fresh instance after
            // the static call.
            using (new Vendor())
            {
                Assert.False(CUpdateChecker.IsUpdateFileExists(new Version(1, 0, 0, 0)));
                Assert.Equal("버전 정보를 확인할 수 없습니다.", new CUpdateChecker().GetLastError());
            }
        }
    }
}
