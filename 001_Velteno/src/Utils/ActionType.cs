/*
 * Kinds of user action; numbering starts at 1, so Clicked is 2.
 */
namespace Velteno.Utils
{
    public enum ActionType
    {
        ScreenVisit = 1,
        Clicked
    }
}
