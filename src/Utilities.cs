using System;

namespace Syrevex
{
    public static class Utilities
    {
        // The languages the application offers.
        private static readonly string[] validLanguages =
        {
            "English", "French", "German", "Italian", "Spanish",
            "Portuguese", "Russian", "Japanese", "Korean", "Chinese"
        };

        /// <summary>
        /// Returns the system language when the application offers it, and English otherwise.
        /// </summary>
        public static string GetValidLanguage(string systemLanguage)
        {
            return (Array.IndexOf(validLanguages, systemLanguage) >= 0) ? systemLanguage : "English";
        }
    }
}
