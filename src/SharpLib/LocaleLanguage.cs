/*
 * Interface languages, with Unknow as the default value.
 */
namespace SharpLib
{
    public enum LocaleLanguage
    {
        Unknow,
        Russian,
        English,
        French,
        German,
        Kazakh,
        Ukrain
    };
}
