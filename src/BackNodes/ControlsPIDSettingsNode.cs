/*
 * Defines the navigator tree node for PID settings, backed by the msm_RTCPID table. It supplies a
 * section key, a title from that table's display name, the click topic shared by these table nodes
 * and PIDParametersEditorView as the editor to activate.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ControlsPIDSettingsNode : SetupDBBackNodeBase
    {
        public ControlsPIDSettingsNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "PIDSettings"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is fetched from the data table container on each read, so it follows
                // msm_RTCPID's current display name.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable table = dataTableContainer["msm_RTCPID"];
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
                return "PIDParametersEditorView";
            }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A fresh list per read keeps changes by callers from leaking back into the node.
                return new List<string> { "msm_RTCPID" };
            }
        }
    }
}
