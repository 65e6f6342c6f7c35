/*
 * Builds a map, once at construction, from ImportAction values to the step processor types
 * registered for them. It reads ImportActionAttribute from the IImportStepProcessor types in this
 * class's own assembly. A type carrying several attributes is listed under each of their values.
 */
using Welririx.Core.Messaging.Processing.Components.Import.StepProcessors;
using System;
using System.Collections.Generic;

namespace Welririx.Core.Messaging.Processing.Components.Import
{
    public class ImportStepProcessorCache
    {
        private IDictionary<ImportAction, IList<Type>> _stepProcessorTypes;

        internal ImportStepProcessorCache()
        {
            InitializeStepProcessorTypes();
        }

        private void InitializeStepProcessorTypes()
        {
            _stepProcessorTypes = new Dictionary<ImportAction, IList<Type>>();

            var types = MethodSet.GetAssemblyTypeAttributes<ImportActionAttribute, IImportStepProcessor>(this.GetType().Assembly);

            foreach (var type in types)
                foreach (var attribute in type.Value)
                    AddStepProcessorType(attribute.Actions, type.Key);
        }

        private void AddStepProcessorType(ImportAction actions, Type stepProcessorType)
        {
            if (!_stepProcessorTypes.ContainsKey(actions))
                _stepProcessorTypes.Add(actions, new List<Type>());

            _stepProcessorTypes[actions].Add(stepProcessorType);
        }

        /// <summary>
        /// Lookup is by exact flag value, so a processor registered for Create|Update is not
        /// returned for Create alone. Unknown values get a new empty list, while known ones return
        /// the stored list itself.
        /// </summary>
        public IList<Type> GetStepProcessorTypes(ImportAction actions)
        {
            if (_stepProcessorTypes.ContainsKey(actions))
                return _stepProcessorTypes[actions];

            return new List<Type>();
        }
    }
}
