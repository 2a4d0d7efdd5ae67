/*
 * Loads a temporary folder into Form2's share tree by driving the form's own controls and
 * handlers, then checks the folders and files it lists. A second test calls
 * GSPUNCHelper.ConnectUser directly for both a filled and an empty account name. LoadShare is also
 * used by SharePointTests to build the share tree that it drops onto the site.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Xunit;

using GSPMigratorCore.GSPObjects;
using GSPMigratorCore.UNC;

namespace WinApp.Tests
{
    public class FileShareTests
    {
        /// <summary>
        /// Types the share root and presses Load, then waits for the listing.
        /// </summary>
        public static GSPTreeNode LoadShare(Form2 form, string root)
        {
            TreeView tvFS = Harness.Field<TreeView>(form, "tvFS");
            // Reading Handle creates the tree view's window, so the worker's calls onto the form
            // can be handled while WaitFor pumps messages.
            IntPtr handle = tvFS.Handle;
            Harness.Field<TextBox>(form, "tbRootDir").Text = root;
            // The completion handler must come off before the click starts the worker, or its
            // message box would block the test.
            BackgroundWorker worker = Harness.QuietWorker(form, "FSBackgroundWorker");
            Harness.Call(form, "btnLoadFS_Click", form, EventArgs.Empty);
            Harness.WaitFor(worker);
            return (GSPTreeNode)tvFS.Nodes[0];
        }

        [Fact]
        public void RecurseFSListsFoldersAndTagsFilesWithTheirPath()
        {
            string root = Harness.NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "Docs"));
            File.WriteAllText(Path.Combine(root, "Docs/a.txt"), "share file");

            GSPTreeNode rootNode = LoadShare(Harness.NewForm(), root);

            TreeNode docs = (TreeNode)Assert.Single(rootNode.Nodes);
            Assert.Equal("Docs", docs.Text);
            // Folders carry image index 1; the SharePoint tests show files with index 0.
            Assert.Equal(1, docs.ImageIndex);
            TreeNode file = (TreeNode)Assert.Single(docs.Nodes);
            Assert.Equal("a.txt", file.Text);
            string tag = (string)file.Tag;
            Assert.StartsWith("__FILE|", tag);
            Assert.Equal("share file", File.ReadAllText(tag.Substring("__FILE|".Length)));
        }

        [Fact]
        public void SignInRefusesAnEmptyAccount()
        {
            IntPtr token = IntPtr.Zero;
            Assert.True(GSPUNCHelper.ConnectUser("administrator", "win2003r2", "secret", ref token));
            Assert.NotEqual(IntPtr.Zero, token);

            // The empty account throws a Win32Exception whose native error code the test expects
            // to be 1326.
            Win32Exception refused = Assert.Throws<Win32Exception>(() => GSPUNCHelper.ConnectUser("", "win2003r2", "secret", ref token));
            Assert.Equal(1326, refused.NativeErrorCode);
        }
    }
}
