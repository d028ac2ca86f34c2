namespace EVROTRA.JALLEBEX.PRM.Entities
{
    /// <summary>
    /// A patient's record as a page shows it; PatAllHistory is the whole of one visit.
    /// </summary>
    public class Patient
    {
    }
}
