/*
 * Builds delegates that create objects and read or write their members through untyped handlers.
 * Factory caches one Instancer per closed type, and each Instancer compiles a lambda that calls
 * the parameterless constructor and boxes the result. MethodCompiler compiles expression trees for
 * properties, casting the object source to the declaring type, while fields go through FieldInfo
 * on each call.
 */
namespace IxmeFen.Func;

using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection;

/// <summary>
/// Creates instances of a type through a compiled parameterless constructor call.
/// </summary>
public sealed class Instancer
{
    private readonly CreateHandler m_create;

    internal Instancer(Type objType)
    {
        ObjType = objType;
        // The compile runs once per Instancer, so a type without a parameterless constructor fails
        // here rather than in CreateNew; value types are boxed by the convert.
        m_create = Expression.Lambda<CreateHandler>(Expression.Convert(Expression.New(objType), typeof(object))).Compile();
    }

    public Type ObjType { get; private set; }

    public object CreateNew() => m_create();
}

/// <summary>
/// Hands out one Instancer per type; a generic definition is closed over the type arguments
/// (GetInstancer(typeof(List&lt;&gt;), typeof(int)) creates List&lt;int&gt;).
/// </summary>
public static class Factory
{
    private static readonly ConcurrentDictionary<Type, Instancer> s_instancers = new();

    public static Instancer GetInstancer(Type objType, params Type[] typeArgs)
    {
        // Without type arguments the type is used as given; with them it must be a generic
        // definition taking that many arguments.
        if (typeArgs.Length > 0)
            objType = objType.MakeGenericType(typeArgs);
        // Under contention GetOrAdd may build an Instancer more than once, but only one is stored
        // and returned.
        return s_instancers.GetOrAdd(objType, t => new Instancer(t));
    }
}

/// <summary>
/// Compiles property and field accessors into untyped handlers.
/// </summary>
public static class MethodCompiler
{
    public static GetHandler CreateGetHandler(Type objType, PropertyInfo propInfo)
    {
        var source = Expression.Parameter(typeof(object), "source");
        var member = Expression.Property(Expression.Convert(source, propInfo.DeclaringType), propInfo);
        return Expression.Lambda<GetHandler>(Expression.Convert(member, typeof(object)), source).Compile();
    }

    public static SetHandler CreateSetHandler(Type objType, PropertyInfo propInfo)
    {
        var source = Expression.Parameter(typeof(object), "source");
        var value = Expression.Parameter(typeof(object), "value");
        var member = Expression.Property(Expression.Convert(source, propInfo.DeclaringType), propInfo);
        // The value is cast or unboxed to the property type, so a null for a value-type property
        // throws when the handler runs.
        return Expression.Lambda<SetHandler>(Expression.Assign(member, Expression.Convert(value, propInfo.PropertyType)), source, value).Compile();
    }

    public static GetHandler CreateGetHandler(Type objType, FieldInfo fldInfo)
    {
        // Field access skips compiling and uses reflection on every call.
        return source => fldInfo.GetValue(source);
    }

    public static SetHandler CreateSetHandler(Type objType, FieldInfo fldInfo)
    {
        return (source, value) => fldInfo.SetValue(source, value);
    }
}
