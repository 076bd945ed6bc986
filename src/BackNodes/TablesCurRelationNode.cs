/*
 * A database-backed setup tree node for curves and relations. The title is the display name of
 * ms_Tab, clicking raises the shared editor topic to activate CurvesRelationsEditorView, and both
 * ms_Tab and ms_TabD are listed as related tables.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class TablesCurRelationNode : SetupDBBackNodeBase
    {
        public TablesCurRelationNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "CurRelations"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Passing true makes a missing container service throw; the title is re-read on
                // every access.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable curveRelationTable = dataTableContainer["ms_Tab"];
                return curveRelationTable.TableDisplayName;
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
            get { return "CurvesRelationsEditorView"; }
        }

        /// <summary>
        /// Lists two tables, unlike the single-table nodes. A new list is built on each read, so a
        /// caller changing it does not affect the node.
        /// </summary>
        public override List<string> RelativeDBTables
        {
            get
            {
                List<string> tables = new List<string> {"ms_Tab", "ms_TabD"};
                return tables;
            }
        }
    }
}
