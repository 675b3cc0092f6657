/*
 * Compiles parsed ALFA policy expressions into LINQ expression trees. The trees are built over an
 * evaluation-context parameter and a cancellation-token parameter that the caller supplies. Each
 * Visit or Compile method returns an Expression, or returns null, usually after reporting an error
 * to compilerServices, and most callers then return null too. Attribute references become calls
 * that resolve attribute bags at evaluation time. Conditions and let expressions are called
 * through builders kept in the shared AlfaCompilerState, and a builder is created on first
 * reference if none is registered. Functions and arithmetic operators are bound through
 * compilerServices and their arguments are made into Tasks, while comparisons use plain Expression
 * operators unless either operand is a Task. Filters on structured attributes compile their
 * condition under a pushed element lookup and run it once per bag item at evaluation.
 */
using Alfa.Parser;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.PolicyModels.StructuredAttributes;
using System.Linq.Expressions;
using System.Reflection;
using System.Globalization;
using System.Xml;
using Antlr4.Runtime.Misc;
using System.Collections.Concurrent;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Visits the ALFA parse tree and returns a LINQ Expression per node, with null meaning the
    /// node could not be compiled. Instances carry per-file state (source file name, referencing
    /// symbol, parameter expressions), and the reflection handles and operator tables are static
    /// and shared.
    /// </summary>
    internal class ExpressionCompilerVisitor : AlfaBaseVisitor<Expression>
    {
        /// <summary>
        /// Shared constant compared against boolean bags and boolean function results, so that a
        /// value or bag is turned into a single asynchronous bool by the equal operator.
        /// </summary>
        private static readonly ConstantExpression trueConstant = Expression.Constant(true);
        /// <summary>
        /// Handle to FilterStructuredAttributes, which filter expressions call with the evaluation
        /// context, the structured attribute bag task and the compiled condition lambda.
        /// </summary>
        private static readonly MethodInfo WhereMethodCall = 
            typeof(ExpressionCompilerVisitor).GetMethod(nameof(FilterStructuredAttributes), BindingFlags.Static | BindingFlags.NonPublic);

        /// <summary>
        /// Maps parser token types to synchronous Expression factories, used when neither operand
        /// is a Task. Both the OPR_ and OP_LOGICAL_ forms of and/or map to Expression.And and
        /// Expression.Or, which evaluate both operands rather than short-circuiting.
        /// </summary>
        private static readonly Dictionary<int, Func<Expression, Expression, Expression>> binaryOperatorMap =
            new()
            {
                [AlfaParser.OP_EQ] = Expression.Equal,
                [AlfaParser.OP_NEQ] = Expression.NotEqual,
                [AlfaParser.OP_GT] = Expression.GreaterThan,
                [AlfaParser.OP_GTE] = Expression.GreaterThanOrEqual,
                [AlfaParser.OP_LT] = Expression.LessThan,
                [AlfaParser.OP_LTE] = Expression.LessThanOrEqual,
                [AlfaParser.OPR_AND] = Expression.And,
                [AlfaParser.OPR_OR] = Expression.Or,
                [AlfaParser.OP_LOGICAL_AND] = Expression.And,
                [AlfaParser.OP_LOGICAL_OR] = Expression.Or,
                [AlfaParser.OP_TIMES] = Expression.Multiply,
                [AlfaParser.OP_PLUS] = Expression.Add,
                [AlfaParser.OP_DIV] = Expression.Divide,
                [AlfaParser.OP_MINUS] = Expression.Subtract
            };

        /// <summary>
        /// Handles to the private static generic helpers of this class, looked up once in the
        /// static constructor and closed with MakeGenericMethod over the element type at each use.
        /// </summary>
        private static readonly MethodInfo reduceArgs;
        private static readonly MethodInfo asReadOnlyCollection;
        private static readonly MethodInfo asAttributeBag;
        private static readonly MethodInfo implicitAsyncCastReadOnlyCollection;
        private static readonly MethodInfo implicitCastReadOnlyCollection;

        /// <summary>
        /// Operator instances shared by every compiled expression. Their public generic Operator
        /// methods are found by reflection in GenericAsynchronousBinaryOperator and called on these
        /// constants.
        /// </summary>
        private static readonly AsynchronousBinaryOperator<bool> AsyncEquals;
        private static readonly AsynchronousBinaryOperator<bool> AsyncNotEquals;
        private static readonly AsynchronousBinaryOperator<bool> AsyncGreaterThan;
        private static readonly AsynchronousBinaryOperator<bool> AsyncGreaterThanEqualTo;
        private static readonly AsynchronousBinaryOperator<bool> AsyncLessThan;
        private static readonly AsynchronousBinaryOperator<bool> AsyncLessThanEqualTo;

        /// <summary>
        /// Maps comparison and and/or tokens to factories that build asynchronous calls. Arithmetic
        /// tokens are absent, since arithmetic goes through bound functions instead.
        /// </summary>
        private static readonly Dictionary<int, Func<Expression, Expression, Expression>> asyncBooleanOperations;
        /// <summary>
        /// Handle to ApplyMustBePresentAttributeBag, closed over the attribute's element type
        /// wherever a mustbepresent marker is compiled.
        /// </summary>
        private static readonly MethodInfo MustBePresent;

        /// <summary>
        /// The parameter every attribute resolution and Evaluate call reads from. Filter lambdas
        /// declare this same ParameterExpression as their own parameter, so inside a filter it
        /// binds to the per-item context instead.
        /// </summary>
        private ParameterExpression evaluationContextParameter;
        /// <summary>
        /// Passed to attribute resolvers and to builder Evaluate calls so the compiled code can be
        /// cancelled.
        /// </summary>
        private readonly ParameterExpression cancellationTokenParameter;
        private readonly IAlfaCompilerServices compilerServices;
        /// <summary>
        /// Holds the current element lookup, the symbol table, the compiler configuration and the
        /// builders under construction, and is read and changed during visiting.
        /// </summary>
        private readonly AlfaCompilerState state;
        private readonly string sourceFileName;
        /// <summary>
        /// Chooses function ids and return types for arithmetic operators from operand types and
        /// the operator token.
        /// </summary>
        private readonly ArithmeticFunctionIdentifier arithmeticFunctionIdentifier = new();
        /// <summary>
        /// Symbol recorded as the referrer on every reference this visitor adds; it is passed
        /// through without a null check.
        /// </summary>
        private readonly Symbol sourceSymbol;

        /// <summary>
        /// Looks up the helper methods by name with non-public static binding. Renaming a helper
        /// without changing its nameof use keeps them in step, but changing its visibility or
        /// making it an instance method would leave the handle null.
        /// </summary>
        static ExpressionCompilerVisitor()
        {
            reduceArgs = typeof(ExpressionCompilerVisitor).GetMethod(nameof(ReduceArgs), BindingFlags.Static | BindingFlags.NonPublic);
            asReadOnlyCollection = typeof(ExpressionCompilerVisitor).GetMethod(nameof(AsReadOnlyCollection), BindingFlags.Static | BindingFlags.NonPublic);
            asAttributeBag = typeof(ExpressionCompilerVisitor).GetMethod(nameof(AsAttributeBag), BindingFlags.Static | BindingFlags.NonPublic);
            implicitAsyncCastReadOnlyCollection = typeof(ExpressionCompilerVisitor).GetMethod(nameof(ImplicitAsyncCastReadOnlyCollection), BindingFlags.Static | BindingFlags.NonPublic);
            implicitCastReadOnlyCollection = typeof(ExpressionCompilerVisitor).GetMethod(nameof(ImplicitCastReadOnlyCollection), BindingFlags.Static | BindingFlags.NonPublic);

            AsyncEquals = new AsynchronousEqualOperator();
            AsyncNotEquals = new AsynchronousNotEqualOperator();
            AsyncGreaterThan = new AsynchronousGreaterThanOperator();
            AsyncGreaterThanEqualTo = new AsynchronousGreaterThanAndEqualToOperator();
            AsyncLessThan = new AsynchronousLessThanOperator();
            AsyncLessThanEqualTo = new AsynchronousLessThanAndEqualToOperator();

            // Equality and ordering go through the generic operator objects, which pick an
            // Operator overload from the operand types. And and Or go to the static
            // AsynchronousBinaryOperators methods with an exact parameter-type match.
            asyncBooleanOperations =
                new()
                {
                    [AlfaParser.OP_EQ] = (lhs, rhs) => GenericAsynchronousBinaryOperator(lhs, rhs, AsyncEquals),
                    [AlfaParser.OPR_AND] = (lhs, rhs) => AsynchronousBinaryOperator(lhs, rhs, nameof(AsynchronousBinaryOperators.And)),
                    [AlfaParser.OPR_OR] = (lhs, rhs) => AsynchronousBinaryOperator(lhs, rhs, nameof(AsynchronousBinaryOperators.Or)),
                    [AlfaParser.OP_LOGICAL_AND] = (lhs, rhs) => AsynchronousBinaryOperator(lhs, rhs, nameof(AsynchronousBinaryOperators.And)),
                    [AlfaParser.OP_LOGICAL_OR] = (lhs, rhs) => AsynchronousBinaryOperator(lhs, rhs, nameof(AsynchronousBinaryOperators.Or)),
                    [AlfaParser.OP_NEQ] = (lhs, rhs) => GenericAsynchronousBinaryOperator(lhs, rhs, AsyncNotEquals),
                    [AlfaParser.OP_GTE] = (lhs, rhs) => GenericAsynchronousBinaryOperator(lhs, rhs, AsyncGreaterThanEqualTo),
                    [AlfaParser.OP_LTE] = (lhs, rhs) => GenericAsynchronousBinaryOperator(lhs, rhs, AsyncLessThanEqualTo),
                    [AlfaParser.OP_GT] = (lhs, rhs) => GenericAsynchronousBinaryOperator(lhs, rhs, AsyncGreaterThan),
                    [AlfaParser.OP_LT] = (lhs, rhs) => GenericAsynchronousBinaryOperator(lhs, rhs, AsyncLessThan)
                };
            MustBePresent = typeof(ExpressionCompilerVisitor).GetMethod(nameof(ApplyMustBePresentAttributeBag), BindingFlags.Static | BindingFlags.NonPublic);
        }

        /// <summary>
        /// The source file name is required because every error and symbol reference is filed under
        /// it; the evaluation context, token parameter, services and state must be non-null, while
        /// sourceSymbol is optional.
        /// </summary>
        public ExpressionCompilerVisitor(ParameterExpression evaluationContext, ParameterExpression cancellationTokenParameter, IAlfaCompilerServices compilerServices, AlfaCompilerState state, string sourceFileName, Symbol sourceSymbol)
        {
            if (string.IsNullOrWhiteSpace(sourceFileName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(sourceFileName));
            }

            this.evaluationContextParameter = evaluationContext ?? throw new ArgumentNullException(nameof(evaluationContext));
            this.cancellationTokenParameter = cancellationTokenParameter ?? throw new ArgumentNullException(nameof(cancellationTokenParameter));
            this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
            this.state = state ?? throw new ArgumentNullException(nameof(state));
            this.sourceFileName = sourceFileName;
            this.sourceSymbol = sourceSymbol;
        }

        /// <summary>
        /// Negation is compiled by NotBooleanExpression, which handles both the synchronous and the
        /// Task&lt;bool&gt; operand.
        /// </summary>
        public override Expression VisitInverseBooleanExpression(AlfaParser.InverseBooleanExpressionContext context)
        {
            return NotBooleanExpression(context);
        }

        /// <summary>
        /// Compiles all(expr), which requires the inner expression to be an attribute bag and wraps
        /// it so that comparisons apply to every element; a non-bag operand reports an error and
        /// yields null.
        /// </summary>
        public override Expression VisitAll(AlfaParser.AllContext context)
        {
            Expression expression = VisitExpression(context.expression());
            if (expression == null)
            {
                return null;
            }

            if (!expression.Type.IsAttributeBag())
            {
                compilerServices.AddError(sourceFileName, context, "all() can only be applied to attributes");
                return null;
            }

            // The helper is closed over the bag's element type, so a Task<AttributeBag<long>>
            // operand becomes ToAllAttributeBag<long>.
            Type attributeType = expression.Type.GetUnderlyingType();
            var method = GetType()
                         .GetMethod(nameof(ToAllAttributeBag), BindingFlags.Static | BindingFlags.NonPublic)!
                         .MakeGenericMethod(attributeType);

            return Expression.Call(null, method, expression);
        }

        /// <summary>
        /// Awaits the source bag and wraps it in AllAttributeBag, which keeps the
        /// Task&lt;AttributeBag&lt;T&gt;&gt; shape that the asynchronous comparison operators
        /// expect.
        /// </summary>
        private static async Task<AttributeBag<T>> ToAllAttributeBag<T>(Task<AttributeBag<T>> items) where T : IComparable<T> 
        {
            var bag = await items.ConfigureAwait(false);
            return new AllAttributeBag<T>(bag);
        }

        /// <summary>
        /// Compiles a function used in boolean position. The function's underlying result type must
        /// be bool; otherwise an error naming the function identifier is reported.
        /// </summary>
        public override Expression VisitBooleanFunction(AlfaParser.BooleanFunctionContext context)
        {
            var functionContext = context.function();
            var result = Visit(functionContext);
            if (result != null && result.Type.GetUnderlyingType() != typeof(bool))
            {
                compilerServices.AddError(sourceFileName, functionContext, $"{functionContext.functionIdentifierReference().completeFunctionIdentifierReference().IDENTIFIER().GetText()} is not a boolean function");
                return null;
            }

            // A function returning a bag of bool is reduced to a single asynchronous bool by
            // comparing it with true through the equal operator.
            if (result != null && result.Type.IsAttributeBag())
            {
                result = GenericAsynchronousBinaryOperator(result, trueConstant, AsyncEquals);
            }
            return result;
        }

        /// <summary>
        /// Compiles all(...) used directly as a condition, which needs a bag of bool and turns it
        /// into one Task&lt;bool&gt; by comparing against true.
        /// </summary>
        public override Expression VisitBooleanAll(AlfaParser.BooleanAllContext context)
        {
            var visitedResult = VisitAll(context.all());
            if (visitedResult == null)
            {
                return null;
            }

            if (visitedResult.Type.GetUnderlyingType() != typeof(bool))
            {
                compilerServices.AddError(sourceFileName, context, "Expected boolean expression");
                return null;
            }

            return GenericAsynchronousBinaryOperator(visitedResult, trueConstant, AsyncEquals);
        }

        /// <summary>
        /// Handles three shapes: one child (delegate to it), three children with parentheses
        /// (compile the inner boolean expression), and lhs op rhs. Any other child count, or a null
        /// operand, yields null without a further error.
        /// </summary>
        public override Expression VisitBooleanExpression(AlfaParser.BooleanExpressionContext context)
        {
            if (context.ChildCount == 1)
            {
                return Visit(context.children[0]);
            }

            if (context.ChildCount == 3)
            {
                if (context.PAREN_OPEN() != null && context.PAREN_CLOSE() != null)
                {
                    return Visit(context.booleanExpression(0));
                }

                var lhs = Visit(context.children[0]);
                var rhs = Visit(context.children[2]);

                if (lhs != null && rhs != null)
                {
                    // Numeric operand types are aligned first, for example a long literal against
                    // a double attribute, so the type check that follows does not reject mixed
                    // integer and double comparisons.
                    ConvertExpressionPairTypesIfNecessary(ref lhs, ref rhs);
                    if (!ValidateBooleanExpression(context, lhs, rhs))
                    {
                        return null;
                    }
                    // If either side is a Task the whole comparison must be asynchronous, so a
                    // synchronous operand is handled by the asynchronous operator path rather than
                    // by Expression.Equal and friends.
                    if (typeof(Task).IsAssignableFrom(lhs.Type) || typeof(Task).IsAssignableFrom(rhs.Type))
                    {
                        return CompileAsynchronousBinaryOperator(lhs, rhs, context.op);
                    }

                    return CompileBinaryBooleanOperator(lhs, rhs, context.op);
                }
            }
            
            return null;
        }

        /// <summary>
        /// An identifier in boolean position may come from either the boolean or the attribute
        /// reference rule. Names are looked up in a fixed order: attribute first, then condition,
        /// then let expression, so an attribute shadows a condition with the same name.
        /// </summary>
        public override Expression VisitBooleanExpressionIdentifierReference(
            AlfaParser.BooleanExpressionIdentifierReferenceContext context)
        {
            string? identifierText = context.booleanIdentifierReference()?.completeBooleanIdentifierReference()
                                         ?.IDENTIFIER()?.GetText()
                                     ?? context.attributeIdentifierReference()?.completeAttributeIdentifierReference()
                                         ?.IDENTIFIER()?.GetText();
            if (identifierText == null)
            {
                compilerServices.AddError(sourceFileName, context, "Identifier not found");
                return null;
            }
            
            if (state.ElementLookup.TryFindAttribute(identifierText, out var attribute))
            {
                return CompileBooleanAttributeDesignator(context, attribute);
            }

            if (state.ElementLookup.TryFindSymbolOfType<ConditionSymbol>(identifierText, out var conditionSymbol))
            {
                return CompileConditionIdentifierReference(context, conditionSymbol);
            }
            
            if (state.ElementLookup.TryFindSymbolOfType<LetExpressionSymbol>(identifierText, out var letExpressionSymbol))
            {
                return CompileBooleanLetExpressionReference(context, letExpressionSymbol);
            }
            
            compilerServices.AddError(sourceFileName, context, $"Symbol {identifierText} is not defined");
            return null;
        }

        /// <summary>
        /// With a mustbepresent marker the identifier sits under the attribute reference rule, and
        /// without it under the boolean reference rule, so the token is fetched from whichever is
        /// present.
        /// </summary>
        private Expression CompileBooleanAttributeDesignator(AlfaParser.BooleanExpressionIdentifierReferenceContext context, AlfaPolicyAttribute attribute)
        {
            bool isMustBePresent = context.MUSTBEPRESENT() != null;
            ITerminalNode identifier;
            if (isMustBePresent)
            {
                identifier = context.attributeIdentifierReference().completeAttributeIdentifierReference().IDENTIFIER();
            }
            else
            {
                identifier = context.booleanIdentifierReference().completeBooleanIdentifierReference().IDENTIFIER();
            }

            AddSymbolReference(attribute, identifier);


            string attributeName = identifier.GetText();
            // Resolves the attribute into a Task<AttributeBag<T>> over the attribute's runtime
            // type.
            var resolve = ResolveAttributeExpression(attribute, nameof(ResolveToAttributeBag));

            // Apply possible MustBePresent
            if (isMustBePresent)
            {
                // The must-be-present wrapper is closed over bool, so its signature expects a bag
                // of bool. At evaluation time an empty bag throws IndeterminateException instead
                // of comparing as false.
                resolve = Expression.Call(MustBePresent.MakeGenericMethod(typeof(bool)), Expression.Constant(attribute), resolve);
            }

            // The underlying-type check catches non-boolean attributes referenced in boolean
            // position after the expression has been built.
            if (resolve.Type.GetUnderlyingType() != typeof(bool))
            {
                compilerServices.AddError(sourceFileName, context, $"Attribute {attributeName} is not a boolean");
                return null;
            }
            
            // A boolean bag is collapsed to one Task<bool> by comparing it with true.
            return GenericAsynchronousBinaryOperator(resolve, trueConstant, AsyncEquals);
        }

        /// <summary>
        /// Compiles a reference to a named condition into a call to the condition object's Evaluate
        /// method with the context and token parameters.
        /// </summary>
        private Expression CompileConditionIdentifierReference(AlfaParser.BooleanExpressionIdentifierReferenceContext context, ConditionSymbol symbol)
        {
            symbol.AddReference(sourceFileName, context.Start.StartPosition(), context.Stop.EndPosition(), sourceSymbol);

            // When no builder is registered under the fully qualified name, an
            // OasisUndefinedConditionBuilder is registered, so a condition referenced before its
            // builder exists still has an object to call, and later references to the same name
            // reuse that builder.
            if (!state.ElementsUnderConstruction.ConditionBuilders.TryGetValue(symbol.FullyQualifiedName, out var builder))
            {
                builder = new OasisUndefinedConditionBuilder(symbol.FullyQualifiedName);
                state.ElementsUnderConstruction.ConditionBuilders.Add(symbol.FullyQualifiedName, builder);
            }

            // Evaluate is looked up on the runtime type of the condition object, and the object
            // itself is embedded as a constant, so the compiled tree holds a direct reference to
            // it.
            var evaluateMethod = builder.Condition.GetType().GetMethod(nameof(IOasisEvaluable<int>.Evaluate), BindingFlags.Instance | BindingFlags.Public)!;

            return Expression.Call(
                Expression.Constant(builder.Condition),
                evaluateMethod,
                evaluationContextParameter,
                cancellationTokenParameter);
        }

        /// <summary>
        /// Same pattern as condition references: find or register a builder for the let expression,
        /// then call Evaluate on its expression object with the context and token.
        /// </summary>
        private Expression CompileBooleanLetExpressionReference(AlfaParser.BooleanExpressionIdentifierReferenceContext context, LetExpressionSymbol symbol)
        {
            symbol.AddReference(sourceFileName, context.Start.StartPosition(), context.Stop.EndPosition(), sourceSymbol);

            // The undefined builder is generic over the symbol's runtime type and is constructed
            // by reflection with the symbol as its only constructor argument.
            if (!state.ElementsUnderConstruction.LetExpressionBuilders.TryGetValue(symbol.FullyQualifiedName, out var builder))
            {
                var builderInstance = Activator.CreateInstance(typeof(UndefinedLetExpressionBuilder<>).MakeGenericType(symbol.RuntimeType), symbol)!;
                builder = (ILetExpressionBuilder)builderInstance;
                state.ElementsUnderConstruction.LetExpressionBuilders.Add(symbol.FullyQualifiedName, builder);
            }

            var evaluateMethod = builder.Expression.GetType().GetMethod(nameof(IOasisEvaluable<int>.Evaluate), BindingFlags.Instance | BindingFlags.Public)!;

            return Expression.Call(
                Expression.Constant(builder.Expression),
                evaluateMethod,
                evaluationContextParameter,
                cancellationTokenParameter);
        }

        /// <summary>
        /// AttributeDesignatorContext represents a path through a tree of attributes.
        /// </summary>
        public override Expression VisitAttributeDesignator(AlfaParser.AttributeDesignatorContext context)
        {
            // The first child is the attribute reference, compiled into a bag expression, which
            // the mustbepresent branch below may wrap.
            var expr = Visit(context.children[0]);

            //Note that the presence of a MUSTBEPRESENT token after expression allows us to tell that
            // the child is a structured attribute, and therefore we can apply the MustBePresent check
            if (context.MUSTBEPRESENT() != null && expr != null)
            {
                var underlyingType = expr.Type.GetUnderlyingType();
                string attributeName = context.attributeIdentifierReference().completeAttributeIdentifierReference().IDENTIFIER().GetText();
                // The lookup result is not tested; whatever attribute value it produces is
                // embedded as a constant and used only when an empty bag is reported at evaluation
                // time.
                state.ElementLookup.TryFindAttribute(attributeName, out var attribute);
                
                expr = Expression.Call(MustBePresent.MakeGenericMethod(underlyingType), Expression.Constant(attribute), expr);
            }
            return expr;
        }

        public override Expression VisitAttributeIdentifierReference(AlfaParser.AttributeIdentifierReferenceContext context)
        {
            return CompileAttributeDesignator(context);
        }

        /// <summary>
        /// Compiles name[filter].field: the structured attribute bag is filtered item by item, then
        /// the named field is projected out of the items that pass. A let expression of the same
        /// name takes precedence over an attribute.
        /// </summary>
        public override Expression VisitAttributeDesignatorWithFilter(AlfaParser.AttributeDesignatorWithFilterContext context)
        {
            var attributeNameToken = context.attributeIdentifierReference().completeAttributeIdentifierReference().IDENTIFIER();
            string attributeName = attributeNameToken.GetText();

            if (state.ElementLookup.TryFindLetExpression(attributeName, out var letExpressionSymbol))
            {
                return CompileLetExpressionAttributeDesignatorWithFilter(context, letExpressionSymbol);
            }

            if (!state.ElementLookup.TryFindAttribute(attributeName, out var attribute))
            {
                compilerServices.AddError(sourceFileName, attributeNameToken, $"No attribute found with name {attributeName}");
                return null;
            }

            // Filters are only meaningful on structured attributes, since the filter condition
            // reads fields of each item.
            if (attribute is not AlfaPolicyStructuredAttribute structuredAttribute)
            {
                compilerServices.AddError(sourceFileName, attributeNameToken, "Only structured attributes can be used with filter expressions.");
                return null;
            }

            AddSymbolReference(structuredAttribute, attributeNameToken);

            // This resolver expression is replaced below by the filtered one; the field projection
            // at the end uses whichever value it holds then.
            var attributeResolver = ResolveAttributeExpression(structuredAttribute, nameof(ResolveToAttributeBag));

            ParameterExpression itemParameter;
            LambdaExpression condition;

            // Inside this block names resolve through a lookup built from the structured attribute
            // and the enclosing lookup, so field names in the filter are found. The using scope
            // ends the pushed lookup before the trailing field is resolved.
            using (state.PushElementLookup(new StructuredTypeNamedElementLookup(structuredAttribute, state.ElementLookup)))
            {
                var filter = context.filterBooleanExpression()?.booleanExpression();
                if (filter == null)
                {
                    compilerServices.AddError(sourceFileName, context.SQUAREBRACE_OPEN().Symbol.StartPosition(), context.SQUAREBRACE_CLOSE().Symbol.EndPosition(), "Structured attribute filter expression is missing");
                    return null;
                }

                var filterExpression = VisitBooleanExpression(filter);
                if (filterExpression == null)
                {
                    return null;
                }

                // The filter body may be synchronous; MakeAsync turns it into a Task so the lambda
                // matches Func<PolicyEvaluationContext, Task<bool>>.
                filterExpression = MakeAsync(filterExpression);
                // The lambda reuses evaluationContextParameter as its parameter, so attribute
                // reads inside the filter bind to the per-item context that
                // FilterStructuredAttributes passes in, not to the outer context.
                condition = Expression.Lambda<Func<PolicyEvaluationContext, Task<bool>>>(filterExpression, evaluationContextParameter);
                attributeResolver = Expression.Call(null, WhereMethodCall, evaluationContextParameter, attributeResolver, condition);
            }

            // Now apply filtering
            var filterFieldPropertyAccessorName = context.structuredTypeFieldIdentifierReference()?.completeStructuredTypeFieldIdentifierReference().IDENTIFIER();
            // A filter without a trailing field access is rejected here; the bare filter form is
            // compiled by VisitAttributeFilterWithoutDesignator.
            if (filterFieldPropertyAccessorName == null)
            {
                compilerServices.AddError(sourceFileName, context, "Structured attribute filter expression must end with field access");
                return null;
            }
            string propertyName = filterFieldPropertyAccessorName.GetText();
            // SingleOrDefault throws if two fields share the name; a missing field gives null and
            // the error below.
            var structuredTypeField = structuredAttribute.Fields.SingleOrDefault(f => f.Name == propertyName);
            if (structuredTypeField == null)
            {
                compilerServices.AddError(sourceFileName, filterFieldPropertyAccessorName, $"{attributeName} does not have field {propertyName}");
                return null;
            }
            structuredTypeField.AddReference(sourceFileName, filterFieldPropertyAccessorName.Symbol.StartPosition(),
                filterFieldPropertyAccessorName.Symbol.EndPosition(), sourceSymbol);
            var method = GetType()
                .GetMethod(nameof(ResolveStructuredAttributePropertyBag), BindingFlags.Static | BindingFlags.NonPublic)
                ?.MakeGenericMethod(structuredTypeField.RuntimeType);
            // The projection helper is closed over the field's runtime type, so a long field
            // yields Task<AttributeBag<long>> holding the field values of the filtered items.
            return Expression.Call(null, method, attributeResolver, Expression.Constant(propertyName));
        }

        /// <summary>
        /// Compiles a filtered field access on a let expression whose result holds structured
        /// attributes. The filter is optional here, and the field access is applied only when
        /// present.
        /// </summary>
        private Expression CompileLetExpressionAttributeDesignatorWithFilter(AlfaParser.AttributeDesignatorWithFilterContext context, LetExpressionSymbol expressionSymbol)
        {
            var identifier = context.attributeIdentifierReference().completeAttributeIdentifierReference().IDENTIFIER();
            expressionSymbol.AddReference(sourceFileName, identifier.Symbol.StartPosition(), identifier.Symbol.EndPosition(), sourceSymbol);

            // Find or register the builder, as for other let expression references, so the
            // expression can be called even before it is defined.
            if (!state.ElementsUnderConstruction.LetExpressionBuilders.TryGetValue(expressionSymbol.FullyQualifiedName, out var builder))
            {
                var builderInstance = Activator.CreateInstance(typeof(UndefinedLetExpressionBuilder<>).MakeGenericType(expressionSymbol.RuntimeType), expressionSymbol)!;
                builder = (ILetExpressionBuilder)builderInstance;
                state.ElementsUnderConstruction.LetExpressionBuilders.Add(expressionSymbol.FullyQualifiedName, builder);
            }

            var evaluateMethod = builder.Expression.GetType().GetMethod(nameof(IOasisEvaluable<int>.Evaluate), BindingFlags.Instance | BindingFlags.Public)!;
            var expression = Expression.Call(
                Expression.Constant(builder.Expression),
                evaluateMethod,
                evaluationContextParameter,
                cancellationTokenParameter);

            var filter = context.filterBooleanExpression()?.booleanExpression();
            if (filter != null)
            {
                // There is a filter expression attached to the result of the expression.  That means that the expression result should contain structured attributes
                state.ElementLookup.TryFindAnyStructuredAttributeOfType(expressionSymbol.TypeDeclaration.Text, out var matchingAttribute);
                // The filter scope needs a structured attribute of the expression's declared type
                // to resolve field names against; with none declared, the filter cannot be
                // compiled.
                if (matchingAttribute == null)
                {
                    compilerServices.AddError(sourceFileName, identifier, $"No structured attributes declared of type {expressionSymbol.TypeDeclaration.Text}");
                    return null;
                }
                else
                {
                    // Same filter compilation as for attributes: pushed lookup, asynchronous body,
                    // lambda over the shared context parameter, then a FilterStructuredAttributes
                    // call on the expression result.
                    using (state.PushElementLookup(new StructuredTypeNamedElementLookup(matchingAttribute, state.ElementLookup)))
                    {
                        var filterExpression = VisitBooleanExpression(filter);
                        if (filterExpression == null)
                        {
                            return null;
                        }

                        filterExpression = MakeAsync(filterExpression);
                        var condition = Expression.Lambda<Func<PolicyEvaluationContext, Task<bool>>>(filterExpression, evaluationContextParameter);
                        expression = Expression.Call(null, WhereMethodCall, evaluationContextParameter, expression, condition);
                    }
                }
            }

            // The trailing field is resolved against the structured type named by the let
            // expression's type declaration, not against a particular attribute.
            var structuredFieldAccessor = context.structuredTypeFieldIdentifierReference()?.completeStructuredTypeFieldIdentifierReference().IDENTIFIER();
            if (structuredFieldAccessor != null)
            {
                var fieldName = structuredFieldAccessor.GetText();
                var typeName = expressionSymbol.TypeDeclaration.Text;
                if (!state.ElementLookup.TryFindSymbolOfType<StructuredTypeSymbol>(typeName, out var structuredType))
                {
                    compilerServices.AddError(sourceFileName, context,
                        $"Unable to resolve type {typeName} for the structured attribute returned by expression {expressionSymbol.FullyQualifiedName}");
                    return null;
                }

                // Field names are matched exactly; a duplicate name makes SingleOrDefault throw.
                var field = structuredType.Fields.SingleOrDefault(f => f.Name == fieldName);
                if (field == null)
                {
                    compilerServices.AddError(sourceFileName, context,
                        $"Expression {expressionSymbol.Name} returns structured type {structuredType.Name}.  {structuredType.Name} does not have field {fieldName}");
                    return null;
                }

                // The expression symbol gets a second reference over the same span as the one
                // added on entry to this method.
                expressionSymbol.AddReference(sourceFileName, identifier.Symbol.StartPosition(), identifier.Symbol.EndPosition(), sourceSymbol);
                field.AddReference(sourceFileName, structuredFieldAccessor.Symbol.StartPosition(), structuredFieldAccessor.Symbol.EndPosition(), sourceSymbol);

                var method = GetType()
                    .GetMethod(nameof(ResolveStructuredAttributePropertyBag), BindingFlags.Static | BindingFlags.NonPublic)
                    ?.MakeGenericMethod(field.RuntimeType);
                expression = Expression.Call(null, method, expression, Expression.Constant(fieldName));
            }
            return expression;
        }

        /// <summary>
        /// Evaluates the compiled condition once per structured attribute in source order, awaiting
        /// each before the next, and returns a bag of those for which it is true. An empty source
        /// gives an empty bag without calling the condition.
        /// </summary>
        private static async Task<AttributeBag<StructuredAttribute>> FilterStructuredAttributes(PolicyEvaluationContext evaluationContext, Task<AttributeBag<StructuredAttribute>> source, Func<PolicyEvaluationContext, Task<bool>> condition)
        {
            // We retrieve all structured attributes, and then iterate over them; using every value resolved as the 'current one', and form an attribute bag containing only attributes
            // passing the filter.

            var filtered = new List<StructuredAttribute>();
            // The source task is awaited before iterating.
            var structuredAttributes = await source.ConfigureAwait(false);

            foreach (var attr in structuredAttributes)
            {
                // We need to substitute the attribute resolver from the evaluation context with one that is tailored to the structured attribute we're investigating.  The existing one has context of the original 
                // top-level attribute, and will not know how to resolve any of the sub-attributes from the current attribute.
                IAttributeResolver propertyAttributeResolver = new PropertyAttributeResolver(attr, evaluationContext.AttributeResolver);

                // The per-item context differs from the outer one only by its decorated resolver,
                // which the filter lambda receives as its parameter.
                var itemContext = evaluationContext.WithDecoratedAttributeResolver(propertyAttributeResolver);
                if (await condition(itemContext).ConfigureAwait(false))
                {
                    filtered.Add(attr);
                }
            }
            // Items that fail the condition are dropped; duplicates in the source are kept as they
            // are.
            return new AttributeBag<StructuredAttribute>(filtered);
        }

        /// <summary>
        /// Compiles a plain attribute reference. The order is let expression first, then a dotted
        /// field of a structured attribute, then an ordinary attribute resolved from the evaluation
        /// context.
        /// </summary>
        private Expression CompileAttributeDesignator(AlfaParser.AttributeIdentifierReferenceContext context)
        {
            AlfaPolicyAttribute attribute;
            var identifier = context.completeAttributeIdentifierReference().IDENTIFIER();
            string attributeName = identifier.GetText();

            // A let expression shadows an attribute of the same name.
            if (state.ElementLookup.TryFindLetExpression(attributeName, out var letExpressionSymbol))
            {
                return CompileLetExpressionReference(attributeName, context, letExpressionSymbol);
            }

            // If it's a dot notation thing, there's a chance it's a property on a structured attribute.
            bool isFieldReference = false;
            if (state.ElementLookup.TryFindAttribute(attributeName, out attribute))
            {
                // A dotted name such as parent.field found as a field attribute is compiled as a
                // projection: resolve the parent structured attribute's bag, then collect the
                // field's values from every item.
                if (attribute is AlfaPolicyFieldAttribute fieldAttribute && attributeName.Contains("."))
                {
                    var parentResolve = ResolveAttributeExpression(fieldAttribute.Parent, nameof(ResolveToAttributeBag));
                    var fieldType = fieldAttribute.RuntimeType;
                    var method = GetType()
                        .GetMethod(nameof(ResolveStructuredAttributePropertyBag), BindingFlags.Static | BindingFlags.NonPublic)
                        ?.MakeGenericMethod(fieldType);

                    var fieldValues = Expression.Call(null, method, parentResolve, Expression.Constant(fieldAttribute.Name));
                    AddSymbolReference(fieldAttribute, identifier);
                    return fieldValues;
                }
            }

            // Both a failed lookup and a lookup that leaves the attribute null end here with an
            // error.
            if (attribute == null)
            {
                compilerServices.AddError(sourceFileName, context, $"{attributeName} attribute is undefined");
                return null;
            }

            // An undotted field attribute, as found inside a filter's pushed lookup, records its
            // reference on the field's symbol rather than through the attribute symbol table.
            if (attribute is AlfaPolicyFieldAttribute propertyAttribute)
            {
                propertyAttribute.FieldSymbol.AddReference(sourceFileName, identifier.Symbol.StartPosition(),
                    identifier.Symbol.EndPosition(), sourceSymbol);
            }
            else
            {
                AddSymbolReference(attribute, identifier);
            }

            // At evaluation time this resolves through the context's attribute resolver. Inside a
            // filter that resolver is a PropertyAttributeResolver, so a field attribute is read
            // from the current item.
            return ResolveAttributeExpression(attribute, nameof(ResolveToAttributeBag));
        }

        /// <summary>
        /// Compiles name[filter] without a trailing field, producing the filtered bag itself. A let
        /// expression of that name is tried before an attribute.
        /// </summary>
        public override Expression VisitAttributeFilterWithoutDesignator(AlfaParser.AttributeFilterWithoutDesignatorContext context)
        {
            ITerminalNode attributeName = context.attributeIdentifierReference().completeAttributeIdentifierReference().IDENTIFIER();
            string attributeNameText = attributeName.GetText();

            if (state.ElementLookup.TryFindLetExpression(attributeNameText, out var letExpressionSymbol))
            {
                return CompileLetExpressionFilterWithoutPropertyAccessor(context, letExpressionSymbol, attributeName);
            }

            if (state.ElementLookup.TryFindAttribute(attributeNameText, out var attribute))
            {
                return CompileAttributeFilterWithoutPropertyAccessor(context, attribute, attributeName);
            }

            compilerServices.AddError(sourceFileName, attributeName, $"No attribute or expression found named {attributeNameText}");
            return null;
        }

        /// <summary>
        /// Calls the let expression's Evaluate and, when a filter is attached, filters the result
        /// through FilterStructuredAttributes; with no filter the evaluated result is returned
        /// unchanged.
        /// </summary>
        private Expression CompileLetExpressionFilterWithoutPropertyAccessor(AlfaParser.AttributeFilterWithoutDesignatorContext context, LetExpressionSymbol expressionSymbol, ITerminalNode identifier)
        {
            expressionSymbol.AddReference(sourceFileName, identifier.Symbol.StartPosition(), identifier.Symbol.EndPosition(), sourceSymbol);

            if (!state.ElementsUnderConstruction.LetExpressionBuilders.TryGetValue(expressionSymbol.FullyQualifiedName, out var builder))
            {
                var builderInstance = Activator.CreateInstance(typeof(UndefinedLetExpressionBuilder<>).MakeGenericType(expressionSymbol.RuntimeType), expressionSymbol)!;
                builder = (ILetExpressionBuilder)builderInstance;
                state.ElementsUnderConstruction.LetExpressionBuilders.Add(expressionSymbol.FullyQualifiedName, builder);
            }

            var evaluateMethod = builder.Expression.GetType().GetMethod(nameof(IOasisEvaluable<int>.Evaluate), BindingFlags.Instance | BindingFlags.Public)!;
            var expression = Expression.Call(
                Expression.Constant(builder.Expression),
                evaluateMethod,
                evaluationContextParameter,
                cancellationTokenParameter);

            var filter = context.filterBooleanExpression()?.booleanExpression();
            if (filter != null)
            {
                // There is a filter expression attached to the result of the expression.  That means that the expression result should contain structured attributes
                state.ElementLookup.TryFindAnyStructuredAttributeOfType(expressionSymbol.TypeDeclaration.Text, out var matchingAttribute);
                if (matchingAttribute == null)
                {
                    compilerServices.AddError(sourceFileName, identifier, $"No structured attributes declared of type {expressionSymbol.TypeDeclaration.Text}");
                    return null;
                }

                using (state.PushElementLookup(new StructuredTypeNamedElementLookup(matchingAttribute, state.ElementLookup)))
                {
                    var filterExpression = VisitBooleanExpression(filter);
                    if (filterExpression == null)
                    {
                        return null;
                    }

                    filterExpression = MakeAsync(filterExpression);
                    var condition = Expression.Lambda<Func<PolicyEvaluationContext, Task<bool>>>(filterExpression, evaluationContextParameter);
                    // Returning from inside the using block still ends the pushed lookup before
                    // the caller continues.
                    return Expression.Call(null, WhereMethodCall, evaluationContextParameter, expression, condition);
                }
            }

            // Reached when no filter is attached, so the let expression's result passes through
            // unfiltered.
            return expression;
        }

        /// <summary>
        /// Filters a structured attribute's bag by the bracketed condition and returns the filtered
        /// bag. A non-structured attribute is reported against the identifier.
        /// </summary>
        private Expression CompileAttributeFilterWithoutPropertyAccessor(AlfaParser.AttributeFilterWithoutDesignatorContext context, AlfaPolicyAttribute attribute, ITerminalNode identifier)
        {
            if (attribute is not AlfaPolicyStructuredAttribute structuredAttribute)
            {
                compilerServices.AddError(sourceFileName, identifier, "Only structured attributes can be used with filter expressions.");
                return null;
            }

            AddSymbolReference(structuredAttribute, identifier);

            var attributeResolver = ResolveAttributeExpression(structuredAttribute, nameof(ResolveToAttributeBag));
            Expression wherecall = null;

            using (state.PushElementLookup(new StructuredTypeNamedElementLookup(structuredAttribute, state.ElementLookup)))
            {
                var filter = context.filterBooleanExpression()?.booleanExpression();
                if (filter == null)
                {
                    compilerServices.AddError(sourceFileName, context.SQUAREBRACE_OPEN().Symbol.StartPosition(), context.SQUAREBRACE_CLOSE().Symbol.EndPosition(), "Structured attribute filter expression is missing");
                    return null;
                }

                var filterExpression = VisitBooleanExpression(filter);
                if (filterExpression == null)
                {
                    return null;
                }

                filterExpression = MakeAsync(filterExpression);
                var condition = Expression.Lambda<Func<PolicyEvaluationContext, Task<bool>>>(filterExpression, evaluationContextParameter);
                wherecall = Expression.Call(null, WhereMethodCall, evaluationContextParameter, attributeResolver, condition);
            }

            // Holds the filtered bag call; every failure path inside the block returns null before
            // this point.
            return wherecall;
        }

        /// <summary>
        /// A let expression without a value type counts as non-structured, because
        /// GetValueOrDefault yields the enum's default value rather than Structured.
        /// </summary>
        private Expression CompileLetExpressionReference(string identifierText, AlfaParser.AttributeIdentifierReferenceContext context, LetExpressionSymbol expressionSymbol)
        {
            // Structured let expressions may be followed by a field name in the same dotted
            // identifier, so they take a separate path that can split it.
            if (expressionSymbol.PolicyValueType.GetValueOrDefault() != PolicyValueType.Structured)
            {
                return CompilePrimitiveTypeLetExpressionReference(context, expressionSymbol);
            }
            else
            {
                return CompileStructuredTypeLetExpressionReference(identifierText, context, expressionSymbol);
            }
        }

        /// <summary>
        /// Either evaluates the whole let expression when the full identifier names one, or treats
        /// the last dotted segment as a field of the structured result and projects it.
        /// </summary>
        private Expression CompileStructuredTypeLetExpressionReference(string identifierText, AlfaParser.AttributeIdentifierReferenceContext context, LetExpressionSymbol expressionSymbol)
        {
            if (!state.ElementsUnderConstruction.LetExpressionBuilders.TryGetValue(expressionSymbol.FullyQualifiedName, out var builder))
            {
                var builderInstance = Activator.CreateInstance(typeof(UndefinedLetExpressionBuilder<>).MakeGenericType(expressionSymbol.RuntimeType), expressionSymbol)!;
                builder = (ILetExpressionBuilder)builderInstance;
                state.ElementsUnderConstruction.LetExpressionBuilders.Add(expressionSymbol.FullyQualifiedName, builder);
            }

            var evaluateMethod = builder.Expression.GetType().GetMethod(nameof(IOasisEvaluable<int>.Evaluate), BindingFlags.Instance | BindingFlags.Public)!;

            // A direct match on the full text means there is no field suffix, so the let
            // expression's result is returned as is.
            if (state.ElementLookup.TryFindSymbolOfType<LetExpressionSymbol>(identifierText, out var letExpressionSymbol))
            {
                expressionSymbol.AddReference(sourceFileName, context.Start.StartPosition(), context.Stop.EndPosition(), sourceSymbol);
                return Expression.Call(
                    Expression.Constant(builder.Expression),
                    evaluateMethod,
                    evaluationContextParameter,
                    cancellationTokenParameter);
            }
            else
            {
                // For "request.owner" this gives expressionName "request" and fieldName "owner";
                // for "a.b.c" it gives "a.b" and "c", so only the last segment is a field.
                var identifiers = identifierText.Split('.');
                var expressionName = string.Join(".", identifiers.Take(identifiers.Length - 1));
                var fieldName = identifiers.Last();

                var typeName = expressionSymbol.TypeDeclaration.Text;
                if (!state.ElementLookup.TryFindSymbolOfType<StructuredTypeSymbol>(typeName, out var structuredType))
                {
                    compilerServices.AddError(sourceFileName, context,
                        $"Unable to resolve type {typeName} for the structured attribute returned by expression {expressionSymbol.FullyQualifiedName}");
                    return null;
                }

                var field = structuredType.Fields.SingleOrDefault(f => f.Name == fieldName);
                if (field == null)
                {
                    compilerServices.AddError(sourceFileName, context, $"Expression {expressionSymbol.Name} returns structured type {structuredType.Name}.  {structuredType.Name} does not have field {fieldName}");
                    return null;
                }

                var expressionStart = context.Start.StartPosition();
                // The expression's reference covers the first expressionName.Length columns of the
                // token, so editor navigation on "request" points to the let expression and not to
                // the whole dotted text.
                expressionSymbol.AddReference(sourceFileName, expressionStart, new SourcePosition(expressionStart.Line, expressionStart.Column + expressionName.Length), sourceSymbol);

                var fieldEnd = context.Stop.EndPosition();
                // The field's reference covers the last fieldName.Length columns up to the token's
                // end, for example the "owner" part of "request.owner".
                field.AddReference(sourceFileName, new SourcePosition(fieldEnd.Line, fieldEnd.Column - fieldName.Length), fieldEnd, sourceSymbol);

                var method = GetType()
                    .GetMethod(nameof(ResolveStructuredAttributePropertyBag), BindingFlags.Static | BindingFlags.NonPublic)
                    ?.MakeGenericMethod(field.RuntimeType);

                var propertyResolve = Expression.Call(
                    Expression.Constant(builder.Expression),
                    evaluateMethod,
                    evaluationContextParameter,
                    cancellationTokenParameter);

                // The field values of every structured item returned by the let expression are
                // flattened into one bag of the field's runtime type.
                return Expression.Call(null, method, propertyResolve, Expression.Constant(fieldName));
            }
        }

        /// <summary>
        /// Non-structured let expressions are called as is through their builder's Evaluate, with
        /// the context and token parameters.
        /// </summary>
        private Expression CompilePrimitiveTypeLetExpressionReference(AlfaParser.AttributeIdentifierReferenceContext context, LetExpressionSymbol expressionSymbol)
        {
            expressionSymbol.AddReference(sourceFileName, context.Start.StartPosition(), context.Stop.EndPosition(), sourceSymbol);

            if (!state.ElementsUnderConstruction.LetExpressionBuilders.TryGetValue(expressionSymbol.FullyQualifiedName, out var builder))
            {
                var builderInstance = Activator.CreateInstance(typeof(UndefinedLetExpressionBuilder<>).MakeGenericType(expressionSymbol.RuntimeType), expressionSymbol)!;
                builder = (ILetExpressionBuilder)builderInstance;
                state.ElementsUnderConstruction.LetExpressionBuilders.Add(expressionSymbol.FullyQualifiedName, builder);
            }

            var evaluateMethod = builder.Expression.GetType().GetMethod(nameof(IOasisEvaluable<int>.Evaluate), BindingFlags.Instance | BindingFlags.Public)!;

            return Expression.Call(
                Expression.Constant(builder.Expression),
                evaluateMethod,
                evaluationContextParameter,
                cancellationTokenParameter);
        }


        /// <summary>
        /// Awaits the structured bag and concatenates each item's values for the property, in item
        /// order, into a new bag; an empty source or items without the property give an empty bag.
        /// </summary>
        private static async Task<AttributeBag<T>> ResolveStructuredAttributePropertyBag<T>(Task<AttributeBag<StructuredAttribute>> source, string property) where T : IComparable<T>
            => new AttributeBag<T>((await source.ConfigureAwait(false)).SelectMany(i => i.Get<T>(property)).ToArray());

        /// <summary>
        /// Builds a synchronous comparison or logical operator for two non-Task operands; the
        /// operand types were already aligned and checked by the caller.
        /// </summary>
        private Expression CompileBinaryBooleanOperator(Expression lhs, Expression rhs, IToken contextOp)
        {
            // With case-insensitive comparisons switched on, string == and != become string.Equals
            // with CurrentCultureIgnoreCase; other string operators keep their case-sensitive
            // behaviour.
            if (state.CompilerConfiguration.EnableCaseInsensitiveStringComparisons && BothOperandsAreStrings(lhs, rhs))
            {
                if (contextOp.Type == AlfaParser.OP_EQ) return CompileSynchronousStringIgnoreCaseExpression(lhs, rhs);
                if (contextOp.Type == AlfaParser.OP_NEQ) return Expression.Not(CompileSynchronousStringIgnoreCaseExpression(lhs, rhs));
            }

            // string has no ordering operators, so two strings are ordered by CompareTo, as the
            // asynchronous operators do.
            if (BothOperandsAreStrings(lhs, rhs) && contextOp.Type is AlfaParser.OP_LT or AlfaParser.OP_LTE or AlfaParser.OP_GT or AlfaParser.OP_GTE)
            {
                // For example "a" < "b" becomes "a".CompareTo("b") < 0, which is -1 < 0 and so
                // true; CompareTo compares using the current culture.
                return binaryOperatorMap[contextOp.Type](Expression.Call(lhs, typeof(string).GetMethod(nameof(string.CompareTo), [typeof(string)])!, rhs), Expression.Constant(0));
            }

            // Any operator token missing from binaryOperatorMap makes the dictionary indexer throw
            // KeyNotFoundException during compilation.
            return binaryOperatorMap[contextOp.Type](lhs, rhs);
        }

        /// <summary>
        /// Compares underlying types, so a string operand counts as a string here whatever wrapper
        /// type GetUnderlyingType removes.
        /// </summary>
        private static bool BothOperandsAreStrings(Expression lhs, Expression rhs)
            => lhs.Type.GetUnderlyingType() == typeof(string) && rhs.Type.GetUnderlyingType() == typeof(string);

        /// <summary>
        /// Calls the static string.Equals(string, string, StringComparison), so "Admin" == "admin"
        /// is true under the current culture's case rules.
        /// </summary>
        private static MethodCallExpression CompileSynchronousStringIgnoreCaseExpression(Expression lhs, Expression rhs)
        {
            var methodInfo = typeof(string).GetMethod(nameof(string.Equals), [typeof(string), typeof(string), typeof(StringComparison)])!;
            var comparisonType = Expression.Constant(StringComparison.CurrentCultureIgnoreCase);
            return Expression.Call(null, methodInfo, lhs, rhs, comparisonType);
        }

        /// <summary>
        /// Compiles unary minus and similar operators by finding an arithmetic function id for the
        /// operand type and operator token, then binding that function with a one-argument
        /// signature.
        /// </summary>
        private Expression CompileUnaryArithmeticOperator(Expression expr, AlfaParser.UnaryExpressionContext context)
        {
            var lhsType = expr.Type.GetUnderlyingType();
            var functionArguments = new[]
            {
                new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value, PolicyValueMapper.FromRuntimeType(lhsType))
            };
            // An empty id means there is no arithmetic function for this operand type and
            // operator, which is reported as an illegal operator application.
            string functionId = arithmeticFunctionIdentifier.FindFunctionId(lhsType, context.op.Type);
            if (string.IsNullOrEmpty(functionId))
            {
                AddIllegalUnaryOperatorExpressionError(context, functionArguments.Single());
                return null;
            }

            var returnType = arithmeticFunctionIdentifier.FindReturnType(lhsType, context.op.Type);
            var returnValue = new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value, PolicyValueMapper.FromRuntimeType(returnType));

            // Binding can still fail when the id exists but has no implementation for the embedded
            // signature; that case reports the same error.
            BindResult bindResult = compilerServices.BindFunction(functionId, FunctionSignature.Embedded(functionArguments, returnValue));
            if (!bindResult.Success)
            {
                AddIllegalUnaryOperatorExpressionError(context, functionArguments.Single());
                return null;
            }
            // The bound method is called with its argument made into a Task, as for every function
            // call here.
            return AsyncWrappedFunction(bindResult.Method, new[] { expr });
        }

        /// <summary>
        /// Binary arithmetic is compiled as a call to a bound function chosen from both operand
        /// types and the operator, for example long plus double selecting a function whose return
        /// type FindReturnType reports.
        /// </summary>
        private Expression CompileBinaryArithmeticOperator(Expression lhs, Expression rhs, AlfaParser.ExpressionContext context)
        {
            var lhsType = lhs.Type.GetUnderlyingType();
            var rhsType = rhs.Type.GetUnderlyingType();

            var functionArguments = new[]
            {
                new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value, PolicyValueMapper.FromRuntimeType(lhsType)), 
                new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value, PolicyValueMapper.FromRuntimeType(rhsType)), 
            };

            // No id for the pair of types, for example a string operand with minus, reports the
            // operator as not applicable to those two value types.
            string functionId = arithmeticFunctionIdentifier.FindFunctionId(lhsType, rhsType, context.op.Type);
            if (string.IsNullOrEmpty(functionId))
            {
                AddIllegalBinaryOperatorExpressionError(context, functionArguments);
                return null;
            }

            var returnType = arithmeticFunctionIdentifier.FindReturnType(lhsType, rhsType, context.op.Type);
            var returnValue = new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value, PolicyValueMapper.FromRuntimeType(returnType));

            BindResult bindResult = compilerServices.BindFunction(functionId, FunctionSignature.Embedded(functionArguments, returnValue));
            if (!bindResult.Success)
            {
                AddIllegalBinaryOperatorExpressionError(context, functionArguments);
                return null;
            }
            // Both operands are made into Tasks by AsyncWrappedFunction before the bound method is
            // called.
            return AsyncWrappedFunction(bindResult.Method, [lhs, rhs]);
        }

        private void AddIllegalUnaryOperatorExpressionError(AlfaParser.UnaryExpressionContext context, FunctionArgument functionArgument)
        {
            compilerServices.AddError(sourceFileName, context, $"Operator {context.op.Text} can not be applied to {functionArgument.ValueType}");
        }

        private void AddIllegalBinaryOperatorExpressionError(AlfaParser.ExpressionContext context, FunctionArgument[] functionArguments)
        {
            compilerServices.AddError(sourceFileName, context, $"Operator {context.op.Text} can not be applied to {functionArguments[0].ValueType} and {functionArguments[1].ValueType}");
        }

        /// <summary>
        /// Comparison operands must have the same underlying type after conversion; the error names
        /// both policy value types, for example integer and string.
        /// </summary>
        private bool ValidateBooleanExpression(AlfaParser.BooleanExpressionContext context, Expression lhs, Expression rhs)
        {
            var lhsType = lhs.Type.GetUnderlyingType();
            var rhsType = rhs.Type.GetUnderlyingType();

            if (lhsType != rhsType)
            {
                var operatorValue = context.op.Text;
                compilerServices.AddError(sourceFileName, context,
                    $"Operator {operatorValue} can not be applied to {PolicyValueMapper.FromRuntimeType(lhsType)} and {PolicyValueMapper.FromRuntimeType(rhsType)}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Arithmetic is rejected on attribute bags, since the arithmetic functions take single
        /// values; bag inputs have to go through explicit functions.
        /// </summary>
        private bool ValidateBinaryExpression(Expression lhs, Expression rhs, AlfaParser.ExpressionContext context)
        {
            var operatorValue = context.op.Text;
            if (IsAttributeBag(lhs.Type) || IsAttributeBag(rhs.Type))
            {
                compilerServices.AddError(sourceFileName, context, $"Operator {operatorValue} can not be applied to Attributes");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unary operators need a non-bag numeric or duration operand: long, double, decimal or
        /// TimeSpan, plain, nullable or inside a Task.
        /// </summary>
        private bool ValidateUnaryExpression(Expression rhs, AlfaParser.UnaryExpressionContext context)
        {
            var operatorValue = context.op.Text;
            if (IsAttributeBag(rhs.Type))
            {
                compilerServices.AddError(sourceFileName, context, $"Operator {operatorValue} can not be applied to Attributes");
                return false;
            }

            // IsType accepts the four wrappers of each type, so Task<long> from an asynchronous
            // function passes while Task<AttributeBag<long>> has already been rejected above.
            if (IsType<long>(rhs.Type) || IsType<double>(rhs.Type) || IsType<decimal>(rhs.Type) || IsType<TimeSpan>(rhs.Type))
            {
                return true;
            }

            compilerServices.AddError(sourceFileName, context, $"Operator {operatorValue} can not be applied to non-numeric type");
            return false;
        }

        /// <summary>
        /// Checks the exact type against TCheck, TCheck?, Task&lt;TCheck&gt; and
        /// Task&lt;TCheck?&gt;; any other wrapper, such as a bag, does not match.
        /// </summary>
        private bool IsType<TCheck>(Type t)
            where TCheck : struct
        => t == typeof(TCheck) || t == typeof(TCheck?) || t == typeof(Task<TCheck>) || t == typeof(Task<TCheck?>);

        /// <summary>
        /// Recognises Task&lt;AttributeBag&lt;X&gt;&gt; by comparing generic type definitions,
        /// which is the shape attribute resolution produces; other types go to the IsAssignableFrom
        /// check below.
        /// </summary>
        private bool IsAttributeBag(Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var taskInnerType = type.GenericTypeArguments[0];
                return taskInnerType.IsGenericType && taskInnerType.GetGenericTypeDefinition() == typeof(AttributeBag<>);
            }

            return typeof(AttributeBag<>).IsAssignableFrom(type);
        }

        /// <summary>
        /// String literals are stored without their surrounding quotes.
        /// </summary>
        public override Expression VisitLiteralString(AlfaParser.LiteralStringContext context)
        {
            return Expression.Constant(context.GetText().TrimQuotes());
        }

        public override Expression VisitLiteralDouble(AlfaParser.LiteralDoubleContext context)
        {
            // Invariant culture keeps "1.5" meaning one and a half whatever the machine's locale.
            return Expression.Constant(double.Parse(context.GetText(), CultureInfo.InvariantCulture));
        }

        public override Expression VisitLiteralInteger(AlfaParser.LiteralIntegerContext context)
        {
            // Integer literals are long; text outside the long range makes long.Parse throw
            // OverflowException instead of reporting a compiler error.
            return Expression.Constant(long.Parse(context.GetText(), CultureInfo.InvariantCulture));
        }

        public override Expression VisitDoubleToMoney(AlfaParser.DoubleToMoneyContext context)
        {
            // Money literals are decimal, parsed from the double token with invariant culture so
            // the decimal point is always '.'.
            return Expression.Constant(decimal.Parse(context.LITERAL_DOUBLE().GetText(), CultureInfo.InvariantCulture));
        }

        public override Expression VisitIntegerToMoney(AlfaParser.IntegerToMoneyContext context)
        {
            return Expression.Constant(decimal.Parse(context.LITERAL_INTEGER().GetText(), CultureInfo.InvariantCulture));
        }

        public override Expression VisitLiteralBooleanFalse(AlfaParser.LiteralBooleanFalseContext context)
        {
            return Expression.Constant(false);
        }

        public override Expression VisitLiteralBooleanTrue(AlfaParser.LiteralBooleanTrueContext context)
        {
            return Expression.Constant(true);
        }

        /// <summary>
        /// The nested true or false literal is visited, giving a bool constant.
        /// </summary>
        public override Expression VisitLiteralBoolean(AlfaParser.LiteralBooleanContext context)
        {
            return Visit(context.booleanLiterals());
        }

        public override Expression VisitStringToDate(AlfaParser.StringToDateContext context)
        {
            return CompileDateLiteral(context);
        }

        public override Expression VisitStringToTime(AlfaParser.StringToTimeContext context)
        {
            return CompileTimeLiteral(context);
        }

        public override Expression VisitStringToDateTime(AlfaParser.StringToDateTimeContext context)
        {
            return CompileDateTimeLiteral(context);
        }

        /// <summary>
        /// Duration literals accept either TimeSpan text or an XML Schema duration, as tried in
        /// CompileDurationLiteral.
        /// </summary>
        public override Expression VisitStringToDuration(AlfaParser.StringToDurationContext context)
            => CompileDurationLiteral(context);
        

        /// <summary>
        /// Compiles a function call: look up the function by name, compile all arguments, pick a
        /// signature from the argument kinds and types, bind it, then call the bound method with
        /// Task arguments.
        /// </summary>
        public override Expression VisitFunction(AlfaParser.FunctionContext context)
        {
            var functionIdentifier = context.functionIdentifierReference().completeFunctionIdentifierReference().IDENTIFIER();
            string functionName = functionIdentifier.GetText();
            if (!state.ElementLookup.TryFindFunction(functionName, out var function))
            {
                compilerServices.AddError(sourceFileName, context, $"{functionName} is not defined as a function");
                return null;
            }

            // A call without parameters gets an empty argument array, which matches only
            // signatures without arguments.
            Expression[] argumentValues = [];
            if (context.functionParameters() is {} functionParameters)
            {
                argumentValues = functionParameters.expression().Select(Visit).ToArray();
            }
            // Any argument that failed to compile stops the call; its own error has already been
            // reported.
            if (argumentValues.Any(a => a == null))
            {
                return null;
            }
            // Each argument becomes a bag or single value of a policy value type, and this list is
            // also joined for error messages, for example "foo(BagOf String,Value Integer)"
            // depending on how FunctionArgument formats itself.
            var functionArguments = MapExpressionArgumentsToFunctionArguments(argumentValues);
            var functionArgumentsValues = string.Join(",", functionArguments);

            function.AddReference(sourceFileName, functionIdentifier.Symbol.StartPosition(), functionIdentifier.Symbol.EndPosition(), sourceSymbol);

            // The reference on the function is recorded before signature matching, so a call with
            // wrong arguments is still listed as a use of the function.
            if (!function.TryFindSignature(functionArguments, out var functionSignature))
            {
                compilerServices.AddError(sourceFileName, context, $"No function mapping defined for {functionName}({functionArgumentsValues})");
                return null;
            }
            // The matched signature also records this call site, covering the whole call from its
            // first to its last token.
            functionSignature.ReferencesToThis.Add(new SymbolReference(function.Name, function.NamespaceInfo.Namespace, function.FullyQualifiedName, sourceFileName, context.Start.StartPosition(), context.Stop.EndPosition(), function as Symbol, sourceSymbol));

            var bindResult = compilerServices.BindFunction(function.Id, functionSignature);
            // On a failed binding the error is reported through AddNonLanguageServerError, and the
            // call compiles to a completed task holding the default of the signature's return
            // type, wrapped as IReadOnlyCollection when the signature returns a bag.
            if (!bindResult.Success)
            {
                var detailedMessage = $"{functionName}({functionArgumentsValues}) is not bindable {bindResult.ErrorMessage}";
                compilerServices.AddNonLanguageServerError(sourceFileName, context, detailedMessage);
                var returnType = PolicyValueMapper.FromPolicyValueType(functionSignature.ReturnType.ValueType);
                if (functionSignature.ReturnType.ArgumentType == FunctionArgumentType.BagOf)
                {
                    returnType = typeof(IReadOnlyCollection<>).MakeGenericType(returnType);
                }
                // Task.FromResult closed over the return type gives a Task<T> expression, matching
                // the shape a bound asynchronous function returns.
                var methodInfo = typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(returnType);
                return Expression.Call(null, methodInfo, Expression.Default(returnType)) ;
            }

            // Single values passed where the signature wants a bag are wrapped into one-element
            // collections before the call.
            argumentValues = ApplyImplicitToBag(functionSignature, argumentValues);

            var expression = AsyncWrappedFunction(bindResult.Method, argumentValues);
            // A function returning a read-only collection is wrapped back into an AttributeBag, so
            // its result can be used like an attribute in comparisons, all() and further calls.
            if (expression.Type.IsReadOnlyCollection())
            {
                var bagType = expression.Type.GetUnderlyingType();
                var method = asAttributeBag.MakeGenericMethod(bagType);
                expression = Expression.Call(null, method,[expression]);
            }

            return expression;
        }

        /// <summary>
        /// Returns a copy of the arguments in which each single value sent to a bag parameter is
        /// wrapped in a one-element collection task; arguments already collections are left alone.
        /// </summary>
        private Expression[] ApplyImplicitToBag(FunctionSignature signature, Expression[] argumentValues)
        {
            var adjustedArgumentValues = argumentValues.ToArray();

            for (int i = 0; i < argumentValues.Length; i++)
            {
                // If the function expects a bag, and we've been given a single value, wrap it in an implicit cast
                if (signature.Arguments[Math.Min(i, signature.Arguments.Length - 1)].ArgumentType == FunctionArgumentType.BagOf && !argumentValues[i].Type.IsReadOnlyCollection())
                {
                    // The synchronous wrapper serves plain values, for example the constant 5
                    // becoming Task<IReadOnlyCollection<long>> holding [5]; an asynchronous value
                    // switches to the awaiting wrapper below.
                    var method = implicitCastReadOnlyCollection.MakeGenericMethod(argumentValues[i].Type.GetUnderlyingType());
                    if (argumentValues[i].Type.IsAsyncResult())
                    {
                        method = implicitAsyncCastReadOnlyCollection.MakeGenericMethod(argumentValues[i].Type.GetUnderlyingType());
                    }
                    adjustedArgumentValues[i] = Expression.Call(null, method, [argumentValues[i]]);
                }
            }
            return adjustedArgumentValues;
        }

        /// <summary>
        /// Makes every argument a Task and fits the count to the method's parameters, packing
        /// trailing arguments into a params array when the method has one.
        /// </summary>
        private Expression AsyncWrappedFunction(MethodInfo method, Expression[] argumentValues)
        {
            var asynchronousArguments = MakeAllAsync(argumentValues);
            int paramsLength = method.GetParameters().Length;

            // This addresses the params array situation.  If the method has params arguments, then reduce to the required number of arguments.  C# will re-regurgitate the
            // arguments into an array afterwards.
            if (paramsLength > 0 && paramsLength == asynchronousArguments.Length && method.GetParameters()[paramsLength - 1].ParameterType.GetUnderlyingType().IsArray)
            {
                // When the counts match and the last parameter is an array, the last argument
                // alone is moved into a one-element array, for example (a, b) on Method(x, params
                // y[]) becomes (a, [b]).
                asynchronousArguments = ReduceNumberOfArguments(asynchronousArguments, paramsLength);
            }

            // Check if the method we are going to invoke has a params chunk, which is being fulfilled by nothing.
            // To resolve this, add an empty array.
            if (paramsLength == asynchronousArguments.Length + 1)
            {
                // The method needs one more argument than was supplied, so an empty array of the
                // parameter's element type is added as a completed task to fill the params slot.
                var type = method.GetParameters()[paramsLength - 1].ParameterType.GetUnderlyingType();
                if (type.IsArray)
                {
                    Expression arrayDeclaration = Expression.NewArrayInit(type.GetUnderlyingType().GetElementType()!);
                    arrayDeclaration = Expression.Call(typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(arrayDeclaration.Type), arrayDeclaration);
                    asynchronousArguments = asynchronousArguments.Concat(new[] { arrayDeclaration }).ToArray();
                }
            }

            // Extra arguments, for example four values for two parameters, are packed from the end
            // so the last parameter receives all surplus values.
            if (paramsLength < asynchronousArguments.Length)
            {
                asynchronousArguments = ReduceNumberOfArguments(asynchronousArguments, paramsLength);
            }

            // The result is a static call whose arguments now match the method's parameter count.
            return Expression.Call(null, method, asynchronousArguments);
        }

        /// <summary>
        /// Keeps the first expectedNumberOfArguments - 1 expressions and packs all the rest into
        /// one array argument. For 4 arguments and 2 expected, the loop moves a4, a3 and a2 in
        /// turn, leaving [a1, array(a2, a3, a4)].
        /// </summary>
        private static Expression[] ReduceNumberOfArguments(Expression[] asynchronousArguments, int expectedNumberOfArguments)
        {
            var backwardsParams = new List<Expression>();
            var expressions = asynchronousArguments.ToList();
            // Insert at 0 while removing from the end keeps the packed arguments in their original
            // order.
            while (expressions.Count >= expectedNumberOfArguments)
            {
                backwardsParams.Insert(0, expressions[^1]);
                expressions.RemoveAt(expressions.Count - 1);
            }

            // The element type is taken from the first packed argument; the rest are assumed to
            // share it, because NewArrayInit requires every element to have the array's element
            // type.
            var type = backwardsParams[0].Type.GetUnderlyingType();

            // Collection arguments are packed into an array of Task<IReadOnlyCollection<T>> passed
            // as is, without awaiting them into one task.
            if (backwardsParams[0].Type.IsReadOnlyCollection())
            {
                type = typeof(IReadOnlyCollection<>).MakeGenericType(type);
                Expression listExpression = Expression.NewArrayInit(typeof(Task<>).MakeGenericType(type), backwardsParams.ToArray());
                expressions.Add(listExpression);
                return expressions.ToArray();
            }

            // Single-value arguments are packed into an array of Task<T> and then joined by
            // ReduceArgs into a single Task<T[]>.
            Expression newArrayExpression = Expression.NewArrayInit(typeof(Task<>).MakeGenericType(type), backwardsParams.ToArray());

            var method = reduceArgs.MakeGenericMethod(type);
            var call = Expression.Call(null, method, newArrayExpression);
            expressions.Add(call);

            return expressions.ToArray();

        }

        /// <summary>
        /// Awaits all argument tasks together and returns their results in the order of the input
        /// array.
        /// </summary>
        private static async Task<T[]> ReduceArgs<T>(Task<T>[] args)
        {
            return await Task.WhenAll(args).ConfigureAwait(false);
        }

        private static Expression[] MakeAllAsync(params Expression[] argumentValues) => argumentValues.Select(MakeAsync).ToArray();

        /// <summary>
        /// Makes any expression a Task: a plain value goes through Task.FromResult, a bag task is
        /// converted to Task&lt;IReadOnlyCollection&lt;T&gt;&gt;, and other tasks are returned
        /// unchanged.
        /// </summary>
        private static Expression MakeAsync(Expression expression)
        {
            if (!expression.Type.IsAsyncResult())
            {
                var method = typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(expression.Type);
                return Expression.Call(method, expression);
            }

            // Bag tasks are re-typed as read-only collection tasks, the form the bound functions
            // and params arrays are built around.
            if (expression.Type.IsAttributeBag())
            {
                var unwrappedType = expression.Type.GetUnderlyingType();
                var bagMethod = asReadOnlyCollection.MakeGenericMethod(unwrappedType);
                return Expression.Call(null, bagMethod, expression);
            }

            return expression;
        }

        /// <summary>
        /// Awaits the bag and returns it typed as IReadOnlyCollection&lt;T&gt;, which relies on
        /// AttributeBag&lt;T&gt; being assignable to that interface.
        /// </summary>
        private static async Task<IReadOnlyCollection<T>> AsReadOnlyCollection<T>(Task<AttributeBag<T>> bag) where T : IComparable<T>
            => await bag.ConfigureAwait(false);

        /// <summary>
        /// Awaits a single asynchronous value and returns it as a one-element array typed as a
        /// read-only collection.
        /// </summary>
        private static async Task<IReadOnlyCollection<T>> ImplicitAsyncCastReadOnlyCollection<T>(Task<T> item) where T : IComparable<T>
        {
            var t =  await item.ConfigureAwait(false);
            return new[] { t };
        }

        /// <summary>
        /// Wraps a plain value in a one-element array inside a completed task, with no await
        /// needed.
        /// </summary>
        private static Task<IReadOnlyCollection<T>> ImplicitCastReadOnlyCollection<T>(T item) where T : IComparable<T>
            => Task.FromResult<IReadOnlyCollection<T>>(new[] { item });
        

        /// <summary>
        /// Awaits a function's collection result and builds an AttributeBag from it, giving
        /// function results the same type as resolved attributes.
        /// </summary>
        private static async Task<AttributeBag<T>> AsAttributeBag<T>(Task<IReadOnlyCollection<T>> valueSource) where T : IComparable<T> 
            => new(await valueSource.ConfigureAwait(false));

        /// <summary>
        /// Describes each compiled argument to the signature matcher: bag or single value, plus the
        /// policy value type of its element.
        /// </summary>
        private static FunctionArgument[] MapExpressionArgumentsToFunctionArguments(Expression[] argumentValues) =>
            argumentValues
                .Select(
                    (argument) =>
                    {
                        // For example Task<AttributeBag<string>> maps to a bag of strings, while a
                        // long constant or Task<long> maps to a single integer value.
                        var argumentType = argument.Type.IsAttributeBag() ? FunctionArgumentType.BagOf : FunctionArgumentType.Value;
                        var valueType = PolicyValueMapper.FromRuntimeType(argument.Type.GetUnderlyingType());
                        return new FunctionArgument(argumentType, valueType);
                    })
                .ToArray();

        /// <summary>
        /// Compiles arithmetic expressions in three shapes: one child, a parenthesized inner
        /// expression, or lhs op rhs. Other child counts give null without an error.
        /// </summary>
        public override Expression VisitExpression(AlfaParser.ExpressionContext context)
        {
            if (context.ChildCount == 1)
            {
                return Visit(context.children[0]);
            }

            if (context.ChildCount == 3)
            {
                if (context.PAREN_OPEN() != null && context.PAREN_CLOSE() != null)
                {
                    return VisitExpression(context.expression(0));
                }

                var lhs = Visit(context.children[0]);
                var rhs = Visit(context.children[2]);

                if (lhs != null && rhs != null)
                {
                    // Bag operands are rejected before binding, so an arithmetic function is
                    // looked up only for single values.
                    if (!ValidateBinaryExpression(lhs, rhs, context))
                    {
                        return null;
                    }
                    return CompileBinaryArithmeticOperator(lhs, rhs, context);
                }
            }

            return null;
        }

        /// <summary>
        /// The operand is the second child; the operator token is read from context.op by the
        /// validation and compile steps.
        /// </summary>
        public override Expression VisitUnaryExpression(AlfaParser.UnaryExpressionContext context)
        {
            var operand = Visit(context.children[1]);
            if (operand != null)
            {
                if (!ValidateUnaryExpression(operand, context))
                {
                    return null;
                }
                return CompileUnaryArithmeticOperator(operand, context);
            }

            return null;
        }

        /// <summary>
        /// Builds an asynchronous comparison or logical operator when at least one operand is a
        /// Task. The synchronous operand is passed as is and an Operator overload taking that exact
        /// type is chosen.
        /// </summary>
        private Expression CompileAsynchronousBinaryOperator(Expression lhs, Expression rhs, IToken contextOp)
        {
            // The language is case-sensitive by default, but there is a switch to make the language treat string
            // comparison case-insensitively
            if (state.CompilerConfiguration.EnableCaseInsensitiveStringComparisons && BothOperandsAreStrings(lhs, rhs))
            {
                if (contextOp.Type == AlfaParser.OP_EQ) return CompileStringEqualityIgnoreCaseExpression(lhs, rhs, contextOp);
                // Inequality is compiled as the awaited negation of the case-insensitive equality
                // call; if that call could not be built, null is returned.
                if (contextOp.Type == AlfaParser.OP_NEQ) return CompileStringEqualityIgnoreCaseExpression(lhs, rhs, contextOp) is { } isEqual
                    ? Expression.Call(GetType().GetMethod(nameof(NotAsynchronousBoolean), BindingFlags.Static | BindingFlags.NonPublic)!, isEqual)
                    : null;
            }

            // Only the tokens registered in asyncBooleanOperations are found here.
            asyncBooleanOperations.TryGetValue(contextOp.Type, out var operatingMethod);
            return operatingMethod(lhs, rhs);
        }

        /// <summary>
        /// Case-insensitive equality is delegated to the policy function named IsEqualIgnoreCase,
        /// so the function must be defined in the current lookup with a signature for the two
        /// operands' kinds and types.
        /// </summary>
        private Expression CompileStringEqualityIgnoreCaseExpression(Expression lhs, Expression rhs, IToken op)
        {
            var functionArguments = MapExpressionArgumentsToFunctionArguments(new Expression[] { lhs, rhs });

            if (!state.ElementLookup.TryFindFunction("IsEqualIgnoreCase", out var function) || !function.TryFindSignature(functionArguments, out var functionSignature))
            {
                compilerServices.AddError(sourceFileName, op, "No string ignore case comparison found with matching signature");
                return null;
            }

            // The function is bound and called like any other function, with both operands made
            // into Tasks.
            var bindResult = compilerServices.BindFunction(function.Id, functionSignature);
            return AsyncWrappedFunction(bindResult.Method, [lhs, rhs]);
        }

        /// <summary>
        /// Finds a public instance method named Operator on the operator object, closes it over the
        /// right operand's underlying type, and takes the first whose parameter types are exactly
        /// lhs.Type and rhs.Type. LINQ First throws InvalidOperationException when no overload
        /// matches.
        /// </summary>
        private static MethodCallExpression GenericAsynchronousBinaryOperator(Expression lhs, Expression rhs, AsynchronousBinaryOperator<bool> asyncMethod)
        {
            Type lhsType = lhs.Type.GetUnderlyingType();
            Type rhsType = rhs.Type.GetUnderlyingType();
            var method = asyncMethod.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.Name == "Operator")
                .Select(gm => gm.MakeGenericMethod(rhsType))
                .First(m =>
                       {
                           var parameterInfos = m.GetParameters();
                           return parameterInfos[0].ParameterType == lhs.Type && parameterInfos[1].ParameterType == rhs.Type;
                       });
            // The operator object is embedded as a constant, so the compiled tree calls the shared
            // instance.
            return Expression.Call(Expression.Constant(asyncMethod), method, lhs, rhs);
        }

        /// <summary>
        /// Picks the static AsynchronousBinaryOperators method with the given name whose two
        /// parameter types exactly equal the operand expression types, for example
        /// And(Task&lt;bool&gt;, bool).
        /// </summary>
        private static MethodCallExpression AsynchronousBinaryOperator(Expression lhs, Expression rhs, string asyncMethod)
        {
            var method = typeof(AsynchronousBinaryOperators)
                .GetMethods(BindingFlags.Static | BindingFlags.Public)
                .Where(m => m.Name == asyncMethod)
                .First(m =>
                       {
                           var parameterInfos = m.GetParameters();
                           return parameterInfos[0].ParameterType == lhs.Type && parameterInfos[1].ParameterType == rhs.Type;
                       });
            return Expression.Call(null, method, lhs, rhs);
        }

        /// <summary>
        /// Builds a call to a static generic resolver of this class, named by resolveMethodName and
        /// closed over the attribute's runtime type, passing the context parameter, the attribute
        /// as a constant and the token.
        /// </summary>
        private Expression ResolveAttributeExpression(PolicyAttribute attribute, string resolveMethodName)
        {
            var attributeType = attribute.RuntimeType;
            var resolveMethod = GetType()
                .GetMethod(resolveMethodName, BindingFlags.Static | BindingFlags.NonPublic)
                .MakeGenericMethod(attributeType);
            return Expression.Call(null, resolveMethod, evaluationContextParameter, Expression.Constant(attribute), cancellationTokenParameter);
        }

        /// <summary>
        /// Asks the context's attribute resolver for the attribute's values and wraps them in an
        /// AttributeBag. Inside a filter the resolver is the per-item PropertyAttributeResolver.
        /// </summary>
        private static async Task<AttributeBag<T>> ResolveToAttributeBag<T>(PolicyEvaluationContext context, PolicyAttribute attribute, CancellationToken ct)
            where T : IComparable<T> => new(await context.AttributeResolver.Resolve<T>(attribute, ct).ConfigureAwait(false));

        /// <summary>
        /// Runs at evaluation time: an empty bag throws IndeterminateException naming the
        /// attribute, and any non-empty bag is returned unchanged.
        /// </summary>
        private static async Task<AttributeBag<T>> ApplyMustBePresentAttributeBag<T>(AlfaPolicyAttribute attribute, Task<AttributeBag<T>> bag) where T : IComparable<T>
        {
            var attr = await bag.ConfigureAwait(false);
            if (attr.Count == 0)
            {
                throw new IndeterminateException($"{attribute} marked mustbepresent, but contained no values.");
            }
            return attr;
        }

        /// <summary>
        /// Aligns mixed numeric operands of a comparison by converting an integer side to double or
        /// money. The first conversion that applies wins, trying double before decimal and the left
        /// side before the right.
        /// </summary>
        private void ConvertExpressionPairTypesIfNecessary(ref Expression lhs, ref Expression rhs)
        {
            if (lhs.Type != rhs.Type)
            {
                // For example lhs 5 (long) and rhs a double attribute bag: the first call converts
                // lhs with Expression.Convert to double, and the remaining checks are skipped.
                if (HasConvertedTo<double>(rhs.Type, ref lhs, nameof(ConvertIntegerBagToDouble)))
                {
                    return;
                }

                if (HasConvertedTo<double>(lhs.Type, ref rhs, nameof(ConvertIntegerBagToDouble)))
                {
                    return;
                }

                if (HasConvertedTo<decimal>(rhs.Type, ref lhs, nameof(ConvertIntegerBagToMoney)))
                {
                    return;
                }

                HasConvertedTo<decimal>(lhs.Type, ref rhs, nameof(ConvertIntegerBagToMoney));
                return;
            }
        }

        /// <summary>
        /// Converts expression when it is an integer and otherType is T or a bag of T. A plain long
        /// becomes Expression.Convert to T, and a Task&lt;AttributeBag&lt;long&gt;&gt; is passed
        /// through the named bag conversion helper.
        /// </summary>
        private bool HasConvertedTo<T>(Type otherType, ref Expression expression, string conversionFunctionName) where T : struct, IComparable<T>
        {
            // && binds tighter than ||, so this reads as two cases: a long against a bag of T, or
            // a long against a plain T.
            if (otherType == typeof(Task<AttributeBag<T>>) && expression.Type == typeof(long) || otherType == typeof(T) && expression.Type == typeof(long))
            {
                expression = Expression.Convert(expression, typeof(T));
                return true;
            }

            // An integer bag converts only against T or a bag of T; a plain long against some
            // other type is left as is and false is returned.
            if (expression.Type == typeof(Task<AttributeBag<long>>))
            {
                if (otherType == typeof(T) || otherType == typeof(Task<AttributeBag<T>>))
                {
                    var method = GetType().GetMethod(conversionFunctionName, BindingFlags.Static | BindingFlags.NonPublic);
                    expression = Expression.Call(null, method, expression);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Awaits the integer bag and converts its values with the bag's Cast&lt;double&gt;, giving
        /// a double bag of the same values.
        /// </summary>
        private static async Task<AttributeBag<double>> ConvertIntegerBagToDouble(Task<AttributeBag<long>> source)
        
            => (await source.ConfigureAwait(false)).Cast<double>();
        
        
        /// <summary>
        /// Awaits the integer bag and converts its values with the bag's Cast&lt;decimal&gt; for
        /// comparison with money values.
        /// </summary>
        private static async Task<AttributeBag<decimal>> ConvertIntegerBagToMoney(Task<AttributeBag<long>> source)
            => (await source.ConfigureAwait(false)).Cast<decimal>();

        /// <summary>
        /// Attribute resolver used for one item of a structured bag during filtering: field
        /// attributes are read from that item, and every other attribute is resolved by the wrapped
        /// outer resolver.
        /// </summary>
        private class PropertyAttributeResolver : IAttributeResolver
        {
            private readonly StructuredAttribute rootAttribute;
            private readonly IAttributeResolver rootResolver;

            public PropertyAttributeResolver(StructuredAttribute rootAttribute, IAttributeResolver rootResolver)
            {
                this.rootAttribute = rootAttribute;
                this.rootResolver = rootResolver;
            }

            /// <summary>
            /// A field attribute returns the item's values for the attribute's Name as a completed
            /// task, so filter conditions such as role == "admin" compare against the current
            /// item's role values.
            /// </summary>
            public Task<IReadOnlyCollection<T>> Resolve<T>(PolicyAttribute attribute, CancellationToken ct)
                => attribute is AlfaPolicyFieldAttribute fieldAttribute ? Task.FromResult(rootAttribute.Get<T>(attribute.Name)) : rootResolver.Resolve<T>(attribute, ct);
        }

        /// <summary>
        /// Date literals are parsed from the quoted string by Date.TryParse; failure reports an
        /// error describing the expected yyyy-mm-dd form with an optional UTC offset.
        /// </summary>
        private Expression CompileDateLiteral(AlfaParser.StringToDateContext stringToDateContext)
        {
            if (Date.TryParse(stringToDateContext.LITERAL_STRING().GetText().TrimQuotes(), out var date))
            {
                return Expression.Constant(date);
            }

            compilerServices.AddError(sourceFileName, stringToDateContext, "Invalid date yyyy-mm-dd(+/- utc offset)");
            return null!;
        }

        /// <summary>
        /// DateTime.TryParse without a culture argument uses the current culture, so the accepted
        /// date-time text can vary with the machine's locale.
        /// </summary>
        private Expression CompileDateTimeLiteral(AlfaParser.StringToDateTimeContext stringToDateTimeContext)
        {
            if (DateTime.TryParse(stringToDateTimeContext.LITERAL_STRING().GetText().TrimQuotes(), out var date))
            {
                return Expression.Constant(date);
            }

            compilerServices.AddError(sourceFileName, stringToDateTimeContext, "Invalid date time");
            return null;
        }

        /// <summary>
        /// Accepts two duration notations: TimeSpan text such as "01:30:00", and XML Schema
        /// durations such as "PT1H30M" via XmlConvert.
        /// </summary>
        private Expression CompileDurationLiteral(AlfaParser.StringToDurationContext context)
        {
            var durationString = context.LITERAL_STRING().GetText().TrimQuotes();
            var duration = TimeSpan.Zero;
            
            // TimeSpan.TryParse is tried first, so text valid in both notations is read as a
            // TimeSpan string.
            if (TimeSpan.TryParse(durationString, out duration))
            {
                return Expression.Constant(duration);
            }

            try
            {
                // XmlConvert.ToTimeSpan throws FormatException on invalid text, which is caught so
                // the error below is reported instead.
                duration = XmlConvert.ToTimeSpan(durationString);
                return Expression.Constant(duration);
            }
            catch (FormatException) 
            { }

            compilerServices.AddError(sourceFileName, context, "Invalid duration");
            return null;
        }

        /// <summary>
        /// Time literals are parsed from the quoted string by Time.TryParse; failure reports the
        /// expected HH:mm:ss form with an optional UTC offset.
        /// </summary>
        private Expression CompileTimeLiteral(AlfaParser.StringToTimeContext stringToTimeContext)
        {
            if (Time.TryParse(stringToTimeContext.LITERAL_STRING().GetText().TrimQuotes(), out var time))
            {
                return Expression.Constant(time);
            }

            compilerServices.AddError(sourceFileName, stringToTimeContext, "Invalid time HH:mm:ss(+/- utc offset)");
            return null!;
        }

        /// <summary>
        /// With two children the operand is the second child; with four, the third, as in a
        /// bracketed form. Any other count yields null without an error.
        /// </summary>
        private Expression NotBooleanExpression(AlfaParser.InverseBooleanExpressionContext context)
        {
            Expression expression = null;
            if (context.ChildCount == 2)
            {
                expression = Visit(context.children[1]);
            }
            else if (context.ChildCount == 4)
            {
                expression = Visit(context.children[2]);
            }

            if (expression == null)
            {
                return null;
            }

            // Task<bool> operands, and types such as Task or object that are assignable from it,
            // are negated by awaiting; anything else gets Expression.Not.
            if (expression.Type.IsAssignableFrom(typeof(Task<bool>)))
            {
                return Expression.Call(GetType().GetMethod(nameof(NotAsynchronousBoolean), BindingFlags.Static | BindingFlags.NonPublic), expression);
            }

            return Expression.Not(expression);
        }

        /// <summary>
        /// Awaits the source and returns its logical negation, so a faulted or cancelled source
        /// propagates as is.
        /// </summary>
        private static async Task<bool> NotAsynchronousBoolean(Task<bool> source) => !await source.ConfigureAwait(false);

        /// <summary>
        /// Records an identifier's source span against the attribute's entry in the symbol table,
        /// found by its fully qualified ALFA name, with sourceSymbol as the referrer.
        /// </summary>
        private void AddSymbolReference(AlfaPolicyAttribute attribute, ITerminalNode identifier)
        {
            state.SymbolTable
                .FindFullyQualified(attribute.FullyQualifiedAlfaName)
                .AddReference(sourceFileName, identifier.Symbol.StartPosition(), identifier.Symbol.EndPosition(), sourceSymbol);
        }
    }
}
