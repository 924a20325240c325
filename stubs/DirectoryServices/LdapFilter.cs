// Stand-in for the LDAP search-filter evaluation a domain controller does (RFC 4515 text, plus the
// doubled parentheses the Windows servers take and the bitwise matching rules 803/804).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.DirectoryServices
{
    internal sealed class LdapFilter
    {
        private char _op;   // & | ! g(roup) = > < ~ * (presence) : (extensible)
        private readonly List<LdapFilter> _kids = new List<LdapFilter>();
        private string _attr, _value, _rule;
        private byte[] _bytes;
        private readonly string _text;
        private int _pos;

        private LdapFilter(string text) { _text = text; }

        public static LdapFilter Parse(string text)
        {
            if (string.IsNullOrEmpty(text)) text = "(objectClass=*)";
            var parser = new LdapFilter(text.Trim());
            try
            {
                var filter = parser.ParseOne();
                if (parser._pos != parser._text.Length) throw new FormatException();
                return filter;
            }
            catch (Exception ex) when (!(ex is ArgumentException))
            {
                throw new ArgumentException(string.Format("The ({0}) search filter is invalid.", text));
            }
        }

        private LdapFilter ParseOne()
        {
            Expect('(');
            var f = new LdapFilter(_text);
            char c = _text[_pos];
            if (c == '(' || c == '&' || c == '|')
            {
                // A bare list of filters in parentheses takes the operator of the list around it.
                f._op = c == '(' ? 'g' : c;
                if (c != '(') _pos++;
                while (_text[_pos] == '(')
                {
                    var kid = ParseOne();
                    if (kid._op == 'g') f._kids.AddRange(kid._kids); else f._kids.Add(kid);
                }
                Expect(')');
                return f._op == 'g' && f._kids.Count == 1 ? f._kids[0] : f;
            }
            if (c == '!')
            {
                _pos++;
                f._op = '!';
                f._kids.Add(ParseOne());
                Expect(')');
                return f;
            }
            int start = _pos, depth = 0;
            while (_text[_pos] != ')' || depth > 0)
            {
                if (_text[_pos] == '(') depth++;
                if (_text[_pos] == ')') depth--;
                _pos++;
            }
            string item = _text.Substring(start, _pos - start);
            _pos++;
            int eq = item.IndexOf('=');
            string left = item.Substring(0, eq);
            f._op = '=';
            if (left.EndsWith(">") || left.EndsWith("<") || left.EndsWith("~")) { f._op = left[left.Length - 1]; left = left.Substring(0, left.Length - 1); }
            else if (left.EndsWith(":"))
            {
                string[] parts = left.TrimEnd(':').Split(':');
                f._op = ':';
                left = parts[0];
                f._rule = parts.Length > 1 ? parts[parts.Length - 1] : null;
            }
            f._attr = left.Trim();
            string value = item.Substring(eq + 1);
            if (f._op == '=' && value == "*") f._op = '*';
            f._bytes = Unescape(value);
            f._value = value.Contains("*") && f._op == '=' ? value : Encoding.UTF8.GetString(f._bytes);
            return f;
        }

        private void Expect(char c)
        {
            if (_pos >= _text.Length || _text[_pos] != c) throw new FormatException();
            _pos++;
        }

        private static byte[] Unescape(string value)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 2 < value.Length)
                {
                    bytes.Add(byte.Parse(value.Substring(i + 1, 2), NumberStyles.HexNumber));
                    i += 2;
                }
                else bytes.AddRange(Encoding.UTF8.GetBytes(value[i].ToString()));
            }
            return bytes.ToArray();
        }

        /// <summary>Whether an object whose values values() gives passes the filter.</summary>
        public bool Matches(Func<string, List<object>> values)
        {
            switch (_op)
            {
                case '&':
                case 'g': return _kids.All(k => k.Matches(values));
                case '|': return _kids.Any(k => k.Matches(values));
                case '!': return !_kids[0].Matches(values);
                case '*': return values(_attr).Count > 0;
            }
            var syntax = DirectoryStore.SyntaxOf(_attr);
            foreach (object raw in values(_attr))
            {
                try
                {
                    if (MatchOne(raw, syntax)) return true;
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            return false;
        }

        private bool MatchOne(object raw, Syntax syntax)
        {
            if (raw is byte[]) return _op == '=' && ((byte[])raw).SequenceEqual(_bytes);
            string s = (string)raw;
            if (_op == ':')
            {
                long v = DirectoryStore.ParseLarge(s), mask = long.Parse(_value, CultureInfo.InvariantCulture);
                if (_rule == "1.2.840.113556.1.4.803") return (v & mask) == mask;
                if (_rule == "1.2.840.113556.1.4.804") return (v & mask) != 0;
                return v == mask;
            }
            if (_op == '=' && _value.Contains("*"))
            {
                string[] parts = _value.Split('*').Select(p => Encoding.UTF8.GetString(Unescape(p))).ToArray();
                if (!s.StartsWith(parts[0], StringComparison.OrdinalIgnoreCase)) return false;
                int at = parts[0].Length;
                for (int i = 1; i < parts.Length - 1; i++)
                {
                    int found = s.IndexOf(parts[i], at, StringComparison.OrdinalIgnoreCase);
                    if (found < 0) return false;
                    at = found + parts[i].Length;
                }
                string last = parts[parts.Length - 1];
                return s.Length - at >= last.Length && s.EndsWith(last, StringComparison.OrdinalIgnoreCase);
            }
            int cmp;
            switch (syntax)
            {
                case Syntax.Int:
                case Syntax.Large:
                    cmp = DirectoryStore.ParseLarge(s).CompareTo(long.Parse(_value, CultureInfo.InvariantCulture));
                    break;
                case Syntax.Time:
                    cmp = DirectoryStore.ParseTime(s).CompareTo(DirectoryStore.ParseTime(_value));
                    break;
                default:
                    // objectCategory holds a DN; the short form (person, computer) names its first RDN.
                    if (string.Equals(_attr, "objectCategory", StringComparison.OrdinalIgnoreCase) && !_value.Contains("="))
                        s = DirectoryStore.RdnValue(s);
                    cmp = DirectoryStore.DnEq(s, _value) ? 0 : string.Compare(s, _value, StringComparison.OrdinalIgnoreCase);
                    break;
            }
            return _op == '>' ? cmp >= 0 : _op == '<' ? cmp <= 0 : cmp == 0;
        }
    }
}
