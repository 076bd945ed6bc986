using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Setup rootnode base
    /// Include only simulation and validation node.
    /// </summary>
    public abstract class SetupRootNodeBase: SetupBackNodeBase
    {
        /// <summary>
        /// Root of a setup tree; derived types supply its scenario and validation nodes.
        /// </summary>
        public SetupRootNodeBase(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public abstract ScenarioNode ScenarioNodeBase { get; }
        public abstract ValidationNode ValidationNode { get; }
    }
}
