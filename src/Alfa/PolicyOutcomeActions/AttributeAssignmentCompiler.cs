/*
 * Compiles the right-hand side of an ALFA attribute assignment into an async delegate that turns
 * an evaluation context and a cancellation token into a PolicyAttributeValue for the assigned
 * attribute. Compile resolves the attribute, records a symbol reference, and builds an expression
 * tree with ExpressionCompilerVisitor over two lambda parameters. It then checks that the
 * expression's innermost type equals the attribute's runtime type. Finally it wraps the result in
 * one of three generic helpers, so every result shape becomes Task<IReadOnlyCollection<object>>.
 * Any failure is reported through the compiler services, and Compile then returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Alfa.Parser;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.PolicyOutcomeActions
{
    internal class AttributeAssignmentCompiler : IAttributeAssignmentCompiler
    {
        /// <summary>
        /// The binding flags must match the private static declarations of the helpers below;
        /// otherwise GetMethod returns null. Each open generic method is closed per assignment with
        /// MakeGenericMethod.
        /// </summary>
        private static readonly MethodInfo toReadOnlyCollection = typeof(AttributeAssignmentCompiler).GetMethod(nameof(ToReadonlyCollection), BindingFlags.Static | BindingFlags.NonPublic)!;
        private static readonly MethodInfo toReadOnlyCollectionFromTask = typeof(AttributeAssignmentCompiler).GetMethod(nameof(ToReadonlyCollectionAsync), BindingFlags.Static | BindingFlags.NonPublic)!;
        private static readonly MethodInfo fromAttributeBag = typeof(AttributeAssignmentCompiler).GetMethod(nameof(FromAttributeBagToReadonlyCollection), BindingFlags.Static | BindingFlags.NonPublic)!;

        private readonly IAlfaCompilerServices compilerServices;
        private readonly AlfaCompilerState state;
        private readonly string sourceFileName;
        private readonly ObligationOrAdviceSymbol sourceSymbol;

        public AttributeAssignmentCompiler(
            IAlfaCompilerServices compilerServices,
            AlfaCompilerState compilationState,
            string sourceFileName,
            ObligationOrAdviceSymbol sourceSymbol)
        {
            if (string.IsNullOrWhiteSpace(sourceFileName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(sourceFileName));
            }

            this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
            this.state = compilationState ?? throw new ArgumentNullException(nameof(compilationState));
            this.sourceFileName = sourceFileName;
            this.sourceSymbol = sourceSymbol ?? throw new ArgumentNullException(nameof(sourceSymbol));
        }

        public Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue>> Compile(
            AlfaParser.AttributeAssignmentContext context)
        {
            var attributeName = context.attributeIdentifierReference().completeAttributeIdentifierReference().IDENTIFIER();
            var attributeFullName = attributeName.GetText();
            // An unknown name records an error and returns null, so callers must handle a null
            // delegate.
            if (!state.ElementLookup.TryFindAttribute(attributeFullName, out var attribute))
            {
                compilerServices.AddError(sourceFileName, context, "Unknown attribute " + attributeFullName);
                return null!;
            }

            AddSymbolReference(attribute, attributeName);

            // These same two parameter instances are given to the visitor and to the final lambda;
            // the lambda binds only the instances it is passed.
            var evaluationContext = Expression.Parameter(typeof(PolicyEvaluationContext));
            var cancellationToken = Expression.Parameter(typeof(CancellationToken));

            var compilerVisitor = new ExpressionCompilerVisitor(evaluationContext, cancellationToken, compilerServices, state, sourceFileName, sourceSymbol);
            var bodyExpression = compilerVisitor.Visit(context);
            if (bodyExpression == null)
            {
                compilerServices.AddError(sourceFileName, context, $"Can't assign attribute {attributeFullName} of type {attribute.Type} illegal expression");
                return null!;
            }

            // GetUnderlyingType follows first generic arguments to the bottom, e.g.
            // Task<AttributeBag<string>> gives string and Task<int> gives int, so bags, tasks and
            // plain values are all compared by element type.
            var assignmentValueType = bodyExpression.Type.GetUnderlyingType();

            // Types must be equal exactly; an expression of any other runtime type is rejected
            // with an error, not converted.
            if (assignmentValueType != attribute.RuntimeType)
            {
                compilerServices.AddError(sourceFileName, context, $"Can't assign attribute {attributeFullName} of type {attribute.Type} to a value of type {PolicyValueMapper.FromRuntimeType(assignmentValueType)}");
                return null!;
            }

            if (IsAttributeBag(bodyExpression.Type))
            {
                // Task<AttributeBag<T>> is awaited, and every item of the bag becomes one entry of
                // the collection.
                bodyExpression = Expression.Call(fromAttributeBag.MakeGenericMethod(assignmentValueType), bodyExpression);
            }
            else if (bodyExpression.Type.IsAsyncResult())
            {
                // Any other Task<T> is awaited into a one-item collection.
                bodyExpression = Expression.Call(toReadOnlyCollectionFromTask.MakeGenericMethod(assignmentValueType), bodyExpression);
            }
            else
            {
                // A non-Task value is wrapped as a one-item collection in a completed task; here
                // the generic argument is the full expression type.
                bodyExpression = Expression.Call(toReadOnlyCollection.MakeGenericMethod(bodyExpression.Type), bodyExpression);
            }

            var lambda = Expression.Lambda<Func<PolicyEvaluationContext, CancellationToken, Task<IReadOnlyCollection<object>>>>(bodyExpression, evaluationContext, cancellationToken);
            var assignmentValueFunc = lambda.Compile();

            // The lambda is compiled once, at compile time; each evaluation only runs it, awaits
            // the collected values and passes them to attribute.New.
            return async (evaluation, token) =>
            {
                var valueFromExpression = await assignmentValueFunc(evaluation, token).ConfigureAwait(false);
                return attribute.New(valueFromExpression);
            };
        }

        private void AddSymbolReference(AlfaPolicyAttribute attribute, Antlr4.Runtime.Tree.ITerminalNode identifierNode)
        {
            // Records the identifier token's start and end positions against the attribute's
            // symbol, with the obligation or advice symbol as the referrer; the ! requires every
            // attribute found through ElementLookup to have an entry in the symbol table.
            state.SymbolTable.FindFullyQualified(attribute.FullyQualifiedAlfaName)!.AddReference(sourceFileName, identifierNode.Symbol.StartPosition(), identifierNode.Symbol.EndPosition(), sourceSymbol!);
        }

        /// <summary>
        /// Only Task&lt;AttributeBag&lt;T&gt;&gt; counts here; any type that is not a Task returns
        /// false before its arguments are inspected.
        /// </summary>
        private bool IsAttributeBag(Type expressionType)
        {
            if (!expressionType.IsAsyncResult())
            {
                return false;
            }

            var arguments = expressionType.GetGenericArguments();
            return arguments[0].IsGenericType && arguments[0].GetGenericTypeDefinition() == typeof(AttributeBag<>);
        }

        private static Task<IReadOnlyCollection<object>> ToReadonlyCollection<T>(T value)
        {
            // Wraps one value in a single-element array inside an already completed task.
            return Task.FromResult((IReadOnlyCollection<object>)new object[] { value! });
        }

        private static async Task<IReadOnlyCollection<object>> ToReadonlyCollectionAsync<T>(Task<T> value)
        {
            var result = await value.ConfigureAwait(false);
            return new object[] { result! };
        }

        private static async Task<IReadOnlyCollection<object>> FromAttributeBagToReadonlyCollection<T>(Task<AttributeBag<T>> bag)
            where T : IComparable<T>
        {
            var values = await bag.ConfigureAwait(false);
            // Boxes each bag item into an object array, keeping the bag's enumeration order.
            return values.Cast<object>().ToArray();
        }
    }
}
