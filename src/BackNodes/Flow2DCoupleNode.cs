/*
 * Defines a setup tree node with the section key "CoupleParam" and a constant title. Tables, views
 * and visibility are left to SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class Flow2DCoupleNode : SetupBackNodeBase
    {
        public Flow2DCoupleNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "CoupleParam"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.Flow2DCoupleNodeTitle;
            }
        }
    }
}
