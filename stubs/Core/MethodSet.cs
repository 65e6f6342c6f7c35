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
        public static Dictionary<Type, TAttribute[]> GetAssemblyTypeAttributes<TAttribute, TInterface>(Assembly assembly, Func<TAttribute, bool> filter)
            where TAttribute : Attribute
        {
            return assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(TInterface).IsAssignableFrom(t))
                .Select(t => new { Type = t, Attributes = t.GetCustomAttributes(typeof(TAttribute), true).Cast<TAttribute>().Where(filter).ToArray() })
                .Where(x => x.Attributes.Length > 0)
                .ToDictionary(x => x.Type, x => x.Attributes);
        }

        /// <summary>Creates one instance of each type, in order.</summary>
        public static TInterface[] CreateInstancesOfType<TInterface>(IEnumerable<Type> types)
        {
            return types.Select(t => (TInterface)Activator.CreateInstance(t)).ToArray();
        }
    }
}
