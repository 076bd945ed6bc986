/*
 * Inherits the shared command name constants unchanged into this namespace.
 */
namespace LANNOLOR.Amelia.Navigator.Constants
{
    public class CommandNames : Interface.Constants.CommandNames
    {
    }
}
