/*
 * Generates at run time a subclass of AsyncFunctionAdapter<R> for one static target method, where
 * R is the target's return type and every target parameter P becomes a Task<P>. The emitted
 * constructor hands all argument tasks to the base class and also keeps each one in a public
 * field. ExecuteTarget reads each field's Result and calls the target, and a static entry method
 * builds an instance and returns its Execute task. Create runs the steps in a fixed order because
 * each uses state set by an earlier one: the type builder, then fields, the constructor,
 * ExecuteTarget and last the static entry, which needs the constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading.Tasks;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP.Functions;

internal class AsyncFunctionAdapterBuilder
{
    private static readonly Type futureType = typeof(Task<>);
        
    private readonly ModuleBuilder moduleBuilder;

    private readonly MethodInfo target;

    private ConstructorBuilder ctor;
    private Type baseType;
    private readonly Type returnType;
    private TypeBuilder proxyTypeBuilder;
    private readonly Type[] functionArguments;
    private FieldInfo[] argumentFields;

    public AsyncFunctionAdapterBuilder(ModuleBuilder moduleBuilder, MethodInfo target)
    {
        this.moduleBuilder = moduleBuilder;
        this.target = target;
        returnType = target.ReturnType;
        // For a target int Add(int a, int b) this yields [Task<int>, Task<int>], which become the
        // field, constructor and entry parameter types.
        functionArguments = target.GetParameters()
            .Select(p => futureType.MakeGenericType(p.ParameterType))
            .ToArray();
    }

    public Type Create(string typeName, string staticInvocationMethod)
    {
        CreateTypeBuilder(typeName);
        AddFields();
        AddConstructor();
        AddExecuteTarget();
        AddStaticExecutionFunction(staticInvocationMethod);
        return proxyTypeBuilder.CreateTypeInfo();
    }

    private void AddStaticExecutionFunction(string staticInvocationMethod)
    {
        // An async target's Task<Task<T>> is unwrapped, so the entry returns the target's own Task<T>.
        var isAsync = returnType.IsGenericType && returnType.GetGenericTypeDefinition() == futureType;
        // The entry method is static and takes the Task-wrapped parameters; for the Add example it
        // returns Task<int>, and for a target returning Task<bool> it returns Task<bool> rather
        // than Task<Task<bool>>.
        var ilGenerator = proxyTypeBuilder.DefineMethod(staticInvocationMethod, MethodAttributes.Public | MethodAttributes.Static, CallingConventions.Standard, isAsync ? returnType : futureType.MakeGenericType(returnType), functionArguments).GetILGenerator();
        for (var i = 0; i < functionArguments.Length; i++)
        {
            // In a static method argument i sits at index i with no this to skip, and all of them
            // are pushed in order as the constructor's arguments.
            ilGenerator.Emit(OpCodes.Ldarg, (short)i);
        }
        ilGenerator.Emit(OpCodes.Newobj, ctor);
        // Execute is looked up on the closed base type, so its Task<R> is left on the stack as the
        // return value.
        ilGenerator.Emit(OpCodes.Callvirt, baseType.GetMethod("Execute"));
        if (isAsync)
        {
            ilGenerator.Emit(OpCodes.Call, typeof(System.Threading.Tasks.TaskExtensions).GetMethods().Single(m => m.Name == "Unwrap" && m.IsGenericMethod).MakeGenericMethod(returnType.GenericTypeArguments[0]));
        }
        ilGenerator.Emit(OpCodes.Ret);
    }

    private void AddExecuteTarget()
    {
        var ilGenerator = proxyTypeBuilder.DefineMethod("ExecuteTarget", MethodAttributes.Family | MethodAttributes.Virtual | 
                                                                          MethodAttributes.HideBySig, CallingConventions.Standard | CallingConventions.HasThis, returnType, new Type[0]).GetILGenerator();
        ilGenerator.Emit(OpCodes.Nop);
        // Call the target on each argument.
        for (var i = 0; i < argumentFields.Length; i++)
        {
            // Execute awaits every argument task before calling ExecuteTarget, so reading Result
            // here finds each task already complete; the values stack up in parameter order as the
            // target's arguments.
            var prop = argumentFields[i].FieldType.GetProperty("Result");
            ilGenerator.Emit(OpCodes.Ldarg_0);
            ilGenerator.Emit(OpCodes.Ldfld, argumentFields[i]);
            ilGenerator.Emit(OpCodes.Call, prop.GetGetMethod());
        }
        ilGenerator.Emit(OpCodes.Call, target);
        ilGenerator.Emit(OpCodes.Ret);
    }

    private void AddFields()
    {
        argumentFields = functionArguments
            .Select((fa, nField) => proxyTypeBuilder.DefineField("Arg" + nField, fa, FieldAttributes.Public)).ToArray();
    }

    private void AddConstructor()
    {
        ctor = proxyTypeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, functionArguments);

        var ilGenerator = ctor.GetILGenerator();
        ilGenerator.Emit(OpCodes.Nop);
        var baseCtor = typeof(AsyncFunctionAdapter<>)
            .MakeGenericType(returnType)
            .GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)
            .First();
        // Create the Tasks array for the AsyncFunctionAdapter
        ilGenerator.Emit(OpCodes.Ldarg_0);
        ilGenerator.Emit(OpCodes.Ldc_I4, functionArguments.Length);
        ilGenerator.Emit(OpCodes.Newarr, typeof(Task));
        // Set each element of the tasks array to the appropriate argument to our Function
        for (var i = 0; i < functionArguments.Length; i++)
        {
            // Dup keeps the array on the stack for each store, so after the loop it is still
            // there, above this, as the base constructor's argument.
            ilGenerator.Emit(OpCodes.Dup);
            ilGenerator.Emit(OpCodes.Ldc_I4, i);
            ilGenerator.Emit(OpCodes.Ldarg, (short)(i + 1));
            ilGenerator.Emit(OpCodes.Stelem_Ref);
        }
        // Call the AsyncFunctionAdapter constructor with tasks representing all arguments to our function.
        ilGenerator.Emit(OpCodes.Call, baseCtor);
        // Set each field for the appropriate argument supplied to our Function
        for (var i = 0; i < argumentFields.Length; i++)
        {
            ilGenerator.Emit(OpCodes.Ldarg_0);
            ilGenerator.Emit(OpCodes.Ldarg, (short)(i + 1));
            ilGenerator.Emit(OpCodes.Stfld, argumentFields[i]);
        }

        ilGenerator.Emit(OpCodes.Ret);
    }

    private void CreateTypeBuilder(string typeName)
    {
        baseType = typeof(AsyncFunctionAdapter<>).MakeGenericType(returnType);
        proxyTypeBuilder = moduleBuilder.DefineType(typeName, TypeAttributes.AnsiClass, baseType);
    }
}
