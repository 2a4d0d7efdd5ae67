using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GSPMigratorCore.Helper;
using GSPMigratorCore.Misc;
using GSPMigratorCore.GSPObjects;
using GSPMigratorCore.UNC;
using GSPMigratorCore.NamingConventions;

namespace WinApp
{
    public partial class Form2 : Common.BaseForm
    {
        public Form2()
        {
            InitializeComponent();
        }

        ImageList il = new ImageList();

        WebserviceHelper WSHelper = new WebserviceHelper();

        #region Events

        /// <summary>
        /// Images load relative to the working directory, and the order fixes the indexes used in
        /// both trees: 0 file, 1 folder, 2 library, 3 site, 4 share root. expandSP also reads
        /// ImageIndex as the node's kind.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            //ImageIndex 0
            il.Images.Add(Image.FromFile("../../Images/ICGEN.ICO"));

            //ImageIndex 1
            il.Images.Add(Image.FromFile("../../Images/FOLDER.ICO"));

            //ImageIndex 2
            il.Images.Add(Image.FromFile("../../Images/DOCLIB.ICO"));

            //ImageIndex 3
            il.Images.Add(Image.FromFile("../../Images/SITE.ICO"));

            //ImageIndex 4
            il.Images.Add(Image.FromFile("../../Images/MYCOM.ICO"));
        }

        /// <summary>
        /// On mouse down handler for file share
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvFS_MouseDown(object sender, MouseEventArgs e)
        {
            TreeView tv = (TreeView)sender;

            try
            {
                //To start drag/drop operation.
                TreeNode p = tv.GetNodeAt(e.X, e.Y) as GSPTreeNode;
                tv.SelectedNode = p;

                //The node has been pressed, initiate drag; a press beside the nodes starts none.
                if (p != null)
                    tv.DoDragDrop(p.Clone(), DragDropEffects.Copy);
            }
            catch (Exception ex)
            {
                WriteLog(LogLevel.Error, "UException: "
                    + ex.ToString() + "Stack trace: " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Before expand handler for SPTreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvSP_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Loading runs on the UI thread and finishes before the node opens.
            expandSP(e.Node as GSPTreeNode);
        }

        /// <summary>
        /// Drag-n-drop handler for SPTreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvSP_DragDrop(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            //The mouse locations are relative to the screen, so they must be
            //converted to client coordinates.
            Point fp = new Point(e.X, e.Y);
            fp = tv.PointToClient(fp);

            GSPTreeNode node = tv.GetNodeAt(fp) as GSPTreeNode;
            GSPTreeNode newNode = e.Data.GetData(typeof(GSPTreeNode)) as GSPTreeNode;
            // A drop outside any node, of data that is not a tree node, or while a migration still
            // runs does nothing.
            if (node == null || newNode == null || SPBackgroundWorker.IsBusy)
                return;
            // The target's existing children, including any "*" placeholder, are dropped so the
            // dragged subtree becomes its only child, and the dropped nodes' FullPath then runs
            // through the SharePoint tree starting at the site URL.
            node.Nodes.Clear(); //Remove all children
            node.Nodes.Add(newNode);

            GSPTreeNode[] paramNodes = { node, newNode };

            // Only one migration runs at a time: RunWorkerAsync throws InvalidOperationException
            // while the worker is still busy.
            SPBackgroundWorker.RunWorkerAsync(paramNodes);

        }

        /// <summary>
        /// Drag-n-drop handler for SPTreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvSP_DragOver(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            e.Effect = DragDropEffects.Copy;

            if (e.Data.GetData(typeof(GSPTreeNode)) != null)
            {
                //Mouse location is relative to the screen.
                Point p = new Point(e.X, e.Y);
                //Convert mouse position to tree view client coordinates. 
                p = tv.PointToClient(p);

                //Obtain the node below the mouse, this may be null if not over a node.
                GSPTreeNode node = tv.GetNodeAt(p) as GSPTreeNode;
                if (node != null)
                {
                    //Display as copy.
                    e.Effect = DragDropEffects.Copy;
                    // Selecting the node under the cursor shows the user where the drop will land.
                    tv.SelectedNode = node;
                }
            }
        }
        #endregion

        #region Controls Events
        private void btnLoadFS_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the share loads so the worker is not started twice;
            // it is enabled again on completion or on a sign-in exception.
            btnLoadFS.Enabled = false;
            FillFSTree();
        }

        private void btnLoadSP_Click(object sender, EventArgs e)
        {
            //To clear all the document libraries
            tvSP.Nodes.Clear();

            //To pass parameters user have entered for SP
            WebserviceHelper wsh = new WebserviceHelper(
                tbSPUrl.Text,
                tbSPAccount.Text,
                tbSPPassword.Text,
                tbSPDomain.Text,
                rbFBA.Checked);

            //To retrieve all the document libraries of the specified site
            List<GSPDocLib> dlList = wsh.GetAllDocLib(cBoxHideDocLib.Checked);

            //To load the document libraries of the specified site
            LoadAllDocLib(dlList);

        }

        /// <summary>
        /// Load all document libraries to the tree
        /// </summary>
        /// <param name="docLibs"></param>
        internal void LoadAllDocLib(List<GSPDocLib> docLibs)
        {
            //To clear all the nodes
            tvSP.Nodes.Clear();

            //To set image list
            tvSP.ImageList = il;

            // The site node's text is the URL, so every FullPath in this tree starts with it; the
            // helpers receive the same URL so they can work relative to it.
            GSPTreeNode site = new GSPTreeNode(tbSPUrl.Text);
            site.ImageIndex = 3;
            site.SelectedImageIndex = 3;
            tvSP.Nodes.Add(site);

            if (docLibs != null)
            {
                foreach (GSPDocLib docLib in docLibs)
                {
                    GSPTreeNode node = new GSPTreeNode(docLib.Title);
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                    node.Tag = docLib.WebFullUrl;
                    // The "*" placeholder makes the library expandable before its contents are
                    // loaded; expandSP swaps it for the real items.
                    node.Nodes.Add("*");

                    site.Nodes.Add(node);
                }
            }
            // Expanding the site node runs expandSP with index 3, which loads nothing.
            site.Expand();
        }
        #endregion

        #region File system related functions
        /// <summary>
        /// Recursively loading file shares (child node)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FSBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //Start filling the child nodes - recurse
            RecurseFS(e.Argument as GSPTreeNode);
        }

        /// <summary>
        /// Fille the file share tree
        /// </summary>
        private void FillFSTree()
        {
            IntPtr token = IntPtr.Zero;

            //To set image list
            tvFS.ImageList = il;

            //To clear all nodes under the root node
            tvFS.Nodes.Clear();

            try
            {
                if (GSPUNCHelper.ConnectUser(tbFSAccount.Text, tbFSDomain.Text, tbFSPassword.Text, ref token))
                {
                    GSPTreeNode root = new GSPTreeNode(tbRootDir.Text);
                    root.ImageIndex = 4;
                    root.SelectedImageIndex = 4;
                    // Like every folder node, the root carries its path, so it can be migrated too.
                    root.Tag = tbRootDir.Text;
                    //To add root node to the file share tree
                    tvFS.Nodes.Add(root);

                    FSBackgroundWorker.RunWorkerAsync(root);
                }
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show(ex.Message);
                // The worker never started here, so its completion handler will not enable the
                // button.
                btnLoadFS.Enabled = true;
            }
        }

        /// <summary>
        /// To delegate invoke for TreeNode operation
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="childNode"></param>
        public delegate void Add(GSPTreeNode parentNode, GSPTreeNode childNode);

        /// <summary>
        /// To add node to file share tree
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="childNode"></param>
        public void AddChildNode(GSPTreeNode parentNode, GSPTreeNode childNode)
        {
            parentNode.Nodes.Add(childNode);
        }

        /// <summary>
        /// Recuring fill the file share directory tree
        /// </summary>
        /// <param name="node"></param>
        private void RecurseFS(GSPTreeNode node)
        {
            //To declare file info, directory info, tree node variables
            FileInfo[] fileInfo;
            DirectoryInfo dirInfo;
            GSPTreeNode childNode;

            try
            {
                //To set directory path on the current directory node
                dirInfo = new DirectoryInfo(node.FullPath);

                fileInfo = dirInfo.GetFiles();

                //Add all the files of the current node to the tree
                foreach (FileInfo file in fileInfo)
                {
                    try
                    {
                        //To create file node
                        childNode = new GSPTreeNode(file.Name);
                        childNode.ImageIndex = 0;
                        childNode.SelectedImageIndex = 0;
                        // The "__FILE" prefix and the first TreeViewDelimiter entry mark a file
                        // node; RecursiveNodeCall tests the prefix and takes the local path as
                        // element [1] of a split on that delimiter, so all three must stay in
                        // step.
                        childNode.Tag = "__FILE" + GSPConstants.TreeView.TreeViewDelimiter[0] + file.FullName;
                        childNode.ToolTipText = childNode.Tag.ToString();

                        //To add file node to the current directory node
                        tvFS.Invoke(new Add(AddChildNode), new object[] { node, childNode });
                    }
                    catch (PathTooLongException)
                    {
                        WriteLog(LogLevel.Error, "PException11: " + dirInfo.FullName + @"\" + file.Name);
                    }
                    catch (Exception)
                    {
                        WriteLog(LogLevel.Error, "UException: " + file.Name);

                    }
                }

                //To add all the directories of the current node to be tree
                DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
                foreach (DirectoryInfo dir in dirInfos)
                {
                    //Create new child node
                    childNode = new GSPTreeNode(dir.Name);
                    //To set the image index and image key after child node have been created
                    try
                    {
                        childNode.ImageIndex = 1;
                        childNode.SelectedImageIndex = 1;
                        childNode.Tag = dir.FullName;
                        childNode.ToolTipText = childNode.Tag.ToString();

                        //To add child node to the current directory node
                        tvFS.Invoke(new Add(AddChildNode), new object[] { node, childNode });
                    }
                    catch (PathTooLongException)
                    {
                        WriteLog(LogLevel.Error, "PException11: " + dir.Name);
                    }
                    catch (Exception)
                    {
                        WriteLog(LogLevel.Error, "UException: " + dir.Name);
                    }
                    // Recursion follows the Invoke above because FullPath only works once the node
                    // is in a TreeView; the child's path is its parent's path plus "\" and its
                    // name, e.g. root "C:\Shares" and "Docs" give "C:\Shares\Docs".
                    RecurseFS(childNode);
                }
            }
            catch (Exception ex)
            {
                // A failure here ends the listing for this directory only; the caller goes on with
                // its next sibling.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// When FS tree load completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FSBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MessageBox.Show("Completed loading file share");
            btnLoadFS.Enabled = true;
        }
        #endregion

        #region Migration
        /// <summary>
        /// To recursively call the respective WS
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="newNode"></param>
        private void RecursiveNodeCall(GSPTreeNode parentNode, GSPTreeNode newNode)
        {
            WebserviceHelper wsh = new WebserviceHelper(
                    tbSPUrl.Text,
                    tbSPAccount.Text,
                    tbSPPassword.Text,
                    tbSPDomain.Text,
                    rbFBA.Checked);

            if (!newNode.Tag.ToString().StartsWith("__FILE"))
            {
                string sFolderTaxonomy;
                sFolderTaxonomy = GSPReplacer.ExtractFolderTaxonomy(parentNode.FullPath, tbSPUrl.Text);
                sFolderTaxonomy = sFolderTaxonomy + "/" + newNode.Text;

                
                try
                {
                    //To replace invalid SharePoint chars within folder taxonomy
                    sFolderTaxonomy = GSPReplacer.GetSharePointFriendlyName(sFolderTaxonomy, tbSPUrl.Text.Length, 128, lblReplaceChar.Text);
                    //To create folder chunk or folder that didn't exist at SharePoint
                    string result = wsh.CreateFolder(sFolderTaxonomy);
                    // Results are matched as exact strings; "<Result/>" is the only one logged as
                    // success.
                    if ("<Result/>".Equals(result))
                    {
                        WriteLog(LogLevel.Info, string.Format("Info: Create folder success: {0}", newNode.FullPath));
                    }
                    else if ("<Error ID=\"13\">AlreadyExists</Error>".Equals(result))
                    {
                        WriteLog(LogLevel.Info, string.Format("SPException3: {0}", newNode.FullPath));
                    }
                    else
                    {
                        WriteLog(LogLevel.Error, "SPException1: " + newNode.Tag.ToString() + "Details: " + result);
                    }

                }
                catch (ApplicationException ex)
                {
                    WriteLog(LogLevel.Error, "SPException1: " + newNode.Tag.ToString() + "Details: " + ex.Message);
                }

                //To call recursively the child nodes
                foreach (GSPTreeNode node in newNode.Nodes)
                {
                    // Children follow their own CreateFolder call, so a parent folder is always
                    // requested before the folders and files inside it, whatever that call
                    // returned.
                    RecursiveNodeCall(newNode, node);
                }
            }
            else
            {
                //To get the filename of the file node
                string sFilename = newNode.Text;
                sFilename = GSPReplacer.GetSharePointFriendlyName(sFilename, tbSPUrl.Text.Length, 128, lblReplaceChar.Text);

                string sFolderTaxonomy;
                sFolderTaxonomy =
                    GSPReplacer.ExtractFolderTaxonomyWOFileName(newNode.FullPath, tbSPUrl.Text);

                // The file's own segment is removed so the taxonomy names only its folder.
                sFolderTaxonomy = sFolderTaxonomy.Replace("/"
                    + sFilename, "");

                sFolderTaxonomy =
                    GSPReplacer.GetSharePointFriendlyName(sFolderTaxonomy, tbSPUrl.Text.Length, 128, lblReplaceChar.Text);

                string fullPath = GSPReplacer.ReplaceDoubleSlashes(newNode.FullPath);
                // No separator is added between the URL and the taxonomy, so the upload URL is the
                // site URL, taxonomy, "/" and file name joined as given.
                fullPath = tbSPUrl.Text + sFolderTaxonomy + "/" + sFilename;
                try
                {
                    try
                    {
                        // Element [1] is the local path stored after "__FILE" when the share tree
                        // was built.
                        string result = wsh.UploadFile(newNode.Tag.ToString().Split(GSPConstants.TreeView.TreeViewDelimiter, StringSplitOptions.None)[1], fullPath);
                        // Any result not starting with "Success" is logged as an error with its
                        // details.
                        if (result.StartsWith("Success"))
                        {
                            WriteLog(LogLevel.Info, "Upload file success: " + newNode.Tag.ToString().Split(GSPConstants.TreeView.TreeViewDelimiter, StringSplitOptions.None)[1]);
                        }
                        else
                        {
                            WriteLog(LogLevel.Error, "SPException2: "
                                + newNode.Tag.ToString().Split(GSPConstants.TreeView.TreeViewDelimiter, StringSplitOptions.None)[1] + " Details: " + result);
                        }
                    }
                    catch (GSPException ex)
                    {
                        WriteLog(LogLevel.Error, "SPException2: "
                            + newNode.Tag.ToString().Split(GSPConstants.TreeView.TreeViewDelimiter, StringSplitOptions.None)[1] + " Details: " + ex.Message);
                    }

                }
                catch (ApplicationException)
                {
                }
            }
        }

        /// <summary>
        /// Recursively to baatch import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SPBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            GSPTreeNode[] paramNodes = e.Argument as GSPTreeNode[];
            // Index 0 is the drop target and index 1 is the dropped node, as packed in
            // tvSP_DragDrop.
            RecursiveNodeCall(paramNodes[0], paramNodes[1]);

        }

        /// <summary>
        /// After migrate completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SPBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A migration that failed shows its error instead.
            MessageBox.Show(e.Error == null ? "Migration complete!" : e.Error.Message);
        }
        #endregion

        #region SharePoint

        /// <summary>
        /// To expand the node
        /// </summary>
        /// <param name="node"></param>
        private void expandSP(GSPTreeNode node)
        {
            //To pass parameters user have entered for SP
            WebserviceHelper wsh = new WebserviceHelper(
                tbSPUrl.Text,
                tbSPAccount.Text,
                tbSPPassword.Text,
                tbSPDomain.Text,
                rbFBA.Checked);

            // Folder and library nodes are reset to one placeholder on every expand, so their
            // contents are reloaded from the server each time; a dropped share folder (index 1)
            // loses its local children when expanded.
            if (node.ImageIndex == 1)
            {
                //Clear all the child nodes
                node.Nodes.Clear();
                //To add "Blank" node so as to enable the close/open feature
                node.Nodes.Add("*");
            }

            if (node.ImageIndex == 2)
            {
                //Clear all the child nodes
                node.Nodes.Clear();
                //To add "Blank" node so as to enable the close/open feature
                node.Nodes.Add("*");
            }


            //To remove any direct child nodes at the site level
            //Because childs of site level have been loaded previously
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Text == "*")
                {
                    childNode.Remove();
                }

            }


            //To load all the direct child nodes at the site level if and only if the parent node
            //is not site level node
            if (node.ImageIndex != 3)
            {
                List<GSPFolder> listGSPFolder;
                List<GSPListItem> listGSPListItem;

                string sFolderTaxonomy;
                string sDocLibName;

                sFolderTaxonomy = GSPReplacer.ExtractFolderTaxonomy(node.FullPath, tbSPUrl.Text);
                sDocLibName = GSPReplacer.ExtractDocumentLibraryName(node.FullPath, tbSPUrl.Text);

                // FullPath joins node texts with "\", while the web service expects "/" between
                // folders.
                sFolderTaxonomy = sFolderTaxonomy.Replace(@"\", "/");

                // Files are returned and folders come back through the out list.
                listGSPListItem = wsh.GetAllItemsInDocLib(sDocLibName, sFolderTaxonomy, out listGSPFolder);

                if (listGSPFolder.Count != 0)
                {
                    //To add folder tree nodes
                    foreach (GSPFolder folder in listGSPFolder)
                    {
                        GSPTreeNode newFolder = new GSPTreeNode(folder.Name);
                        // Tag and siteSlashParentFolder both keep the folder's server location.
                        newFolder.Tag = folder.SiteSlashParentFolder;

                        newFolder.ImageIndex = 1;
                        newFolder.SelectedImageIndex = 1;
                        
                        newFolder.siteSlashParentFolder = folder.SiteSlashParentFolder;

                        //To add "Blank" node so as to enable the close/open feature
                        newFolder.Nodes.Add("*");

                        //To add child folders to the possible parent nodes
                        node.Nodes.Add(newFolder);
                    }
                }
                if (listGSPListItem.Count != 0)
                {
                    //To add file tree nodes
                    foreach (GSPListItem gspListItem in listGSPListItem)
                    {
                        GSPTreeNode newFile = new GSPTreeNode(gspListItem.FileName);
                        // File nodes here carry the item's URL rather than a "__FILE" tag.
                        newFile.Tag = gspListItem.WebFullUrl;
                        
                        newFile.ImageIndex = 0;
                        newFile.SelectedImageIndex = 0;


                        //To add child files to the parent node
                        node.Nodes.Add(newFile);
                    }
                }
            }
        }
        #endregion
    }
}
