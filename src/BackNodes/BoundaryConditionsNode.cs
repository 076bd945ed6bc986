/*
 * Defines a grouping tree node for boundary conditions. It supplies only a fixed section name and
 * a title from the shared title constants, and every other behavior comes from SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class BoundaryConditionsNode : SetupBackNodeBase
    {
        public BoundaryConditionsNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "BoundaryConditions"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.BoundaryConditionsNodeTitle; }
        }
	}
}
