namespace LANNOLOR.Amelia.Navigator.Interface.Constants
{
    /// <summary>
    /// Names of the navigator's commands, shared with other modules.
    /// </summary>
    public class CommandNames
    {
    }

    /// <summary>
    /// Names of the navigator's event topics, shared with other modules.
    /// </summary>
    public class EventTopicNames
    {
    }

    /// <summary>
    /// Names of the navigator's UI extension sites, shared with other modules.
    /// </summary>
    public class UIExtensionSiteNames
    {
    }

    /// <summary>
    /// Names of the navigator's workspaces, shared with other modules.
    /// </summary>
    public class WorkspaceNames
    {
    }
}
