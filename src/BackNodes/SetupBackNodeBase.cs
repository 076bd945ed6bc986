/*
 * Defines the shared base for setup navigator tree nodes: it keeps the child list, registers each
 * setup child's section name in a dictionary obtained from the root node, and caches a validity
 * flag and a visibility flag per node. UpdataBackNode is the entry point after a project change:
 * it optionally sends an all-data notification, refreshes visibility on the nodes a subclass
 * names, then revalidates. Validation works on the branch under the ancestor just below the root,
 * writing IsValid on every node it visits. Visibility combines a node's own rule with its parent's
 * flag and cascades to children only when it changes. Both changes publish global events carrying
 * the node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.SharedComponents.BackNode;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Utility;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Branch or Leaf setup backnode.
    /// </summary>
    public class SetupBackNodeBase : BackNodeBase, ISetupBackNode
    {
        /// <summary>
        /// Alert the navigator entry if the node validation changed.
        /// </summary>
        [EventPublication("topic://SystemCommonModule/TreeNodeUpdateEvent", PublicationScope.Global)]
        public event EventHandler<DataEventArgs<IBackNode>> TreeNodeValidationChangedEventHandler;

        /// <summary>
        /// ShowProblemSelector visible changed call back event publish
        /// </summary>
        [EventPublication("topic://SystemCommonModule/TreeNodeVisibleEvent", PublicationScope.Global)]
        public event EventHandler<DataEventArgs<IBackNode>> TreeNodeVisibleChangedEventHandler;

        
        protected List<string> ErrorMessages = new List<string>();
        protected List<string> ErrorExtendMessages = new List<string>();
        /// <summary>
        /// While true, OnPropertyChangedHandler drops notifications instead of passing them to
        /// OnPropertyChanged.
        /// </summary>
        private bool _disablePropertyChangedEvent = false;
        /// <summary>
        /// Cached visibility, starting true; only CheckNodeVisibility changes it.
        /// </summary>
        private bool _visible = true;
        private Microsoft.Practices.CompositeUI.WorkItem _workItem;
        /// <summary>
        /// Cached validation result, starting true. SetValidResult writes it silently, while the
        /// IsValid setter also rechecks the branch and publishes the validation event.
        /// </summary>
        private bool _valid = true;

        public SetupBackNodeBase(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public virtual Bitmap GetIcon()
        {
            // The base type supplies no icon.
            return null;
        }

        /// <summary>
        /// WorkItem to be used for ServiceHoster.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        /// <summary>
        /// The property changed event handler for all BackNode
        /// </summary>
        public virtual event EventHandler<BackNodeDataChangedEventArg> PropertyChanged;

        #region ISetupBackNode Members

        /// <summary>
        ///  View to be activated based on derived node type.
        /// </summary>
        public virtual string ActivateViewName
        {
            // The base type names no view; derived types override this.
            get { return string.Empty; }
        }

        /// <summary>
        /// Tree Node Click event name.
        /// </summary>
        public virtual string TreeNodeClickEventName 
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Set to true by _CheckNodeValidation. _CheckNodeAndSubNode descends into a child only if
        /// it is invalid or touched, and nothing here clears the flag.
        /// </summary>
        public bool Touched
        {
            get;
            set;
        }

        public bool Bold
        {
            get;
            set;
        }

        /// <summary>
        /// Set result.
        /// </summary>
        /// <param name="bValid"></param>
        protected void SetValidResult(bool bValid)
        {
            // Unlike the IsValid setter, this runs no branch recheck and raises no event.
            _valid = bValid;
        }

        /// <summary>
        /// This property just cache the node validation when checking the problem.
        /// </summary>
        public bool IsValid
        {
            get { return _valid; }
            set 
            {
                // _CheckNodeAndSubNode assigns IsValid on every node it visits, so this guard
                // keeps those assignments from starting further rechecks unless the value actually
                // flips.
                if (value != _valid)
                {
                    // Stored before the recheck so that, below the top level, the recheck reads
                    // the new cached value for this node.
                    _valid = value;

                    var rootNode = _GetRootSubNode();

                    _CheckNodeAndSubNode(rootNode);

                    // Published only after the branch recheck, so subscribers see the updated
                    // flags.
                    if (TreeNodeValidationChangedEventHandler != null)
                    {
                        var arg = new DataEventArgs<IBackNode>(this);

                        TreeNodeValidationChangedEventHandler(this, arg);
                    }
                }
            }
        }

        /// <summary>
        /// To get node's icon bitmap.
        /// </summary>
        /// <returns></returns>
        public Bitmap GetBitmap()
        {
            return null;
        }

        /// <summary>
        /// Node need to remove from tree.
        /// </summary>
        public bool Visible
        {
            // Read-only; it changes only through CheckNodeVisibility.
            get { return _visible; }
        }

        /// <summary>
        /// Setup backnode should implement this method which can update its backnode according to current changed project.
        /// </summary>
        public void UpdataBackNode(IProjectData uiData, bool updateAll)
        {
            //Scenario edit will be updata all the nodes for Mikeflood project.
            if (updateAll)
            {
                // Nothing runs between setting and clearing the flag, so the notification that
                // follows is still delivered.
                _disablePropertyChangedEvent = true;
            }

            // Development backnode update.
            if (updateAll)
            {
                _disablePropertyChangedEvent = false;

                // Goes through the suppression gate and reaches the OnPropertyChanged override
                // with a null value.
                OnPropertyChangedHandler("PfsNodeAllDataUpdate", null);
            }

            // Update my own ValidationChangedEvent.
            var relativeNodes = GetVisibilityRelativeNodes();

            // Visibility is refreshed before validation. Each non-null entry is cast to
            // SetupBackNodeBase, so subclasses must return only that type or null.
            foreach (var node in relativeNodes)
            {
                if (node != null)
                {
                    (node as SetupBackNodeBase).CheckNodeVisibility();
                }
            }

            // Marks this node touched and revalidates its branch if its own rule disagrees with
            // the cached result.
            _CheckNodeValidation();
        }

        #endregion

        /// <summary>
        /// This Addsub node method already process the dictionary.
        /// </summary>
        /// <param name="subNode"></param>
        public override void AddSubNode(IBackNode subNode)
        {
            // Every child is added to the list, but only ISetupBackNode children with a non-empty,
            // not-yet-registered section name enter the dictionary. For a duplicate name, the
            // first node registered keeps the entry.
            Children.Add(subNode);
           
            var iBackNode = subNode as ISetupBackNode;

            if (iBackNode != null)
            {
                Dictionary<string, ISetupBackNode> idKeyDic = GetNodeIdDictionary();

                string nodeId = iBackNode.NodeSectionName;

                if (!string.IsNullOrEmpty(nodeId) && !idKeyDic.ContainsKey(nodeId))
                {
                    idKeyDic.Add(nodeId, iBackNode);
                }
            }
        }

        /// <summary>
        /// This RemoveSubNode already process the dictionary.
        /// </summary>
        /// <param name="subNode"></param>
        public override void RemoveSubNode(IBackNode subNode)
        {
            // A null argument is ignored.
            if (subNode == null)
            {
                return;
            }

            Dictionary<string, ISetupBackNode> idKeyDic = GetNodeIdDictionary();

            // A node that is not a child here is ignored, and the dictionary is left untouched.
            int index = Children.IndexOf(subNode);

            if (index >= 0)
            {
                // Section names for the whole subtree are removed before the node is detached.
                _RemoveNodeIdFromDictionary(idKeyDic, subNode);

                Children.Remove(subNode);
            }
        }

        /// <summary>
        /// Remove all children.
        /// </summary>
        public void RemoveAllChildren()
        {
            // Each pass removes Children[0], which is always found, so the list shrinks until
            // empty.
            while (Children.Count > 0)
            {
                RemoveSubNode(Children[0]);
            }
        }

        /// <summary>
        /// Get my index.
        /// </summary>
        /// <param name="ignoreVisible">if true ignore the visible property.</param>
        /// <returns></returns>
        public int FindMyIndex(bool ignoreVisible=true)
        {
            // With ignoreVisible true, the result is the raw position among the siblings.
            // Otherwise it counts the visible siblings up to and including this node, minus one.
            // For example, siblings A visible, B hidden, then this node: A gives 0, B is skipped,
            // this node gives 1. The result is -1 without a parent or if this node is not found.
            int myIndex = -1;
            bool bFind = false;

            if (ParentNode != null)
            {
                for (int i = 0; i < ParentNode.GetSubNodeCount(); i++)
                {
                    ISetupBackNode setupBackNode = ParentNode.GetSubNode(i) as ISetupBackNode;
                    if (ignoreVisible)
                    {
                        if (setupBackNode != this)
                        {
                            continue;
                        }
                        else
                        {
                            myIndex = i;
                            bFind = true;
                            break;
                        }
                    }
                    else
                    {
                        if (setupBackNode == this)
                        {
                            bFind = true;
                        }
                        // This node is counted even when hidden, so a hidden node still gets the
                        // position it would occupy.
                        if (setupBackNode.Visible || bFind)
                        {
                            myIndex ++;
                            if (bFind)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return (bFind) ? myIndex : -1;
        }

        /// <summary>
        /// Testable method to find root backnode and the dictionary and return it copy correctly.
        /// DON'T call it in get mehtod.
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, ISetupBackNode> GetNodeIdDictionary()
        {
            // The dictionary always comes from the root node's implementation; the result is null
            // when the root is not an ISetupBackNode.
            if (RootBackNode is ISetupBackNode)
            {
                var rootSetupNode = RootBackNode as ISetupBackNode;

                return rootSetupNode.GetNodeIdDictionary();
            }

            return null;
        }

        /// <summary>
        /// Get RootBackNode
        /// </summary>
        public IBackNode RootBackNode
        {
            get 
            {
                // Climbs parent links; a node without a parent is its own root.
                IBackNode rootNode = this;

                while (rootNode.ParentNode != null)
                {
                    rootNode = rootNode.ParentNode;
                }

                return rootNode;
            }
        }

        /// <summary>
        /// Check node visibility.
        /// </summary>
        public void CheckNodeVisibility()
        {
            bool curVisible = CheckNodeVisibleRegular();

            // A missing parent, or one that is not a SetupBackNodeBase, counts as visible.
            var parentVisible = ((ParentNode as SetupBackNodeBase) != null ) ? (ParentNode as SetupBackNodeBase).Visible : true;

            // Visible only when both the node's own rule and its parent allow it.
            bool bCurVis = (curVisible == false) ? false : parentVisible;

            // Children are rechecked only when this flag flips, so an unchanged node stops the
            // cascade. Children are enumerated as SetupBackNodeBase, so any other child type fails
            // the cast.
            if (bCurVis != _visible)
            {
                _visible = bCurVis;

                if (TreeNodeVisibleChangedEventHandler != null)
                {
                    var arg = new DataEventArgs<IBackNode>(this);

                    TreeNodeVisibleChangedEventHandler(this, arg);
                }

                foreach (SetupBackNodeBase baseNode in Children)
                {
                    if (baseNode != null)
                    {
                        baseNode.CheckNodeVisibility();
                    }
                }
            }
        }

        #region Privates

        /// <summary>
        /// Every notification routed through here is dropped while _disablePropertyChangedEvent is
        /// set.
        /// </summary>
        protected void OnPropertyChangedHandler(string propertyName, object val)
        {
            if (_disablePropertyChangedEvent == false)
            {
                OnPropertyChanged(propertyName, val);
            }
        }

        /// <summary>
        /// Computes a node's validity as its own rule ANDed with the results for children that are
        /// invalid or touched, then stores it in IsValid and returns it. Below the top-level node,
        /// the node's previous cached IsValid is also ANDed in. Example: a top node whose rule
        /// passes, with a touched child whose rule fails, ends false along with that child. A
        /// non-SetupBackNodeBase argument throws ArgumentNullException.
        /// </summary>
        private bool _CheckNodeAndSubNode(IBackNode backNode)
        {
            var setupBackNode = backNode as SetupBackNodeBase;

            if (setupBackNode == null)
            {
                throw new System.ArgumentNullException("backNode");
            }

            bool nodeValid = setupBackNode.CheckNodeValidationRegular();

            if (setupBackNode.ParentNode != RootBackNode)
            {
                nodeValid = nodeValid && setupBackNode.IsValid;
            }

            if (setupBackNode.GetSubNodeCount() > 0)
            {
                for (int i = 0; i < setupBackNode.GetSubNodeCount(); i++)
                {
                    // Children are assumed to be SetupBackNodeBase; a null or other child would
                    // fail on the IsValid read.
                    var baseNode = setupBackNode.GetSubNode(i) as SetupBackNodeBase;

                    if (baseNode.IsValid == false || baseNode.Touched == true)
                    {
                        nodeValid &= _CheckNodeAndSubNode(baseNode);
                    }
                }
            }

            setupBackNode.IsValid = nodeValid;

            return nodeValid;
        }

        /// <summary>
        /// Check node and sub node from sub node loop back to root node.
        /// </summary>
        private void _CheckNodeValidation()
        {
            // Set first so that the branch recheck descends into this node.
            Touched = true;

            // The full branch recheck runs only when this node's own rule disagrees with its
            // cached result.
            if (CheckNodeValidationRegular() != _valid)
            {
                var rootNode = _GetRootSubNode();

                _CheckNodeAndSubNode(rootNode);
            }
        }

        /// <summary>
        /// Returns the ancestor directly under the root, or this node itself when it is the root or
        /// a child of the root.
        /// </summary>
        private IBackNode _GetRootSubNode()
        {
            IBackNode rootNode = this;

            while (rootNode.ParentNode != null && rootNode.ParentNode != RootBackNode)
            {
                rootNode = rootNode.ParentNode;
            }

            return rootNode;
        }

        /// <summary>
        /// Recurses only through ISetupBackNode nodes, so descendants of any other node type keep
        /// their entries.
        /// </summary>
        private void _RemoveNodeIdFromDictionary(Dictionary<String, ISetupBackNode> idKeyDic, IBackNode backNode)
        {
            if (backNode is ISetupBackNode)
            {
                string nodeId = (backNode as ISetupBackNode).NodeSectionName;

                if (idKeyDic.ContainsKey(nodeId))
                {
                    idKeyDic.Remove(nodeId);
                }

                for (int i = 0; i < backNode.GetSubNodeCount(); i++)
                {
                    var subBackNode = backNode.GetSubNode(i);
                    _RemoveNodeIdFromDictionary(idKeyDic, subBackNode);
                }
            }
        }
        #endregion

        #region virtual Members

        /// <summary>
        /// No-op hook; derived nodes react to notifications that pass the suppression gate.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName, object val)
        {

        }

        /// <summary>
        /// Default rule: the node is visible on its own account.
        /// </summary>
        protected virtual bool CheckNodeVisibleRegular()
        {
            return true;
        }

        /// <summary>
        /// Default rule: the node is valid on its own account.
        /// </summary>
        protected virtual bool CheckNodeValidationRegular()
        {
            return true;
        }

        /// <summary>
        /// Since the entity visibility is dependent on the scenario, when scenario is changed, all the entities visibility should be refreshed.
        /// </summary>
        /// <returns></returns>
        protected virtual List<IBackNode> GetVisibilityRelativeNodes()
        {
            // By default, no other nodes need a visibility refresh after an update.
            return new List<IBackNode>();
        }

        #endregion
    }
}
