namespace LANNOLOR.Amelia.CSEditors.Interface.Services
{
    /// <summary>
    /// The table editors module, as other modules use it.
    /// </summary>
    public interface ICsEditorAccessor
    {
        string[] GetViewNameFromTable(string tableName);
    }
}
