/*
 * Turns a file-name search string into an array of regular expressions, one per and-term. Without
 * includeSpace, terms joined by "and", "&" or "+" become separate expressions, and inside each
 * term ";", "or" and spaces become alternatives. With includeSpace the string is split on ":" and
 * "/" separates alternatives, so spaces stay literal. Quoted text becomes an anchored whole-name
 * match, and an odd number of quotes throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class RegexForSearchFile {
  public static Regex[] GetRegex(string source, bool ignoreCase, bool includeSpace) {
    // sourceがnull or "" の場合はすべてのファイルにマッチするRegexを返す
    if (string.IsNullOrEmpty(source)) return new Regex[] { new Regex(".*", RegexOptions.Compiled) };

    List<string> convertedExp= new List<string>();
    if (! includeSpace) {
      // The lookahead (?=(([^"]*"){2})*[^"]*$) accepts only positions followed by an even number
      // of quotes, that is, outside quoted text. Element 0 is the pattern with every and-term cut
      // out, and each and-term is added after it without its connector, so "*.txt and a*" gives
      // "*.txt" and "a*".
      convertedExp.Add(Regex.Replace(source, @"(;*\s*(and |&|\+))(?=(([^""]*""){2})*[^""]*$).*?(?=(;*\s*(and |&|\+)|$)(?=(([^""]*""){2})*[^""]*$))", string.Empty, RegexOptions.IgnoreCase));
      foreach (Match m in Regex.Matches(source, @"(;*\s*(and |&|\+))(?=(([^""]*""){2})*[^""]*$).*?(?=(;*\s*(and |&|\+)|$)(?=(([^""]*""){2})*[^""]*$))", RegexOptions.IgnoreCase)) {
        convertedExp.Add(Regex.Replace(m.Value, @"^.*$", new MatchEvaluator(GetAndCondition)));
      }

      //正規表現に変換
      for (int i= 0; i < convertedExp.Count; i++) {
        if (Regex.Matches(convertedExp[i], @"""").Count % 2 != 0) throw new ArgumentException();
        // 文字列すべてを対象に変換すると「""」の区別がなくなるので、文字列中の" "を除外して対象とする
        convertedExp[i]= Regex.Replace(convertedExp[i], @"[^""]+(?=(([^""]*""){2})*[^""]*$)", new MatchEvaluator(GetRegexOfFileName));
        // orは「;」または「or」を「|」に変換
        convertedExp[i]= Regex.Replace(convertedExp[i], @"(;*\s*or\s|;)(?=(([^""]*""){2})*[^""]*$)", "|", RegexOptions.IgnoreCase);
        // スペースは「|」に変換
        convertedExp[i]= Regex.Replace(convertedExp[i], @"\s(?=(([^""]*""){2})*[^""]*$)(?=[^.]*)", "|");
        convertedExp[i]= Regex.Replace(convertedExp[i], @"\|{2,}(?=(([^""]*""){2})*[^""]*$)", "|");
        // Quoted text was skipped by the conversion above, so it is converted here and wrapped in
        // ^ and $; a quoted a.txt ends as ^a\.txt$ once the quotes are dropped.
        convertedExp[i]= Regex.Replace(convertedExp[i], @"""[^""]+""", new MatchEvaluator(GetRegexOfCompleteFileName));
        convertedExp[i]= convertedExp[i].Replace(@"""", string.Empty);
      }
    } else {
      //if it include space , use "/"   ignore ";" and "&".
      foreach (Match m in Regex.Matches(source, @".+?((?=:)|(?=$))")) {
        string exp= m.Value;
        if (Regex.Matches(exp, @"""").Count % 2 != 0) throw new ArgumentException();
        string s= ConvertToRegex(exp);
        foreach (Match completeExp in Regex.Matches(s, @"""[^""]+""")) {
          if (completeExp.Value.IndexOf("/") >= 0) throw new ArgumentException();
        }
        // Here the quoted text is already converted, so it is only anchored; a "/" inside quotes
        // was rejected above because it would otherwise become an alternative.
        s= Regex.Replace(s, @"""[^""]+""", new MatchEvaluator(GetRegexOfCompleteMatch));
        s= s.Replace(":", string.Empty).Replace("/", "|");
        s= s.Replace(@"""", string.Empty);
        convertedExp.Add(s);
      }
    }

    List<Regex> regexp= new List<Regex>();
    foreach (string exp in convertedExp) {
      if (ignoreCase) {
        regexp.Add(new Regex(exp, RegexOptions.IgnoreCase | RegexOptions.Compiled));
      } else {
        regexp.Add(new Regex(exp, RegexOptions.Compiled));
      }
    }
    return regexp.ToArray();
  }

  private static string ConvertToRegex(string beforeString) {
    // Escapes [ ] { } ( ) $ . + ^, turns * into .* and ? into a dot. Dots are escaped before * and
    // ? are replaced, so the dots those two produce remain wildcards.
    return Regex.Replace(Regex.Replace(Regex.Replace(Regex.Replace(
        Regex.Replace(Regex.Replace(Regex.Replace(Regex.Replace(
          Regex.Replace(Regex.Replace(Regex.Replace(Regex.Replace(beforeString, @"\[", @"\["), @"\]", @"\]"), @"\{", @"\{"), @"\}", @"\}"),
          @"\(", @"\("), @"\)", @"\)"), @"\$", @"\$"), @"\.", @"\."), @"\*", @".*"), @"\+", @"\+"), @"\?", "."), @"\^", @"\^");
  }

  private static string GetAndCondition(Match match) {
    return Regex.Replace(match.Value, @"^(\s|;)*(and |&|\+)\s*", string.Empty, RegexOptions.IgnoreCase);
  }
  private static string GetRegexOfFileName(Match match) {
    return ConvertToRegex(match.Value);
  }

  private static string GetRegexOfCompleteFileName(Match match) {
    return string.Format("^{0}$", ConvertToRegex(match.Value));
  }

  private static string GetRegexOfCompleteMatch(Match match) {
    return string.Format("^{0}$", match.Value);
  }
}
