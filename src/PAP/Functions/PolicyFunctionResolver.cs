/*
 * Binds a policy function name and signature to one static method. At construction every public
 * static method of the provided types is indexed under each PolicyFunctionAttribute name it
 * carries. ResolveFunction tries each candidate under the name: a generic candidate first has its
 * type parameters inferred from the signature and is closed, then return and argument types are
 * compared one by one. A single match is returned, a non-generic match beats a generic one, and
 * any other pair of matches yields an ambiguity failure instead of a method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP.Functions;

internal class PolicyFunctionResolver : IPolicyFunctionResolver
{
    private readonly Dictionary<string, List<MethodInfo>> nameToPotentialMatchMap;

    public PolicyFunctionResolver(ITypeProvider typeProvider)
    {
        if (typeProvider == null)
        {
            throw new ArgumentNullException(nameof(typeProvider));
        }

        // A method carrying two attributes appears under both names, and the same name on several
        // methods collects them in one list.
        nameToPotentialMatchMap = typeProvider.GetTypes()
            .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public))
            .SelectMany(m => m.GetCustomAttributes<PolicyFunctionAttribute>().Select(a => new { Name = a.FunctionName, Method = m }))
            .GroupBy(e => e.Name)
            .ToDictionary(g => g.Key, g => g.Select(e => e.Method).ToList());
    }

    public BindResult ResolveFunction(string functionName, FunctionSignature signature)
    {
        if (!nameToPotentialMatchMap.TryGetValue(functionName, out List<MethodInfo> potentialMatches))
        {
            return new BindResult("A function registered with the name " + functionName + " was not found");
        }

        MethodInfo boundMatch = null;
        foreach (var potentialMatch in potentialMatches)
        {
            MethodInfo methodOption;
            if (VerifyFunctionSignatureMatches(signature, potentialMatch, out methodOption))
            {
                // A non-generic implementation fits the declared types exactly, so it wins over a
                // generic one that also matches.
                if (boundMatch != null && boundMatch.IsGenericMethod != methodOption.IsGenericMethod)
                {
                    // Whether the generic or the non-generic match comes first, the non-generic
                    // one is kept and the loop goes on, so a later non-generic match still reports
                    // ambiguity.
                    boundMatch = boundMatch.IsGenericMethod ? methodOption : boundMatch;
                    continue;
                }
                if (boundMatch != null)
                {
                    // Returns at the first clash, so the message names the kept match and the
                    // current one, not any later candidates.
                    var message = CreateCollisionMessage(functionName, boundMatch, methodOption);
                    return new BindResult(message);
                }
                boundMatch = methodOption;
            }
        }
        if (boundMatch != null)
        {
            return new BindResult(boundMatch);
        }
        return new BindResult($"Function name {functionName} registered but no matching signature for {signature}");
    }

    private static string CreateCollisionMessage(string functionName, MethodInfo matchOne, MethodInfo matchTwo)
    {
        return $"Function with name {functionName} resolution is ambiguous as {matchOne.Name} in type {matchOne.DeclaringType.Name} and {matchTwo.Name} in {matchTwo.DeclaringType.Name} both match";
    }

    private bool VerifyFunctionSignatureMatches(FunctionSignature signature, MethodInfo method, out MethodInfo boundMethod)
    {
        boundMethod = method;
        // For a generic method boundMethod is replaced with the closed method, so the checks below
        // see concrete types.
        if (method.IsGenericMethod && !VerifyAndResolveGenericMethod(signature, ref boundMethod))
        {
            return false;
        }

        var parameters = boundMethod.GetParameters();
        // An async implementation's Task<T> is checked as its T.
        var returnType = boundMethod.ReturnType;
        // A target returning Task<bool> is therefore compared as bool against the declared return.
        if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(System.Threading.Tasks.Task<>))
        {
            returnType = returnType.GenericTypeArguments[0];
        }
        if (!VerifyArgumentMatch(signature.ReturnType, returnType))
        {
            return false;
        }
        else if (parameters.Length != (signature.Arguments.Length))
        {
            return false;
        }
        else
        {
            for (var i = 0; i < parameters.Length; i++)
            {
                if (!VerifyArgumentMatch(signature.Arguments[i], parameters[i].ParameterType))
                {
                    return false;
                }
            }
            return true;
        }
    }

    private bool VerifyAndResolveGenericMethod(FunctionSignature signature, ref MethodInfo method)
    {
        // Maps each method type parameter to the policy value type it must stand for.
        var typeVariableMap = new Dictionary<Type, PolicyValueType>();

        var parameters = method.GetParameters();

        if (signature.Arguments.Length != parameters.Length)
        {
            return false;
        }

        // GetUnderlyingType strips one array level and then one IReadOnlyCollection level, so T,
        // T[], IReadOnlyCollection<T> and IReadOnlyCollection<T>[] all expose T.
        var underlyingType = GetUnderlyingType(method.ReturnType);
        if (underlyingType.IsGenericParameter)
        {
            // The return is recorded first, so for T F<T>(T a, T b) both arguments must carry the
            // same value type as the declared return, or the method is rejected.
            typeVariableMap.Add(underlyingType, signature.ReturnType.ValueType);
        }

        for (var i = 0; i < parameters.Length; i++)
        {
            var methodArgumentType = GetUnderlyingType(parameters[i].ParameterType);
            if (methodArgumentType.IsGenericParameter)
            {
                var argumentValueType = signature.Arguments[i].ValueType;
                if (typeVariableMap.TryGetValue(methodArgumentType, out var existingMatch))
                {
                    if (existingMatch != argumentValueType)
                    {
                        return false;
                    }
                }
                else
                {
                    typeVariableMap.Add(methodArgumentType, argumentValueType);
                }
            }
        }

        var genericVariables = method.GetGenericArguments();
        // Every type parameter must have been inferred; one that appears only deeper inside
        // another generic type, or nowhere, leaves the map short and the method is skipped.
        if (genericVariables.Length != typeVariableMap.Keys.Count)
        {
            return false;
        }

        method = ConvertToConcreteMethod(genericVariables, typeVariableMap, method);
        return true;
    }

    private static MethodInfo ConvertToConcreteMethod(Type[] genericParameters, Dictionary<Type, PolicyValueType> argumentMap, MethodInfo method)
    {
        var concreteArguments = new List<Type>();
        foreach (var param in genericParameters)
        {
            // Type arguments are built in the method's declaration order, mapping each inferred
            // policy value type back to a runtime type.
            concreteArguments.Add(PolicyValueMapper.FromPolicyValueType(argumentMap[param]));
        }
        return method.MakeGenericMethod(concreteArguments.ToArray());
    }

    private Type GetUnderlyingType(Type type)
    {
        Type underlyingType = type;
        if (underlyingType.IsArray)
        {
            underlyingType = underlyingType.GetElementType();
        }
        if (underlyingType.IsGenericType && underlyingType.GetGenericTypeDefinition() == typeof(IReadOnlyCollection<>))
        {
            underlyingType = underlyingType.GetGenericArguments()[0];
        }
        return underlyingType;
    }

    private bool VerifyArgumentMatch(FunctionArgument functionArgument, Type methodType)
    {
        Type type = methodType;
        // Multiple demands an array and checks its element, so a multiple bag of X needs
        // IReadOnlyCollection<X>[].
        if (functionArgument.ArgumentQuantity == FunctionArgumentQuantity.Multiple)
        {
            if (!type.IsArray)
            {
                return false;
            }
            type = type.GetElementType();
        }

        var isListDerivative = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IReadOnlyCollection<>);

        // A single value must not be a collection, while a bag must be one and is then checked by
        // its element type.
        if (functionArgument.ArgumentType == FunctionArgumentType.Value && isListDerivative)
        {
            return false;
        }
        if (functionArgument.ArgumentType == FunctionArgumentType.BagOf)
        {
            if (!isListDerivative)
            {
                return false;
            }
            type = type.GetGenericArguments()[0];
        }

        // A type with no policy value mapping does not match.
        if (!PolicyValueMapper.TryFromRuntimeType(type, out var valueType))
        {
            return false;
        }

        return functionArgument.ValueType == valueType;
    }
}
