// Stand-in for the open-source CalcEngine expression evaluator, which no registry serves (the
// served evaluators read C#-style formulas, not the Excel-style ones the cost models hold).
// Only what the engine (017 MathParser_Quick, MathParser_CalcEngine) and 020 call: a
// case-insensitive variable table, Parse and Evaluate of Excel-style formulas: numbers, "text",
// TRUE/FALSE, variables, + - * / ^ %, & (join), = <> < > <= >=, and the functions IF, AND, OR,
// NOT, ABS, INT, ROUND, MIN, MAX, SQRT, PI, and IFSTRING (IF, as 020 ModelControl calls it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CalcEngine
{
    public class CalcEngine
    {
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Expression Parse(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                throw new ArgumentException("The expression is empty.");
            var text = expression.Trim();
            if (text.StartsWith("=")) text = text.Substring(1);
            var parser = new Parser(this, text);
            var node = parser.ParseAll();
            return new Expression(text, node);
        }

        public object Evaluate(string expression) => Parse(expression).Evaluate();

        internal object GetVariable(string name)
        {
            if (Variables.TryGetValue(name, out var value)) return value;
            throw new InvalidOperationException("Unknown variable: " + name);
        }

        private sealed class Parser
        {
            private readonly CalcEngine engine;
            private readonly string text;
            private int pos;

            public Parser(CalcEngine engine, string text) { this.engine = engine; this.text = text; }

            public Func<object> ParseAll()
            {
                var node = Comparison();
                Skip();
                if (pos < text.Length) throw new FormatException("Unexpected '" + text[pos] + "' at " + pos + " in: " + text);
                return node;
            }

            private void Skip() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }

            private bool Take(string token)
            {
                Skip();
                if (string.Compare(text, pos, token, 0, token.Length, StringComparison.Ordinal) != 0) return false;
                pos += token.Length;
                return true;
            }

            private Func<object> Comparison()
            {
                var left = Concat();
                while (true)
                {
                    string op = Take("<>") ? "<>" : Take("<=") ? "<=" : Take(">=") ? ">=" : Take("=") ? "=" : Take("<") ? "<" : Take(">") ? ">" : null;
                    if (op == null) return left;
                    var l = left; var r = Concat();
                    left = () => Compare(op, l(), r());
                }
            }

            private Func<object> Concat()
            {
                var left = Additive();
                while (Take("&"))
                {
                    var l = left; var r = Additive();
                    left = () => Text(l()) + Text(r());
                }
                return left;
            }

            private Func<object> Additive()
            {
                var left = Term();
                while (true)
                {
                    if (Take("+")) { var l = left; var r = Term(); left = () => Num(l()) + Num(r()); }
                    else if (Take("-")) { var l = left; var r = Term(); left = () => Num(l()) - Num(r()); }
                    else return left;
                }
            }

            private Func<object> Term()
            {
                var left = Power();
                while (true)
                {
                    if (Take("*")) { var l = left; var r = Power(); left = () => Num(l()) * Num(r()); }
                    else if (Take("/")) { var l = left; var r = Power(); left = () => Divide(Num(l()), Num(r())); }
                    else return left;
                }
            }

            private Func<object> Power()
            {
                var left = Unary();
                while (Take("^"))
                {
                    var l = left; var r = Unary();
                    left = () => Math.Pow(Num(l()), Num(r()));
                }
                return left;
            }

            private Func<object> Unary()
            {
                if (Take("-")) { var v = Unary(); return () => -Num(v()); }
                if (Take("+")) return Unary();
                var value = Primary();
                while (Take("%")) { var v = value; value = () => Num(v()) / 100; }
                return value;
            }

            private Func<object> Primary()
            {
                Skip();
                if (pos >= text.Length) throw new FormatException("Unexpected end of: " + text);
                char c = text[pos];
                if (c == '(')
                {
                    pos++;
                    var inner = Comparison();
                    if (!Take(")")) throw new FormatException("Missing ')' in: " + text);
                    return inner;
                }
                if (c == '"')
                {
                    var sb = new System.Text.StringBuilder();
                    pos++;
                    while (true)
                    {
                        if (pos >= text.Length) throw new FormatException("Missing '\"' in: " + text);
                        if (text[pos] == '"')
                        {
                            if (pos + 1 < text.Length && text[pos + 1] == '"') { sb.Append('"'); pos += 2; continue; }
                            pos++;
                            break;
                        }
                        sb.Append(text[pos++]);
                    }
                    string s = sb.ToString();
                    return () => s;
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                    if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
                    {
                        int save = pos++;
                        if (pos < text.Length && (text[pos] == '+' || text[pos] == '-')) pos++;
                        if (pos < text.Length && char.IsDigit(text[pos])) { while (pos < text.Length && char.IsDigit(text[pos])) pos++; }
                        else pos = save;
                    }
                    double d = double.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
                    return () => d;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.')) pos++;
                    string name = text.Substring(start, pos - start);
                    if (Take("("))
                    {
                        var args = new List<Func<object>>();
                        if (!Take(")"))
                        {
                            do { args.Add(Comparison()); } while (Take(","));
                            if (!Take(")")) throw new FormatException("Missing ')' after the arguments of " + name);
                        }
                        return Function(name, args);
                    }
                    if (string.Equals(name, "TRUE", StringComparison.OrdinalIgnoreCase)) return () => true;
                    if (string.Equals(name, "FALSE", StringComparison.OrdinalIgnoreCase)) return () => false;
                    return () => engine.GetVariable(name);
                }
                throw new FormatException("Unexpected '" + c + "' at " + pos + " in: " + text);
            }

            private static Func<object> Function(string name, List<Func<object>> args)
            {
                void Count(int min, int max)
                {
                    if (args.Count < min || args.Count > max) throw new FormatException(name + " takes " + min + (max > min ? " to " + max : "") + " arguments.");
                }

                switch (name.ToUpperInvariant())
                {
                    case "IF":
                    case "IFSTRING": Count(2, 3); return () => Bool(args[0]()) ? args[1]() : (args.Count > 2 ? args[2]() : false);
                    case "AND": Count(1, int.MaxValue); return () => args.All(x => Bool(x()));
                    case "OR": Count(1, int.MaxValue); return () => args.Any(x => Bool(x()));
                    case "NOT": Count(1, 1); return () => !Bool(args[0]());
                    case "ABS": Count(1, 1); return () => Math.Abs(Num(args[0]()));
                    case "INT": Count(1, 1); return () => Math.Floor(Num(args[0]()));
                    case "SQRT": Count(1, 1); return () => Math.Sqrt(Num(args[0]()));
                    case "ROUND": Count(1, 2); return () => Math.Round(Num(args[0]()), args.Count > 1 ? (int)Num(args[1]()) : 0, MidpointRounding.AwayFromZero);
                    case "MIN": Count(1, int.MaxValue); return () => args.Min(x => Num(x()));
                    case "MAX": Count(1, int.MaxValue); return () => args.Max(x => Num(x()));
                    case "PI": Count(0, 0); return () => Math.PI;
                    default: throw new FormatException("Unknown function: " + name);
                }
            }
        }

        internal static double Num(object value)
        {
            switch (value)
            {
                case null: return 0;
                case bool b: return b ? 1 : 0;
                case string s: return s.Length == 0 ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
                default: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }

        internal static bool Bool(object value)
        {
            switch (value)
            {
                case bool b: return b;
                case string s when bool.TryParse(s, out var parsed): return parsed;
                default: return Num(value) != 0;
            }
        }

        internal static string Text(object value) =>
            value is bool b ? (b ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;

        private static double Divide(double a, double b)
        {
            if (b == 0) throw new DivideByZeroException("Division by zero.");
            return a / b;
        }

        private static object Compare(string op, object left, object right)
        {
            int c = left is string || right is string
                ? string.Compare(Text(left), Text(right), StringComparison.OrdinalIgnoreCase)
                : Num(left).CompareTo(Num(right));
            switch (op)
            {
                case "=": return c == 0;
                case "<>": return c != 0;
                case "<": return c < 0;
                case ">": return c > 0;
                case "<=": return c <= 0;
                default: return c >= 0;
            }
        }
    }

    public class Expression
    {
        private readonly string text;
        private readonly Func<object> node;

        internal Expression(string text, Func<object> node)
        {
            this.text = text;
            this.node = node;
        }

        public object Evaluate() => node();

        public static explicit operator string(Expression x) => CalcEngine.Text(x.Evaluate());

        public static explicit operator double(Expression x) => CalcEngine.Num(x.Evaluate());

        public override string ToString() => text;
    }
}
