/*
 * Operations the main menu can request, numbered from Exit as 0.
 */
namespace SharpLib
{
    public enum MainMenuOperation
    {
        Exit,
        AutotestStart,
        AutotestStop,
        Config,
        About,
    }
}
