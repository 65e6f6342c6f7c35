// Stand-in for the suite's platform (host): discovery of attributed classes by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Welririx.Core
{
    public static class MethodSet
    {
        /// <summary>
        /// The classes of an assembly that implement TInterface, each with its TAttribute
        /// attributes the filter accepts; classes with none are left out.
        /// </summary>
        public static Dictionary<Type, TAttribute[]> GetAssemblyTypeAttributes<TAttribute, TInterface>(Assembly assembly, Func<TAttribute, bool> filter = null)
            where TAttribute : Attribute
        {
            filter = filter ?? (a => true);
            return assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(TInterface).IsAssignableFrom(t))
                .Select(t => new { Type = t, Attributes = t.GetCustomAttributes(typeof(TAttribute), true).Cast<TAttribute>().Where(filter).ToArray() })
                .Where(x => x.Attributes.Length > 0)
                .ToDictionary(x => x.Type, x => x.Attributes);
        }

        /// <summary>The public instance member of a name (any case) of a type, or null.</summary>
        public static MemberInfo GetTypeMemberInfo(Type type, string name)
        {
            return GetTypeMemberInfo(type, name, MemberTypes.All, BindingFlags.Public | BindingFlags.Instance);
        }

        /// <summary>The member of a name; a dotted name is followed through the member types on the way.</summary>
        public static MemberInfo GetTypeMemberInfo(Type type, string name, MemberTypes memberTypes, BindingFlags flags)
        {
            var dot = name.IndexOf('.');
            if (dot > 0)
            {
                var owner = GetTypeMemberInfo(type, name.Substring(0, dot), MemberTypes.Property | MemberTypes.Field, flags);
                var ownerType = owner is PropertyInfo ? ((PropertyInfo)owner).PropertyType : owner is FieldInfo ? ((FieldInfo)owner).FieldType : null;
                return ownerType == null ? null : GetTypeMemberInfo(ownerType, name.Substring(dot + 1), memberTypes, flags);
            }
            if ((flags & (BindingFlags.Public | BindingFlags.NonPublic)) == 0)
                flags |= BindingFlags.Public;
            if ((flags & (BindingFlags.Instance | BindingFlags.Static)) == 0)
                flags |= BindingFlags.Instance;
            return type.GetMember(name, memberTypes, flags | BindingFlags.IgnoreCase)
                .OrderByDescending(m => Depth(m.DeclaringType)).FirstOrDefault();
        }

        /// <summary>
        /// The members along a dotted path, one array a step: "Order.Customer.Name" gives the
        /// members Order, Customer (on Order's type) and Name (on Customer's type).
        /// </summary>
        public static MemberInfo[][] GetTypeNestedMemberArray(Type type, string path, MemberTypes memberTypes, BindingFlags flags)
        {
            var result = new List<MemberInfo[]>();
            foreach (var name in path.Split('.'))
            {
                var member = type == null ? null : GetTypeMemberInfo(type, name, memberTypes, flags);
                result.Add(member == null ? new MemberInfo[0] : new[] { member });
                type = member is PropertyInfo ? ((PropertyInfo)member).PropertyType : member is FieldInfo ? ((FieldInfo)member).FieldType : null;
            }
            return result.ToArray();
        }

        /// <summary>The value of a property, field or parameterless method of an object.</summary>
        public static object GetObjectMemberValue(this object obj, string name)
        {
            var member = GetTypeMemberInfo(obj.GetType(), name);
            if (member is PropertyInfo)
                return ((PropertyInfo)member).GetValue(obj);
            if (member is FieldInfo)
                return ((FieldInfo)member).GetValue(obj);
            if (member is MethodInfo && ((MethodInfo)member).GetParameters().Length == 0)
                return ((MethodInfo)member).Invoke(obj, null);
            throw new MissingMemberException(obj.GetType().FullName, name);
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (; type != null; type = type.BaseType)
                depth++;
            return depth;
        }

        /// <summary>Creates one instance of each type, in order.</summary>
        public static TInterface[] CreateInstancesOfType<TInterface>(IEnumerable<Type> types)
        {
            return types.Select(t => (TInterface)Activator.CreateInstance(t)).ToArray();
        }
    }
}
