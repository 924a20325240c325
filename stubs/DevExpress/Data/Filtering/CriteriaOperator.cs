// Stand-in for DevExpress.Data.Filtering: CriteriaOperator.Parse reads the filter language (a small recursive-descent
// parser) and CriteriaToWhereClauseHelper.GetDataSetWhere writes it as DataView RowFilter text, with dates as
// invariant #MM/dd/yyyy# literals so that the filter reads the same in any culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
  /// <summary>A parsed filter: a tree node rendered as RowFilter text.</summary>
  public abstract partial class CriteriaOperator
  {
    internal abstract string ToRowFilter();

    /// <summary>Parses filter text; throws FormatException when it does not follow the filter language.</summary>
    public static CriteriaOperator Parse(string criteria)
    {
      if (string.IsNullOrWhiteSpace(criteria)) return null;
      var parser = new CriteriaParser(criteria);
      var result = parser.ParseOr();
      parser.ExpectEnd();
      return result;
    }

    /// <summary>
    /// ToString gives the DataView RowFilter text in this stub, where DevExpress gives the criteria
    /// in its own filter language.
    /// </summary>
    public override string ToString() => ToRowFilter();
  }

  public static partial class CriteriaToWhereClauseHelper
  {
    /// <summary>The criteria as DataView/DataSet filter text.</summary>
    public static string GetDataSetWhere(CriteriaOperator criteria) => criteria?.ToRowFilter();
  }

  /// <summary>A node whose RowFilter text is known once it is parsed.</summary>
  internal sealed class RowFilterCriteria : CriteriaOperator
  {
    public readonly string Text;
    public readonly object Value;      // the constant's value, for constants
    public readonly bool IsConstant;

    public RowFilterCriteria(string text) { Text = text; }
    public RowFilterCriteria(string text, object value) { Text = text; Value = value; IsConstant = true; }

    internal override string ToRowFilter() => Text;
  }

  internal sealed class CriteriaParser
  {
    private readonly string _text;
    private int _pos;

    public CriteriaParser(string text) { _text = text; }

    public void ExpectEnd()
    {
      SkipSpace();
      if (_pos < _text.Length) throw Error("unexpected text");
    }

    public CriteriaOperator ParseOr()
    {
      var left = ParseAnd();
      while (TakeWord("or") || Take("||"))
        left = Node("({0} OR {1})", left, ParseAnd());
      return left;
    }

    private CriteriaOperator ParseAnd()
    {
      var left = ParseNot();
      while (TakeWord("and") || Take("&&"))
        left = Node("({0} AND {1})", left, ParseNot());
      return left;
    }

    private CriteriaOperator ParseNot()
    {
      if (TakeWord("not") || (Peek("!") && !Peek("!=") && Take("!")))
        return Node("NOT ({0})", ParseNot());
      return ParseComparison();
    }

    private CriteriaOperator ParseComparison()
    {
      var left = ParsePrimary();
      foreach (var op in new[] { ">=", "<=", "<>", "!=", "==", "=", ">", "<" })
        if (Take(op))
          return Node("{0} " + (op == "!=" ? "<>" : op == "==" ? "=" : op) + " {1}", left, ParsePrimary());

      if (TakeWord("is"))
      {
        var not = TakeWord("not");
        if (!TakeWord("null")) throw Error("NULL expected");
        return Node(not ? "{0} IS NOT NULL" : "{0} IS NULL", left);
      }
      var negate = TakeWord("not");
      if (TakeWord("like")) return Node(negate ? "{0} NOT LIKE {1}" : "{0} LIKE {1}", left, ParsePrimary());
      if (TakeWord("in"))
      {
        var items = ParseArguments();
        return new RowFilterCriteria(string.Format("{0} {1}IN ({2})", Text(left), negate ? "NOT " : "", string.Join(", ", items.Select(Text))));
      }
      if (TakeWord("between"))
      {
        var range = ParseArguments();
        if (range.Count != 2) throw Error("Between takes two values");
        var between = string.Format("({0} >= {1} AND {0} <= {2})", Text(left), Text(range[0]), Text(range[1]));
        return new RowFilterCriteria(negate ? "NOT " + between : between);
      }
      if (negate) throw Error("Like, In or Between expected");
      return left;
    }

    private CriteriaOperator ParsePrimary()
    {
      SkipSpace();
      if (_pos >= _text.Length) throw Error("value expected");
      var c = _text[_pos];
      if (c == '(')
      {
        _pos++;
        var inner = ParseOr();
        Expect(")");
        return Node("({0})", inner);
      }
      if (c == '[')
      {
        var end = _text.IndexOf(']', _pos);
        if (end < 0) throw Error("] expected");
        var name = _text.Substring(_pos + 1, end - _pos - 1);
        _pos = end + 1;
        return Property(name);
      }
      if (c == '\'') return ParseString();
      if (c == '#')
      {
        var end = _text.IndexOf('#', _pos + 1);
        if (end < 0) throw Error("# expected");
        var literal = _text.Substring(_pos + 1, end - _pos - 1);
        _pos = end + 1;
        DateTime date;
        if (!DateTime.TryParse(literal, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
            && !DateTime.TryParse(literal, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
          throw Error("bad date");
        var format = date.TimeOfDay == TimeSpan.Zero ? "MM/dd/yyyy" : "MM/dd/yyyy HH:mm:ss";
        return new RowFilterCriteria("#" + date.ToString(format, CultureInfo.InvariantCulture) + "#", date);
      }
      if (char.IsDigit(c) || ((c == '-' || c == '.') && _pos + 1 < _text.Length && char.IsDigit(_text[_pos + 1])))
      {
        var start = _pos++;
        while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.')) _pos++;
        var number = _text.Substring(start, _pos - start);
        while (_pos < _text.Length && "mMfFdDlLuU".IndexOf(_text[_pos]) >= 0) _pos++;  // type suffixes
        return new RowFilterCriteria(number, decimal.Parse(number, CultureInfo.InvariantCulture));
      }
      if (char.IsLetter(c) || c == '_')
      {
        var start = _pos;
        while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '.')) _pos++;
        var word = _text.Substring(start, _pos - start);
        switch (word.ToLowerInvariant())
        {
          case "true": return new RowFilterCriteria("true", true);
          case "false": return new RowFilterCriteria("false", false);
          case "null": return new RowFilterCriteria("NULL", null);
        }
        SkipSpace();
        if (Peek("(")) return ParseFunction(word, ParseArguments());
        return Property(word);
      }
      throw Error("unexpected '" + c + "'");
    }

    private CriteriaOperator ParseFunction(string name, List<CriteriaOperator> args)
    {
      switch (name.ToLowerInvariant())
      {
        case "contains": return Like(args, "%", "%");
        case "startswith": return Like(args, "", "%");
        case "endswith": return Like(args, "%", "");
        case "isnull":
          if (args.Count == 1) return Node("{0} IS NULL", args[0]);
          if (args.Count == 2) return Node("ISNULL({0}, {1})", args[0], args[1]);
          break;
        case "isnullorempty":
          if (args.Count == 1) return Node("({0} IS NULL OR {0} = '')", args[0]);
          break;
        case "len":
          if (args.Count == 1) return Node("LEN({0})", args[0]);
          break;
      }
      // Only these six functions parse in this stub, and any other name throws. DevExpress's
      // filter language accepts many more, such as Upper, Lower and Trim.
      throw Error("unsupported function " + name);
    }

    /// <summary>Contains/StartsWith/EndsWith with a constant text: a LIKE with the text's wildcards escaped.</summary>
    private CriteriaOperator Like(List<CriteriaOperator> args, string before, string after)
    {
      var pattern = args.Count == 2 ? args[1] as RowFilterCriteria : null;
      if (pattern == null || !pattern.IsConstant || pattern.Value == null) throw Error("text expected");
      var escaped = new StringBuilder();
      foreach (var ch in Convert.ToString(pattern.Value, CultureInfo.InvariantCulture))
        escaped.Append(ch == '*' || ch == '%' || ch == '[' || ch == ']' ? "[" + ch + "]" : ch == '\'' ? "''" : ch.ToString());
      return new RowFilterCriteria(string.Format("{0} LIKE '{1}{2}{3}'", Text(args[0]), before, escaped, after));
    }

    private List<CriteriaOperator> ParseArguments()
    {
      Expect("(");
      var args = new List<CriteriaOperator>();
      if (Take(")")) return args;
      do args.Add(ParseOr()); while (Take(","));
      Expect(")");
      return args;
    }

    private CriteriaOperator ParseString()
    {
      var value = new StringBuilder();
      _pos++;
      while (true)
      {
        if (_pos >= _text.Length) throw Error("' expected");
        if (_text[_pos] == '\'')
        {
          if (_pos + 1 < _text.Length && _text[_pos + 1] == '\'') { value.Append('\''); _pos += 2; continue; }
          _pos++;
          break;
        }
        value.Append(_text[_pos++]);
      }
      return new RowFilterCriteria("'" + value.ToString().Replace("'", "''") + "'", value.ToString());
    }

    private static CriteriaOperator Property(string name) => new RowFilterCriteria("[" + name.Replace("]", "\\]") + "]");

    private static string Text(CriteriaOperator node) => node.ToRowFilter();

    private static CriteriaOperator Node(string format, params CriteriaOperator[] args) =>
      new RowFilterCriteria(string.Format(format, args.Select(Text).ToArray()));

    private void SkipSpace() { while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos])) _pos++; }

    private bool Peek(string token)
    {
      SkipSpace();
      return string.CompareOrdinal(_text, _pos, token, 0, token.Length) == 0;
    }

    private bool Take(string token)
    {
      if (!Peek(token)) return false;
      _pos += token.Length;
      return true;
    }

    /// <summary>Takes a keyword (any case) that is not the start of a longer name.</summary>
    private bool TakeWord(string word)
    {
      SkipSpace();
      var end = _pos + word.Length;
      if (end > _text.Length || string.Compare(_text, _pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
      if (end < _text.Length && (char.IsLetterOrDigit(_text[end]) || _text[end] == '_')) return false;
      _pos = end;
      return true;
    }

    private void Expect(string token) { if (!Take(token)) throw Error("'" + token + "' expected"); }

    /// <summary>
    /// Every parse error here is a FormatException, whereas DevExpress reports malformed criteria
    /// with its own CriteriaParserException.
    /// </summary>
    private FormatException Error(string message) => new FormatException(message + " at position " + _pos + " in: " + _text);
  }
}
