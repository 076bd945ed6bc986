using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// Change made to the sub nodes of a list node. Each alias names the same change.
    /// </summary>
    public enum ListNodeChangedAction
    {
        AddNode,
        RemoveNode,
        Copy,
        MoveUp,
        MoveDown,
        RefreshTitle,
        Add = AddNode,
        Remove = RemoveNode,
        Rename = RefreshTitle
    }

    /// <summary>
    /// A back node whose sub nodes are a list the user edits.
    /// </summary>
    public interface IListBackNode
    {
        void UpdateListBackNode(int index, ListNodeChangedAction action, object[] extInfo);
    }

    public class SubNodeChangedEventArgs : EventArgs
    {
        public SubNodeChangedEventArgs(List<IBackNode> changedSubNodes, ListNodeChangedAction action)
        {
            ChangedSubNodes = changedSubNodes;
            Action = action;
        }

        public List<IBackNode> ChangedSubNodes { get; private set; }

        public ListNodeChangedAction Action { get; private set; }
    }

    public class SubNodeChangingCancelEventArgs : CancelEventArgs
    {
    }
}
