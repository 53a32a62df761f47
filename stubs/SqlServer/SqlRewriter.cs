// A stand-in for SQL Server that speaks TDS and hands statements to MariaDB.
// This file rewrites the T-SQL that LINQ to SQL and the project write into MariaDB's dialect.
using System.Text;
using System.Text.RegularExpressions;

namespace ObraLio.SqlServerStub;

static class SqlRewriter
{
    // String literals and comments are set aside first, so no rewrite touches them.
    static readonly Regex Protected = new(@"'(?:[^']|'')*'|--[^\n]*|/\*.*?\*/", RegexOptions.Singleline);
    static readonly Regex Placeholder = new("\u0001(\\d+)\u0002");
    static readonly Regex DboPrefix = new(@"(?:\[dbo\]|\bdbo)\.(?=[\[`\w])", RegexOptions.IgnoreCase);
    static readonly Regex Bracketed = new(@"\[([^\]]*)\]");
    static readonly Regex ConvertCall = new(@"\bCONVERT\s*\(", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
    static readonly Regex TopClause = new(@"\bSELECT\s+TOP\s*(?:\(\s*([^()]+?)\s*\)|(\d+))", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);

    // Column types of the schema script (CREATE TABLE), SQL Server's to MariaDB's.
    static readonly (Regex, string)[] DdlTypes =
    {
        (new Regex(@"\bUNIQUEIDENTIFIER\b", RegexOptions.IgnoreCase), "CHAR(36)"),
        (new Regex(@"\bNVARCHAR\s*\(\s*MAX\s*\)", RegexOptions.IgnoreCase), "LONGTEXT"),
        (new Regex(@"\bNVARCHAR\b", RegexOptions.IgnoreCase), "VARCHAR"),
        (new Regex(@"\bBIT\b", RegexOptions.IgnoreCase), "TINYINT(1)"),
        (new Regex(@"\bFLOAT\b", RegexOptions.IgnoreCase), "DOUBLE"),
        (new Regex(@"\bDATETIME\b", RegexOptions.IgnoreCase), "DATETIME(3)"),
    };

    /// Rewrites one T-SQL batch and splits it at top-level semicolons into MariaDB statements.
    /// With ddl set, column types are rewritten too (used for the schema script only).
    public static List<string> Rewrite(string tsql, bool ddl = false)
    {
        var saved = new List<string>();
        string s = Protected.Replace(tsql, m => { saved.Add(m.Value); return "\u0001" + (saved.Count - 1) + "\u0002"; });

        s = DboPrefix.Replace(s, "");
        s = Bracketed.Replace(s, "`$1`");
        if (ddl)
            foreach (var (re, to) in DdlTypes) s = re.Replace(s, to);
        s = RewriteConvert(s);
        s = RewriteTop(s);

        var result = new List<string>();
        foreach (var part in s.Split(';'))
        {
            string stmt = Placeholder.Replace(part, m => saved[int.Parse(m.Groups[1].Value)]).Trim();
            if (stmt.Length > 0 && !IsOnlyComments(stmt)) result.Add(stmt);
        }
        return result;
    }

    static bool IsOnlyComments(string stmt) => Protected.Replace(stmt, m => m.Value.StartsWith("'") ? "x" : "").Trim().Length == 0;

    /// CONVERT(NVarChar(...), expr) → CAST(expr AS CHAR), innermost first; LINQ to SQL writes it for Guid.ToString().
    static string RewriteConvert(string s)
    {
        Match m;
        while ((m = ConvertCall.Match(s)).Success)
        {
            int start = m.Index, pos = m.Index + m.Length;
            var args = new List<string>();
            int depth = 0, argStart = pos, end = -1;
            for (int i = pos; i < s.Length && end < 0; i++)
            {
                char c = s[i];
                if (c == '(') depth++;
                else if (c == ')' && depth > 0) depth--;
                else if (c == ')') { args.Add(s[argStart..i]); end = i; }
                else if (c == ',' && depth == 0) { args.Add(s[argStart..i]); argStart = i + 1; }
            }
            if (end < 0 || args.Count < 2) throw new FormatException("cannot parse CONVERT(...) in: " + s);
            if (!args[0].TrimStart().StartsWith("NVarChar", StringComparison.OrdinalIgnoreCase))
                throw new FormatException("CONVERT to unsupported type: " + args[0]);
            string cast = $"CAST({args[1].Trim()} AS CHAR)";
            s = s[..start] + cast + s[(end + 1)..];
        }
        return s;
    }

    /// SELECT TOP (n) … → SELECT … LIMIT n, where the LIMIT goes at the end of
    /// that SELECT (end of the text or the closing parenthesis of its subquery).
    static string RewriteTop(string s)
    {
        Match m;
        while ((m = TopClause.Match(s)).Success)
        {
            string n = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
            int depth = 0, end = m.Index + m.Length;
            for (; end < s.Length; end++)
            {
                char c = s[end];
                if (c == '(') depth++;
                else if (c == ')' && depth-- == 0) break;
                else if (c == ';' && depth == 0) break;
            }
            var sb = new StringBuilder();
            sb.Append(s, 0, m.Index).Append("SELECT");
            sb.Append(s, m.Index + m.Length, end - (m.Index + m.Length)).Append(" LIMIT ").Append(n);
            sb.Append(s, end, s.Length - end);
            s = sb.ToString();
        }
        return s;
    }
}
