/*
 * Runs Updater.checkForUpdate against a local UpdateServer process. Each test writes an installed
 * version into the current user's registry, points WebRequest.DefaultWebProxy at the server's
 * loopback port, and serves a server_version.xml with the online version and download link. Both
 * the registry value and the proxy are shared by the whole process. xUnit creates a new instance
 * for each test and disposes it afterwards, so each server is killed when its test ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using Xunit;

namespace SelreVia.Tests
{
    /// <summary>
    /// Checks for updates against the stand-in update server, which the proxy points the client at.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private Process server;

        static int FreePort()
        {
            // Binding port 0 lets the OS pick an unused loopback port, which is read back and then
            // released for the server.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Writes the installed version where the installer would, and points the proxy at port.
        /// </summary>
        static void Install(string version, int port)
        {
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Quavilor\Movie Converter", "version", version);
            // Requests that use the default proxy now go to this port, whatever host their URL
            // names.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        /// <summary>
        /// Starts the stand-in with a server_version.xml that lists version, and returns its port.
        /// </summary>
        int Serve(string version)
        {
            string root = Path.Combine(Media.Folder, "updates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "movieconverter", "win"));
            File.WriteAllText(Path.Combine(root, "movieconverter", "win", "server_version.xml"),
                "<?xml version=\"1.0\"?>\n<update>\n  <version>" + version + "</version>\n  <url>http://updates.example/setup-" + version + ".exe</url>\n</update>\n");

            int port = FreePort();
            ProcessStartInfo start = new ProcessStartInfo("mono", "UpdateServer.exe \"" + root + "\" " + port);
            start.UseShellExecute = false;
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            server = Process.Start(start);
            // Connects until the server listens: up to 101 tries 100 ms apart, about 10 s, before
            // the last SocketException is rethrown. The empty connection makes the server read a
            // null request line and go on.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) { }
                    return port;
                }
                catch (SocketException)
                {
                    if (tries == 100) throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            if (server != null)
            {
                // The server loops forever, so only Kill ends it.
                server.Kill();
                server.Dispose();
            }
        }

        [Fact]
        public void FindsANewerVersionOnTheServer()
        {
            Install("1.2.3.4", Serve("1.2.10.0"));

            Assert.True(Updater.checkForUpdate());
            Assert.Equal("1.2.10.0", Updater.onlineVersion);
            Assert.Equal("http://updates.example/setup-1.2.10.0.exe", Updater.downloadlink);
        }

        [Fact]
        public void FindsNothingNewInTheInstalledVersion()
        {
            Install("1.2.10.0", Serve("1.2.10.0"));

            Assert.False(Updater.checkForUpdate());
        }

        [Fact]
        public void ComparesAVersionOfFewerThanFourParts()
        {
            Install("1.2", Serve("1.2.0.1"));

            Assert.True(Updater.checkForUpdate());
        }

        [Fact]
        public void FindsNothingWhenNoVersionIsInstalled()
        {
            Install("1.2.3.4", Serve("1.2.10.0"));
            // Only the value is deleted, so the key exists but holds no version.
            Registry.CurrentUser.OpenSubKey(@"Software\Quavilor\Movie Converter", true).DeleteValue("version");

            Assert.False(Updater.checkForUpdate());
        }

        [Fact]
        public void FindsNothingWhenTheServerCannotBeReached()
        {
            // No server listens on this free port, so the proxy connection fails, and
            // checkForUpdate returns false instead of throwing.
            Install("1.2.3.4", FreePort());

            Assert.False(Updater.checkForUpdate());
        }
    }
}
