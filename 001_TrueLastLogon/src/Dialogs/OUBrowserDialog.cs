/*
 * Dialog that lets the user tick Active Directory domains, OUs and, optionally, groups across
 * several domains, and returns their distinguished names. Load fetches the root containers on one
 * background worker, but only when a connection property has changed since the last successful
 * fetch. A node's children are fetched on its first expand by a second worker, which replaces a
 * placeholder child. The checking rules allow at most one checked non-group container on any
 * branch. After every check the list box and the DN-to-domain map are rebuilt from the tree, and
 * OK copies the list into SelectedDNs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;
using Application = System.Windows.Forms.Application;

namespace TrueLastLogon.Dialogs
{
    public partial class OUBrowserDialog : XtraForm
    {
        public string DomainName
        {
            get { return _domainName; }
            set
            {
                // Compares trimmed, lower-cased values, so changing "Admin" to " admin" does not
                // force a refetch, while changing it to "other" does.
                if ((value == null ? null : value.Trim().ToLower())
                    != (DomainName == null ? null : DomainName.Trim().ToLower()))
                {
                    _mustRefresh = true;
                }
                _domainName = value;
            }
        }
        public List<string> DomainNames
        {
            get { return _domainNames; }
            set
            {
                // Joins the names with commas before comparing, so ["a","b"] equals ["A","B"] but
                // not ["b","a"]: a change of order counts as a change.
                if ((value == null ? null : String.Join(",", value.ToArray()).Trim().ToLower())
                    != (DomainNames == null ? null : String.Join(",", DomainNames.ToArray()).Trim().ToLower()))
                {
                    _mustRefresh = true;
                }
                _domainNames = value;
            }
        }
        public string Username
        {
            get { return _username; }
            set
            {
                if ((value == null ? null : value.Trim().ToLower())
                    != (Username == null ? null : Username.Trim().ToLower()))
                {
                    _mustRefresh = true;
                }
                _username = value;
            }
        }
        public string Password
        {
            get { return _password; }
            set
            {
                // Compared exactly, so any difference, even in case or spaces, forces a refetch.
                if (value != Password)
                {
                    _mustRefresh = true;
                }
                _password = value;
            }
        }
        /// <summary>
        /// Set only by btnOK_Click, so it stays null if the dialog closes without OK.
        /// </summary>
        public List<string> SelectedDNs
        {
            get; set;
        }

        /// <summary>
        /// Maps each checked DN to the domain name of the root subtree it was found under; rebuilt
        /// by UpdateSelectedOUs.
        /// </summary>
        public Dictionary<string, string> HtOUsDomainMapping = new Dictionary<string, string>();

        private string _domainName;
        private string _username;
        private string _password;
        private List<string> _domainNames;
        /// <summary>
        /// Nodes whose real children have already been loaded, so expanding them again does not
        /// start another fetch.
        /// </summary>
        private readonly List<TreeListNode> _alreadyExpandedNodes;
        /// <summary>
        /// The node whose children the child worker is fetching; read when that worker completes.
        /// </summary>
        private TreeListNode _lastExpandedNode;
        /// <summary>
        /// Set by the connection property setters and cleared only after a root fetch succeeds, so
        /// a failed fetch is retried on the next Load.
        /// </summary>
        private bool _mustRefresh;

        public OUBrowserDialog()
        {
            InitializeComponent();
            _alreadyExpandedNodes = new List<TreeListNode>();
        }

        #region Form functions

        private void OUBrowserDialog_Load(object sender, EventArgs e)
        {
            if (_mustRefresh)
            {
                RetrieveOUs();
            }
        }
        /// <summary>
        /// Rebuilds the whole tree, because whether groups appear is decided when children are
        /// fetched.
        /// </summary>
        private void cbShowGroups_CheckedChanged(object sender, EventArgs e)
        {
            RetrieveOUs();
        }
        private void RetrieveOUs()
        {
            // Pumps messages until both workers are idle: RunWorkerAsync throws while a worker is
            // busy, and clearing the tree under a running child fetch would leave
            // _lastExpandedNode pointing at a removed node.
            while (bgWorkerRetrieveRootContainer.IsBusy || bgWorkerRetrieveChildContainers.IsBusy)
            {
                Application.DoEvents();
            }
            tvOUs.ClearNodes();
            lbSelectedOUs.Items.Clear();

            // Locks the form while roots load; the completion handler re-enables everything but
            // OK, which only a check can enable again.
            cbShowGroups.Enabled =
              tvOUs.Enabled =
              lblSelectedOUs.Enabled =
              btnOK.Enabled =
              btnCancel.Enabled = false;

            // Credentials are passed only with a non-blank username; otherwise both are null, even
            // if a password is set.
            string username = null;
            string password = null;
            if (Username != null && Username.Trim() != String.Empty)
            {
                username = Username.Trim();
                password = Password;
            }
            bgWorkerRetrieveRootContainer.RunWorkerAsync(new object[] { DomainNames, username, password });
        }

        private void bgWorkerRetrieveRootContainer_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            var domainNames = (List<string>) args[0];
            var username = (string) args[1];
            var password = (string) args[2];
            e.Result = ADUtilities.GetRootContainers(domainNames, username, password);
        }

        private void bgWorkerRetrieveRootContainer_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A failed root fetch is logged, shown and closes the dialog, leaving _mustRefresh
            // set.
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            else
            {
                // The tree was cleared in RetrieveOUs, so the list of expanded nodes is reset to
                // match.
                _alreadyExpandedNodes.Clear();
                var containers = (List<ADContainer>)e.Result;
                AddContainersToTree(containers, null);
                _mustRefresh = false;
            }
            cbShowGroups.Enabled = tvOUs.Enabled = lblSelectedOUs.Enabled = btnCancel.Enabled = true;
        }

        #endregion

        #region TreeList functions

        private void tvOUs_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Children are loaded once per node; collapsing and expanding again reuses them.
            if (_alreadyExpandedNodes.Contains(e.Node)) return;

            while (bgWorkerRetrieveChildContainers.IsBusy)
            {
                Application.DoEvents();
            }
            // Only one child fetch runs at a time, so this single field is enough to route the
            // result back to its node.
            _lastExpandedNode = e.Node;
            var parentContainer = (ADContainer)e.Node.Tag;
            bgWorkerRetrieveChildContainers.RunWorkerAsync(parentContainer);
        }

        private void bgWorkerRetrieveChildContainers_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var parentContainer = (ADContainer)e.Argument;
            // Uses the same rule as RetrieveOUs: no credentials unless the username is non-blank.
            // The checkbox decides whether groups come back.
            var hasUsername = Username != null && Username.Trim() != String.Empty;
            e.Result = ADUtilities.GetChildContainers(parentContainer.Path, hasUsername ? Username.Trim() : null, hasUsername ? Password : null, cbShowGroups.Checked);
        }

        private void bgWorkerRetrieveChildContainers_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Collapses the node and does not record it, so the next expand retries; the
                // placeholder child stays in place.
                _lastExpandedNode.Expanded = false;
            }
            else
            {
                var containers = (List<ADContainer>) e.Result;
                // Removes the placeholder before adding the real children.
                _lastExpandedNode.Nodes.Clear();
                foreach (ADContainer c in containers)
                {
                    AddContainerToTree(c, _lastExpandedNode);
                }
                _alreadyExpandedNodes.Add(_lastExpandedNode);
            }
        }

        /// <summary>
        /// Adds one container node under parentNode, or at the top level when it is null, with its
        /// icon and, unless it is a group, a placeholder child. AddContainersToTree builds nodes in
        /// the same way for a whole list.
        /// </summary>
        private void AddContainerToTree(ADContainer container, TreeListNode parentNode)
        {
            TreeListNode node = tvOUs.AppendNode(container, parentNode);
            node.SetValue(colName, container.Name);
            node.Tag = container;
            node.Expanded = false;

            // Icon indexes follow the image collection keys: 0 domain, 1 group, 2 container, 3
            // hourglass; any other type is shown as a container.
            switch (container.Type)
            {
                case ContainerType.Domain :
                    node.StateImageIndex = 0;
                    break;
                case ContainerType.Group :
                    node.StateImageIndex = 1;
                    break;
                case ContainerType.OrganizationalUnit :
                    node.StateImageIndex = 2;
                    break;
                default:
                    node.StateImageIndex = 2;
                    break;
            }
            // Groups get no placeholder and so never expand. The placeholder's Tag stays null,
            // which is how CanNodeBeChecked and UncheckAllChildContainers tell it from a real
            // node.
            if (container.Type != ContainerType.Group)
            {
                //Add phantom node
                var phantomNode = tvOUs.AppendNode(Resources.PleaseWait, node);
                phantomNode.SetValue(colName, Resources.PleaseWait);
                phantomNode.CheckState = CheckState.Indeterminate;
                phantomNode.StateImageIndex = 3;
            }
        }

        private void AddContainersToTree(IEnumerable<ADContainer> containers, TreeListNode parentNode)
        {
            foreach (ADContainer c in containers)
            {
                TreeListNode node = tvOUs.AppendNode(c, parentNode);
                node.SetValue(colName, c.Name);
                node.Tag = c;
                node.Expanded = false;

                switch (c.Type)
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
                if (c.Type != ContainerType.Group)
                {
                    //Add phantom node
                    var phantomNode = tvOUs.AppendNode(Resources.PleaseWait, node);
                    phantomNode.SetValue(colName, Resources.PleaseWait);
                    phantomNode.CheckState = CheckState.Indeterminate;
                    phantomNode.StateImageIndex = 3;
                }
            }
        }

        private void tvOUs_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Blocks only the change away from unchecked, so a checked node can always be
            // unchecked.
            if (e.PrevState == CheckState.Unchecked && !CanNodeBeChecked(e.Node))
            {
                e.CanCheck = false;
            }
        }

        private void tvOUs_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Checking a container clears every checked container below it; groups keep their
            // state.
            if (e.Node.Checked)
            {
                UncheckAllChildContainers(e.Node);
            }
            UpdateSelectedOUs();
            // OK is enabled only while at least one DN is selected.
            btnOK.Enabled = lbSelectedOUs.Items.Count != 0;
        }

        private static void UncheckAllChildContainers(TreeListNode node)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                // Recursion stops at groups and at placeholders.
                if (child.Tag != null && ((ADContainer)child.Tag).Type != ContainerType.Group)
                {
                    child.Checked = false;
                    UncheckAllChildContainers(child);
                }
            }
        }

        /// <summary>
        /// Pairs the i-th top-level node with the i-th entry of DomainNames, so it expects one root
        /// node per name, in the same order.
        /// </summary>
        private void UpdateSelectedOUs()
        {
            lbSelectedOUs.Items.Clear();
            HtOUsDomainMapping.Clear();
            int count = 0;
            foreach (string d in DomainNames)
            {
                UpdateSelectedOUs(tvOUs.Nodes[count++], d);
            }
        }
        /// <summary>
        /// Depth-first walk that lists the DN of each checked real node. A DN seen twice is listed
        /// twice but keeps its first domain in the map.
        /// </summary>
        private void UpdateSelectedOUs(TreeListNode node, string domain)
        {
            if (node.Checked && node.Tag != null)
            {
                var dn = ((ADContainer)node.Tag).DistinguishedName;
                lbSelectedOUs.Items.Add(dn);

                if (!HtOUsDomainMapping.ContainsKey(dn))
                {
                    HtOUsDomainMapping.Add(dn, domain);
                }
            }

            foreach (TreeListNode child in node.Nodes)
            {
                UpdateSelectedOUs(child, domain);
            }
        }

        /// <summary>
        /// Greys out the checkbox of any node that CanNodeBeChecked refuses, so the user sees it
        /// before clicking.
        /// </summary>
        private void tvOUs_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            if (!CanNodeBeChecked(e.Node))
            {
                e.ObjectArgs.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
            }
        }

        private void tvOUs_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!CanNodeBeChecked(e.Node))
            {
                e.Appearance.ForeColor = System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Placeholders can never be checked, and groups always can. Any other node can be checked
        /// only if no ancestor is checked: with OU A checked, its child OU B is refused, but a
        /// group under A is allowed.
        /// </summary>
        private static bool CanNodeBeChecked(TreeListNode node)
        {
            if (node.Tag == null)
            {
                return false;
            }
            if (((ADContainer) node.Tag).Type == ContainerType.Group)
            {
                return true;
            }
            return !IsAnyParentNodeChecked(node);
        }

        /// <summary>
        /// Walks up through ParentNode and returns true at the first checked ancestor; it returns
        /// false at a root node.
        /// </summary>
        private static bool IsAnyParentNodeChecked(TreeListNode node)
        {
            if (node == null || node.ParentNode == null)
            {
                return false;
            }
            if (node.ParentNode.Checked)
            {
                return true;
            }
            return IsAnyParentNodeChecked(node.ParentNode);
        }

        #endregion

        /// <summary>
        /// Copies the list box contents into a new list, in display order.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedDNs = new List<string>();
            foreach (string dn in lbSelectedOUs.Items)
            {
                SelectedDNs.Add(dn);
            }
        }

        private void OUBrowserDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Waits for both workers to finish before closing, so no completion handler runs
            // against a closed form.
            while (bgWorkerRetrieveRootContainer.IsBusy || bgWorkerRetrieveChildContainers.IsBusy)
            {
                Application.DoEvents();
            }

            // Saves settings, including the show-groups choice that is bound to the checkbox.
            Settings.Default.Save();
        }
    }
}
