/*
 * Provides the setup tree node for a template table. It has constant section, editor view and
 * click-topic names, a title drawn from the table's display name, and that single table as its
 * database dependency.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ECOLABTemplateNode : SetupDBBackNodeBase
    {
        public ECOLABTemplateNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get
            {
                return "EcolabTemplate";
            }
        }

        public override string TreeNodeTitle
        {
            get
            {
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                // Each read of the title queries the registered table container again rather than
                // keeping a stored value.
                var mUTable = (dataTableContainer["msm_ECOLABTemplate"]);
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
                return "ECOLABTemplateEditorView";
            }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // This must stay the same name as the title key above; a new list is produced on
                // every read, so callers get their own copy.
                return new List<string> { "msm_ECOLABTemplate" };
            }
        }
    }
}
