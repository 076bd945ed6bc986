/*
 * Defines a setup tree node with the section key "UHM" and a fixed title constant; it overrides no
 * table, click topic or view, leaving those to SetupBackNodeBase.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Navigator.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class CatUHMNode : SetupBackNodeBase
    {
        public CatUHMNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "UHM"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.CatUHMNodeTitle;
            }
        }
    }
}
