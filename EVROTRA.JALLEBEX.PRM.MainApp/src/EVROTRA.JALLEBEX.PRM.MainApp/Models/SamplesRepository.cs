namespace EVROTRA.JALLEBEX.PRM.MainApp.Models
{
    /// <summary>
    /// The repository of the samples pages; SamplesDataController holds it and has no calls yet.
    /// </summary>
    public class SamplesRepository
    {
    }
}
