using System.Collections.Generic;
using System.Xml.XPath;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing.Components.Import.ActionProcessors;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging.Processing.Components.Import.StepProcessors
{
	/// <summary>
	/// Interface for the step processor that performs the actual processing for each step.
	/// </summary>
	public interface IImportStepProcessor
	{
        #region Properties

        /// <summary>
        /// Gets the mapper.
        /// </summary>
	    IMapper Mapper { get; }

        /// <summary>
        /// Gets the data formatters.
        /// </summary>
	    IList<IDataFormatter> DataFormatters { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        /// <param name="dataFormatters">Data formatters.</param>
	    void Initialize(IMapper mapper, IList<IDataFormatter> dataFormatters);

        /// <summary>
        /// Gets the records.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="step">Step.</param>
        /// <param name="elements">Elements.</param>
        /// <param name="getTarget">Target component.</param>
        /// <returns>List of import records.</returns>
		IList<ImportRecord> GetRecords(IProcessingContext context, Step step, IList<XPathNavigator> elements, System.Func<IComponent> getTarget);

        /// <summary>
        /// Process.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="step">Step.</param>
        /// <param name="record">Record.</param>
        /// <param name="actionProcessor">Action processor.</param>
        /// <returns>Import message.</returns>
		ImportMessage Process(IProcessingContext context, Step step, ImportRecord record, IActionProcessor actionProcessor);

        /// <summary>
        /// Finalize.
        /// </summary>
        /// <param name="context">Context.</param>
        void Finalize(IProcessingContext context);
        
        /// <summary>
        /// Determines whether this instance is optional.
        /// </summary>
        /// <param name="step">Step.</param>
        /// <returns>True if valid.</returns>
        bool IsOptional(Step step);

        #endregion
	}
}
