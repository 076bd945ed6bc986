/*
 * Adds a tree node for water quality boundary properties. Its title is the display name of the
 * msm_WQBoundaryProperties table, and a click opens WaterQualityPropertiesEditor through the
 * shared CS editor topic. It lists no related tables. Its visibility depends on the simulation
 * module flags kept by the setup root's general modules node.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class BoundaryWaterQualityNode : SetupDBBackNodeBase
    {
        #region Constructors
        public BoundaryWaterQualityNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties

        public override string NodeSectionName
        {
            get { return "WaterQuality"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title comes from msm_WQBoundaryProperties even though that table is not
                // named in the related table list below.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_WQBoundaryProperties"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "WaterQualityPropertiesEditor"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // Each read returns a new empty list, so no table names are reported for this
                // node.
                var result = new List<string>();
                return result;
            }
        }
        #endregion

		protected override bool CheckNodeVisibleRegular()
		{
			var rootNode = RootBackNode as SetupRootNode;

			// If the general modules data is not a ProjectSimulationModule, the node is hidden.
			var settingModules = rootNode.GeneralModules.BackNodeProjectData as ProjectSimulationModule;
			if (settingModules == null)
				return false;

			// Either pair of flags makes the node visible: water quality with the collection
			// system, or rainfall with surface runoff. For example, EnableWaterQuality false,
			// EnableRainFall true and EnableSurfaceRunoff true still shows it.
			return (settingModules.EnableWaterQuality && settingModules.EnableCollectionSystem) ||
				(settingModules.EnableRainFall && settingModules.EnableSurfaceRunoff);
		}
    }
}
