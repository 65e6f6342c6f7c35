using System.Collections.Generic;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration;

namespace Welririx.Core.Messaging.Processing.Components
{
   /// <summary>
   /// Provides a base class that supports many common component processing functions
   /// </summary> 
   public abstract class ComponentEngineBase
   {
      private readonly List<IDataFormatter> _dataFormatters = new List<IDataFormatter>();
      private IMapper _mapper;

      /// <summary>
      /// Gets or sets a value indicating whether validation exceptions should be thrown if data violates mapping rules (i.e., length and/or data type)
      /// </summary>
      /// <value><c>true</c> if enable mapping validation; otherwise, <c>false</c>.</value>
      public bool IsMappingValidationEnabled
      { get; set; }

      /// <summary>
      /// Gets or sets the <see cref="Mapper"/> to be used when extracting data from the incoming message into a target <see cref="Welririx.Core.Business.IComponent"/>
      /// </summary>
      public IMapper Mapper
      {
         get
         {
            // Created lazily so a subclass that never assigns a mapper still gets a working
            // ComponentMapper on first use.
            if (_mapper == null)
            {
               _mapper = new ComponentMapper();
            }
            return _mapper;
         }
         set
         {
            // Assigning null resets to a fresh ComponentMapper rather than storing null, so the
            // getter never returns null; any field formatters added to the previous mapper are
            // lost.
            _mapper = value ?? new ComponentMapper();
         }
      }

      /// <summary>
      /// Gets the collection of configured <see cref="IDataFormatter"/>s
      /// </summary>
      public IList<IDataFormatter> DataFormatters
      {
         get
         {
            return _dataFormatters;
         }
      }

      /// <summary>
      /// Adds the data formatters.
      /// </summary>
      /// <param name="dataFormatters">The data formatters.</param>
      protected void AddDataFormatters(params IDataFormatter[] dataFormatters)
      {
         // A null array is ignored; null entries inside a non-null array are added as they are.
         if (dataFormatters != null)
         {
            _dataFormatters.AddRange(dataFormatters);
         }
      }

      /// <summary>
      /// Adds the mapping formatters.
      /// </summary>
      /// <param name="mappingFormatters">The <see cref="FormatterCollection"/>.</param>
      protected void AddMappingFormatters(FormatterCollection mappingFormatters)
      {
         IFormatter formatter;
         // Each formatter goes to exactly one place by type: data formatters to this engine's
         // list, field formatters to the current Mapper. Replacing Mapper afterwards drops the
         // field formatters added here.
         foreach (Formatter mappingFormatter in mappingFormatters)
         {
            Check.Ensure(!string.IsNullOrWhiteSpace(mappingFormatter.Moniker), "The mapping formatter's moniker cannot be null or empty.");

            // A moniker the cache cannot resolve stops the loop with an exception, so formatters
            // processed before it stay added and the rest are skipped.
            formatter = FormatterCache.Get<IFormatter>(mappingFormatter.Moniker);
            if (formatter != null)
            {
               // Checked before IFieldFormatter, so a formatter implementing both interfaces is
               // only ever treated as a data formatter.
               if (formatter is IDataFormatter)
               {
                  AddDataFormatters(formatter as IDataFormatter);
               }
               else if (formatter is IFieldFormatter)
               {
                  Mapper.FieldFormatters.Add(formatter as IFieldFormatter);
               }
               else
               {
                  throw new System.NotImplementedException(string.Format("'{0}' is of an unknown IFormatter.", formatter.GetType().FullName));
               }
            }
            else
            {
               throw new System.NullReferenceException(string.Format("Could not retrieve moniker '{0}' from the cache.", mappingFormatter.Moniker));
            }
         }
      }
   }
}
