using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// A setup tree node that overrides only its title, taken from a shared constant. Its section
    /// key and all other behaviour come from the base class.
    /// </summary>
    public class SimulationLTSNode : SetupBackNodeBase
    {
        public SimulationLTSNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.SimulationLtsParametersNodeTitle; }
        }
    }
}
