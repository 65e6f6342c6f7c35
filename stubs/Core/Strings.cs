// Stand-in for the suite's platform (host): localised strings.
using System;
using System.Collections.Generic;
using System.Resources;

namespace Welririx.Core
{
    public static class Strings
    {
        private static readonly Dictionary<string, string> Platform = new Dictionary<string, string>
        {
            { "Component_ErrorRequired", "'{0}' is required on '{1}'." },
            { "Component_ErrorInvalidValue", "Invalid value for '{0}': expected {1}, got '{2}'." },
            { "Component_ErrorInvalidRecord", "'{0}' does not refer to an existing record." },
            { "Component_ErrorNotEffective", "'{0}' is not effective." }
        };

        /// <summary>
        /// Reads a string from the resources "&lt;namespace of type&gt;.Strings" of the type's
        /// assembly; a name found nowhere is answered as it stands.
        /// </summary>
        public static string LoadLocalString(string name, Type type)
        {
            string text = null;
            if (type != null)
            {
                try
                {
                    text = new ResourceManager(type.Namespace + ".Strings", type.Assembly).GetString(name);
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            return text ?? LoadLocalString(name);
        }

        /// <summary>A platform string, formatted with the given arguments.</summary>
        public static string LoadLocalString(string name, params string[] args)
        {
            string text;
            if (!Platform.TryGetValue(name, out text))
                return name;
            return args == null || args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
