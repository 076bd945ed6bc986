// Stand-in for the application's project root node, to which each module attaches its own tree of nodes.
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using LANNOLOR.Amelia.SharedComponents.BackNode;
using Microsoft.Practices.CompositeUI;

namespace Shell
{
    public class ProjectRootNode : BackNodeBase, IProjectRootBackNode
    {
        private readonly WorkItem _workItem;
        private readonly Dictionary<ProjectFileReaderEnum, IBackNode> _moduleRootNodes = new Dictionary<ProjectFileReaderEnum, IBackNode>();
        private readonly List<object> _nodesInWorkItem = new List<object>();

        public ProjectRootNode(WorkItem workItem)
            : base(null)
        {
            _workItem = workItem;
            TreeNodeTitle = "Project";
            NodeSectionName = "Project";
        }

        public ProjectRootData RootData
        {
            get { return (ProjectRootData)BackNodeProjectData; }
        }

        protected override void InitBackNodeData()
        {
            BackNodeProjectData = new ProjectRootData { ModuleData = new ProjectModuleSelectionData() };
        }

        /// <summary>
        /// Keeps the module's root node and builds every node of its tree into the root work item,
        /// so that each node gets the work item's services and publishes its events.
        /// </summary>
        public void AttachModuleRootNode(ProjectFileReaderEnum reader, ModuleRootNodeModelType modelType, IBackNode moduleRootNode)
        {
            _moduleRootNodes[reader] = moduleRootNode;
            foreach (IBackNode node in Walk(moduleRootNode))
            {
                _workItem.Items.Add(node);
                _nodesInWorkItem.Add(node);
            }
        }

        /// <summary>
        /// The attached module root node: the one attached by that reader, else the one attached first.
        /// </summary>
        public object GetModuleActiveRootBackNode(ProjectFileReaderEnum reader)
        {
            IBackNode node;
            if (_moduleRootNodes.TryGetValue(reader, out node))
            {
                return node;
            }
            return _moduleRootNodes.Values.FirstOrDefault();
        }

        /// <summary>
        /// The first node of the attached trees with the section name, or null.
        /// </summary>
        public BackNodeBase FindNode(string sectionName)
        {
            return _moduleRootNodes.Values.SelectMany(Walk).OfType<BackNodeBase>().FirstOrDefault(node => node.NodeSectionName == sectionName);
        }

        /// <summary>
        /// Takes the attached nodes out of the work item.
        /// </summary>
        public void Detach()
        {
            foreach (object node in _nodesInWorkItem)
            {
                _workItem.Items.Remove(node);
            }
            _nodesInWorkItem.Clear();
        }

        public static IEnumerable<IBackNode> Walk(IBackNode node)
        {
            yield return node;
            for (int i = 0; i < node.GetSubNodeCount(); i++)
            {
                foreach (IBackNode subNode in Walk(node.GetSubNode(i)))
                {
                    yield return subNode;
                }
            }
        }
    }
}
