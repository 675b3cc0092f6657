/*
 * Renders a boolean expression or a let-expression body back to text. It collects every leaf token
 * of the parse subtree in order and joins them with single spaces, so a==b prints as a == b
 * whatever the original spacing. Other node kinds fall back to the base visitor's default result.
 */
using System.Collections.Generic;
using Alfa.Parser;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

namespace Cydetra.Enforcer.Alfa.Printing
{
    internal class ExpressionPrinter : AlfaBaseVisitor<string>
    {
        public override string VisitBooleanExpression(AlfaParser.BooleanExpressionContext context)
        {
            return PrintExpression(context);
        }

        public override string VisitLetExpressionBody(AlfaParser.LetExpressionBodyContext context)
        {
            return PrintExpression(context);
        }

        private string PrintExpression(ParserRuleContext context)
        {
            var tokens = new List<string>();
            BuildExpressionTextElements(context, tokens);
            return string.Join(" ", tokens);
        }

        private void BuildExpressionTextElements(IParseTree context, List<string> tokens)
        {
            // Depth-first, left to right: inner nodes only recurse, and each leaf adds its own
            // text, so f(x) yields the tokens f, (, x and ).
            var childCount = context.ChildCount;
            if (childCount > 0)
            {
                for (var i = 0; i < childCount; i++)
                {
                    var node = context.GetChild(i);
                    BuildExpressionTextElements(node, tokens);
                }
            }
            else
            {
                tokens.Add(context.GetText());
            }
        }
    }
}
