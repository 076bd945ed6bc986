/*
 * A setup tree node that overrides only its section key and a title taken from a shared constant.
 * Visibility, validation and click handling come from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class TablesStatusCodesNode : SetupBackNodeBase
    {
        public TablesStatusCodesNode(IBackNode parentNode)
            : base(parentNode)
        {
        }


        public override string NodeSectionName
        {
            get { return "StatusCodes"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.TablesStatusCodesNodeTitle; }
        }
    }
}
