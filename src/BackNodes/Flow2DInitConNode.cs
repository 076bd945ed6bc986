/*
 * Defines a setup tree node with the section key "M2DInitConditions" and a constant title. Tables,
 * views and visibility are left to SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class Flow2DInitConNode : SetupBackNodeBase
    {
        public Flow2DInitConNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "M2DInitConditions"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.Flow2DInitConNodeTitle;
            }
        }
    }
}
