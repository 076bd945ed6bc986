/*
 * Defines the navigator tree node for sensors, backed by the msm_RTCSensor table. It supplies a
 * section key, a title read from that table's display name, the shared editor click topic and
 * SensorsEditorView as the view to activate.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ControlsSensorsNode : SetupDBBackNodeBase
    {
        public ControlsSensorsNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "Sensors"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Each read of the title looks up msm_RTCSensor's display name, so no stale title
                // is held on the node.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable table = dataTableContainer["msm_RTCSensor"];
                return table.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get
            {
                return "topic://MouseModule/CsEditorViewsActive";
            }
        }

        public override string ActivateViewName
        {
            get
            {
                return "SensorsEditorView";
            }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A new list is returned each time, so callers can change it freely.
                return new List<string> { "msm_RTCSensor" };
            }
        }
    }
}
