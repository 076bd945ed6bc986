/*
 * Defines a setup tree node with the section key "M2DBedResistance" and a constant title. It
 * overrides no tables or views and relies on SetupBackNodeBase for the rest.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class Flow2DBedResistanceNode : SetupBackNodeBase
    {
        public Flow2DBedResistanceNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "M2DBedResistance"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.Flow2DBedResistanceNodeTitle;
            }
        }
    }
}
