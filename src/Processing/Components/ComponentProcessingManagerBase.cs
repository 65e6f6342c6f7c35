using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration;

namespace Welririx.Core.Messaging.Processing.Components
{
   /// <summary>
   /// Provides a generic base <see cref="T:Welririx.Core.Messaging.Processing.ProcessingManagerBase" /> subtype that provides some common <see cref="IConfiguration" />
   /// initialization logic
   /// </summary>
   /// <typeparam name="T">The type of <see cref="IMappingConfiguration" /></typeparam>
   public abstract class ComponentProcessingManagerBase<T> : ProcessingManagerBase
       where T : class, IMappingConfiguration
   {
       /// <summary>
       /// Converts <see cref="T:Welririx.Core.Messaging.Configuration.IConfiguration" /> data into the generic type
       /// </summary>
       /// <param name="noun">The noun.</param>
       /// <param name="verb">The verb.</param>
       /// <param name="moniker">The moniker.</param>
       /// <returns>An instance of T.</returns>
       protected abstract T GetMappingConfigurationFor(string noun, MessageVerb verb, string moniker);
   
       private void Initialize()
       {
           // The cache resolves configurations through the abstract GetMappingConfigurationFor. It
           // runs from the base constructor, before subclass constructor bodies, so the cache
           // itself must stay lazy or subclass fields will not yet be set when it is first called.
           MappingConfigurationCache = new TypeMapper<T>(GetMappingConfigurationFor);
           Logger.Log.Info("ComponentProcessingManagerBase initialized mapping configuration cache.");
       }
   
       /// <summary>
       /// Initializes a new instance of the <see cref="ComponentProcessingManagerBase&lt;T&gt;"/> class.
       /// </summary>
       public ComponentProcessingManagerBase()
       {
           Initialize();
       }
   
       /// <summary>
       /// Initializes a new instance of the <see cref="ComponentProcessingManagerBase&lt;T&gt;"/> class.
       /// </summary>
       /// <param name="configuration">The data that will be stored in the internal cache.</param>
       public ComponentProcessingManagerBase(IConfiguration configuration)
           : base(configuration)
       {
           // The configuration is passed on to the base; both constructors set up the cache the
           // same way.
           Initialize();
       }

       /// <summary>
       /// Gets the configured data for the application's message types.
       /// </summary>
       public TypeMapper<T> MappingConfigurationCache
       {
           get;
           private set;
       }
   }
}
