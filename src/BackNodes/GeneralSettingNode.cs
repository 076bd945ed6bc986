/*
 * Defines the general settings node, with the section key "GeneralSettings" and a constant title.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class GeneralSettingNode : SetupBackNodeBase
    {
        public GeneralSettingNode(IBackNode parentNode)
            : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "GeneralSettings"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return Constants.NodeViewAndSectionName.GeneralSettingsNodeTitle;
            }
        }

        /// <summary>
        /// Unlike the module group nodes, this node does not depend on any simulation module flag
        /// and is always visible.
        /// </summary>
        protected override bool CheckNodeVisibleRegular()
        {
            return true;
        }
    }
}
