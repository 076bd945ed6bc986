/*
 * A setup tree node that overrides only its section key and a title taken from a shared constant.
 * Everything else is inherited from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ScenariosNode : SetupBackNodeBase
    {
        public ScenariosNode(IBackNode parentNode)
            : base(parentNode)
        {
        }


        public override string NodeSectionName
        {
            get { return "Scenarios"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.ScenariosNodeTitle; }
        }
    }
}
