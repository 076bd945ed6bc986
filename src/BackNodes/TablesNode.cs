/*
 * A setup tree node that overrides only its section key and a title taken from a shared constant.
 * Everything else is inherited from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class TablesNode : SetupBackNodeBase
    {
        public TablesNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "Tables"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.TablesNodeTitle; }
        }
    }
}
