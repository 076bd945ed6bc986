/*
 * Setup-tree node that overrides only its title, the WDFireFlowNodeTitle constant; all other
 * behaviour is inherited from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class WDFireFlowAnalysisNode : SetupBackNodeBase
    {
        public WDFireFlowAnalysisNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDFireFlowNodeTitle; }
        }
    }
}
