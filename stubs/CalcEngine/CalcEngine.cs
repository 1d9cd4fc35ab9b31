// Stand-in for the open-source CalcEngine expression evaluator, which no registry serves.
// Only the members the engine (017 MathParser_Quick/MathParser_CalcEngine) and 020 call:
// a case-insensitive variable table, Parse and Evaluate. The evaluation is handed on to
// the served package CodingSeb.ExpressionEvaluator.
using System;
using System.Collections.Generic;
using CodingSeb.ExpressionEvaluator;

namespace CalcEngine
{
    public class CalcEngine
    {
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Expression Parse(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                throw new ArgumentException("The expression is empty.");
            return new Expression(this, expression.Trim().TrimStart('='));
        }

        public object Evaluate(string expression) => Parse(expression).Evaluate();

        internal object Run(string text)
        {
            var evaluator = new ExpressionEvaluator(new Dictionary<string, object>(Variables, StringComparer.OrdinalIgnoreCase))
            {
                OptionCaseSensitiveEvaluationActive = false,
            };
            return evaluator.Evaluate(text);
        }
    }

    public class Expression
    {
        private readonly CalcEngine engine;
        private readonly string text;

        internal Expression(CalcEngine engine, string text)
        {
            this.engine = engine;
            this.text = text;
        }

        public object Evaluate() => engine.Run(text);

        public static explicit operator string(Expression x) => Convert.ToString(x.Evaluate(), System.Globalization.CultureInfo.CurrentCulture);

        public static explicit operator double(Expression x) => Convert.ToDouble(x.Evaluate());

        public override string ToString() => text;
    }
}
