/*
 * A database-backed setup tree node for one table. The title is msm_LossPar's display name,
 * clicking raises the shared editor topic to activate HeadlossEditor, and msm_LossPar is its only
 * related table.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class TablesLocalHeadLossNode : SetupDBBackNodeBase
    {
        public TablesLocalHeadLossNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "LocalHeadLosses"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Passing true makes a missing container service throw; the title is fetched on
                // each read.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable localHeadLossesTable = dataTableContainer["msm_LossPar"];
                return localHeadLossesTable.TableDisplayName;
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
            get { return "HeadlossEditor"; }
        }

        /// <summary>
        /// A new single-item list is returned on each read, so changes by a caller are not kept.
        /// </summary>
        public override List<string> RelativeDBTables
        {
            get { return new List<string> { "msm_LossPar" }; }
        }
    }
}
