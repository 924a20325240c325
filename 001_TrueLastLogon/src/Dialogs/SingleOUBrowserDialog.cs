/*
 * Shows the domain's container tree and reports the distinguished name of the focused node. The
 * root is fetched on one BackgroundWorker when the form loads, if the domain or credentials
 * changed since the last load. Child containers are fetched on a second worker the first time each
 * node expands. Each expandable node carries a placeholder child, so the tree draws an expand
 * button before its real children are known. The reply for that expansion replaces the
 * placeholder. _lastExpandedNode links each expansion to its reply, and only one child fetch runs
 * at a time.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;

namespace TrueLastLogon.Dialogs
{
    public class SingleOUBrowserDialog : XtraForm
    {

        #region Properties

        private string _domainName;
        public string DomainName
        {
            get { return _domainName; }
            set
            {
                // Values are compared after trimming and lower-casing. For example, changing
                // "Corp.Local " to "corp.local" leaves the flag as it was, while a different name
                // sets it. Once set, the flag stays set until a root load succeeds.
                _mustRefresh = _mustRefresh || ((DomainName == null ? null : DomainName.Trim().ToLower()) != (value == null ? null : value.Trim().ToLower()));

                _domainName = value;
            }
        }

        private string _username;
        public string Username
        {
            get { return _username; }
            set
            {
                // Same comparison as for DomainName, so a user name differing only in case or
                // surrounding spaces does not force a reload.
                _mustRefresh = _mustRefresh || ((Username == null ? null : Username.Trim().ToLower()) != (value == null ? null : value.Trim().ToLower()));

                _username = value;
            }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                // Compared exactly, since a password is case sensitive and sent untrimmed.
                _mustRefresh = _mustRefresh || Password != value;

                _password = value;
            }
        }

        /// <summary>
        /// Written only by btnOK_Click. It keeps its previous value when the focused node carries
        /// no container.
        /// </summary>
        public string SelectedOU { get; set; }

        #endregion

        /// <summary>
        /// Nodes whose children have already been loaded. It is emptied on every root reload,
        /// because the old nodes are then discarded.
        /// </summary>
        private List<TreeListNode> _alreadyExpandedNodes;
        /// <summary>
        /// The node whose children the running child fetch will fill. It is written only after the
        /// previous fetch has finished.
        /// </summary>
        private TreeListNode _lastExpandedNode;
        /// <summary>
        /// Starts false and is turned on by any credential or domain setter that sees a different
        /// value. Load reads it to decide whether to rebuild the tree.
        /// </summary>
        private bool _mustRefresh;

        private System.ComponentModel.IContainer components;
        private TreeList tvOUs;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private BackgroundWorker bgWorkerRetrieveRootContainer;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.Utils.ImageCollection treelistImages;
        private BackgroundWorker bgWorkerRetrieveChildContainers;

        public SingleOUBrowserDialog()
        {
            InitializeComponent();

            //cache a list of nodes that are already expanded (to avoid repeatedly expanding the same node)
            _alreadyExpandedNodes = new List<TreeListNode>();
        }

        private void SingleOUBrowserDialog_Load(object sender, EventArgs e)
        {
            #region refresh tree

            if (_mustRefresh)
            {
                retrieveOUs();
            }

            #endregion
        }

        private void retrieveOUs()
        {
            //wait for background processes to finish
            while (bgWorkerRetrieveRootContainer.IsBusy || bgWorkerRetrieveChildContainers.IsBusy)
            {
                // Pumping messages lets the running worker's completion handler run on the UI
                // thread. Without this wait, a late reply could add nodes to the freshly cleared
                // tree, and RunWorkerAsync would throw on a busy worker.
                Application.DoEvents();
            }

            //clear tree
            tvOUs.ClearNodes();

            //disable GUI
            btnOK.Enabled = btnCancel.Enabled = tvOUs.Enabled = false;

            //retrieve OUs (in background)
            string domainName = null;
            string username = null;
            string password = null;

            domainName = DomainName;

            // A blank user name sends null for both the user name and the password, whatever
            // Password holds.
            if ((Username != null) && Username.Trim() != string.Empty)
            {
                username = Username.Trim();
                password = Password;
            }

            bgWorkerRetrieveRootContainer.RunWorkerAsync(new object[] { domainName, username, password });
        }

        private void bgWorkerRetrieveRootContainer_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] parameters = (object[])e.Argument;

            string domainName = (string)parameters[0];
            string username = (string)parameters[1];
            string password = (string)parameters[2];

            #region retrieve root container

            // Runs on the worker thread. Any exception surfaces as e.Error in the completion
            // handler rather than here.
            e.Result = ADUtilities.GetRootContainer(domainName, username, password);

            #endregion
        }

        private void bgWorkerRetrieveRootContainer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region display exception on error

            // On failure the form closes and _mustRefresh stays set, so the next showing tries the
            // load again.
            if (e.Error != null)
            {
                //log exception
                Logger.Write(e.Error);

                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                //close
                Close();
            }

            #endregion

            else
            {
                #region display OUs

                //clear cache
                _alreadyExpandedNodes.Clear();

                //show OUs
                ADContainer rootContainer = (ADContainer)e.Result;

                // A null parent makes the domain root a top-level node.
                addContainerToTree(rootContainer, null);

                _mustRefresh = false;

                #endregion
            }

            //resume GUI
            btnOK.Enabled = btnCancel.Enabled = tvOUs.Enabled = true;
        }

        private void tvOUs_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            #region retrieve child OUs of the currently selected one via background thread

            // Later expansions of a cached node skip the fetch and show the children already in
            // place.
            if (!_alreadyExpandedNodes.Contains(e.Node))
            {
                //wait for another thread to finish
                while (bgWorkerRetrieveChildContainers.IsBusy)
                {
                    Application.DoEvents();
                }

                // Set after the wait, because the previous fetch's completion handler still reads
                // this field.
                _lastExpandedNode = e.Node;

                ADContainer container = (ADContainer)e.Node.Tag;

                bgWorkerRetrieveChildContainers.RunWorkerAsync(container);
            }

            #endregion
        }


        private void bgWorkerRetrieveChildContainers_DoWork(object sender, DoWorkEventArgs e)
        {
            ADContainer container = (ADContainer)e.Argument;

            #region retrieve child OUs

            // The container's Path and the current credentials select which children are listed;
            // as for the root, a blank user name sends null for both.
            bool hasUsername = (Username != null) && Username.Trim() != string.Empty;
            e.Result = ADUtilities.GetChildContainers(container.Path, hasUsername ? Username.Trim() : null, hasUsername ? Password : null, false);

            #endregion
        }

        private void bgWorkerRetrieveChildContainers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region display exception on error

            // The node is collapsed and left out of the cache, so expanding it again retries the
            // fetch.
            if (e.Error != null)
            {
                //log exception
                Logger.Write(e.Error);

                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                //do not expand
                _lastExpandedNode.Expanded = false;
            }

            #endregion

            else
            {
                #region display OUs

                List<ADContainer> OUs = (List<ADContainer>)e.Result;

                // Removes the placeholder child before the real children are added.
                _lastExpandedNode.Nodes.Clear();

                foreach (ADContainer OU in OUs)
                {
                    addContainerToTree(OU, _lastExpandedNode);
                }

                //cache
                _alreadyExpandedNodes.Add(_lastExpandedNode);

                #endregion
            }
        }

        #region Utils

        /// <summary>
        /// Adds one container under parentNode, or at the top level when it is null, and stores the
        /// container in Tag for btnOK_Click and later expansions.
        /// </summary>
        private TreeListNode addContainerToTree(ADContainer container, TreeListNode parentNode)
        {
            TreeListNode node = tvOUs.AppendNode(container, parentNode);

            //set node name
            node.SetValue("Name", container.Name);

            //save reference to container
            node.Tag = container;

            //set node image
            node.Expanded = false;

            // The indexes follow treelistImages: 0 domain, 1 group, 2 container, 3 hourglass.
            // Unlisted types fall back to the container image.
            switch (container.Type)
            {
                case ContainerType.Domain:
                    node.StateImageIndex = 0;
                    break;
                case ContainerType.Group:
                    node.StateImageIndex = 1;
                    break;
                case ContainerType.OrganizationalUnit:
                    node.StateImageIndex = 2;
                    break;
                default:
                    node.StateImageIndex = 2;
                    break;
            }

            //append phantom node if the container is expandable
            if (container.Type != ContainerType.Group)
            {
                TreeListNode phantomNode = tvOUs.AppendNode(Resources.PleaseWait, node);

                phantomNode.SetValue("Name", Resources.PleaseWait);

                phantomNode.StateImageIndex = 3;
            }

            return node;
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Placeholder nodes get no Tag, so confirming with one focused leaves SelectedOU
            // unchanged. The form still closes with OK through btnOK.DialogResult.
            if ((tvOUs.FocusedNode.Tag != null) && (tvOUs.FocusedNode.Tag is ADContainer))
            {
                ADContainer container = (ADContainer)tvOUs.FocusedNode.Tag;

                SelectedOU = container.DistinguishedName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SingleOUBrowserDialog));
            tvOUs = new TreeList();
            colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treelistImages = new DevExpress.Utils.ImageCollection(components);
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            bgWorkerRetrieveRootContainer = new BackgroundWorker();
            bgWorkerRetrieveChildContainers = new BackgroundWorker();
            ((ISupportInitialize)(tvOUs)).BeginInit();
            ((ISupportInitialize)(treelistImages)).BeginInit();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // tvOUs
            // 
            resources.ApplyResources(tvOUs, "tvOUs");
            tvOUs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colName });
            tvOUs.Name = "tvOUs";
            tvOUs.OptionsBehavior.Editable = false;
            tvOUs.OptionsSelection.InvertSelection = true;
            tvOUs.OptionsView.ShowColumns = false;
            tvOUs.OptionsView.ShowHorzLines = false;
            tvOUs.OptionsView.ShowIndicator = false;
            tvOUs.OptionsView.ShowVertLines = false;
            tvOUs.StateImageList = treelistImages;
            tvOUs.BeforeExpand += new BeforeExpandEventHandler(tvOUs_BeforeExpand);
            // 
            // colName
            // 
            resources.ApplyResources(colName, "colName");
            colName.FieldName = "Name";
            colName.Name = "colName";
            // 
            // treelistImages
            // 
            treelistImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treelistImages.ImageStream")));
            treelistImages.Images.SetKeyName(0, "domain.ico");
            treelistImages.Images.SetKeyName(1, "group.ico");
            treelistImages.Images.SetKeyName(2, "container.ico");
            treelistImages.Images.SetKeyName(3, "hourglass.ico");
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // bgWorkerRetrieveRootContainer
            // 
            bgWorkerRetrieveRootContainer.DoWork += new DoWorkEventHandler(bgWorkerRetrieveRootContainer_DoWork);
            bgWorkerRetrieveRootContainer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerRetrieveRootContainer_RunWorkerCompleted);
            // 
            // bgWorkerRetrieveChildContainers
            // 
            bgWorkerRetrieveChildContainers.DoWork += new DoWorkEventHandler(bgWorkerRetrieveChildContainers_DoWork);
            bgWorkerRetrieveChildContainers.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerRetrieveChildContainers_RunWorkerCompleted);
            // 
            // SingleOUBrowserDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(tvOUs);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SingleOUBrowserDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(SingleOUBrowserDialog_Load);
            ((ISupportInitialize)(tvOUs)).EndInit();
            ((ISupportInitialize)(treelistImages)).EndInit();
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
        }
    }
}
