/*
 * Inherits the shared event topic constants unchanged into this namespace.
 */
namespace LANNOLOR.Amelia.Navigator.Constants
{
    public class EventTopicNames : Interface.Constants.EventTopicNames
    {
    }
}
