using Welririx.Core.Business;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;
using Welririx.Core.Security;

namespace Welririx.Core.Messaging.Processing.Components.Import.Utilities
{
  /// <summary>
  /// Component utility.
  /// </summary>
  public static class ComponentUtility
  {
    /// <summary>
    /// Creates a component.
    /// </summary>
    /// <param name="context">Processing context.</param>
    /// <param name="moniker">Moniker of component to instatiate.</param>
    /// <returns>Component or component collection.</returns>
    public static IComponent CreateComponent( IProcessingContext context, string moniker )
    {
      var component = ServerApplication.NewComponent( moniker, UserSecurityService.CurrentUser );
      // A collection moniker is swapped for its child component moniker, so the caller receives a
      // single item rather than the collection.
      if ( component is IComponentCollection )
      {
        component = ServerApplication.NewComponent( ( component as IComponentCollection ).ChildListCompMoniker, UserSecurityService.CurrentUser );
      }
      SetProcessCollectionsRecursively( context, component );
      return component;
    }

    /// <summary>
    /// Sets a component's ProcessCollectionRecursively value to true.
    /// </summary>
    /// <param name="context">Processing context.</param>
    /// <param name="component">Component.</param>
    public static void SetProcessCollectionsRecursively( IProcessingContext context, IComponent component )
    {
        // The context parameter is not used; only the flag on the component is set.
        component.ProcessCollectionsRecursively = true;
    }

    /// <summary>
    /// Checks the specified value and will perform an assert when the value 
    /// is a result and it's not OK.
    /// </summary>
    /// <param name="value">Value.</param>
    public static void CheckResult( object value )
    {
      // Only Result values are checked; null and every other type pass through silently.
      if ( ( value != null ) && ( value is Result ) )
      {
        var result = ( value as Result );
        result.Assert();
      }
    }
  }
}
