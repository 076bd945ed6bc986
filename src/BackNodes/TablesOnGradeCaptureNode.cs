/*
 * A setup tree node whose title is msm_OnGrade's display name and whose click raises the shared
 * editor topic to activate OnGradeCapturesEditorView.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Derives from SetupBackNodeBase rather than SetupDBBackNodeBase and declares no
    /// RelativeDBTables, unlike the other table editor nodes.
    /// </summary>
    public class TablesOnGradeCaptureNode : SetupBackNodeBase
    {
        public TablesOnGradeCaptureNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "OnGradeCaptures"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Passing true makes a missing container service throw; the title is fetched on
                // each read.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable onGradeCapturesTable = dataTableContainer["msm_OnGrade"];
                return onGradeCapturesTable.TableDisplayName;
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
            get { return "OnGradeCapturesEditorView"; }
        }
    }
}
