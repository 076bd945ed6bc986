/*
 * Adds a setup tree node for the msm_LIDusage table. The class has no access modifier, so it is
 * internal to its assembly. The title comes from the table's display name in the data table
 * container, a click raises the shared CS editor topic with LIDUsageEditorView, and the related
 * table list names just msm_LIDusage.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    class LIDUsageNode : SetupDBBackNodeBase
    {
        #region Constructors
        public LIDUsageNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the node section.
        /// </summary>
        /// <returns></returns>
        public override string NodeSectionName
        {
            get { return "LIDUsage"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The container is queried each time the title is read, so the text tracks the
                // table's current display name.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_LIDusage"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "LIDUsageEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A new list is returned per read, so edits by a caller do not reach the node.
                var result = new List<string>() { "msm_LIDusage" };
                return result;
            }
        }
        #endregion
    }
}
