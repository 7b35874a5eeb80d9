/*
 * Tests the update dialog against a local HTTP site. Site reserves a free loopback port and points
 * the UpdateSite setting at it. When given a version, it serves EventsVersion.xml and a package
 * body. Check shows the dialog modally, waits until its title no longer starts with "Checking",
 * records the notify label and clicks a button. The tests cover a newer version being downloaded,
 * a download being cancelled, an equal version and an unreachable site.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Events.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Where the dialog downloads the package that the test site names.
        /// </summary>
        static readonly string package = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EventsSetup.exe");

        /// <summary>
        /// Points the UpdateSite setting at a free port on 127.0.0.1 and, unless version is null,
        /// serves there an EventsVersion.xml offering that version and the package it names.
        /// </summary>
        static HttpListener Site(string version, string declaration = "<?xml version='1.0'?>")
        {
            // Port 0 makes the system pick a free port. The socket is then stopped so HttpListener
            // can bind that same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            Properties.Settings.Default["UpdateSite"] = url;
            HttpListener site = new HttpListener();
            site.Prefixes.Add(url);
            // With a null version the listener is never started, so the dialog's request finds
            // nothing listening.
            if (version != null)
            {
                site.Start();
                new Thread(delegate ()
                {
                    // A background thread, so this serving loop does not keep the test process
                    // alive.
                    while (site.IsListening)
                    {
                        HttpListenerContext ctx = site.GetContext();
                        // Any path except /EventsVersion.xml gets the body "setup", which the
                        // download test later reads from the package. For "1.1.0" with the default
                        // declaration, the body is the declaration followed by the EventsVersion
                        // element whose Current child names EventsSetup.exe and holds 1.1.0.
                        byte[] body = Encoding.UTF8.GetBytes(ctx.Request.Url.AbsolutePath != "/EventsVersion.xml" ? "setup" :
                            declaration + "<EventsVersion><Current href=\"EventsSetup.exe\">" + version + "</Current></EventsVersion>");
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }
            return site;
        }

        /// <summary>
        /// Shows the update dialog; once its check is done, keeps what it says and clicks the button.
        /// </summary>
        static string Check(UpdateDlg upd, string button)
        {
            string said = "";
            Helpers.OnModal("UpdateDlg", delegate (Form dlg)
            {
                said = Helpers.Field<Label>(dlg, "notifyLabel").Text;
                Helpers.Click(dlg, button);
            }, true, dlg => !dlg.Text.StartsWith("Checking"));
            // ShowDialog blocks until the handler's click closes the dialog, so said is set by the
            // time it returns.
            upd.ShowDialog();
            return said;
        }

        [Theory]
        [InlineData("<?xml version='1.0'?>")]
        [InlineData("")]
        public void NewerVersionIsOfferedAndDownloaded(string declaration)
        {
            // The package is deleted first, so reading it afterwards proves that this run
            // downloaded it.
            File.Delete(package);
            using (UpdateDlg upd = new UpdateDlg())
            {
                Site("1.1.0", declaration);
                // 1.1.0 is expected to be newer than the running 1.0.0 that the About test
                // expects.
                Assert.StartsWith("A new version (1.1.0) is available", Check(upd, "Update"));
                Assert.True(upd.UpdateVersion);
                Assert.Equal(package, upd.DestPath);
            }
            Assert.Equal("setup", File.ReadAllText(package));
        }

        [Fact]
        public void CancelledDownloadLeavesNoPackage()
        {
            Site("1.1.0");
            using (UpdateDlg upd = new UpdateDlg())
            {
                Helpers.OnModal("UpdateDlg", delegate (Form dlg)
                {
                    Helpers.Click(dlg, "Update");
                    Helpers.Click(dlg, "Cancel");
                }, true, dlg => dlg.Text == "Update Available");
                upd.ShowDialog();
                // The background download may still be running, so messages are pumped until it
                // stops, letting its completion handlers run before the asserts.
                while (Helpers.Field<BackgroundWorker>(upd, "backgroundDownload").IsBusy)
                {
                    Application.DoEvents();
                }
                Assert.False(upd.UpdateVersion);
            }
            Assert.False(File.Exists(package));
        }

        [Theory]
        [InlineData("1.0.0", "No new updates available.")]
        [InlineData(null, "Failed to check for updates!")]
        public void NoUpdateWhenNothingNewerIsOffered(string version, string said)
        {
            // An offered 1.0.0 equals the current version, so nothing is offered. A null version
            // leaves no server running, so the check fails.
            Site(version);
            using (UpdateDlg upd = new UpdateDlg())
            {
                Assert.Equal(said, Check(upd, "Close"));
                Assert.False(upd.UpdateVersion);
            }
        }
    }
}
