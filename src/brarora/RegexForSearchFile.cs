/*
 * Turns a file search string into an array of compiled regular expressions, one per condition.
 * Without includeSpace, "and", "&" and "+" outside quotes split the string into conditions, while
 * "or", ";" and whitespace become alternation. With it, each colon starts a new condition and "/"
 * is the alternation, so spaces stay literal. In both modes wildcards go through ConvertToRegex,
 * quoted text must match a whole name, and an odd number of quotes throws ArgumentException.
 */
using System;
using System.Text.RegularExpressions;

namespace brarora
{
    public class RegexForSearchFile
    {

        /// <summary>
        /// ファイル検索クラスで検索文字列から使う正規表現で指定するクラスを取り出す
        /// </summary>
        /// <param name="source">検索文字列</param>
        /// <param name="ignoreCase">大文字小文字を区別しないか</param>
        /// <param name="includeSpace">常に半角スペースをスペースとして認識するか</param>
        /// <returns>ファイル名とパスを対象に使う正規表現クラスの配列</returns>
        public static Regex[] GetRegex(string source, bool ignoreCase, bool includeSpace)
        {

            // With nothing to search, the result is a single pattern that matches anything.
            if (string.IsNullOrEmpty(source)) return new Regex[] { new Regex(@".*", RegexOptions.Compiled) };
        

            var patterns = new System.Collections.Generic.List<string>();
            if (!includeSpace){

                // The lookahead requires an even number of quotes after the match, so only
                // operators outside quoted text count; "and" counts only as a whole word. Removing
                // every "and", "&" or "+" clause leaves the first condition as element 0.
                patterns.Add(Regex.Replace(source, @"(;*\s*(\band |&|\+))(?=(([^""]*""){2})*[^""]*$).*?(?=(;*\s*(\band |&|\+)|$)(?=(([^""]*""){2})*[^""]*$))", string.Empty, RegexOptions.IgnoreCase));
                // Each "and" clause, with its leading operator stripped by GetAndCondition,
                // becomes its own pattern. For example, "*.txt and abc" yields "*.txt" and "abc".
                foreach (Match clause in Regex.Matches(source, @"(;*\s*(\band |&|\+))(?=(([^""]*""){2})*[^""]*$).*?(?=(;*\s*(\band |&|\+)|$)(?=(([^""]*""){2})*[^""]*$))", RegexOptions.IgnoreCase))
                {
                    patterns.Add(Regex.Replace(clause.Value, @"^.*$", new MatchEvaluator(GetAndCondition)));
                }


                for (var i = 0; i < patterns.Count; i++)
                {
                    if (Regex.Matches(patterns[i], @"""").Count % 2 != 0) throw new ArgumentException();

                    patterns[i] = Regex.Replace(patterns[i], @"[^""]+(?=(([^""]*""){2})*[^""]*$)", new MatchEvaluator(GetRegexOfFileName)); // 「"」で囲まれていない部分の特殊文字を変換する
                    patterns[i] = Regex.Replace(patterns[i], @"(;*\s*\bor\s|;)(?=(([^""]*""){2})*[^""]*$)", @"|", RegexOptions.IgnoreCase); //「or」「;」を「|」に変換
                    patterns[i] = Regex.Replace(patterns[i], @"\s(?=(([^""]*""){2})*[^""]*$)(?=[^.]*)", @"|"); //空白を「|」に変換
                    // Collapses the runs left by adjacent separators. For example, "a ; b" becomes
                    // "a | b", then "a|||b", then "a|b".
                    patterns[i] = Regex.Replace(patterns[i], @"\|{2,}(?=(([^""]*""){2})*[^""]*$)", @"|"); //「||」を「|」に変換

                    // Quoted text is converted and anchored to the whole name. For example, quoted
                    // a.txt becomes ^a\.txt$ once the quotes are removed.
                    patterns[i] = Regex.Replace(patterns[i], @"""[^""]+""", new MatchEvaluator(GetRegexOfCompleteFileName));              
                    patterns[i] = patterns[i].Replace("\"", string.Empty);
                }           

            }
            else
            {
                // Each segment runs up to the next colon, so every segment after the first begins
                // with its colon, which is removed below.
                var segments = Regex.Matches(source, @".+?((?=:)|(?=$))");
                foreach (Match match in segments)
                {
                    var segment = match.Value;
                    if (Regex.Matches(segment, @"""").Count % 2 != 0) throw new ArgumentException();

                    string pattern = ConvertToRegex(segment);
                    foreach (Match quoted in Regex.Matches(pattern, @"""[^""]+"""))
                    {
                        // A "/" inside quotes would become alternation below and split the
                        // anchored name, so it is rejected.
                        if (quoted.Value.IndexOf("/") >= 0) throw new ArgumentException();
                    }
                    pattern = Regex.Replace(pattern, @"""[^""]+""", new MatchEvaluator(GetRegexOfCompleteMatch));
                    pattern = pattern.Replace(":", string.Empty).Replace("/", "|");
                    pattern = pattern.Replace("\"", string.Empty);
                
                    patterns.Add(pattern);
                }


            }

            var regexes = new System.Collections.Generic.List<Regex>();
            foreach (var  rx in patterns)
            {
                if (ignoreCase)
                    regexes.Add(new Regex(rx, RegexOptions.IgnoreCase | RegexOptions.Compiled));
                else
                    regexes.Add(new Regex(rx, RegexOptions.Compiled));
            }

            return regexes.ToArray();
        }

        /// <summary>
        /// パターン文字列から正規表現に変換する
        /// </summary>
        /// <param name="beforeString">変換前の文字列</param>
        /// <returns>変換した文字列</returns>
        private static string ConvertToRegex(string beforeString)
        {
            var s = beforeString;
            s = Regex.Replace(s, @"\[", @"\[");
            s = Regex.Replace(s, @"\]", @"\]");
            s = Regex.Replace(s, @"\{", @"\{");
            s = Regex.Replace(s, @"\}", @"\}");
            s = Regex.Replace(s, @"\(", @"\(");
            s = Regex.Replace(s, @"\)", @"\)");
            s = Regex.Replace(s, @"\$", @"\$");
            // Dots are escaped before "*" becomes ".*", so the dot that rule adds stays a
            // wildcard. For example, "*.txt" becomes .*\.txt.
            s = Regex.Replace(s, @"\.", @"\.");
            s = Regex.Replace(s, @"\*", @".*");
            s = Regex.Replace(s, @"\+", @"\+");
            s = Regex.Replace(s, @"\?", @".");
            s = Regex.Replace(s, @"\^", @"\^");
            return s;
        }

        private static string GetAndCondition(Match match)
        {
            // Strips the leading semicolons and whitespace, the operator and the spaces after it.
            // For example, " and abc" gives "abc".
            return Regex.Replace(match.Value, @"^(\s|;)*(and |&|\+)\s*", string.Empty, RegexOptions.IgnoreCase);
        }

        private static string GetRegexOfFileName(Match match)
        {
            return ConvertToRegex(match.Value);
        }

        private static string GetRegexOfCompleteFileName(Match match)
        {
            return string.Format("^{0}$", ConvertToRegex(match.Value));
        }

        private static string GetRegexOfCompleteMatch(Match match)
        {
            return string.Format("^{0}$", match.Value);
        }
    }
}
