using System;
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
            Directory.CreateDirectory(Path.Combine(DataFolder, "Shared Documents/Existing"));
            Directory.CreateDirectory(Path.Combine(DataFolder, "_catalogs"));
            File.WriteAllText(Path.Combine(DataFolder, "Shared Documents/readme.txt"), "on the site");

            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            site = new SharePointSite(port, DataFolder);
            site.Start();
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
            Harness.Call(form, "btnLoadSP_Click", form, EventArgs.Empty);
            return form;
        }

        private static TreeNode Library(Form2 form)
        {
            return Harness.Field<TreeView>(form, "tvSP").Nodes[0].Nodes[0];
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
            TreeNode library = Library(LoadSite());
            library.Expand();

            Assert.Equal(2, library.Nodes.Count);
            Assert.Equal("Existing", library.Nodes[0].Text);
            Assert.Equal(1, library.Nodes[0].ImageIndex);
            Assert.Equal("readme.txt", library.Nodes[1].Text);
            Assert.Equal(0, library.Nodes[1].ImageIndex);
        }

        [Fact]
        public void MigratingAShareFolderCreatesItsFoldersAndUploadsItsFiles()
        {
            string share = Harness.NewFolder();
            Directory.CreateDirectory(Path.Combine(share, "Docs/Sub"));
            File.WriteAllText(Path.Combine(share, "Docs/a.txt"), "first");
            File.WriteAllText(Path.Combine(share, "Docs/Sub/b.txt"), "second");
            Form2 form = LoadSite();
            GSPTreeNode docs = (GSPTreeNode)FileShareTests.LoadShare(form, share).Nodes[0];
            string logFile = Path.Combine(Environment.CurrentDirectory, Common.BaseForm.LogFileName);
            File.Delete(logFile);

            // The drop as tvSP_DragDrop makes it, then the migration as SPBackgroundWorker runs it.
            GSPTreeNode target = (GSPTreeNode)Library(form);
            GSPTreeNode dropped = (GSPTreeNode)docs.Clone();
            target.Nodes.Clear();
            target.Nodes.Add(dropped);
            Harness.Call(form, "RecursiveNodeCall", target, dropped);

            string library = Path.Combine(site.DataFolder, "Shared Documents");
            Assert.Equal("first", File.ReadAllText(Path.Combine(library, "Docs/a.txt")));
            Assert.Equal("second", File.ReadAllText(Path.Combine(library, "Docs/Sub/b.txt")));
            string log = File.ReadAllText(logFile);
            Assert.Contains("Info: Create folder success", log);
            Assert.Contains("Upload file success", log);
            Assert.DoesNotContain("Error", log);
        }

        [Fact]
        public void HelperPassesOnTheSitesAnswers()
        {
            WebserviceHelper wsh = new WebserviceHelper(site.SiteUrl, "jdoe", "", "win2003r2", false);

            Assert.Contains(wsh.GetAllDocLib(false), docLib => docLib.Title == "_catalogs");
            Assert.Equal("<Error ID=\"13\">AlreadyExists</Error>", wsh.CreateFolder("Shared Documents/Existing"));
            string local = Path.Combine(Harness.NewFolder(), "c.txt");
            File.WriteAllText(local, "third");
            Assert.DoesNotMatch("^Success", wsh.UploadFile(local, site.SiteUrl + "Shared Documents/Missing/c.txt"));
        }

        [Fact]
        public void ReplacerTurnsTreePathsIntoSharePointNames()
        {
            string url = "http://h/sites/demo/";
            Assert.Equal("Shared Documents/Docs", GSPReplacer.ExtractFolderTaxonomy(url + @"\Shared Documents\Docs", url));
            Assert.Equal("", GSPReplacer.ExtractFolderTaxonomy(url, url));
            Assert.Equal("Shared Documents/Docs", GSPReplacer.ExtractFolderTaxonomyWOFileName(url + @"\Shared Documents\Docs\a.txt", url));
            Assert.Equal("Shared Documents", GSPReplacer.ExtractDocumentLibraryName(url + @"\Shared Documents\Docs", url));

            Assert.Equal("Lib/a_b_c", GSPReplacer.GetSharePointFriendlyName("Lib/a#b:c", url.Length, 128, "_"));
            Assert.Equal("Lib/abc", GSPReplacer.GetSharePointFriendlyName("Lib/abcdef", url.Length, 3, "_"));
            Assert.Equal(260 - url.Length, GSPReplacer.GetSharePointFriendlyName(new string('a', 300), url.Length, 400, "_").Length);
            Assert.Equal("http://h/a/b", GSPReplacer.ReplaceDoubleSlashes("http://h//a///b"));
        }
    }
}
