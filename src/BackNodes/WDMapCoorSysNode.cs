/*
 * Setup-tree node for the coordinate-system settings. It names the section CoorSys and the view
 * CoordinateSystemSettingView, and it uses the Navigator general-module click topic rather than
 * the WD editor one. It also supplies its own project data object.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// <MapCoordinateSys>
    ///      <HighlightColumns>*</HighlightColumns>
    /// </MapCoordinateSys>   
    /// </summary>
    public class WDMapCoorSysNode : SetupBackNodeBase
    {
        public WDMapCoorSysNode(IBackNode parentNode)
            : base(parentNode)
        {
            
        }

        public override string NodeSectionName
        {
            get { return "CoorSys"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.MapCoorSysNodeTitle; }
        }

        public override string ActivateViewName
        {
            get { return "CoordinateSystemSettingView"; }
        }

        public override string TreeNodeClickEventName { get { return "topic://Navigator/GeneralModuleViewActive"; } }

        /// <summary>
        /// Replaces the base initialisation by assigning a new ProjectCoordinateSystemData as this
        /// node's BackNodeProjectData.
        /// </summary>
        protected override void InitBackNodeData()
        {
            BackNodeProjectData = new ProjectCoordinateSystemData();
        }
    }
}
