/*
 * Wraps a compiled expression delegate so each evaluation logs the expression's source text and
 * its result. On an error, it logs the error with its source position and rethrows it.
 */
using Antlr4.Runtime;
using Cydetra.Enforcer.Alfa.Printing;
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

internal class ExpressionDiagnosticsDecorator<T>
{
    private readonly ParserRuleContext context;
    private readonly Func<PolicyEvaluationContext, CancellationToken, Task<T>> expressionToDecorate;
    private readonly string sourceFileName;

    public ExpressionDiagnosticsDecorator(
        string sourceFileName,
        ParserRuleContext context,
        Func<PolicyEvaluationContext, CancellationToken, Task<T>> expressionToDecorate
    )
    {
        this.sourceFileName      = sourceFileName;
        this.context             = context;
        this.expressionToDecorate = expressionToDecorate;
    }

    public Func<PolicyEvaluationContext, CancellationToken, Task<T>> WithDiagnostics()
    {
        return async (evaluationContext, token) =>
               {
                   try
                   {
                       var result = await expressionToDecorate(evaluationContext, token).ConfigureAwait(false);

                       // The source text is rebuilt from the parse tree on every successful
                       // evaluation, and only after the result is known.
                       var expressionSource = new ExpressionPrinter().Visit(context);
                       evaluationContext.Logger.LogDiagnostic(
                           $"Evaluated expression '{expressionSource}' to '{result.ToString()}'"
                       );
                       return result;
                   }
                   catch (Exception error)
                   {
                       // The position comes from the start token of the parse context, and the
                       // bare throw keeps the original stack trace. The call to
                       // expressionToDecorate sits inside the try, so an exception thrown
                       // synchronously by that call is logged here, as is a faulted task.
                       evaluationContext.Logger.LogError(
                           $"Error {error.Message} at {sourceFileName}:{context.Start.Line},{context.Start.Column}",
                           error
                       );
                       throw;
                   }
               };
    }
}
