/*
 * Checks the template downloads against a local Python server that StandIn starts once for the
 * whole test class. The constructor sets that server as the default HTTP proxy, so every web
 * request the program makes reaches it while the program's own addresses stay unchanged. The tests
 * cover the download offered on first start, the update icon refreshing templates, and a failed
 * download that leaves the collection on disk before a later one succeeds. A status text or a
 * re-enabled icon marks the end of each background download.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace afTemplateFinder.Tests
{
    /// <summary>
    /// Starts the web server's stand-in from stubs/ on a free port of this machine.
    /// </summary>
    public class StandIn : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the port is known when the script
        /// is started with it.
        /// </summary>
        public readonly int Port = freePort();
        readonly Process server;

        public StandIn()
        {
            // Climbs four folders from the build output to reach the stubs folder.
            String script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/flightmods.py");
            server = Process.Start(new ProcessStartInfo("python3", script + " " + Port) { UseShellExecute = false });
            // Polls until the server accepts a connection: up to 101 tries 100 ms apart, about 10
            // seconds, after which the last SocketException is rethrown.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    if (tries == 100)
                        throw;
                    Thread.Sleep(100);
                }
            }
        }

        public static int freePort()
        {
            // Port 0 lets the system pick an unused port; the listener stops at once, so the port
            // is left free for the server or, for a failed download, stays unanswered.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // xunit disposes a class fixture after the last test of the class, so the server is
            // ended once.
            server.Kill();
        }
    }

    public class TemplateLoaderTests : WindowTest, IClassFixture<StandIn>
    {
        /// <summary>
        /// Names expected after a full download, in the sorted order the keyword box shows them.
        /// </summary>
        static readonly String[] served = { "arrows", "engine", "hangar", "runway_lights", "wind", "windsock" };
        readonly StandIn standIn;

        public TemplateLoaderTests(StandIn standIn)
        {
            this.standIn = standIn;
            // the code's own addresses reach the stand-in through it as the http proxy
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", standIn.Port);
        }

        [Fact]
        public void FirstStartOffersTheDownloadOfTheWholeCollection()
        {
            run(() =>
            {
                // Cancel declines the download offer on the first open, so nothing is written; the
                // window is then disposed so the second open is asked again and gets OK.
                answer(DialogResult.Cancel, dialog => { });
                open();
                Assert.Empty(control<ComboBox>("comboBoxKeyword").Items);
                Assert.False(Directory.Exists("templatefinder"));
                window.Dispose();

                answer(DialogResult.OK, dialog => { });
                open();
                // The download runs in the background, so this pumps messages until the status
                // reports completion; by then the WaitForm must be closed.
                waitFor(() => status() == "Download complete");
                Assert.Equal(served, control<ComboBox>("comboBoxKeyword").Items.Cast<string>());
                Assert.True(File.Exists("templatefinder/sound/wind.tmd"));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is WaitForm);
            });
        }

        [Fact]
        public void UpdateIconDownloadsTheListedTemplates()
        {
            run(() =>
            {
                // Old text under two served names plus one name the server lacks; after the update
                // the served ones are replaced and local is kept.
                template("dynamics", "arrows", "old");
                template("graphics", "local", "l");
                template("sound", "engine", "old");
                open();
                PictureBox icon = control<PictureBox>("pictureBox1");
                ComboBox keyword = control<ComboBox>("comboBoxKeyword");

                raise(icon, "OnClick", EventArgs.Empty);
                // The icon is disabled while the update runs and enabled again when it ends, which
                // serves as the end signal for waitFor.
                Assert.False(icon.Enabled);
                waitFor(() => icon.Enabled);

                Assert.Equal("Download complete", status());
                // Six served names plus local give seven items, sorted so that local falls between
                // hangar and runway_lights.
                Assert.Equal(served.Concat(new[] { "local" }).OrderBy(name => name), keyword.Items.Cast<string>());
                Assert.Equal(keyword.Items.Count, keyword.AutoCompleteCustomSource.Count);
                Assert.StartsWith("// arrows", File.ReadAllText("templatefinder/dynamics/arrows.tmd"));
                // "../x" in the list leaves its folder and is not fetched
                Assert.False(File.Exists("templatefinder/x.tmd"));
            });
        }

        [Fact]
        public void AFailedDownloadIsReportedAndALaterOneSucceeds()
        {
            run(() =>
            {
                openCollection();
                PictureBox icon = control<PictureBox>("pictureBox1");
                ToolStripStatusLabel label = control<ToolStripStatusLabel>("toolStripStatusLabel1");

                // no server, then a listed template that can't be saved
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", StandIn.freePort());
                window.UpdateTemplates();
                waitFor(() => icon.Enabled);
                Assert.Equal("Connecting to flightmods.example failed", label.Text);
                Assert.Equal(System.Drawing.Color.Red, label.ForeColor);
                // the keyword box still lists the collection on disk
                Assert.Equal(new[] { "arrows", "engine", "hangar" }, control<ComboBox>("comboBoxKeyword").Items.Cast<string>());
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is WaitForm);

                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", standIn.Port);
                // A folder at the file path of a listed template makes saving that template fail.
                Directory.CreateDirectory("templatefinder/sound/wind.tmd");
                window.UpdateTemplates();
                waitFor(() => icon.Enabled);
                Assert.Equal("Connecting to flightmods.example failed", label.Text);

                // With the blocking folder gone, the same update must succeed, so nothing from the
                // failed runs may linger.
                Directory.Delete("templatefinder/sound/wind.tmd");
                window.UpdateTemplates();
                waitFor(() => icon.Enabled);
                Assert.Equal("Download complete", label.Text);
            });
        }
    }
}
