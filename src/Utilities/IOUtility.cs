/*
 * Reads a whole text file by path; StreamReader detects a byte-order mark and otherwise reads
 * UTF-8.
 */
using System.IO;

namespace Welririx.Core.Messaging.Utilities
{
    public static class IOUtility
    {
        public static string ReadToEnd(string path)
        {
            string content = "";

            using (var reader = new StreamReader(path))
            {
                content = reader.ReadToEnd();
            }

            return content;
        }
    }
}
