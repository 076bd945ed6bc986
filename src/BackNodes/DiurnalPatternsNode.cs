/*
 * Binds a setup tree node to the two pattern tables. It returns constant section, view and
 * click-topic names and reads its title from the first table's display name every time the title
 * is requested.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class DiurnalPatternsNode : SetupDBBackNodeBase
    {
        public DiurnalPatternsNode(IBackNode parentNode)
            : base(parentNode)
        { }

        public override string NodeSectionName
        {
            get
            {
                return "DiurnalPatterns";
            }
        }

        public override string TreeNodeTitle
        {
            get
            {
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                // Only the first table listed in RelativeDBTables feeds the title; the title is
                // looked up again on each read, not stored.
                var mUTable = (dataTableContainer["ms_DPPattern"]);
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
                return "DiurnalPatternEditorView";
            }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // Both pattern tables are reported for this node, with the title table first. A
                // new list is created per call, so edits by a caller do not persist.
                return new List<string> { "ms_DPPattern", "ms_DPPatternD"};
            }
        }
    }
}
