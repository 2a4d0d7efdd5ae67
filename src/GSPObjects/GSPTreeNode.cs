using System.Windows.Forms;

namespace GSPMigratorCore.GSPObjects
{
    /// <summary>
    /// A node of the file share tree or of the SharePoint tree.
    /// </summary>
    public class GSPTreeNode : TreeNode
    {
        /// <summary>
        /// Server location of a SharePoint folder node.
        /// </summary>
        public string siteSlashParentFolder;

        public GSPTreeNode()
        {
        }

        public GSPTreeNode(string text)
            : base(text)
        {
        }
    }
}
