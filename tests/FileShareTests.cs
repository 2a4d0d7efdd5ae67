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
        /// Lists a share root into the left tree, as FSBackgroundWorker does once signed on.
        /// </summary>
        public static GSPTreeNode LoadShare(Form2 form, string root)
        {
            TreeView tvFS = Harness.Field<TreeView>(form, "tvFS");
            IntPtr handle = tvFS.Handle;
            GSPTreeNode rootNode = new GSPTreeNode(root);
            tvFS.Nodes.Add(rootNode);
            Harness.Call(form, "RecurseFS", rootNode);
            return rootNode;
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

            Win32Exception refused = Assert.Throws<Win32Exception>(() => GSPUNCHelper.ConnectUser("", "win2003r2", "secret", ref token));
            Assert.Equal(1326, refused.NativeErrorCode);
        }
    }
}
