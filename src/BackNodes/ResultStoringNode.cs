/*
 * A setup tree node that overrides only its section key and a title taken from a shared constant.
 * All other behaviour is inherited from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ResultStoringNode : SetupBackNodeBase
    {
        public ResultStoringNode(IBackNode parentNode)
            : base(parentNode)
        {
        }


        public override string NodeSectionName
        {
            get { return "ResultStoring"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.ResultStoringNodeTitle; }
        }
    }
}
