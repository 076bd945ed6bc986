namespace LANNOLOR.Amelia.SimulationModule.Interface
{
    public enum ValidationItemType
    {
        Error,
        Warning
    }

    /// <summary>
    /// A problem the simulation engine's validation found in the setup.
    /// </summary>
    public interface IValidationItem
    {
        ValidationItemType Type { get; }

        string Text { get; }

        string LocationTable { get; }

        string MUID { get; }

        double Chainage { get; }
    }
}
