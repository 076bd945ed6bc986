/*
 * Defines the tree node for the DEM settings. Its section, title, view and click topic are
 * constants, and it supplies its own project data object.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class MapDEMNode : SetupBackNodeBase
    {
        public MapDEMNode(IBackNode parentNode) : base(parentNode)
        {
  
        }

        public override string NodeSectionName
        {
            get { return "DEMSection"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.DEMNodeTitle; }
        }

        public override string ActivateViewName
        {
            get
            {
                return "DEMSettingView";
            }
        }

        public override string TreeNodeClickEventName
        {
            get
            {
                // Activation uses the navigator's general module topic rather than the editor
                // topic used by the table nodes.
                return "topic://Navigator/GeneralModuleViewActive";
            }
        }

        /// <summary>
        /// Overrides the data hook so that this node holds a new ProjectDEMData instance; each call
        /// replaces any object held before.
        /// </summary>
        protected override void InitBackNodeData()
        {
            this.BackNodeProjectData = new ProjectDEMData();
        }
    }
}
