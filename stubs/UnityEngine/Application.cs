// Stand-in for the Unity engine's Application: only systemLanguage, taken from the current UI culture.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The language of the current UI culture, or SystemLanguage.Unknown when none fits.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
                return Enum.TryParse(language, out SystemLanguage systemLanguage) ? systemLanguage : SystemLanguage.Unknown;
            }
        }
    }
}
