namespace Welririx.Core.Messaging.Mapping.Components.Formatters
{
    using System;
    using Welririx.Core.Messaging.Processing;

    /// <summary>
    ///  FormatterException.
    ///  Provides the formatter with the capability of generating an exception and raising it to the upper handling routines.
    /// </summary>
    public class FormatterException : System.Exception
    {
        /// <summary>
        /// Lets formatters raise errors with a message, optionally wrapping the causing exception.
        /// </summary>
        public FormatterException(string msg) : base(msg) { }

        public FormatterException(string msg, Exception innerException) : base(msg, innerException) { }       

    } // end FormatterException

} // end namespace
