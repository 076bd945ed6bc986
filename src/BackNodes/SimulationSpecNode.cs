using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// A setup tree node that overrides only its section key and a title taken from a shared
    /// constant. All other behaviour is inherited from SetupBackNodeBase.
    /// </summary>
    public class SimulationSpecNode : SetupBackNodeBase
    {
        public SimulationSpecNode(IBackNode parentNode)
            : base(parentNode)
        {
        }


        public override string NodeSectionName
        {
            get { return "SimSpec"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.SimulationSpecificationNodeTitle; }
        }
    }
}
