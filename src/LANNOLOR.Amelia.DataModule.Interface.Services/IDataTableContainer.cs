using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The data module's tables of the open project, and its scenarios.
    /// </summary>
    public interface IDataTableContainer
    {
        IMUTable this[string tableName] { get; }

        IDataSource DataSource { get; }

        IScenarioDifferences ScenarioDifferences(string scenarioId1, string scenarioId2);
    }

    public interface IMUTable
    {
        string TableName { get; }

        string TableDisplayName { get; }

        /// <summary>
        /// The problems found in the table's rows by the last validation.
        /// </summary>
        IList<string> ValidationInfo { get; }
    }

    public interface IDataSource
    {
        IScenarioManager ScenarioManager { get; }
    }

    public interface IScenarioManager
    {
        IScenario BaseScenario { get; }

        IScenario ActiveScenario { get; }

        void ActivateScenario(string scenarioId);

        IScenario FindScenario(string scenarioId);

        IScenario CreateChildScenario(IScenario parentScenario, string name);

        void RenameScenario(IScenario scenario, string newName);

        void DeleteScenario(string scenarioId);
    }

    public interface IScenario
    {
        string Id { get; }

        string Name { get; }

        bool IsActive { get; }

        IEnumerable<IScenario> Children { get; }

        bool ChildIsActive();
    }

    /// <summary>
    /// Rows that differ between two scenarios, each named "table:MUID".
    /// </summary>
    public interface IScenarioDifferences
    {
        /// <summary>
        /// Rows in both scenarios, with the names of the fields whose values differ.
        /// </summary>
        IDictionary<string, IList<string>> ChangedFields { get; }

        IList<string> RowsOnlyInScenario1 { get; }

        IList<string> RowsOnlyInScenario2 { get; }
    }

    public interface IAmlUndoRedoManager
    {
        int UndoCount { get; }

        int RedoCount { get; }

        void ClearUndoRedoBuffer();
    }

    public enum DbAction
    {
        Insert,
        Update
    }

    public class DbChangeEventArgs : System.EventArgs
    {
        public DbChangeEventArgs(InvokeReason reason)
        {
            Reason = reason;
        }

        public InvokeReason Reason { get; private set; }
    }

    public class ScenarioUpdateEventArgs : System.EventArgs
    {
        public ScenarioUpdateEventArgs(DbAction action, params string[] arguments)
        {
            Action = action;
            Arguments = arguments;
        }

        public DbAction Action { get; private set; }

        public string[] Arguments { get; private set; }
    }
}
