/*
 * Holds a constant page-title prefix; being const, it is copied into each caller at compile time.
 */
namespace EVROTRA.JALLEBEX.PRM.MainApp.Helpers
{
    public static class GlobalDataManager
    {
        public const string PageTitlePrefix = "PRM - ";
    }
}
