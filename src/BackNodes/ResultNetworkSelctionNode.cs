/*
 * A setup tree node that overrides only a section key and a title constant. Visibility,
 * validation, click handling and project data are inherited unchanged from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ResultNetworkSelctionNode : SetupBackNodeBase
    {
        public ResultNetworkSelctionNode(IBackNode parentNode)
            : base(parentNode)
        {
        }


        public override string NodeSectionName
        {
            get { return "NetworkSelction"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.ResultNetworkSelctionNodeTitle; }
        }
    }
}
