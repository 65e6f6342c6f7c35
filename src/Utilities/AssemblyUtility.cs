/*
 * Reads an embedded resource from a type's assembly as text.
 */
using System;
using System.IO;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Utilities
{
    public static class AssemblyUtility
    {
        public static string GetEmbeddedResource(Type type, string name)
        {
            string content = "";

            // The resource name is scoped by the type's namespace, so 'a.xml' with a type in
            // namespace N resolves to 'N.a.xml'; a missing resource throws ArgumentNullException.
            using (var stream = type.Assembly.GetManifestResourceStream(type, name))
            {
                if (stream == null)
                {
                    throw new ArgumentNullException("Unable to find resource: " + name);
                }

                using (var reader = new StreamReader(stream))
                {
                    content = reader.ReadToEnd();
                }
            }

            return content;
        }
    }
}
