/*
 * Adds the project description node under the general settings. A click raises the general module
 * view topic and activates DescriptionSettingView. The node carries its own ProjectDescriptionData
 * as project data.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class GeneralDescription : SetupBackNodeBase
    {
        #region Constructors
        public GeneralDescription(IBackNode parentNode)
			: base(parentNode)
        {
        }
        #endregion

        #region Properties

        public override string NodeSectionName
        {
	        get { return "Description"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.GeneralSettingsDescriptionNodeTitle; }
        }

        public override string ActivateViewName
        {
            get { return "DescriptionSettingView"; }
        }


		public override string TreeNodeClickEventName
		{
			get { return "topic://Navigator/GeneralModuleViewActive"; }
		}

	    #endregion

		protected override void InitBackNodeData()
		{
			// Replaces the node's project data with a new ProjectDescriptionData instance, so the
			// description view works on data of that type.
			BackNodeProjectData = new ProjectDescriptionData();
		}
	}
}
