/*
 * A database-backed setup tree node for one table. Its title is read from that table's display
 * name, and clicking it raises the shared editor topic to activate SWQPollutantEditorView. The
 * same table is listed as its related database table.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class SWQPollutantNode : SetupDBBackNodeBase
    {
        public SWQPollutantNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "SWQPollutant"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Passing true makes a missing container service throw rather than return null.
                // The title is looked up on every read, not cached.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable swqPollutantTable = dataTableContainer["msm_SWQPollutant"];
                return swqPollutantTable.TableDisplayName;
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
            get { return "SWQPollutantEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get { return new List<string> { "msm_SWQPollutant" }; }
        }
    }
}
