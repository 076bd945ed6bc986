/*
 * A database-backed setup tree node for one table. The title is ms_Material's display name,
 * clicking raises the shared editor topic to activate MaterialsEditorView, and ms_Material is its
 * only related table.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class TablesMaterialNode : SetupDBBackNodeBase
    {
        public TablesMaterialNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "Material"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Passing true makes a missing container service throw; the title is fetched on
                // each read.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable materialsTable = dataTableContainer["ms_Material"];
                return materialsTable.TableDisplayName;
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
            get { return "MaterialsEditorView"; }
        }

        /// <summary>
        /// A new single-item list is returned on each read, so changes by a caller are not kept.
        /// </summary>
        public override List<string> RelativeDBTables
        {
            get { return new List<string> { "ms_Material" }; }
        }
    }
}
