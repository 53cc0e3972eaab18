using System;
using System.Collections.Generic;

namespace Search.Net.Util
{
    /// <summary>
    /// Settings that a caller sets before calling DBIndex
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Folder under which each procedure's index is kept
        /// Default: the current directory
        /// </summary>
        public static string DirectoryStoredIndex = System.IO.Directory.GetCurrentDirectory();

        /// <summary>
        /// Language of the data: "pt-BR" and "en-US", in any case, pick a built-in list of stop
        /// words; any other value uses StopWordsAnotherLanguage
        /// Default: pt-BR
        /// </summary>
        public static string PrincipalLanguageInData = "pt-BR";

        /// <summary>
        /// Stop words of another language, each listed once
        /// </summary>
        public static List<string> StopWordsAnotherLanguage = new List<string>();

        /// <summary>
        /// Most rows that FindInFields answers, and the page size of Search; must be positive
        /// </summary>
        public static Int32 MaxRecordsInResults = 1000;

        /// <summary>
        /// No registration exists in this project, so the version is never registered
        /// </summary>
        public static Boolean RegisteredVersion
        {
            get { return false; }
        }
    }
}
