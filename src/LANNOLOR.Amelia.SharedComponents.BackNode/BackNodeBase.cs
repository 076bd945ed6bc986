using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.SharedComponents.BackNode
{
    /// <summary>
    /// A node of a project tree. Its parent is the one it is made with; adding it under another node does not change it.
    /// </summary>
    public class BackNodeBase : IBackNode
    {
        private readonly List<IBackNode> _children = new List<IBackNode>();

        public BackNodeBase(IBackNode parentNode)
        {
            ParentNode = parentNode;
            InitBackNodeData();
        }

        public IBackNode ParentNode { get; private set; }

        public virtual string NodeSectionName { get; set; }

        public virtual string TreeNodeTitle { get; set; }

        public string SectionName { get; set; }

        public IProjectData BackNodeProjectData { get; set; }

        protected List<IBackNode> Children
        {
            get { return _children; }
        }

        public int GetSubNodeCount()
        {
            return _children.Count;
        }

        public IBackNode GetSubNode(int index)
        {
            return _children[index];
        }

        public virtual void AddSubNode(IBackNode subNode)
        {
            _children.Add(subNode);
        }

        public virtual void RemoveSubNode(IBackNode subNode)
        {
            _children.Remove(subNode);
        }

        /// <summary>
        /// Makes the node's data; runs once when the node is made.
        /// </summary>
        protected virtual void InitBackNodeData()
        {
        }
    }
}
