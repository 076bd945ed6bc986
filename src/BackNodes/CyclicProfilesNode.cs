/*
 * Binds a setup tree node to two profile tables. It gives fixed section, view and click-topic
 * names and takes its title from the display name of the first table in its list.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class CyclicProfilesNode : SetupDBBackNodeBase
    {
        public CyclicProfilesNode(IBackNode parentNode)
            : base(parentNode)
        { }

        public override string NodeSectionName
        {
            get
            {
                return "CyclicProfiles";
            }
        }

        public override string TreeNodeTitle
        {
            get
            {
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                // Only the first of the two tables in RelativeDBTables supplies the title; the
                // second plays no part in it.
                var mUTable = (dataTableContainer["ms_DPProfile"]);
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
                return "CyclicProfilesEditorView";
            }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // Two tables are listed, and the first is the one whose display name becomes the
                // title. A new list is made on every read, so callers cannot alter the node's set.
                return new List<string> { "ms_DPProfile", "ms_DPProfileD"};
            }
        }
    }
}
