/*
 * Shows a modal folder picker over a Vault connection and fills the tree one level at a time. On
 * load it fetches the root folder through the document service, wraps it in a framework Folder and
 * adds it as a node whose only child is a placeholder. Expanding a node replaces that placeholder
 * with the node's child folders, and each child gets its own placeholder. Selecting a node sets
 * SelectedFolder, and checking or unchecking a node adds its Folder to or removes it from
 * CheckedFolders. The OK and Cancel buttons and the Escape key close the form, and errors from
 * event handlers are shown in message boxes captioned with DisplayName.
 */
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.Forms
{
    public class VaultFolderSelectDialog : Form
    {
        /// <summary>
        /// Container that owns the image list, so that Dispose releases the image list with it.
        /// </summary>
        private IContainer components;
        private TreeView treeView;
        /// <summary>
        /// The designer names image 0 as the plain folder image and image 1 as the library folder
        /// image, and AddDirectoryNode and AddFolder pick between them by those indices.
        /// </summary>
        private ImageList imageListVaultFolderTypes;
        private TableLayoutPanel tlpMain;
        private TableLayoutPanel tlpButtons;
        private Button btnNewFolder;
        private Button btnCancel;
        private Button btnOk;

        /// <summary>
        /// Gets or sets the value indicating whether a vault folders should show check boxes
        ///	left to their node labels.
        /// </summary>
        public bool ShowCheckBoxesInTreeView
        {
            // Read only in LoadForm, so it must be set before the dialog is shown to take effect.
            get; set;
        }

        /// <summary>
        /// Gets or sets the value indicating whether the Add Folder button is visible.
        /// </summary>
        public bool ShowAddFolderButton
        {
            // Read only in LoadForm to set the visibility of the new folder button, so it must be
            // set before the dialog is shown.
            get; set;
        }

        /// <summary>
        /// Gets or sets the value indicating whether the include subfolders checkbox visible
        /// </summary>
        public bool ShowIncludeSubfoldersCheckbox
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the preselected path of the initial folder.
        /// </summary>
        private string PreselectedFullPath
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the connection to Vault.
        /// </summary>
        private Connection Connection
        {
            get; set;
        }

        /// <summary>
        /// Gets the selected folder.
        /// </summary>
        public Folder SelectedFolder
        {
            get;
            // Set to null at the start of every selection change and then to the Folder of the
            // selected node, or of its parent.
            private set;
        }

        /// <summary>
        /// Vráti list vybraných priečinkov vo Vaulte.
        /// </summary>
        public List<Folder> CheckedFolders
        {
            get;
            // Kept in the order the nodes were checked; unchecking a node removes one matching
            // entry.
            private set;
        }

        /// <summary>
        /// Gets or sets the display name of the dialog.
        /// </summary>
		public string DisplayName
        {
            // Used as the caption of every error box and inside their messages.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the icon of the dialog.
        /// </summary>
		public Icon FormIcon
        {
            // When this is null at load time, the application logo is used as the form icon.
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaultFolderSelectDialog"/> class.
        /// </summary>
        public VaultFolderSelectDialog(Connection connection, string preselectedFolderPath = "")
        {
            // Stored for LoadForm and the expand handlers, which make all the server calls; the
            // constructor itself does not contact the server.
            this.Connection = connection;
            this.PreselectedFullPath = preselectedFolderPath;
            this.InitializeComponents();
        }

        /// <summary>
        /// Initializes the form's components.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                this.InitializeComponent();
                this.CheckedFolders = new List<Folder>();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Initializating error of '{this.DisplayName}' dialog.\r\n{ex.Message}", this.DisplayName);
            }
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void LoadForm(object sender, EventArgs e)
        {
            try
            {
                // Reset to the default cursor in the finally block, so the cursor is restored even
                // when loading fails.
                this.Cursor = Cursors.WaitCursor;
                this.SetFormTextsAndIcons();

                // Tlačidlo na pridanie priečinka
                this.btnNewFolder.Visible = this.ShowAddFolderButton;

                // Tlačidlo Ok
                this.btnOk.Enabled = false;

                // Strom priečinkov
                this.treeView.CheckBoxes = this.ShowCheckBoxesInTreeView;

                // Načítam koreňový priečinok z databázy
                var rootFolder = this.Connection.WebServiceManager.DocumentService.GetFolderRoot();

                // Koreňový priečinok vo Vaulte
                var rootVaultFolder = new Folder(this.Connection, rootFolder);

                // Vloží root node do stromu
                this.AddRootNode(rootVaultFolder);

                // Rozbalím koreňový priečinok
                if (this.treeView.Nodes.Count > 0)
                {
                    // Expanding raises BeforeExpand, so the root's placeholder is replaced with
                    // the first level of folders before the dialog appears.
                    this.treeView.Nodes[0].Expand();
                }
                this.btnOk.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Load error of '{this.DisplayName}' dialog.\r\n{ex.Message}", this.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Processes the BeforeExpand event of the treeView control.
        /// </summary>
        private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Runs before the node opens, so the real children are in place by the time the
                // node is drawn expanded.
                ExpandNode(e.Node);
            }
            catch (Exception ex)
            {
				Messages.ShowErrorMessageBox($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Error while unpacking folder structure.\r\n{ex.Message}", this.DisplayName);
			}
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Processes the Click event of the button cancel control.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.Cancel, so a modal ShowDialog call
            // returns Cancel.
            this.Close();
        }

        /// <summary>
        /// Processes the Closing event of the VaultFolderSelectDialog.
        /// </summary>
        private void VaultFolderSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Processes the Click event of the button ok control.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.OK, so the caller reads SelectedFolder
            // or CheckedFolders after ShowDialog returns OK.
            this.Close();
        }

        /// <summary>
        /// Processes the NodeMouseDoubleClick event of the treeView control.
        /// </summary>
        private void TreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Expanding a node that is already expanded changes nothing, and the placeholder
                // check in ExpandNode stops a second fetch.
                e?.Node?.Expand();
            }
            catch (Exception ex)
            {
				Messages.ShowErrorMessageBox($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Error while unpacking folder tree.\r\n{ex.Message}", this.DisplayName);
			}
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {
                    // AfterSelect also fires for placeholder nodes, and UpdateSelectFolder handles
                    // them by using the parent's folder.
                    UpdateSelectFolder(e.Node);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, this.DisplayName);
            }
        }

        /// <summary>
        /// Vyvoláva sa po zaškrtnutí priečinkov.
        /// </summary>
        private void TreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {
                    // AfterCheck fires once for each node whose check state changes, so
                    // CheckedFolders follows each click one node at a time.
                    UpdateCheckedFolders(e.Node);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, this.DisplayName);
            }
        }

        /// <summary>
        /// Pridá nový priečinok.
        /// </summary>
        private void ButtonNewFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Pridanie nového priečinku.
                this.AddNewFolder();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, this.DisplayName);
            }
        }

        /// <summary>
        /// Vráti list priečinkov vo Vaulte.
        /// </summary>
        private List<Folder> GetVaultFolders(Folder root)
        {
            List<Folder> vaultFolders = new List<Folder>();
            try
            {
                // Priečinky ktoré sú pod koreňovým záznamom.
                var childFolders = this.Connection.FolderManager.GetChildFolders(root, false, false);
                if (childFolders != null && childFolders.Count() > 0)
                {
                    vaultFolders.AddRange(childFolders.ToList());
                }
                return vaultFolders;
            }
            catch (Exception ex)
            {
                // Only the inner message is kept, as text inside the new exception, which
                // TreeView_BeforeExpand then shows.
                throw new Exception($"Unable to load Vault folders.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Rozbalí node s priečinkami.
        /// </summary>
        private void ExpandNode(TreeNode node)
        {
            // Ak existuje placeholder, nahradí ho so skutočnými priečinkami.
            if (node.Nodes.Count == 1 && node.Nodes[0].Text == "placeholder")
            {
                // Every node created by AddDirectoryNode carries a framework Folder in Tag, so
                // this cast holds for nodes built on that path.
                Folder folder = (Folder)node.Tag;

                var vaultFolders = GetVaultFolders(folder);

                // The placeholder is removed before the children are added; if the folder has no
                // children, the node is left with none and loses its expand glyph.
                node.Nodes.Clear();
                foreach (var vaultFolder in vaultFolders)
                {
                    AddDirectoryNode(node.Nodes, vaultFolder);
                }
            }
        }

        /// <summary>
        /// Pridá koreňový priečinok do stromu priečinkov.
        /// </summary>
        private void AddRootNode(Folder vaultFolder)
        {
            this.AddDirectoryNode(this.treeView.Nodes, vaultFolder);
        }

        /// <summary>
        /// Pridá priečinok do stromu priečinkov (TreeView).
        /// </summary>
        private bool AddDirectoryNode(TreeNodeCollection nodes, Folder vaultFolder)
        {
            // The Tag holds the Folder that selection, checking and expansion read back, and the
            // image index is 1 for library folders and 0 for all others.
            TreeNode node = new TreeNode
            {
                Tag = vaultFolder,
                Text = vaultFolder.EntityName,
                ImageIndex = vaultFolder.IsLibraryFolder ? 1 : 0
            };
            node.SelectedImageIndex = node.ImageIndex;

            if (nodes?.Count >= 0)
            {
                // The dummy child makes the TreeView draw an expand glyph before the children are
                // known, and expanding the node is what triggers loading them.
                node.Nodes.Add(new TreeNode { Text = "placeholder" }); // Placeholder, než bude načítane konkrétne obsahy.
            }

            // The method returns true on every path.
            nodes?.Add(node);
            return true;
        }

        /// <summary>
        /// Pridanie nového priečinka (zatiaľ bez funkcie).
        /// </summary>
        private void AddNewFolder()
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw new Exception($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Chyba bìhem vytvoøení nové složky. {ex.Message}");
            }
        }

        /// <summary>
        /// Add folder
        /// </summary>
        private void AddFolder(TreeNode parentNode, Autodesk.Connectivity.WebServices.Folder folder, string selectedFullPath)
        {
            try
            {
                // Builds the whole subtree below a folder in one pass instead of loading it level
                // by level; each call adds a node and then recurses through AddSubfolders. Here
                // Tag holds the web-service folder type, not the framework Folder.
                TreeNode childNode;

                // Folder node
                if (parentNode == null)
                {
                    childNode = this.treeView.Nodes.Add(folder.Name);
                }
                else
                {
                    childNode = parentNode.Nodes.Add(folder.Name);
                }
                childNode.ImageIndex = folder.IsLib ? 1 : 0;
                childNode.SelectedImageIndex = childNode.ImageIndex;
                childNode.Tag = folder;

                // Include subfolders
                AddSubfolders(childNode, folder, selectedFullPath);
                // TreeView.FullPath joins node texts with a backslash by default, so a path such
                // as Root/A/B becomes Root\A\B before the comparison, and a matching node becomes
                // the selected node.
                if (childNode.FullPath == selectedFullPath.Replace(@"/", @"\"))
                {
                    this.treeView.SelectedNode = childNode;
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Could not add folder '{folder.FullName}'.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Add subfolders
        /// </summary>
        private void AddSubfolders(TreeNode parentNode, Autodesk.Connectivity.WebServices.Folder folder, string selectedFullPath)
        {
            try
            {
                // Fetches one level of children by the parent's Id, and AddFolder then calls back
                // into this method for each child.
                Autodesk.Connectivity.WebServices.Folder[] childFolders = this.Connection.WebServiceManager.DocumentService.GetFoldersByParentId(folder.Id, false);
                if (childFolders != null)
                {
                    // Folder node
                    foreach (var childFolder in childFolders)
                    {
                        AddFolder(parentNode, childFolder, selectedFullPath);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Could not add folder '{folder.FullName}'.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the localized layout from the form's resources, wires the four tree events plus
        /// Load and FormClosing, and gives the OK and Cancel buttons the DialogResult values that
        /// ShowDialog returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VaultFolderSelectDialog));
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageListVaultFolderTypes = new System.Windows.Forms.ImageList(this.components);
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnNewFolder = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tlpMain.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.ImageList = this.imageListVaultFolderTypes;
            this.treeView.Name = "treeView";
            this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterCheck);
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView_BeforeExpand);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeView_NodeMouseDoubleClick);
            // 
            // imageListVaultFolderTypes
            // 
            this.imageListVaultFolderTypes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListVaultFolderTypes.ImageStream")));
            this.imageListVaultFolderTypes.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListVaultFolderTypes.Images.SetKeyName(0, "Adms2010-16x16-Folder.gif");
            this.imageListVaultFolderTypes.Images.SetKeyName(1, "Adms2010-16x16-FolderLibrary.gif");
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.tlpButtons, 0, 1);
            this.tlpMain.Controls.Add(this.treeView, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpButtons
            // 
            resources.ApplyResources(this.tlpButtons, "tlpButtons");
            this.tlpButtons.Controls.Add(this.btnNewFolder, 0, 0);
            this.tlpButtons.Controls.Add(this.btnCancel, 3, 0);
            this.tlpButtons.Controls.Add(this.btnOk, 2, 0);
            this.tlpButtons.Name = "tlpButtons";
            // 
            // btnNewFolder
            // 
            resources.ApplyResources(this.btnNewFolder, "btnNewFolder");
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.UseVisualStyleBackColor = true;
            this.btnNewFolder.Click += new System.EventHandler(this.ButtonNewFolder_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // VaultFolderSelectDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tlpMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VaultFolderSelectDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VaultFolderSelectDialog_FormClosing);
            this.Load += new System.EventHandler(this.LoadForm);
            this.tlpMain.ResumeLayout(false);
            this.tlpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Processes a dialog key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape is handled here. Closing a modal form this way with no result set
            // makes ShowDialog return Cancel, and every other key goes to the base handling.
            if ((ModifierKeys == Keys.None) && (keyData == Keys.Escape))
            {
                this.Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Sets the form's titles and icons.
        /// </summary>
        private void SetFormTextsAndIcons()
        {
            // The fallback applies when FormIcon is null at the moment LoadForm runs.
            this.Icon = this.FormIcon ?? IconManager.ApplicationLogo;
        }

        /// <summary>
        /// Aktualizuje zoznam vybraných priečinkov vo Vaulte.
        /// </summary>
        private void UpdateCheckedFolders(TreeNode node)
        {
            try
            {
                // Checked already holds the new state when AfterCheck fires, so a checked node
                // adds its Folder and an unchecked node removes it. Checking and then unchecking
                // the same node leaves the list as it was.
                if (node.Checked)
                {
                    CheckedFolders.Add(node.Tag as Folder);
                }
                else
                {
                    CheckedFolders.Remove(node.Tag as Folder);
                }
            }
            catch (Exception ex)
            {
                // The message shown to the user starts with the class and method name.
                throw new Exception($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Error while changing folder selection.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Aktualizuje vybraný priečinok vo Vaulte.
        /// </summary>
        private void UpdateSelectFolder(TreeNode node)
        {
            // Nulovanie vybraného priečinka
            SelectedFolder = null;
            try
            {
                if (node != null)
                {
                    // Hľadám uzol, ktorý obsahuje záznam o priečinku.
                    if (node.Tag is Folder)
                    {
                        // The usual case is a real folder node, which carries its Folder directly
                        // in Tag.
                        SelectedFolder = node.Tag as Folder;
                    }
                    else // Inak použijem priečinok z rodičovského uzla.
                    {
                        // Covers nodes without a Folder tag, such as a placeholder: selecting the
                        // placeholder under a node named Parts makes Parts' folder the selection.
                        SelectedFolder = node.Parent.Tag as Folder;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is wrapped here and shown in a message box by
                // TreeView_AfterSelect.
                throw new Exception($"{this.GetType().Name}/{MethodBase.GetCurrentMethod().Name}: Error during node selection change.\r\n{ex.Message}");
            }
        }
    }
}
