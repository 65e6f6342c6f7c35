using System;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing.Components.Import.ExtendedActionProcessors;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Processing.Components.Import.ActionProcessors
{
   /// <summary>
   /// Provides an IActionProcessor implementation for processing components
   /// </summary>
   /// <remarks>
   /// ComponentActionProcessor provides the basic run-time support for import operations if it is not
   /// overridden.
   /// </remarks>
   public class ComponentActionProcessor : IActionProcessor
   {
      /// <summary>
      /// Gets or sets the ExtendedActionProcessor
      /// </summary>
      public IExtendedActionProcessor ExtendedActionProcessor
      { 
         get; 
         protected set; 
      }

      /// <summary>
      /// ComponentActionProcessor constructor.  Takes an extendedActionProcessor that
      /// may be used to deviate from this one's entirely predictable behaviour
      /// </summary>
      /// <param name="extendedActionProcessor">The Extended Action Processor to use, if any.</param>
      public ComponentActionProcessor(IExtendedActionProcessor extendedActionProcessor)
      { 
         // Not checked for null; every operation below calls it unconditionally, so a null value
         // fails at the first Add, Update, Delete or None.
         ExtendedActionProcessor = extendedActionProcessor;
      }

      /// <summary>
      /// Performs a generic add action on the specified target.
      /// </summary>
      /// <param name="target">The target to add.</param>
      public void Add(object target)
      {
         Logger.Log.InfoFormat("ComponentActionProcessor - Add started.");
         // The Assert call turns a failed Result into an exception, so import errors stop
         // processing instead of being returned.
         ExecuteOperation(target, DeterminedAction.Create, c => c.Add().Assert());
         Logger.Log.InfoFormat("ComponentActionProcessor - Add completed.");
      }

      /// <summary>
      /// Performs a generic update action on the specified target.
      /// </summary>
      /// <param name="target">The target to update.</param>
      public void Update(object target)
      {
         Logger.Log.InfoFormat("ComponentActionProcessor - Update started.");
         ExecuteOperation(target, DeterminedAction.Update, c => c.Update().Assert());
         Logger.Log.InfoFormat("ComponentActionProcessor - Update completed.");
      }

      /// <summary>
      /// Performs a generic delete action on the specified target.
      /// </summary>
      /// <param name="target">The target to delete.</param>
      public void Delete(object target)
      {
         Logger.Log.InfoFormat("ComponentActionProcessor - Delete started.");
         ExecuteOperation(target, DeterminedAction.Delete, c => c.Delete().Assert());
         Logger.Log.InfoFormat("ComponentActionProcessor - Delete completed.");
      }

      /// <summary>
      /// Performs a generic none action on the specified target.
      /// </summary>
      /// <param name="target">The target to take no action on.</param>
      public void None(object target)
      {
         Logger.Log.InfoFormat("ComponentActionProcessor - None started.");
         // None skips the core operation and any override, but the extension's non-override
         // handlers still run.
         ExecuteNonOverrideFors(target);
         Logger.Log.InfoFormat("ComponentActionProcessor - None completed.");
      }

      private void ExecuteOperation(object target, DeterminedAction overrideFor, Action<IComponent> primaryAction)
      {
         Logger.Log.InfoFormat("ComponentActionProcessor - ExecuteOperation started.");

         // Target have to be IComponent, or derived to do the meaningful operation.
         var component = target as IComponent;
         // Enforced before the extension is consulted, so even an override handler only ever
         // receives a component.
         Check.Ensure(component != null, "target is null or not an IComponent.");

         // An override for this action replaces the core Add, Update or Delete entirely; the core
         // operation does not run as well.
         if (ExtendedActionProcessor.HasOverrideAction(overrideFor))
         {
            ExtendedActionProcessor.ExecuteOverrideFor(target, overrideFor);
         }
         else
         {
            // No _overrideFors, proceed execution to the appropriate core operation.
            primaryAction.Invoke(component);
         }

         // Execute all the non-override handlers
         ExtendedActionProcessor.ExecuteNonOverrideFors(target);

         Logger.Log.InfoFormat("ComponentActionProcessor - ExecuteOperation completed.");
      }

      private void ExecuteNonOverrideFors(object target)
      {
         Logger.Log.InfoFormat("ComponentActionProcessor - ExecuteNonOverrideFors started.");
         ExtendedActionProcessor.ExecuteNonOverrideFors(target);
         Logger.Log.InfoFormat("ComponentActionProcessor - ExecuteNonOverrideFors completed.");
      }
   }
}
