/*
 * Reflection helpers for walking base types, reading enum display names, testing generic
 * inheritance and IEnumerable<T> element types, and building property accessors and constructors
 * from compiled expression trees. Getters and setters are compiled once per PropertyInfo and
 * cached in two static concurrent maps shared by all callers, so later calls skip the expression
 * building. CreateCopier and GetProperties read their property list from an anonymous-object
 * lambda such as x => new { x.A, x.B }.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Utils
{
    public static class ReflectionUtils
    {
        /// <summary>
        /// The match is exact: a List&lt;string&gt; is an IEnumerable of string but not of object.
        /// </summary>
        public static bool IsIEnumerableOf(this Type @this, Type elementType)
        {
            return GetEnumerableType(@this) == elementType;
        }

        /// <summary>
        /// Enumeration is lazy. It starts at the base type unless includeSelf is set and ends after
        /// System.Object, whose BaseType is null; implemented interfaces are not visited.
        /// </summary>
        public static IEnumerable<Type> EnumBaseTypes(this Type type, bool includeSelf = false)
        {
            if (!includeSelf)
                type = type.BaseType;
            while (type != null)
            {
                yield return type;
                type = type.BaseType;
            }
        }

        public static string GetName<TEnum>(this TEnum @this) where TEnum : struct, IComparable, IFormattable, IConvertible
        {
            return Enum.GetName(typeof(TEnum), @this);
        }

        /// <summary>
        /// Returns the DisplayAttribute name when one exists; otherwise the member text goes to
        /// MiscUtils.ToPascalCaseSplit. For a combined flags value, ToString gives "A, B", GetField
        /// finds nothing, and that whole text is what gets passed on.
        /// </summary>
        public static string Description(this Enum element)
        {
            string strEnum = element.ToString();
            Type enumType = element.GetType();
            FieldInfo fieldInfo = enumType.GetField(strEnum);
            if (fieldInfo != null)
            {
                DisplayAttribute[] attributes = (DisplayAttribute[])fieldInfo.GetCustomAttributes(typeof(DisplayAttribute), false);
                if (attributes != null && attributes.Length > 0)
                    return attributes[0].GetName();
            }
            return MiscUtils.ToPascalCaseSplit(strEnum);
        }

        public static bool IsSubClassOfGeneric(this Type child, Type parent)
        {
            // A type is not treated as its own subclass, so identical types return false before
            // any generic matching.
            if (child == parent) return false;
            if (child.IsSubclassOf(parent)) return true;

            Type[] parentArgs = parent.GetGenericArguments();
            // This is true when parent has no generic arguments or when its first argument type
            // lacks the BeforeFieldInit flag. In that mode the loop compares generic definitions
            // only, interfaces included, and skips the argument checks.
            bool isTypeParameter = !(((parentArgs != null) && (parentArgs.Length > 0)) && (((parentArgs[0].Attributes & TypeAttributes.BeforeFieldInit) == TypeAttributes.BeforeFieldInit)));
            Type parentDef = GetFullTypeDefinition(parent);

            while ((child != null) && (child != typeof(object)))
            {
                Type cur = GetFullTypeDefinition(child);
                if (parent == cur || (isTypeParameter && cur.GetInterfaces().Any(i => GetFullTypeDefinition(i) == parentDef)))
                    return true;
                else if (!isTypeParameter)
                {
                    if (parentDef == cur && !cur.IsInterface)
                    {
                        // For a class match, the arguments of the two definitions and then those
                        // of the concrete types must agree. Otherwise, interfaces of the current
                        // type that share parent's definition are checked one by one.
                        if (VerifyGenericArguments(parentDef, cur))
                            if (VerifyGenericArguments(parent, child))
                                return true;
                    }
                    else
                    {
                        foreach (Type item in child.GetInterfaces().Where(i => parentDef == GetFullTypeDefinition(i)))
                            if (VerifyGenericArguments(parent, item))
                                return true;
                    }
                }

                child = child.BaseType;
            }
            return false;
        }

        private static Type GetFullTypeDefinition(Type type)
        {
            return type.IsGenericType ? type.GetGenericTypeDefinition() : type;
        }

        /// <summary>
        /// Arguments agree when they have the same assembly, namespace and name, or when the
        /// child's argument derives from the parent's. Lists of differing length skip the
        /// comparison and return true.
        /// </summary>
        private static bool VerifyGenericArguments(Type parent, Type child)
        {
            Type[] childArgs = child.GetGenericArguments();
            Type[] parentArgs = parent.GetGenericArguments();
            if (childArgs.Length == parentArgs.Length)
            {
                for (int i = 0; i < childArgs.Length; i++)
                    if (childArgs[i].Assembly != parentArgs[i].Assembly || childArgs[i].Name != parentArgs[i].Name || childArgs[i].Namespace != parentArgs[i].Namespace)
                        if (!childArgs[i].IsSubclassOf(parentArgs[i]))
                            return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the T of Nullable&lt;T&gt;, and null for every other type, including
        /// non-nullable value types; int? gives int.
        /// </summary>
        public static Type GetNullableType(this Type @this)
        {
            return @this.IsGenericType && @this.GetGenericTypeDefinition() == typeof(Nullable<>)
                ? @this.GetGenericArguments()[0]
                : null;
        }

        /// <summary>
        /// Only the arguments of a new expression that are member accesses are kept. Any other
        /// lambda body gives null rather than an empty sequence, and a field access throws at the
        /// PropertyInfo cast when enumerated.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetProperties<T>(Expression<Func<T, object>> expr)
        {
            return (expr.Body as NewExpression)?.Arguments
                .Where(a => a.NodeType == ExpressionType.MemberAccess)
                .Cast<MemberExpression>()
                .Select(e => e.Member)
                .Cast<PropertyInfo>();
        }

        public static Action<T, T> CreateCopier<T>(Expression<Func<T, object>> expr)
        {
            var rgCopiers = new List<Action<T, T>>();

            // If the lambda body is not a new expression, GetProperties returns null and this loop
            // throws.
            foreach (var prop in GetProperties(expr))
            {
                var miGet = prop.GetGetMethod();
                var miSet = prop.GetSetMethod();
                // Properties lacking either a public getter or a public setter are skipped
                // silently.
                if (miGet == null || miSet == null) continue;

                var type = prop.PropertyType;
                // Value-type properties are always overwritten from the source. Reference-type
                // properties are copied only when the destination's value is null, so existing
                // objects and strings in the target are kept.
                if (type.IsValueType)
                {
                    rgCopiers.Add((from, to) =>
                    {
                        var dstVal = miGet.Invoke(to, null);
                        var srcVal = miGet.Invoke(from, null);
                        miSet.Invoke(to, new[] { srcVal });
                    });
                }
                else
                {
                    rgCopiers.Add((from, to) =>
                    {
                        var dstVal = miGet.Invoke(to, null);
                        if (dstVal == null)
                        {
                            var srcVal = miGet.Invoke(from, null);
                            miSet.Invoke(to, new[] { srcVal });
                        }
                    });
                }
            }

            return (from, to) =>
            {
                for (int i = 0; i < rgCopiers.Count; ++i)
                    rgCopiers[i](from, to);
            };
        }

        // This function returns the T of IEnumerable<T>, or null if the type
        // does not implement this interface.
        public static Type GetEnumerableType(this Type type)
        {
            Type returnValue = ExtractGenericInterface(type, typeof(IEnumerable<>));

            if (returnValue == null) return null;

            return returnValue.GetGenericArguments()[0];
        }

        public static Type ExtractGenericInterface(this Type queryType, Type interfaceType)
        {
            Func<Type, bool> mapFn = t => t.IsGenericType && (t.GetGenericTypeDefinition() == interfaceType);
            // The query type itself is tested before its interfaces, so IEnumerable<int> matches
            // directly. When several constructions are implemented, the first one GetInterfaces
            // returns wins, and that order is not defined.
            return mapFn(queryType) ? queryType : queryType.GetInterfaces().FirstOrDefault(mapFn);
        }

        public static PropertyInfo GetPropertyInfo<T, V>(this Expression<Func<T, V>> func)
        {
            // A body that is not a member access, such as one wrapped in a Convert to box a value
            // type, throws InvalidCastException; a field member gives null.
            return ((MemberExpression)func.Body).Member as PropertyInfo;
        }

        private static readonly ConcurrentDictionary<PropertyInfo, Func<object, object>> __mapPropertyGetters = new ConcurrentDictionary<PropertyInfo, Func<object, object>>();
        private static readonly ConcurrentDictionary<PropertyInfo, Action<object, object>> __mapPropertySetters = new ConcurrentDictionary<PropertyInfo, Action<object, object>>();

        public static Func<object, object> GetGetter(this PropertyInfo propertyInfo)
        {
            // If two threads miss at once, both compile a delegate and the last write wins; the
            // two delegates behave the same.
            if (!__mapPropertyGetters.TryGetValue(propertyInfo, out var getter))
            {
                ParameterExpression instance = Expression.Parameter(typeof(object), "i");
                UnaryExpression instanceCast = Expression.Convert(instance, propertyInfo.ReflectedType);
                MemberExpression propertyAccess = Expression.Property(instanceCast, propertyInfo);
                Expression body = (propertyInfo.PropertyType.IsValueType) ? Expression.Convert(propertyAccess, typeof(object)) : (Expression)propertyAccess;
                getter = Expression.Lambda<Func<object, object>>(body, instance).Compile();
                __mapPropertyGetters[propertyInfo] = getter;
            }
            return getter;
        }

        public static object GetValue2(this PropertyInfo propertyInfo, object o)
        {
            var getter = propertyInfo.GetGetter();
            return getter(o);
        }

        public static void SetValue2<TValue>(this PropertyInfo propertyInfo, object o, object value)
        {
            if (!__mapPropertySetters.TryGetValue(propertyInfo, out var setter))
            {
                ParameterExpression instance = Expression.Parameter(typeof(object), "i");
                ParameterExpression argument = Expression.Parameter(typeof(object), "a");
                // The value is converted to PropertyType at call time, so an argument of the wrong
                // type throws InvalidCastException. A property without a public setter makes
                // building the call fail.
                MethodCallExpression setterCall = Expression.Call(Expression.Convert(instance, propertyInfo.DeclaringType), propertyInfo.GetSetMethod(), Expression.Convert(argument, propertyInfo.PropertyType));
                setter = Expression.Lambda<Action<object, object>>(setterCall, instance, argument).Compile();
                __mapPropertySetters[propertyInfo] = setter;
            }
            setter(o, value);
        }

        public delegate T ObjectActivator<T>(params object[] args);

        /// <summary>
        /// Each args element is cast to its parameter's type by position. Passing fewer elements
        /// than parameters fails with an index error, and extra elements are ignored.
        /// </summary>
        public static ObjectActivator<T> GetActivator<T>(ConstructorInfo ctor)
        {
            var type = ctor.DeclaringType;
            var paramsInfo = ctor.GetParameters();

            //create a single param of type object[]
            var param = Expression.Parameter(typeof(object[]), "args");

            var argsExp = new Expression[paramsInfo.Length];

            //pick each arg from the params array 
            //and create a typed expression of them
            for (int i = 0; i < paramsInfo.Length; ++i)
            {
                Expression index = Expression.Constant(i);
                Type paramType = paramsInfo[i].ParameterType;

                Expression paramAccessorExp = Expression.ArrayIndex(param, index);
                Expression paramCastExp = Expression.Convert(paramAccessorExp, paramType);

                argsExp[i] = paramCastExp;
            }

            //make a NewExpression that calls the
            //ctor with the args we just created
            NewExpression newExp = Expression.New(ctor, argsExp);

            //create a lambda with the New
            //Expression as body and our param object[] as arg
            LambdaExpression lambda = Expression.Lambda(typeof(ObjectActivator<T>), newExp, param);

            //compile it
            return (ObjectActivator<T>)lambda.Compile();
        }

        /// <summary>
        /// Any attribute assignable to attributeType counts, and GetCustomAttribute throws
        /// AmbiguousMatchException when more than one is applied.
        /// </summary>
        public static bool HasAttribute(this PropertyInfo @this, Type attributeType, bool inherit = false)
        {
            return @this.GetCustomAttribute(attributeType, inherit) != null;
        }
    }
}
