// Stand-in for DevExpress.XtraTreeList: TreeList on TreeView (one shown column: the node's value for the first
// column), with check boxes, node data (Tag), lazy expansion through BeforeExpand, check events for the user's
// clicks, and the custom-draw hooks asked per node when the tree is refreshed (a cell's fore colour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
  public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; }
  public class TreeListOptionsSelection { public bool InvertSelection { get; set; } }

  public class TreeListOptionsView
  {
    internal Action Changed;
    private bool _showCheckBoxes;
    public bool ShowCheckBoxes { get => _showCheckBoxes; set { _showCheckBoxes = value; Changed?.Invoke(); } }
    /// <summary>
    /// Apart from ShowCheckBoxes, the options in this class are only stored and change nothing in
    /// the tree here. In DevExpress they hide or show column headers, lines, the indicator and the
    /// focus frame.
    /// </summary>
    public bool ShowColumns { get; set; } = true;
    public bool ShowFocusedFrame { get; set; } = true;
    public bool ShowHorzLines { get; set; } = true;
    public bool ShowIndicator { get; set; } = true;
    public bool ShowVertLines { get; set; } = true;
  }

  public class NodeEventArgs : EventArgs
  {
    public NodeEventArgs(TreeListNode node) { Node = node; }
    public TreeListNode Node { get; }
  }

  public delegate void NodeEventHandler(object sender, NodeEventArgs e);

  public class BeforeExpandEventArgs : NodeEventArgs
  {
    public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
    public bool CanExpand { get; set; } = true;
  }

  public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

  public class CheckNodeEventArgs : NodeEventArgs
  {
    public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; }
    public CheckState PrevState { get; }
    public CheckState State { get; set; }
    public bool CanCheck { get; set; } = true;
  }

  public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

  public class CustomDrawNodeCellEventArgs : NodeEventArgs
  {
    public CustomDrawNodeCellEventArgs(TreeListNode node) : base(node) { }
    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public bool Handled { get; set; }
  }

  public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

  public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
  {
    public CustomDrawNodeCheckBoxEventArgs(TreeListNode node) : base(node) { }
    public ObjectInfoArgs ObjectArgs { get; } = new ObjectInfoArgs();
    public bool Handled { get; set; }
  }

  public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

  public class TreeList : TreeView, ISupportInitialize
  {
    public TreeList()
    {
      HideSelection = false;
      OptionsView.Changed = () => CheckBoxes = OptionsView.ShowCheckBoxes;
    }

    public event BeforeExpandEventHandler BeforeExpand;
    public event CheckNodeEventHandler BeforeCheckNode;
    public event NodeEventHandler AfterCheckNode;
    public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
    public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;

    public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
    public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
    public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
    public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
    public new object StateImageList { get; set; }

    public new TreeListNodes Nodes => new TreeListNodes(base.Nodes);
    public TreeListNode FocusedNode { get => SelectedNode as TreeListNode; set => SelectedNode = value; }

    public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
    {
      var node = new TreeListNode { Data = nodeData };
      if (parentNode == null) base.Nodes.Add(node); else parentNode.Nodes.Add(node);
      RefreshLater();
      return node;
    }

    public void ClearNodes() { base.Nodes.Clear(); }

    /// <summary>Asks the custom-draw handlers for a node's look and applies its fore colour.</summary>
    private void RefreshNodeAppearance(TreeListNode node)
    {
      var cell = new CustomDrawNodeCellEventArgs(node);
      CustomDrawNodeCell?.Invoke(this, cell);
      // Only the cell's fore colour is kept. Handled and the check-box event's arguments are
      // ignored, and these events are raised when nodes are refreshed. In DevExpress they are
      // raised while each node is painted.
      node.ForeColor = cell.Appearance.ForeColor;
      CustomDrawNodeCheckBox?.Invoke(this, new CustomDrawNodeCheckBoxEventArgs(node));
    }

    private bool _refreshPosted;

    /// <summary>Refreshes the nodes' look once the caller has finished filling them in (Tag and values).</summary>
    private void RefreshLater()
    {
      if (!IsHandleCreated || _refreshPosted) return;
      _refreshPosted = true;
      BeginInvoke((MethodInvoker)(() => { _refreshPosted = false; RefreshAll(base.Nodes); }));
    }

    protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); RefreshAll(base.Nodes); }

    private void RefreshAll(TreeNodeCollection nodes)
    {
      foreach (TreeNode node in nodes)
      {
        var listNode = node as TreeListNode;
        if (listNode != null) RefreshNodeAppearance(listNode);
        RefreshAll(node.Nodes);
      }
    }

    protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
    {
      base.OnBeforeExpand(e);
      var node = e.Node as TreeListNode;
      if (node == null) return;
      var args = new BeforeExpandEventArgs(node);
      BeforeExpand?.Invoke(this, args);
      e.Cancel = !args.CanExpand;
    }

    protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
    {
      base.OnBeforeCheck(e);
      var node = e.Node as TreeListNode;
      if (node == null || e.Action == TreeViewAction.Unknown) return;
      var prev = node.Checked ? CheckState.Checked : CheckState.Unchecked;
      var args = new CheckNodeEventArgs(node, prev, node.Checked ? CheckState.Unchecked : CheckState.Checked);
      BeforeCheckNode?.Invoke(this, args);
      // Only CanCheck is read back. A handler that changes State has no effect here, unlike
      // DevExpress, where the State set in BeforeCheckNode is the state applied to the node.
      e.Cancel = !args.CanCheck;
    }

    protected override void OnAfterCheck(TreeViewEventArgs e)
    {
      base.OnAfterCheck(e);
      var node = e.Node as TreeListNode;
      if (node == null || e.Action == TreeViewAction.Unknown) return;
      AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
      BeginUpdate();
      RefreshAll(base.Nodes);
      EndUpdate();
    }

    protected override void OnAfterExpand(TreeViewEventArgs e)
    {
      base.OnAfterExpand(e);
      RefreshAll(e.Node.Nodes);
    }

    public void BeginInit() { }
    public void EndInit() { }
  }
}

namespace DevExpress.XtraTreeList.Columns
{
  public class TreeListColumn
  {
    public string FieldName { get; set; }
    public string Name { get; set; }
    public string Caption { get; set; }
    public bool Visible { get; set; } = true;
    public int VisibleIndex { get; set; }
    public int Width { get; set; }
  }

  public class TreeListColumnCollection : Collection<TreeListColumn>
  {
    public void AddRange(TreeListColumn[] columns) { foreach (var column in columns) Add(column); }
  }
}

namespace DevExpress.XtraTreeList.Nodes
{
  /// <summary>A tree node: the data it was appended with, its shown value and check state.</summary>
  public class TreeListNode : TreeNode
  {
    private CheckState _checkState;

    public object Data { get; internal set; }

    public new TreeListNodes Nodes => new TreeListNodes(base.Nodes);
    public TreeListNode ParentNode => Parent as TreeListNode;

    public new bool Checked { get => base.Checked; set { base.Checked = value; _checkState = value ? CheckState.Checked : CheckState.Unchecked; } }

    public CheckState CheckState
    {
      get => _checkState;
      // Indeterminate shows as an unchecked box here, because TreeView check boxes have only two
      // states. DevExpress draws such a node as indeterminate.
      set { _checkState = value; base.Checked = value == CheckState.Checked; }
    }

    public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }

    /// <summary>Sets a column's value; the tree shows the value of the node's (first) column.</summary>
    public void SetValue(object columnId, object value) { Text = Convert.ToString(value); }
  }

  public class TreeListNodes : IEnumerable
  {
    private readonly TreeNodeCollection _nodes;

    internal TreeListNodes(TreeNodeCollection nodes) { _nodes = nodes; }

    public int Count => _nodes.Count;
    public TreeListNode this[int index] => (TreeListNode)_nodes[index];

    internal void Add(TreeListNode node) { _nodes.Add(node); }
    public void Clear() { _nodes.Clear(); }

    public IEnumerator GetEnumerator() { return _nodes.GetEnumerator(); }
  }
}
