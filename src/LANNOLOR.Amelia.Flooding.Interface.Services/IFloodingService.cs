namespace LANNOLOR.Amelia.Flooding.Interface.Services
{
    public enum Domain2DType
    {
        Overland,
        Estuary
    }

    /// <summary>
    /// The flooding module's data of the open project.
    /// </summary>
    public interface IFloodingService
    {
        IFloodingDataContainer FloodingDataContainer { get; }
    }

    public interface IFloodingDataContainer
    {
        Domain2DType Domain2DType { get; }
    }
}
