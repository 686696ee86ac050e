/*
 * Lists language choices; System comes first, so it is the default value.
 */
namespace Selderex.Data
{
    public enum LocalizationLanguage
    {
        System,
        English,
        German,
        French,
        Italian,
        Polish
    }
}
