/*
 * Adds one requirement to the setup node base: each subclass must name the database tables its
 * node depends on.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public abstract class SetupDBBackNodeBase : SetupBackNodeBase
    {
        public SetupDBBackNodeBase(IBackNode parent) : base(parent)
        {
        }

        public abstract List<string> RelativeDBTables { get; }


    }
}
