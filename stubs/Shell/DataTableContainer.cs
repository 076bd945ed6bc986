// Stand-in for the data module's table container, its tables and its scenario manager, holding the open project's rows.
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Shell
{
    public class MUTable : IMUTable
    {
        private readonly DataTableContainer _container;

        public MUTable(DataTableContainer container, string tableName, string displayName)
        {
            _container = container;
            TableName = tableName;
            TableDisplayName = displayName;
        }

        public string TableName { get; private set; }

        public string TableDisplayName { get; private set; }

        public IList<string> ValidationInfo { get; } = new List<string>();

        /// <summary>The table's rows in the active scenario.</summary>
        public TableRows Rows
        {
            get { return _container.ScenarioManager.ActiveScenario.Rows[TableName]; }
        }
    }

    public class Scenario : IScenario
    {
        private readonly ScenarioManager _manager;

        public Scenario(ScenarioManager manager, string id, string name, Scenario parent, Dictionary<string, TableRows> rows)
        {
            _manager = manager;
            Id = id;
            Name = name;
            Parent = parent;
            Rows = rows;
        }

        public string Id { get; private set; }

        public string Name { get; internal set; }

        public Scenario Parent { get; private set; }

        /// <summary>The scenario's own (effective) rows by table name.</summary>
        public Dictionary<string, TableRows> Rows { get; private set; }

        public List<Scenario> ChildScenarios { get; } = new List<Scenario>();

        public IEnumerable<IScenario> Children
        {
            get { return ChildScenarios; }
        }

        public bool IsActive
        {
            get { return _manager.ActiveScenario == this; }
        }

        public bool ChildIsActive()
        {
            return ChildScenarios.Any(child => child.IsActive || child.ChildIsActive());
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ScenarioManager : IScenarioManager
    {
        private readonly DataTableContainer _container;
        private readonly Dictionary<string, Scenario> _scenarios = new Dictionary<string, Scenario>();
        private int _nextId = 1;

        public ScenarioManager(DataTableContainer container)
        {
            _container = container;
        }

        public IScenario BaseScenario
        {
            get { return Base; }
        }

        IScenario IScenarioManager.ActiveScenario
        {
            get { return ActiveScenario; }
        }

        public Scenario Base { get; private set; }

        public Scenario ActiveScenario { get; private set; }

        public IEnumerable<Scenario> Scenarios
        {
            get { return _scenarios.Values; }
        }

        /// <summary>
        /// Makes the scenarios of a project: each starts with its parent's rows and applies its own edits.
        /// </summary>
        public void Load(ScenarioDefinition baseDefinition, Dictionary<string, TableRows> baseRows, string activeId)
        {
            _scenarios.Clear();
            _nextId = 1;
            Base = Add(baseDefinition, null, baseRows);
            ActiveScenario = _scenarios.ContainsKey(activeId ?? "") ? _scenarios[activeId] : Base;
        }

        public void Clear()
        {
            _scenarios.Clear();
            Base = ActiveScenario = null;
        }

        private Scenario Add(ScenarioDefinition definition, Scenario parent, Dictionary<string, TableRows> parentRows)
        {
            Dictionary<string, TableRows> rows = parentRows.ToDictionary(pair => pair.Key, pair => pair.Value.Copy());
            foreach (RowEdit edit in definition.Edits)
            {
                TableRows table = rows[edit.Table];
                switch (edit.Kind)
                {
                    case "Add":
                        table[edit.MUID] = new Dictionary<string, string>(edit.Fields);
                        break;
                    case "Remove":
                        table.Remove(edit.MUID);
                        break;
                    case "Change":
                        foreach (var field in edit.Fields)
                        {
                            table[edit.MUID][field.Key] = field.Value;
                        }
                        break;
                    default:
                        throw new FormatException("Unknown scenario edit '" + edit.Kind + "' in scenario " + definition.Name);
                }
            }
            var scenario = new Scenario(this, definition.Id, definition.Name, parent, rows);
            Register(scenario);
            foreach (ScenarioDefinition child in definition.Children)
            {
                scenario.ChildScenarios.Add(Add(child, scenario, rows));
            }
            return scenario;
        }

        private void Register(Scenario scenario)
        {
            _scenarios.Add(scenario.Id, scenario);
            int number;
            if (scenario.Id.StartsWith("S") && int.TryParse(scenario.Id.Substring(1), out number) && number >= _nextId)
            {
                _nextId = number + 1;
            }
        }

        public IScenario FindScenario(string scenarioId)
        {
            return Find(scenarioId);
        }

        public Scenario Find(string scenarioId)
        {
            Scenario scenario;
            return scenarioId != null && _scenarios.TryGetValue(scenarioId, out scenario) ? scenario : null;
        }

        /// <summary>
        /// Makes the active scenario another one: tells the modules the database is changing and then that it changed, then validates the tables again.
        /// </summary>
        public void ActivateScenario(string scenarioId)
        {
            Scenario scenario = Get(scenarioId);
            _container.Fire("DataBaseChanging", new DbChangeEventArgs(InvokeReason.Open));
            ActiveScenario = scenario;
            _container.Fire("DataBaseChanged", new DbChangeEventArgs(InvokeReason.Open));
            _container.RunTableValidation();
        }

        /// <summary>
        /// A new child of the scenario, starting with its rows; a null name gets a new "Scenario N".
        /// </summary>
        public IScenario CreateChildScenario(IScenario parentScenario, string name)
        {
            Scenario parent = Get(parentScenario == null ? null : parentScenario.Id);
            if (string.IsNullOrWhiteSpace(name))
            {
                int number = 1;
                while (_scenarios.Values.Any(s => s.Name == "Scenario " + number))
                {
                    number++;
                }
                name = "Scenario " + number;
            }
            string id;
            do
            {
                id = "S" + _nextId++;
            }
            while (_scenarios.ContainsKey(id));
            var scenario = new Scenario(this, id, name, parent, parent.Rows.ToDictionary(pair => pair.Key, pair => pair.Value.Copy()));
            parent.ChildScenarios.Add(scenario);
            _scenarios.Add(id, scenario);
            return scenario;
        }

        /// <summary>
        /// Renames the scenario and tells the modules. A blank name is refused: the modules are told the name it keeps.
        /// </summary>
        public void RenameScenario(IScenario scenario, string newName)
        {
            Scenario renamed = Get(scenario == null ? null : scenario.Id);
            if (!string.IsNullOrWhiteSpace(newName))
            {
                renamed.Name = newName.Trim();
            }
            _container.Fire("DataBaseScenarioUpdate", new ScenarioUpdateEventArgs(DbAction.Update, renamed.Id, renamed.Name));
        }

        /// <summary>
        /// Deletes the scenario with its children. The base scenario and an active one (or one with an active child) cannot be deleted.
        /// </summary>
        public void DeleteScenario(string scenarioId)
        {
            Scenario scenario = Get(scenarioId);
            if (scenario.Parent == null)
            {
                throw new InvalidOperationException("The base scenario cannot be deleted.");
            }
            if (scenario.IsActive || scenario.ChildIsActive())
            {
                throw new InvalidOperationException("Scenario '" + scenario.Name + "' or one of its children is active.");
            }
            scenario.Parent.ChildScenarios.Remove(scenario);
            Forget(scenario);
        }

        private void Forget(Scenario scenario)
        {
            _scenarios.Remove(scenario.Id);
            scenario.ChildScenarios.ForEach(Forget);
        }

        private Scenario Get(string scenarioId)
        {
            Scenario scenario = Find(scenarioId);
            if (scenario == null)
            {
                throw new KeyNotFoundException("No scenario with id '" + scenarioId + "'.");
            }
            return scenario;
        }
    }

    public class ScenarioDifferences : IScenarioDifferences
    {
        public IDictionary<string, IList<string>> ChangedFields { get; } = new SortedDictionary<string, IList<string>>(StringComparer.Ordinal);

        public IList<string> RowsOnlyInScenario1 { get; } = new List<string>();

        public IList<string> RowsOnlyInScenario2 { get; } = new List<string>();
    }

    /// <summary>
    /// The open project's tables by name, with their rows in each scenario.
    /// </summary>
    public class DataTableContainer : IDataTableContainer, IDataSource
    {
        private readonly WorkItem _workItem;
        private readonly Dictionary<string, MUTable> _tables = new Dictionary<string, MUTable>();

        public DataTableContainer(WorkItem workItem)
        {
            _workItem = workItem;
            ScenarioManager = new ScenarioManager(this);
        }

        public ScenarioManager ScenarioManager { get; private set; }

        IScenarioManager IDataSource.ScenarioManager
        {
            get { return ScenarioManager; }
        }

        public IDataSource DataSource
        {
            get { return this; }
        }

        public IEnumerable<MUTable> Tables
        {
            get { return _tables.Values; }
        }

        public IMUTable this[string tableName]
        {
            get { return Table(tableName); }
        }

        public MUTable Table(string tableName)
        {
            MUTable table;
            if (tableName == null || !_tables.TryGetValue(tableName, out table))
            {
                throw new KeyNotFoundException(_tables.Count == 0
                    ? "No project is open: the data table container has no table '" + tableName + "'."
                    : "The data table container has no table '" + tableName + "'.");
            }
            return table;
        }

        /// <summary>
        /// Takes the project's tables and scenarios; without rows every table starts empty and there is only the base scenario.
        /// </summary>
        public void Load(SampleProject project, bool withRows)
        {
            _tables.Clear();
            foreach (var table in project.Tables)
            {
                _tables.Add(table.Key, new MUTable(this, table.Key, table.Value));
            }
            if (withRows)
            {
                ScenarioManager.Load(project.BaseScenario, project.BaseRows, project.ActiveScenarioId);
            }
            else
            {
                var baseOnly = new ScenarioDefinition { Id = project.BaseScenario.Id, Name = project.BaseScenario.Name };
                ScenarioManager.Load(baseOnly, project.Tables.ToDictionary(table => table.Key, table => new TableRows()), null);
            }
        }

        public void Clear()
        {
            _tables.Clear();
            ScenarioManager.Clear();
        }

        /// <summary>
        /// Rows present in both scenarios whose fields differ, and rows present in only one of them, named "table:MUID".
        /// </summary>
        public IScenarioDifferences ScenarioDifferences(string scenarioId1, string scenarioId2)
        {
            Scenario first = ScenarioManager.Find(scenarioId1);
            Scenario second = ScenarioManager.Find(scenarioId2);
            if (first == null || second == null)
            {
                throw new KeyNotFoundException("No scenario with id '" + (first == null ? scenarioId1 : scenarioId2) + "'.");
            }
            var differences = new ScenarioDifferences();
            foreach (string table in _tables.Keys)
            {
                TableRows rows1 = first.Rows[table];
                TableRows rows2 = second.Rows[table];
                foreach (var row in rows1)
                {
                    Dictionary<string, string> other;
                    if (!rows2.TryGetValue(row.Key, out other))
                    {
                        differences.RowsOnlyInScenario1.Add(table + ":" + row.Key);
                        continue;
                    }
                    List<string> changed = row.Value.Keys.Union(other.Keys)
                        .Where(field => Value(row.Value, field) != Value(other, field))
                        .OrderBy(field => field, StringComparer.Ordinal).ToList();
                    if (changed.Count > 0)
                    {
                        differences.ChangedFields.Add(table + ":" + row.Key, changed);
                    }
                }
                foreach (string muid in rows2.Keys.Where(muid => !rows1.ContainsKey(muid)))
                {
                    differences.RowsOnlyInScenario2.Add(table + ":" + muid);
                }
            }
            return differences;
        }

        /// <summary>
        /// Validates every table's rows in the active scenario and tells the modules which tables it checked.
        /// </summary>
        public void RunTableValidation()
        {
            if (ScenarioManager.ActiveScenario == null)
            {
                return;
            }
            foreach (MUTable table in _tables.Values)
            {
                table.ValidationInfo.Clear();
            }
            foreach (SetupProblem problem in SetupChecker.Check(ScenarioManager.ActiveScenario.Rows).Where(p => p.IsError))
            {
                _tables[problem.Table].ValidationInfo.Add(problem.Text);
            }
            Fire("DataTablesValidationCompleted", new EventArgs<IEnumerable<IMUTable>>(_tables.Values.Cast<IMUTable>().ToList()));
        }

        internal void Fire(string topic, EventArgs args)
        {
            _workItem.EventTopics[topic].Fire(this, args, _workItem, PublicationScope.Global);
        }

        private static string Value(Dictionary<string, string> row, string field)
        {
            string value;
            return row.TryGetValue(field, out value) ? value : null;
        }
    }
}
