/*
 * Defines the tree node for one database-backed setup table. It returns fixed section, editor view
 * and click-topic names, takes its title from that table's display name, and lists the same table
 * as its only data source. The parent node passed in goes straight to the base class.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{

    class ADComponentInitial : SetupDBBackNodeBase
    {
        public ADComponentInitial(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get
            {
                return "ADInitialCondition";
            }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is read on every access rather than cached, so a renamed table shows
                // the new name the next time the title is asked for.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = (dataTableContainer["msm_ADComponentIni"]);
                return mUTable.TableDisplayName;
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
                return "ADComponentIniEditorView";
            }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A new list is built on each read, so a caller that changes it leaves this node
                // unchanged.
                return new List<string>{"msm_ADComponentIni"};
            }
        }
    }
}
