/*
 * Shows the visible part of a setup back-node hierarchy as an owner-drawn WinForms tree, with each
 * TreeNode's Tag holding its ISetupBackNode. SetRootNode stores the root, and Setup then brings
 * the tree into line with it: it removes tree nodes whose back nodes are no longer visible
 * children, inserts missing ones at their visible position, and refreshes every node's title,
 * font, check state and icon. Icons come from a shared ImageList whose first three slots are fixed
 * status images, followed by cached bitmaps supplied by the back nodes. Selecting a node marks its
 * back node as touched and refreshes the whole tree. Two flags, _isInternal and _isNodeUpdating,
 * switch off parts of that selection handling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.Navigator.Properties;

namespace LANNOLOR.Amelia.Navigator.UserControls
{
    public class BackNodeTreeView : TreeView
    {
	    /// <summary>
	    /// Root of the shown hierarchy; the root itself gets no tree node, and only its descendants
	    /// appear.
	    /// </summary>
	    private ISetupBackNode _rootNode = null;
        /// <summary>
        /// Slots 0, 1 and 2 are fixed in that order by the constructor: to do, OK and not OK.
        /// Bitmaps from back nodes are appended after them and keyed by the bitmap's hash code as a
        /// string.
        /// </summary>
        readonly ImageList _imageList = new ImageList();
        private static readonly Font _regularNodeFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
        /// <summary>
        /// While true, OnAfterSelect returns at once, so neither the AfterSelect event nor the
        /// touched marking happens. RefreshCurrentNode saves this value and puts it back.
        /// </summary>
        private bool _isInternal = false;
        /// <summary>
        /// Set only while MoveUp and MoveDown reinsert a node, so any selection change they cause
        /// does not mark a back node touched or trigger a full refresh.
        /// </summary>
        private bool _isNodeUpdating = false;
        private IContainer components;


        public BackNodeTreeView()
        {
            InitializeComponent();
            Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            HideSelection = false;
            // Text drawing is done in OnDrawNode; the control still draws lines, icons and expand
            // buttons itself.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            // The order of these three Add calls fixes the image indexes 0, 1 and 2 used in
            // CreateTreeNodeFromBackNode and _RefreshTreeNodeIcon.
            _imageList.Images.Add(Resources.todo_sig);
            _imageList.Images.Add(Resources.OKSign);
            _imageList.Images.Add(Resources.notOKSign);
            ImageList = _imageList;
        }
        public BackNodeTreeView(IContainer container)
            : this()
        {
            container.Add(this);
            InitializeComponent();
        }

        public void SetRootNode(ISetupBackNode rootNode)
        {
            _rootNode = rootNode;
        }

        /// <summary>
        /// Builds the tree depth-first. A child that is not an ISetupBackNode, or is not Visible,
        /// is skipped together with all of its descendants.
        /// </summary>
        public void BuildTreeNodes(ISetupBackNode backNodeFrom, TreeNodeCollection nodes)
        {
            for (int i = 0; i < backNodeFrom.GetSubNodeCount(); i++)
            {

                ISetupBackNode child = backNodeFrom.GetSubNode(i) as ISetupBackNode;

                if (child != null && child.Visible)
                {
                    TreeNode node = CreateTreeNodeFromBackNode(child);
                    nodes.Add(node);
                    BuildTreeNodes(child, node.Nodes);
                }
            }
        }

        /// <summary>
        /// Picks the icon in this order: invalid nodes get slot 2; valid nodes with their own
        /// bitmap get that bitmap's slot; other valid nodes get slot 0 if never touched, or slot 1
        /// once touched.
        /// </summary>
        private TreeNode CreateTreeNodeFromBackNode(ISetupBackNode backNode)
        {
            TreeNode node = new TreeNode(backNode.TreeNodeTitle);
            if (!backNode.Bold)
            {
                // Non-bold nodes use a shared static regular font; nodes left with a null NodeFont
                // take the tree's Font.
                node.NodeFont = _regularNodeFont;
            }
            if (backNode.IsValid)
            {
                Bitmap image = backNode.GetBitmap();
                if (image != null)
                {
                    // The key is the Bitmap's hash code, so the same Bitmap instance is added only
                    // once. Example: the first new bitmap lands in slot 3, after the three status
                    // images, and Count - 1 gives 3.
                    if (!_imageList.Images.ContainsKey(image.GetHashCode().ToString()))
                    {
                        _imageList.Images.Add(image.GetHashCode().ToString(), image);
                        node.ImageIndex = _imageList.Images.Count - 1;
                        node.SelectedImageIndex = _imageList.Images.Count - 1;
                    }
                    else
                    {
                        int index = _imageList.Images.IndexOfKey(image.GetHashCode().ToString());
                        node.ImageIndex = index;
                        node.SelectedImageIndex = index;
                    }

                }
                else
                {
                    if (!backNode.Touched)
                    {
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                    else
                    {
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                    }
                }
            }
            else
            {
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
            
            // The Tag link is what every later lookup in this class matches on, by reference.
            node.Tag = backNode;
            return node;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate wrap the rebuild so the control repaints once at the end.
        /// </summary>
        public void Setup()
        {
            BeginUpdate();
            if(_rootNode != null)
            {
                AddRemoveTreeNodeIfNecessary(_rootNode, Nodes);
                UpdateNodeRecursive(Nodes);
                if (Nodes.Count <= 0)
                {
                    // With a root but no visible children, a selection event for a fresh TreeNode
                    // with a null Tag tells AfterSelect listeners that nothing is selected; the
                    // null Tag means nothing gets touched.
                    OnAfterSelect(new TreeViewEventArgs(new TreeNode()));
                }
            }
            else
            {
                // Without a root, every tree node is removed, working from the end so the indexes
                // still ahead stay valid.
                for(int i = Nodes.Count - 1; i >= 0; i--)
                {
                    Nodes.RemoveAt(i);
                }
            }
            EndUpdate();
        }

        /// <summary>
        /// Compares one level of tree nodes with backNode's children and then recurses into matched
        /// children. Removal runs first, so the insert positions counted later refer only to nodes
        /// that should stay.
        /// </summary>
        private void AddRemoveTreeNodeIfNecessary(ISetupBackNode backNode, TreeNodeCollection nodes)
        {
            // first find if need to remove any tree nodes
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                TreeNode node = nodes[i];

                    ISetupBackNode backNodeInTree = node.Tag as ISetupBackNode;
                    bool find = false;
                    for (int j = 0; j < backNode.GetSubNodeCount(); j++)
                    {
                        // A tree node stays only if its Tag is one of backNode's current children,
                        // by reference, and that child is still Visible.
                        if (backNodeInTree != null
                            && backNodeInTree == backNode.GetSubNode(j) && backNodeInTree.Visible)
                        {
                            find = true;
                            break;
                        }
                    }
                    if (!find)
                    {
                        nodes.Remove(node);
                    }

            }
            // then find if need to add any backnode as tree node
            for (int j = 0; j < backNode.GetSubNodeCount(); j++)
            {
                ISetupBackNode child = backNode.GetSubNode(j) as ISetupBackNode;
                if (child != null)
                {
                    // Matching is by reference to the Tag. When backNode itself is not Visible,
                    // this predicate matches nothing, so each visible child goes down the add
                    // branch.
                    TreeNode existingTreeNode = nodes.Cast<TreeNode>().FirstOrDefault(
                        n => (backNode.Visible && n.Tag == child));

                    if (existingTreeNode == null) // add it
                    {
                        if (child.Visible)
                        {
                            TreeNode newNode = CreateTreeNodeFromBackNode(child);
                            // The insert position is the number of visible children before j.
                            // Example: children A (visible), B (hidden), C (visible); adding C at
                            // j = 2 counts only A, so it is inserted at index 1.
                            int index = 0;
                            for (int i = 0; i < j; i++)
                            {
                                ISetupBackNode tmpNode = backNode.GetSubNode(i) as ISetupBackNode;
                                if (tmpNode != null && tmpNode.Visible)
                                {
                                    index++;
                                }
                            }
                            nodes.Insert(index, newNode);
                            BuildTreeNodes(child, newNode.Nodes);
                        }
                    }
                    else
                    {
                        AddRemoveTreeNodeIfNecessary(child, existingTreeNode.Nodes);
                    }
                }
            }
        }

        /// <summary>
        /// Adds or removes the tree node for one back node after its Visible flag changed, without
        /// rebuilding the tree. It does nothing when the tree is empty or the node has no parent.
        /// </summary>
        public void UpdateNodeVisibility(IBackNode setupbackNode)
        {
            if (Nodes.Count == 0)
            {
                return;
            }

            ISetupBackNode visibilityBackNode = setupbackNode as ISetupBackNode;
            if (visibilityBackNode != null && visibilityBackNode.ParentNode != null)
            {
                TreeNodeCollection parentNodes = null;
                // Direct children of the root have no parent tree node, so they are inserted into
                // or removed from the top-level collection.
                if (visibilityBackNode.ParentNode == _rootNode)
                {
                    parentNodes = Nodes;
                }

                TreeNode parentTreeNode = FindTreeNodeByData(Nodes, visibilityBackNode.ParentNode);
                if (parentTreeNode != null || parentNodes != null)
                {
                    // The position comes from the back node's FindMyIndex(false); -1 makes this a
                    // no-op.
                    int index = visibilityBackNode.FindMyIndex(false);
                    if (index != -1)
                    {
                        if (parentTreeNode != null)
                        {
                            parentNodes = parentTreeNode.Nodes;
                        }
                        if (visibilityBackNode.Visible)
                        {
                            var treeNode = CreateTreeNodeFromBackNode(visibilityBackNode);
                            parentNodes.Insert(index, treeNode);
                        }
                        else
                        {
                            // Removes by position rather than by reference, so index must point at
                            // this node's tree node in parentNodes.
                            parentNodes.RemoveAt(index);
                            // Clearing Touched means that when the node becomes visible again it
                            // is created with the to-do icon, provided it is valid and has no
                            // bitmap.
                            visibilityBackNode.Touched = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Syncs one tree node with its back node: title, bold or regular font, Checked set to the
        /// opposite of IsValid, and icon. Nodes whose Tag is not an ISetupBackNode are left alone.
        /// </summary>
        public void UpdateNode(TreeNode node)
        {
            ISetupBackNode backNode = node.Tag as ISetupBackNode;
            if (backNode != null)
            {
                if(node.Text != backNode.TreeNodeTitle)
                {
                    node.Text = backNode.TreeNodeTitle;
                }
                if (backNode.Bold)
                {
                    // A new bold Font is created only when the style actually has to change, so
                    // repeated refreshes do not replace the font each time.
                    if (node.NodeFont == null || node.NodeFont.Style != FontStyle.Bold)
                    {
                        node.NodeFont = new Font(Font, FontStyle.Bold);
                        node.Text = node.Text;
                        // node.TreeView is dereferenced here, so this path requires the node to
                        // already be in a tree.
                        node.TreeView.BackColor = Color.Empty;
                    }
                }
                else if (node.NodeFont != null && node.NodeFont.Style == FontStyle.Bold)
                {
                    node.NodeFont = new Font(Font, FontStyle.Regular);
                }
                node.Checked = !backNode.IsValid;

                _RefreshTreeNodeIcon(node);
            }
        }

        /// <summary>
        /// Unlike CreateTreeNodeFromBackNode, a back node's bitmap wins here even when the node is
        /// invalid. The status slots 0 to 2 are used only when GetBitmap returns null.
        /// </summary>
        private void _RefreshTreeNodeIcon(TreeNode node)
        {
            ISetupBackNode backNode = node.Tag as ISetupBackNode;
            if (backNode != null)
            {
                Bitmap image = backNode.GetBitmap();
                if (image != null)
                {
                    if (!_imageList.Images.ContainsKey(image.GetHashCode().ToString()))
                    {
                        _imageList.Images.Add(image.GetHashCode().ToString(), image);
                        node.ImageIndex = _imageList.Images.Count - 1;
                        node.SelectedImageIndex = _imageList.Images.Count - 1;
                    }
                    else
                    {
                        Int32 index = _imageList.Images.IndexOfKey(image.GetHashCode().ToString());
                        node.ImageIndex = index;
                        node.SelectedImageIndex = index;
                    }
                }
                else
                {
                    if (backNode.IsValid)
                    {
                        if (!backNode.Touched)
                        {
                            // Indexes are assigned only when they differ, so an unchanged node is
                            // not given the same value again.
                            if (node.ImageIndex != 0)
                            {
                                node.ImageIndex = 0;
                                node.SelectedImageIndex = 0;
                            }
                        }
                        else
                        {
                            if (node.ImageIndex != 1)
                            {
                                node.ImageIndex = 1;
                                node.SelectedImageIndex = 1;
                            }
                        }
                    }
                    else
                    {
                        if (node.ImageIndex != 2)
                        {
                            node.ImageIndex = 2;
                            node.SelectedImageIndex = 2;
                        }
                    }
              }
            }
        }

        /// <summary>
        /// Refreshes every node depth-first, parents before their children.
        /// </summary>
        private void UpdateNodeRecursive(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                UpdateNode(node);
                UpdateNodeRecursive(node.Nodes);
            }
        }

        public void SelectFirstNode()
        {
            if (Nodes.Count > 0)
            {
                SelectedNode = Nodes[0];
            }
        }

        /// <summary>
        /// Setting SelectedNode to null and then back re-selects the same node, which makes
        /// OnAfterSelect run again for it. When nothing is selected, the first top-level node is
        /// selected instead, if there is one.
        /// </summary>
        public void RefreshCurrentNode()
        {
            bool tempInternal = _isInternal;
            var selNode = SelectedNode;
            if (selNode != null)
            {
                SelectedNode = null;
                SelectedNode = selNode;
            }
            else
                this.SelectFirstNode();
            _isInternal = tempInternal;
        }

        [Bindable(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBackNode SelectedBackNode
        {
            get
            {
                if (SelectedNode == null)
                {
                    return null;
                }
                else
                {
                    return SelectedNode.Tag as IBackNode;
                }
            }
            // Selects the first tree node, depth-first, whose Tag is the given node by reference;
            // if none matches, the selection does not change.
            set
            {
                SelectNodeRecursively(value, Nodes);
            }
        }

        private bool SelectNodeRecursively(IBackNode backNode, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                var data = node.Tag as IBackNode;
                if (data == backNode)
                {
                    SelectedNode = node;
                    return true;
                }
                else
                {
                    if (SelectNodeRecursively(backNode, node.Nodes))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Selection of a node with an ISetupBackNode Tag marks it Touched and refreshes the whole
        /// tree, so its icon can move from to do to OK.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if(_isInternal)
            {
                return;
            }
            // base.OnAfterSelect is reached only when _isInternal is false, so subscribers to
            // AfterSelect are not notified while it is set.
            base.OnAfterSelect(e);
            ISetupBackNode backNode = e.Node.Tag as ISetupBackNode;
            if(backNode != null)
            {
                if (!_isNodeUpdating)
                {
                    backNode.Touched = true;
                    UpdateNodeRecursive(Nodes);
                }
            }
        }

        public void UpdateTreeNodeAfterDataChanged(ISetupBackNode backNode)
        {
            var foundNode = FindTreeNodeByData(Nodes, backNode);
            if (foundNode != null)
            {
                UpdateNode(foundNode);
            }
        }

        /// <summary>
        /// Depth-first search by reference equality on Tag; it returns the first match, or null.
        /// </summary>
        private TreeNode FindTreeNodeByData(TreeNodeCollection treeNodes, IBackNode backNode)
        {
            TreeNode foundTreeNode = null;
            foreach (TreeNode node in treeNodes)
            {
                if (node.Tag == backNode)
                {
                    foundTreeNode = node;
                    break;
                }
                else
                {
                    foundTreeNode = FindTreeNodeByData(node.Nodes, backNode);
                    if (foundTreeNode != null)
                    {
                        break;
                    }
                }
            }
            return foundTreeNode;
        }

        public TreeNode FindTreeNodeByData(IBackNode backNode)
        {
            return FindTreeNodeByData(Nodes, backNode);
        }

        /// <summary>
        /// Applies one list change to the tree. Every case first finds the parent's tree node, so
        /// changes to direct children of the root, which has no tree node, find no parent and are
        /// ignored.
        /// </summary>
        public void UpdateTreeNodeSubNode(ISetupBackNode changedSubNode, ListNodeChangedAction type)
        {
            switch (type)
            {
                case ListNodeChangedAction.AddNode:
                    if (changedSubNode.ParentNode != null)
                    {
                        var parentNode = FindTreeNodeByData(Nodes, changedSubNode.ParentNode);
                        if (parentNode != null)
                        {
                            // The new node is appended as the last child, whatever the back node's
                            // position in its list, and the parent is expanded so it can be seen.
                            TreeNode node = CreateTreeNodeFromBackNode(changedSubNode);
                            node.Text = changedSubNode.TreeNodeTitle;
                            parentNode.Nodes.Add(node);
                            parentNode.Expand();
                        }
                    }
                    break;
                case ListNodeChangedAction.RemoveNode:
                    if (changedSubNode.ParentNode != null)
                    {
                        var parentNode = FindTreeNodeByData(Nodes, changedSubNode.ParentNode);
                        if (parentNode != null)
                        {
                            var node = FindTreeNodeByData(parentNode.Nodes, changedSubNode);
                            if (node != null)
                            {
                                parentNode.Nodes.Remove(node);
                            }
                        }
                    }
                    break;
                case ListNodeChangedAction.MoveUp:
                    if (changedSubNode.ParentNode != null)
                    {
                        var parentNode = FindTreeNodeByData(Nodes, changedSubNode.ParentNode);
                        if (parentNode != null)
                        {
                            var node = FindTreeNodeByData(parentNode.Nodes, changedSubNode);
                            if (node != null)
                            {
                                int index = parentNode.Nodes.IndexOf(node);
                                // The first child cannot move up. Example: a node at index 2 is
                                // removed and reinserted at index 1.
                                if (index > 0)
                                {
                                    var select = SelectedNode == node;
                                    // The flag is cleared before the node is selected again, so
                                    // that final selection does mark the node touched.
                                    _isNodeUpdating = true;
                                    parentNode.Nodes.Remove(node);
                                    parentNode.Nodes.Insert(index - 1, node);
                                    _isNodeUpdating = false;
                                    if (select)
                                    {
                                        SelectedNode = node;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ListNodeChangedAction.MoveDown:
                    if (changedSubNode.ParentNode != null)
                    {
                        var parentNode = FindTreeNodeByData(Nodes, changedSubNode.ParentNode);
                        if (parentNode != null)
                        {
                            var node = FindTreeNodeByData(parentNode.Nodes, changedSubNode);
                            if (node != null)
                            {
                                int index = parentNode.Nodes.IndexOf(node);
                                // The last child cannot move down. Example: with three children, a
                                // node at index 1 is removed, which leaves two, and is inserted at
                                // index 2, so it becomes last.
                                if (index >= 0 && index < parentNode.Nodes.Count - 1)
                                {
                                    var select = SelectedNode == node;
                                    _isNodeUpdating = true;
                                    parentNode.Nodes.Remove(node);
                                    parentNode.Nodes.Insert(index + 1, node);
                                    _isNodeUpdating = false;
                                    if (select)
                                    {
                                        SelectedNode = node;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ListNodeChangedAction.RefreshTitle:
                    if (changedSubNode.ParentNode != null)
                    {
                        var parentNode = FindTreeNodeByData(Nodes, changedSubNode.ParentNode);
                        if (parentNode != null)
                        {
                            var node = FindTreeNodeByData(parentNode.Nodes, changedSubNode);
                            if (node != null)
                            {
                                // Only the text is refreshed; font and icon are left as they are.
                                if (node.Text != changedSubNode.TreeNodeTitle)
                                {
                                    node.Text = changedSubNode.TreeNodeTitle;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        protected override void OnDrawNode (DrawTreeNodeEventArgs e)
        {
            // A node without its own font or colour is drawn with the tree's font and fore colour.
            var font = e.Node.NodeFont ?? e.Node.TreeView.Font;
            var foreColor = e.Node.ForeColor;
            if (foreColor == Color.Empty)
            {
                foreColor = e.Node.TreeView.ForeColor;
            }
            // The selected node gets a dark blue fill, a focus rectangle and highlight-coloured
            // text; other nodes get the window background. Text in both cases is centred in
            // e.Bounds.
            if(e.Node == e.Node.TreeView.SelectedNode)
            {
                foreColor = SystemColors.HighlightText;
                var backColor = Color.Red;
                var backBrush = Brushes.DarkBlue;
                e.Graphics.FillRectangle(backBrush, e.Bounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, foreColor, backColor);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, font, e.Bounds, foreColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, font, e.Bounds, foreColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

        }

        /// <summary>
        /// Disposes the component container created by InitializeComponent, then the control
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
