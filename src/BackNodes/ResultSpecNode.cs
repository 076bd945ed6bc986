/*
 * A setup tree node that overrides only its section key and a title taken from a shared constant.
 * All other behaviour is inherited from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ResultSpecNode : SetupBackNodeBase
    {
        public ResultSpecNode(IBackNode parentNode)
            : base(parentNode)
        {
        }


        public override string NodeSectionName
        {
            get { return "ResultSpec"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.ResultSpecNodeTitle; }
        }
    }
}
