/*
 * Marks an import step processor class with an ImportAction value; it is repeatable, so one class
 * can register under several values, and it is inherited.
 */
using System;

namespace Welririx.Core.Messaging.Processing.Components.Import.StepProcessors
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ImportActionAttribute : Attribute
    {
        public ImportAction Actions { get; set; }

        public ImportActionAttribute(ImportAction actions)
        {
            Actions = actions;
        }
    }
}
