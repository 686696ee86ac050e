/*
 * Declares one method that returns the current culture as a string.
 */
namespace Selderex.Data
{
    public interface ILocalize
    {
        string GetCurrentCultureInfo();
    }
}
