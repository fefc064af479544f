// Starts the SQL Server stand-in (stubs/SqlServer) in the test process on a free 127.0.0.1 port, with a fresh
// temporary data folder whose databases DEMO and DEMOMASTER are built from sql/.
using System;
using System.IO;

namespace PriveVio.Tests
{
    public static class SqlServerFixture
    {
        static readonly object Gate = new object();
        static string shared;

        /// <summary>The server shared by the whole test run (started on first use); login database DEMO.</summary>
        public static string ConnectionString { get { lock (Gate) return shared ?? (shared = NewServer()); } }

        /// <summary>A server of its own with freshly built databases, for a test that writes.</summary>
        public static string FreshDatabase() => NewServer();

        static string NewServer()
        {
            var dir = Path.Combine(Path.GetTempPath(), "privevio-sql-" + Guid.NewGuid().ToString("N"));
            var server = SqlServer.Server.Start(0, dir);
            AppDomain.CurrentDomain.ProcessExit += (o, e) =>
            {
                server.Stop();
                try { Directory.Delete(dir, true); } catch { }
            };
            return "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=DEMO;User ID=sa;Password=demo;Persist Security Info=True";
        }
    }
}
