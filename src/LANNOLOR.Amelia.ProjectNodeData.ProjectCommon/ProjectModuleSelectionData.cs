using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.ProjectCommon
{
    /// <summary>
    /// None is 0, the value an unset DatabaseType field holds; the constructor below chooses SQLite
    /// instead.
    /// </summary>
    public enum DatabaseType
    {
        None,
        SQLite,
        PostGIS
    }

    /// <summary>
    /// The module and the database a new setup is made with.
    /// </summary>
    public class ProjectModuleSelectionData : IProjectData
    {
        /// <summary>
        /// Defaults to creating a new SQLite database. Server and port are filled in ahead of time,
        /// so choosing PostGIS needs only the user, password and database name.
        /// </summary>
        public ProjectModuleSelectionData()
        {
            CreateNewDatabase = true;
            DatabaseType = DatabaseType.SQLite;
            ServerName = "localhost";
            // Kept as text, not a number; 5432 is the usual PostgreSQL port.
            Port = "5432";
        }

        /// <summary>
        /// 0: collection system, 1: water distribution.
        /// </summary>
        public int ModuleType { get; set; }

        public bool CreateNewDatabase { get; set; }

        public DatabaseType DatabaseType { get; set; }

        public string FilePath { get; set; }

        public string ServerName { get; set; }

        public string Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string DatabaseName { get; set; }
    }
}
