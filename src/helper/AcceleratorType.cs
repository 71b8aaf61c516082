/*
 * Lists the add-in editions; setting AccType to one selects per-edition stored settings.
 */
namespace AcceleratorOutlookBot.Helper
{
    public enum AcceleratorType
    {
        Current,
        Plus,
        Lite,
        Sage300
    }
}
