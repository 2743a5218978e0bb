/*
 * Gathers the lowercase keys for the program's options as string constants. They cover search
 * behaviour such as regex, case sensitivity and subfolders, attribute filters, list columns, size
 * units, progress updates and window behaviour. Using these constants instead of literals keeps
 * every lookup of an option on one exact spelling.
 */
namespace brarora
{
    public static class Arguments
    {
        /// <summary>
        /// Here the key text differs from the constant name, as it also does for ProcessAsParallel
        /// and SaveSettingAtEnd.
        /// </summary>
        public const string ApplyAttributeSubFolder = "attribute";
        public const string ArchiveAttribute = "archive";
        public const string CaseSensitive = "sensitive";
        public const string ColumnOrder = "columnorder";
        public const string ColumnWidths = "columnwidths";
        public const string HiddenAttribute = "hidden";
        public const string HPMode = "hpmode";
        public const string IncludeSpace = "includespace";
        public const string NoBlinking = "noblinking";
        public const string NoProgress = "noprogress";
        public const string OnCenter = "oncenter";
        public const string OpenFileLimit = "openfilelimit";
        public const string Priority = "priority";
        public const string ProcessAsParallel = "parallel";
        public const string QuickSearch = "quicksearch";
        public const string ReadOnlyAttribute = "readonly";
        public const string SaveSettingAtEnd = "savesetting";
        public const string SearchSubFolders = "subfolders";
        public const string SizeUnit = "sizeunit";
        public const string SkipReparsePoint = "skipreparsepoint";
        public const string SystemAttribute = "system";
        public const string UpdateCount = "updatecount";
        public const string UpdateInterval = "updateinterval";
        public const string UseRegEx = "useregex";
    }
}
