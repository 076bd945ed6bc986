/*
 * Manages an ordered list of children of one type T and turns add, remove, copy, move and rename
 * requests into changes to Children. Requests come by index and action through UpdateListBackNode,
 * or through the overload that takes the name from extInfo. Each request is routed to a member
 * that edits Children, keeps the section-name dictionary in step on moves and then publishes
 * SubNodeChangedHandler.
 */
using System;
using LANNOLOR.Amelia.Navigator.Exceptions;
using LANNOLOR.Amelia.Navigator.Interface;
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ListBackNodeBase<T> : SetupDBBackNodeBase, IListBackNode
        where T : class, IBackNode
	{
        public ListBackNodeBase(IBackNode parentNode) : base(parentNode) { }

        public override void AddSubNode(IBackNode subNode)
        {
            // The type check runs before base.AddSubNode, so a node that is not a T throws
            // SubNodeTypeException without being added or announced.
            var t = subNode as T;
            if (t == null)
            {
                throw new SubNodeTypeException("node type is error");
            }
            base.AddSubNode(subNode);

            OnSubNodeChanged(t, ListNodeChangedAction.Add);
        }

        public override void RemoveSubNode(IBackNode subNode)
        {
            // Unlike adding, removal makes no type check, and the event fires only after the base
            // removal.
            base.RemoveSubNode(subNode);
            OnSubNodeChanged(subNode, ListNodeChangedAction.Remove);
        }

        public void MoveDownNode(IBackNode subNode, int index)
        {
            // Only indexes 0 to Count-2 can move down. The hard casts below throw
            // InvalidCastException for a child that is not an ISetupBackNode.
            if (index >= 0 && index < Children.Count - 1)
            {
                //check Dictionary
                var dictionarySectionNameNode = GetNodeIdDictionary();
                string subKey = ((ISetupBackNode)subNode).NodeSectionName;
                string nextKey = ((ISetupBackNode)Children[index + 1]).NodeSectionName;
                var nextNode = Children[index + 1] as ISetupBackNode;

                // If either section name is missing from the dictionary, nothing moves and no
                // event is raised.
                if (dictionarySectionNameNode.ContainsKey(subKey) && dictionarySectionNameNode.ContainsKey(nextKey))
                {
                    // When subNode is Children[index], as UpdateListBackNode passes it, this swaps
                    // the pair: with children A, B, C and index 0, the order becomes B, A, C.
                    Children.RemoveAt(index);
                    Children.Insert(index + 1, subNode);

                    // The two section-name keys then exchange their node entries.
                    dictionarySectionNameNode[subKey] = nextNode;
                    dictionarySectionNameNode[nextKey] = subNode as ISetupBackNode;
                    OnSubNodeChanged(subNode, ListNodeChangedAction.MoveDown);
                }
            }
        }

        public void MoveUpNode(IBackNode subNode, int index)
        {
            // Only the lower bound is checked here; UpdateListBackNode also checks index < Count
            // before calling.
            if (index > 0)
            {
                //check Dictionary
                var dictionarySectionNameNode = GetNodeIdDictionary();
                string subKey = ((ISetupBackNode)subNode).NodeSectionName;
                var preNode = Children[index - 1];
                string preKey = ((ISetupBackNode)preNode).NodeSectionName;
                if (dictionarySectionNameNode.ContainsKey(subKey) && dictionarySectionNameNode.ContainsKey(preKey))
                {
                    // With children A, B, C and index 2, the order becomes A, C, B; the two
                    // dictionary keys then swap their entries as in MoveDownNode.
                    Children.RemoveAt(index);
                    Children.Insert(index - 1, subNode);
                    dictionarySectionNameNode[subKey] = preNode as ISetupBackNode;
                    dictionarySectionNameNode[preKey] = subNode as ISetupBackNode;

                    OnSubNodeChanged(subNode, ListNodeChangedAction.MoveUp);
                }
            }
        }

        public void RenameSubNode(IBackNode subNode, string newName)
        {
            subNode.TreeNodeTitle = newName;
            OnSubNodeChanged(subNode, ListNodeChangedAction.Rename);
        }

        public void UpdateListBackNode(string subNodeItemName, int index, ListNodeChangedAction action)
        {
            switch (action)
            {
                case ListNodeChangedAction.Add:
                {
                    // Activator passes this as the single constructor argument, so T needs a
                    // public constructor taking the parent node. The new node gets subNodeItemName
                    // as its title and is added through AddSubNode.
                    T addNode = System.Activator.CreateInstance(typeof(T), this) as T;
                    if (addNode != null)
                    {
                        addNode.TreeNodeTitle = subNodeItemName;
                        AddSubNode(addNode);
                    }

                    break;
                }
                case ListNodeChangedAction.Remove:
                {
                    if (index >= 0 && index < Children.Count)
                    {
                        // Out-of-range indexes are ignored, but the cast to T throws if the child
                        // at a valid index is of another type.
                        var removeNode = (T)Children[index];
                        RemoveSubNode(removeNode);
                    }
                    break;
                }
                case ListNodeChangedAction.Copy:
                {
                    // Copy builds a new, empty T exactly as Add does. Because it goes through
                    // AddSubNode, the event reports Add, not Copy.
                    T copyNode = System.Activator.CreateInstance(typeof(T), this) as T;
                    if (copyNode != null)
                    {
                        copyNode.TreeNodeTitle = subNodeItemName;
                        AddSubNode(copyNode);
                    }

                    break;
                }

                case ListNodeChangedAction.MoveUp:
                {
                    if (index > 0 && index < Children.Count)
                    {
                        var moveUpNode = (T)Children[index];
                        MoveUpNode(moveUpNode, index);
                    }

                    break;
                }

                case ListNodeChangedAction.MoveDown:
                {
                    if (index >= 0 && index < Children.Count - 1)
                    {
                        var moveDownNode = (T)Children[index];
                        MoveDownNode(moveDownNode, index);
                    }

                    break;
                }

                case ListNodeChangedAction.Rename:
                {
                    if (index >= 0 && index < Children.Count)
                    {
                        var renameNode = (T)Children[index];
                        RenameSubNode(renameNode, subNodeItemName);
                    }

                    break;
                }
            }
        }



        /// <summary>
        /// Published with global scope on the event broker, so subscribers to this topic across the
        /// application receive each change.
        /// </summary>
        [EventPublication("topic://SystemCommonModule/TreeNodeSubNodeChangedEvent", PublicationScope.Global)]
        public event EventHandler<SubNodeChangedEventArgs> SubNodeChangedHandler;

        protected virtual void OnSubNodeChanged(IBackNode changedSubNode, ListNodeChangedAction type)
        {
            // With no subscriber, the change still applies but is not announced. Each event
            // carries a list holding only the one changed node.
            if (SubNodeChangedHandler != null)
            {
                var e = new SubNodeChangedEventArgs(new List<IBackNode>{ changedSubNode }, type);
                SubNodeChangedHandler(this, e);
            }
        }

        public override List<string> RelativeDBTables
        {
            // A list node reports null, not an empty list, for its tables.
            get { return null; }
        }

        public event EventHandler<SubNodeChangingCancelEventArgs> SubNodeChangingHandler;

        public void UpdateListBackNode(int index, ListNodeChangedAction action, object[] extInfo)
        {
            // The name is extInfo[0] when that item is a string. A null or empty extInfo, or a
            // non-string first item, passes null, which Add and Copy then set as the title.
            UpdateListBackNode(extInfo != null && extInfo.Length > 0 ? extInfo[0] as string : null, index, action);
        }
    }
}
