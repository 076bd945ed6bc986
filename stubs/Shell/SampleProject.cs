// Stand-in for the application's project file reader: reads the sample project (SampleProject.xml beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LANNOLOR.Amelia.Flooding.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace Shell
{
    /// <summary>
    /// The rows of one table by MUID; each row maps field names to values (text, as in the file).
    /// </summary>
    public class TableRows : SortedDictionary<string, Dictionary<string, string>>
    {
        public TableRows()
            : base(StringComparer.Ordinal)
        {
        }

        public TableRows Copy()
        {
            var copy = new TableRows();
            foreach (var row in this)
            {
                copy.Add(row.Key, new Dictionary<string, string>(row.Value));
            }
            return copy;
        }
    }

    /// <summary>
    /// A change a scenario makes to its parent's rows: "Change" (the given fields), "Add" (a new row) or "Remove".
    /// </summary>
    public class RowEdit
    {
        public string Kind { get; set; }

        public string Table { get; set; }

        public string MUID { get; set; }

        public Dictionary<string, string> Fields { get; set; }
    }

    public class ScenarioDefinition
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<RowEdit> Edits { get; } = new List<RowEdit>();

        public List<ScenarioDefinition> Children { get; } = new List<ScenarioDefinition>();
    }

    /// <summary>
    /// What the sample project file holds: the setup's sections, the tables with the base scenario's rows, the scenarios.
    /// </summary>
    public class SampleProject
    {
        public const string DefaultFileName = "SampleProject.xml";

        public string FilePath { get; private set; }

        public string Name { get; private set; }

        public ProjectDescriptionData Description { get; private set; }

        public ProjectCoordinateSystemData CoordinateSystem { get; private set; }

        public ProjectSimulationModule Modules { get; private set; }

        public ProjectModuleSelectionData Database { get; private set; }

        public Domain2DType Domain2D { get; private set; }

        /// <summary>Table names with their display names, in file order.</summary>
        public List<KeyValuePair<string, string>> Tables { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>The base scenario's rows by table name.</summary>
        public Dictionary<string, TableRows> BaseRows { get; } = new Dictionary<string, TableRows>();

        public ScenarioDefinition BaseScenario { get; private set; }

        public string ActiveScenarioId { get; private set; }

        /// <summary>
        /// The sample project shipped beside the program.
        /// </summary>
        public static string DefaultPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName); }
        }

        public static SampleProject Load(string path)
        {
            XElement root = XDocument.Load(path).Root;
            XElement setup = root.Element("Setup");
            XElement modules = setup.Element("Modules");
            XElement database = setup.Element("Database");
            var project = new SampleProject
            {
                FilePath = path,
                Name = (string)root.Attribute("name"),
                Description = new ProjectDescriptionData { Title = (string)setup.Attribute("title"), Description = (string)setup.Attribute("description") },
                CoordinateSystem = new ProjectCoordinateSystemData { MapProjection = (string)setup.Element("CoordinateSystem").Attribute("projection") },
                Modules = new ProjectSimulationModule
                {
                    EnableCollectionSystem = Flag(modules, "collectionSystem"),
                    EnableHydrodynamic = Flag(modules, "hydrodynamic"),
                    EnableRainFall = Flag(modules, "rainfall"),
                    EnableRealTimeControl = Flag(modules, "realTimeControl"),
                    EnableLongTimeStat = Flag(modules, "longTermStatistics"),
                    EnableWaterQuality = Flag(modules, "waterQuality"),
                    EnableSedimentTransport = Flag(modules, "sedimentTransport"),
                    EnableSurfaceRunoff = Flag(modules, "surfaceRunoff"),
                    EnableEcoLab = Flag(modules, "ecoLab"),
                    Enable2DOverland = Flag(modules, "overland2D")
                },
                Database = new ProjectModuleSelectionData
                {
                    CreateNewDatabase = false,
                    DatabaseType = (DatabaseType)Enum.Parse(typeof(DatabaseType), (string)database.Attribute("type")),
                    FilePath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), (string)database.Attribute("file") ?? "")
                },
                Domain2D = (Domain2DType)Enum.Parse(typeof(Domain2DType), (string)setup.Element("Flooding").Attribute("domain2D"))
            };

            foreach (XElement table in root.Element("Tables").Elements("Table"))
            {
                string name = (string)table.Attribute("name");
                project.Tables.Add(new KeyValuePair<string, string>(name, (string)table.Attribute("displayName")));
                var rows = new TableRows();
                foreach (XElement row in table.Elements("Row"))
                {
                    rows.Add((string)row.Attribute("MUID"), Fields(row, "MUID"));
                }
                project.BaseRows.Add(name, rows);
            }

            XElement scenarios = root.Element("Scenarios");
            project.BaseScenario = ReadScenario(scenarios.Element("Scenario"));
            project.ActiveScenarioId = (string)scenarios.Attribute("active") ?? project.BaseScenario.Id;
            return project;
        }

        private static ScenarioDefinition ReadScenario(XElement element)
        {
            var scenario = new ScenarioDefinition { Id = (string)element.Attribute("id"), Name = (string)element.Attribute("name") };
            foreach (XElement child in element.Elements())
            {
                if (child.Name == "Scenario")
                {
                    scenario.Children.Add(ReadScenario(child));
                }
                else
                {
                    scenario.Edits.Add(new RowEdit
                    {
                        Kind = child.Name.LocalName,
                        Table = (string)child.Attribute("table"),
                        MUID = (string)child.Attribute("MUID"),
                        Fields = Fields(child, "table", "MUID")
                    });
                }
            }
            return scenario;
        }

        private static Dictionary<string, string> Fields(XElement element, params string[] skipped)
        {
            return element.Attributes()
                .Where(a => !skipped.Contains(a.Name.LocalName))
                .ToDictionary(a => a.Name.LocalName, a => a.Value);
        }

        private static bool Flag(XElement element, string name)
        {
            return (bool?)element.Attribute(name) ?? false;
        }
    }
}
