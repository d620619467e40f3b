using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace belnofen.rgp30.RGPUtil
{
    /// <summary>
    /// 式シンボルの式 (the Expression text of a symbol) parsed into an ExpCell tree.
    /// Binary operators, lowest precedence first, each level left to right:
    ///   ||   &amp;&amp;   |   ^   &amp;   == !=   &lt; &gt; &lt;= &gt;=   + -   * / %
    /// then the unary - ! ~ and the operands: a number (12, 1.5, 0x1F), a symbol name (letters,
    /// digits, _ \ and ., not starting with a digit, e.g. \SB\COUNTER00), @{any symbol name}
    /// and ( ... ).
    /// </summary>
    public class Expression
    {
        private static int _cntObj = 0;

        private static readonly string[][] BinOps =
        {
            new[] { "||" }, new[] { "&&" }, new[] { "|" }, new[] { "^" }, new[] { "&" },
            new[] { "==", "!=" }, new[] { "<", ">", "<=", ">=" }, new[] { "+", "-" }, new[] { "*", "/", "%" }
        };
        // Longer operators first, so that "<=" is not read as "<" and "=".
        private static readonly string[] Ops =
        {
            "||", "&&", "==", "!=", "<=", ">=", "|", "^", "&", "<", ">", "+", "-", "*", "/", "%", "!", "~", "(", ")"
        };
        private static readonly Regex NumberRegex = new Regex(@"^(0[xX][0-9A-Fa-f]+|[0-9]+(\.[0-9]+)?)$");

        private readonly string _text;
        private List<ExpCell> _tokens;
        private int _pos;

        public Expression(string text)
        {
            _text = text;
        }

        /// <summary>
        /// 式オブジェクトの生成カウンタ: a new number on every read ("0", "1", ...) until ResetCntObj.
        /// </summary>
        public static string CntObjStr
        {
            get { return (Interlocked.Increment(ref _cntObj) - 1).ToString(); }
        }

        public static void ResetCntObj()
        {
            Interlocked.Exchange(ref _cntObj, 0);
        }

        /// <summary>
        /// Returns the root cell. At the first error the result is a single cell whose State is
        /// the error and whose Text is the word where it was found. An empty @{} is only a
        /// warning (W_NotFoundDevice) on its own cell.
        /// </summary>
        public ExpCell Parse()
        {
            try
            {
                _tokens = Tokenize(_text ?? "");
                if (_tokens.Count == 0) throw new ParseError(ExpCellStateEnum.E_ExpressionEmpty, "");
                _pos = 0;
                ExpCell root = ParseBinary(0);
                if (_pos < _tokens.Count)
                {
                    ExpCell t = _tokens[_pos];
                    throw new ParseError(IsOp(t, ")") ? ExpCellStateEnum.E_InvalidBrackets : ExpCellStateEnum.E_Syntax, t.Text);
                }
                return root;
            }
            catch (ParseError e)
            {
                return new ExpCell { State = e.State, Text = e.Word };
            }
        }

        private static List<ExpCell> Tokenize(string s)
        {
            var list = new List<ExpCell>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int st = i;
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c >= '0' && c <= '9')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.')) i++;
                    string w = s.Substring(st, i - st);
                    if (!NumberRegex.IsMatch(w)) throw new ParseError(ExpCellStateEnum.E_InvalidLiteral, w);
                    list.Add(new ExpCell { ValueType = ValueTypeEnum.Literal, Text = w });
                }
                else if (char.IsLetter(c) || c == '_' || c == '\\')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '\\' || s[i] == '.')) i++;
                    list.Add(new ExpCell { ValueType = ValueTypeEnum.Symbol, Text = s.Substring(st, i - st) });
                }
                else if (c == '@')
                {
                    if (i + 1 >= s.Length || s[i + 1] != '{') throw new ParseError(ExpCellStateEnum.E_UnknownWord, "@");
                    int end = s.IndexOf('}', i + 2);
                    if (end < 0) throw new ParseError(ExpCellStateEnum.E_InvalidBrackets, s.Substring(st));
                    string name = s.Substring(i + 2, end - i - 2).Trim();
                    list.Add(new ExpCell
                    {
                        ValueType = ValueTypeEnum.Reference,
                        Text = name,
                        State = name.Length == 0 ? ExpCellStateEnum.W_NotFoundDevice : ExpCellStateEnum.Success
                    });
                    i = end + 1;
                }
                else
                {
                    string op = Ops.FirstOrDefault(o => string.CompareOrdinal(s, i, o, 0, o.Length) == 0);
                    if (op == null) throw new ParseError(ExpCellStateEnum.E_UnknownWord, c.ToString());
                    // Operators are held as cells of type Undefine until the parser places them.
                    list.Add(new ExpCell { ValueType = ValueTypeEnum.Undefine, Text = op });
                    i += op.Length;
                }
            }
            return list;
        }

        private ExpCell ParseBinary(int level)
        {
            if (level == BinOps.Length) return ParseUnary();
            ExpCell left = ParseBinary(level + 1);
            while (_pos < _tokens.Count && IsOp(_tokens[_pos], BinOps[level]))
            {
                string op = _tokens[_pos++].Text;
                ExpCell right = ParseBinary(level + 1);
                left = new ExpCell { ValueType = ValueTypeEnum.Expression, Text = op, Left = left, Right = right };
            }
            return left;
        }

        private ExpCell ParseUnary()
        {
            if (_pos >= _tokens.Count) throw new ParseError(ExpCellStateEnum.E_NotFoundOperand, _tokens[_tokens.Count - 1].Text);
            ExpCell t = _tokens[_pos++];
            if (t.ValueType != ValueTypeEnum.Undefine) return t;
            switch (t.Text)
            {
                case "-":
                case "!":
                case "~":
                    return new ExpCell { ValueType = ValueTypeEnum.Expression, Text = t.Text, Arg = ParseUnary() };
                case "(":
                    ExpCell inner = ParseBinary(0);
                    if (_pos >= _tokens.Count) throw new ParseError(ExpCellStateEnum.E_InvalidBrackets, "(");
                    if (!IsOp(_tokens[_pos], ")")) throw new ParseError(ExpCellStateEnum.E_Syntax, _tokens[_pos].Text);
                    _pos++;
                    return inner;
                case ")":
                    // A stray ")" or empty brackets; after an operator it is the operand that is missing.
                    if (_pos < 2 || IsOp(_tokens[_pos - 2], "(")) throw new ParseError(ExpCellStateEnum.E_InvalidBrackets, t.Text);
                    throw new ParseError(ExpCellStateEnum.E_NotFoundOperand, t.Text);
                default:
                    throw new ParseError(ExpCellStateEnum.E_NotFoundOperand, t.Text);
            }
        }

        private static bool IsOp(ExpCell t, params string[] ops)
        {
            return t.ValueType == ValueTypeEnum.Undefine && ops.Contains(t.Text);
        }

        private class ParseError : Exception
        {
            public ParseError(ExpCellStateEnum state, string word)
            {
                State = state;
                Word = word;
            }

            public ExpCellStateEnum State { get; private set; }
            public string Word { get; private set; }
        }
    }
}
