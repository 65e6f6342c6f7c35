using System;
using System.Text.RegularExpressions;
using Welririx.Core.Messaging.Processing.Components;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Processing.Components.Import
{
    /// <summary>
    /// Provides global variables to use to distribute data between steps. 
    /// </summary>
    public static class VariableProcessor
    {
        /// <summary>
        /// The variable name regex matcher. 
        /// </summary>
        private static Regex VariableMatcher = new Regex(@"\$\{(?<variable>\w+)\}", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>
        /// Checks if an identifier points toward a variable name.
        /// </summary>
        /// <param name="id">The identifier to check.</param>
        /// <returns>Returns <c>true</c> if the identifier points toward a variable.</returns>
        public static bool IsVariableDesignated(String id)
        {
            Logger.Log.InfoFormat("VariableProcessor - IsVariableDesignated started. id='{0}'.", id);

            // Null, empty or whitespace identifiers are never treated as variables.
            Boolean result = false;

            if (! String.IsNullOrWhiteSpace(id))
            {
                // IsMatch finds the pattern anywhere in the id, so text around ${name} still
                // counts as a variable.
                result = VariableMatcher.IsMatch(id);
            }

            Logger.Log.InfoFormat("VariableProcessor - IsVariableDesignated completed. isVariableDesignated='{0}'.", result);
            return result;
        }

        /// <summary>
        /// Gets a variable from global context.
        /// </summary>
        /// <param name="id">The identifier for the variable. This can be just the variable name, or the $syntax name.</param>
        /// <returns>Returns the global object.</returns>
        public static object GetVariable(IProcessingContext context, String id)
        {
            Logger.Log.InfoFormat("VariableProcessor - GetVariable started. id='{0}'.", id);

            // Get variable name from the Id.
            string variableName = id;
            // A null id reaches Match here and throws, unlike IsVariableDesignated, which accepts
            // null.
            Match match = VariableMatcher.Match(id);

            // If input designated a variable, use it. Otherwise, we assume it is just the variable name.
            if (match.Success)
            {
                // Only the first ${name} is used; for "${Student}" the lookup key is "Student",
                // and a bare "Student" is used as it is.
                variableName = match.Groups[1].Value;
            }
                        
            object result = null;

            // Try to get the variable.
            if (context.Variables.ContainsKey(variableName))
            {
                result = context.Variables[variableName];
            }
            else
            {
                // A missing variable throws rather than returning null, so a null result only ever
                // means the stored value itself was null.
                throw new ArgumentOutOfRangeException(String.Format("Could not find variable '{0}'.", variableName));
            }

            Logger.Log.InfoFormat("VariableProcessor - GetVariable completed. id='{0}'.", id);
            return result;
        }
    }
}
