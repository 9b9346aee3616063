// Stand-in for the Unity engine's SystemLanguage: Unknown and the languages the application offers.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Unknown,
        English,
        French,
        German,
        Italian,
        Spanish,
        Portuguese,
        Russian,
        Japanese,
        Korean,
        Chinese
    }
}
