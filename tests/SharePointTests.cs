/*
 * Serves a SharePoint site over HTTP from a temporary folder, then drives Form2 against it as a
 * user would. xUnit builds one SiteFixture for the whole SharePointTests class and disposes it
 * after the last test. All tests therefore share one site and one data folder, so anything one
 * test writes there stays for the tests after it. The tests load and expand the SharePoint tree,
 * and they drop share nodes onto it to run a migration through SPBackgroundWorker. Other tests
 * call WebserviceHelper and GSPReplacer directly and check their raw results.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using Xunit;

using GSPMigratorCore.GSPObjects;
using GSPMigratorCore.Helper;
using GSPMigratorCore.NamingConventions;
using SharePointStub;

namespace WinApp.Tests
{
    /// <summary>
    /// The SharePoint stand-in on a free loopback port, its site in a temporary folder holding
    /// "Shared Documents" (a folder and a file) and the hidden "_catalogs".
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public readonly string DataFolder = Harness.NewFolder();
        public readonly string SiteUrl;
        private readonly SharePointSite site;

        public SiteFixture()
        {
            // "Existing" is the folder the migration test drops onto, and "_catalogs" is the
            // library the tree must leave out.
            Directory.CreateDirectory(Path.Combine(DataFolder, "Shared Documents/Existing"));
            Directory.CreateDirectory(Path.Combine(DataFolder, "_catalogs"));
            File.WriteAllText(Path.Combine(DataFolder, "Shared Documents/readme.txt"), "on the site");

            // Binding to port 0 lets the system pick an unused port; the listener is stopped so
            // the site can bind that same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            site = new SharePointSite(port, DataFolder);
            site.Start();
            // The URL keeps its trailing slash; the replacer tests and the upload target build
            // paths by appending to it.
            SiteUrl = "http://localhost:" + port + "/sites/demo/";
        }

        public void Dispose()
        {
            site.Stop();
        }
    }

    public class SharePointTests : IClassFixture<SiteFixture>
    {
        private readonly SiteFixture site;

        /// <summary>
        /// xUnit passes in the shared fixture instead of building a new site for each test.
        /// </summary>
        public SharePointTests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>
        /// Form2 with the site's URL typed in and Load pressed on the SharePoint side.
        /// </summary>
        private Form2 LoadSite()
        {
            Form2 form = Harness.NewForm();
            Harness.Field<TextBox>(form, "tbSPUrl").Text = site.SiteUrl;
            // The click is not waited on, because the callers read tvSP right afterward, so the
            // click handler has filled the tree by the time it returns.
            Harness.Call(form, "btnLoadSP_Click", form, EventArgs.Empty);
            return form;
        }

        private static TreeNode Library(Form2 form)
        {
            // Because hidden libraries are left out, the first child of the site node is "Shared
            // Documents".
            return Harness.Field<TreeView>(form, "tvSP").Nodes[0].Nodes[0];
        }

        /// <summary>
        /// Drops a share node on a node of the SharePoint tree, where a drag with the mouse ends.
        /// </summary>
        private static void Drop(Form2 form, TreeNode dragged, TreeNode target)
        {
            TreeView tvSP = Harness.Field<TreeView>(form, "tvSP");
            // DragEventArgs carries screen coordinates, so a point 2 pixels inside the target's
            // bounds is converted from tree coordinates.
            Point screen = tvSP.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            // The drop gets a clone of the dragged node, with Copy both allowed and chosen and key
            // state 0.
            Harness.Call(form, "tvSP_DragDrop", tvSP, new DragEventArgs(new DataObject(dragged.Clone()),
                0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void LoadShowsTheLibrariesButTheHiddenOnes()
        {
            TreeNode siteNode = Harness.Field<TreeView>(LoadSite(), "tvSP").Nodes[0];
            Assert.Equal(site.SiteUrl, siteNode.Text);
            TreeNode library = (TreeNode)Assert.Single(siteNode.Nodes);
            Assert.Equal("Shared Documents", library.Text);
        }

        [Fact]
        public void ExpandingALibraryShowsItsFoldersAndFiles()
        {
            Form2 form = LoadSite();
            TreeNode library = Library(form);
            library.Expand();

            // Folders come before files, so "Existing" is listed first and "readme.txt" second.
            Assert.Equal(2, library.Nodes.Count);
            Assert.Equal("Existing", library.Nodes[0].Text);
            Assert.Equal(1, library.Nodes[0].ImageIndex);
            Assert.Equal("readme.txt", library.Nodes[1].Text);
            Assert.Equal(0, library.Nodes[1].ImageIndex);

            // On a form-based site, expanding signs in through the login service as Load does.
            Harness.Field<RadioButton>(form, "rbFBA").Checked = true;
            // The library is collapsed first so that the next Expand loads it again, this time
            // with forms sign-in selected.
            library.Collapse();
            TextWriter console = Console.Out;
            StringWriter requests = new StringWriter();
            Console.SetOut(requests);
            library.Expand();
            // The console is restored before the assertion, and the captured text holds the
            // request lines the site wrote.
            Console.SetOut(console);
            Assert.Contains("Authentication.asmx Login jdoe", requests.ToString());
        }

        [Fact]
        public void MigratingTheShareRootCreatesItsFoldersAndUploadsItsFiles()
        {
            string share = Harness.NewFolder();
            Directory.CreateDirectory(Path.Combine(share, "Docs/Sub"));
            File.WriteAllText(Path.Combine(share, "Docs/a.txt"), "first");
            File.WriteAllText(Path.Combine(share, "Docs/Sub/b.txt"), "second");
            string gone = Path.Combine(share, "gone.txt");
            File.WriteAllText(gone, "removed after loading");
            Form2 form = LoadSite();
            // A root typed relative to the working folder is a single folder name on the site.
            Environment.CurrentDirectory = Path.GetDirectoryName(share);
            GSPTreeNode root = FileShareTests.LoadShare(form, Path.GetFileName(share));
            File.Delete(gone);
            string logFile = Path.Combine(Environment.CurrentDirectory, Common.BaseForm.LogFileName);
            File.Delete(logFile);
            BackgroundWorker worker = Harness.QuietWorker(form, "SPBackgroundWorker");
            // The library must be expanded before its "Existing" node exists to serve as the drop
            // target.
            Library(form).Expand();
            TreeNode existing = Library(form).Nodes[0];

            Drop(form, root, existing);
            // A second drop while that migration runs is ignored.
            Drop(form, root.Nodes[1], existing);
            // Only one migration is waited on, because the second drop started nothing new.
            Harness.WaitFor(worker);

            // Uploaded files land in the site's data folder under the target folder, keeping the
            // share's own relative paths.
            string library = Path.Combine(site.DataFolder, "Shared Documents/Existing", Path.GetFileName(share));
            Assert.Equal("first", File.ReadAllText(Path.Combine(library, "Docs/a.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(library, "Docs/Sub/b.txt")));
            string[] log = File.ReadAllLines(logFile);
            Assert.Contains(log, line => line.Contains("Info: Create folder success"));
            Assert.Contains(log, line => line.Contains("Upload file success"));
            Assert.Contains("SPException2: " + gone, Assert.Single(log, line => line.Contains("Error")));
        }

        [Fact]
        public void HelperPassesOnTheSitesAnswers()
        {
            WebserviceHelper wsh = new WebserviceHelper(site.SiteUrl, "jdoe", "", "win2003r2", false);

            // GetAllDocLib(false) still lists "_catalogs", which the tree hides.
            Assert.Contains(wsh.GetAllDocLib(false), docLib => docLib.Title == "_catalogs");
            // Creating a folder that already exists returns the site's error XML unchanged rather
            // than throwing.
            Assert.Equal("<Error ID=\"13\">AlreadyExists</Error>", wsh.CreateFolder("Shared Documents/Existing"));
            string local = Path.Combine(Harness.NewFolder(), "c.txt");
            File.WriteAllText(local, "third");
            // An upload into a missing folder returns text that does not start with "Success".
            Assert.DoesNotMatch("^Success", wsh.UploadFile(local, site.SiteUrl + "Shared Documents/Missing/c.txt"));
        }

        [Fact]
        public void ReplacerTurnsTreePathsIntoSharePointNames()
        {
            string url = "http://h/sites/demo/";
            // The backslashed tree path after the site URL becomes a forward-slash path relative
            // to the site.
            Assert.Equal("Shared Documents/Docs", GSPReplacer.ExtractFolderTaxonomy(url + @"\Shared Documents\Docs", url));
            Assert.Equal("", GSPReplacer.ExtractFolderTaxonomy(url, url));
            Assert.Equal("Shared Documents/Docs", GSPReplacer.ExtractFolderTaxonomyWOFileName(url + @"\Shared Documents\Docs\a.txt", url));
            Assert.Equal("Shared Documents", GSPReplacer.ExtractDocumentLibraryName(url + @"\Shared Documents\Docs", url));

            // The "#" and ":" characters are replaced by the given "_".
            Assert.Equal("Lib/a_b_c", GSPReplacer.GetSharePointFriendlyName("Lib/a#b:c", url.Length, 128, "_"));
            // The limit of 3 cuts the last segment, so "abcdef" becomes "abc" while "Lib" stays.
            Assert.Equal("Lib/abc", GSPReplacer.GetSharePointFriendlyName("Lib/abcdef", url.Length, 3, "_"));
            // The URL is 20 characters long, so 300 characters are cut to 260 - 20 = 240 even
            // though the limit given is 400.
            Assert.Equal(260 - url.Length, GSPReplacer.GetSharePointFriendlyName(new string('a', 300), url.Length, 400, "_").Length);
            // The slashes after "http:" stay, while the other runs of slashes shrink to one.
            Assert.Equal("http://h/a/b", GSPReplacer.ReplaceDoubleSlashes("http://h//a///b"));
        }
    }
}
