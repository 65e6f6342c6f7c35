using System;
using System.Collections;

using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing.Components.Import.Utilities;
using Welririx.Core.Security;

namespace Welririx.Core.Messaging.Processing.Components.Import.Extensions
{
  /// <summary>
  /// Extensions on an IProcessingContext.
  /// </summary>
  /// <remarks>
  /// These helper methods are to manage the variables held in 
  /// the Messaging processing context  
  /// </remarks>
  public static class IProcessingContextExtensions
  {
    /// <summary>
    /// Sets the variable to the specified variable value.
    /// </summary>
    /// <remarks> 
    /// This method works for lists and accumulates items instead of overwriting the list
    /// </remarks>
    /// <param name="context">Processing context.</param>
    /// <param name="variableId">Variable identifier.</param>
    /// <param name="variableType">Variable type.</param>
    /// <param name="value">Value.</param>
    public static void SetVariable( this IProcessingContext context, string variableId, string variableType, object value )
    {
      if ( context.Variables.ContainsKey( variableId ) )
      {
        // An existing list variable accumulates values, so repeated calls with the same id gather
        // items instead of overwriting them.
        if ( context.Variables[variableId] is  IList )
        {
          (context.Variables[variableId] as IList ).Add(value);
          return;
        }        
        context.Variables[variableId] = value;
        return;
      }
 
      IList list = null;
      // A type name that is a registered moniker becomes a new business component; any other name
      // is loaded as a .NET type and created when it has a parameterless constructor.
      if ( MonikerExists( variableType ) )
      {
        var component = ServerApplication.NewComponent( variableType, UserSecurityService.CurrentUser );
        ComponentUtility.SetProcessCollectionsRecursively( context, component );
        if ( component is IList )
        {
          list = component as IList;
        }
      }
      else
      {
        // Type.GetType returns null for an unknown name; such a type is not created and the value is stored as is.
        var type = Type.GetType( variableType );
        var obj = type != null && type.GetConstructor( Type.EmptyTypes ) != null ? Activator.CreateInstance( type ) : null;
        if ( obj is IList )
        {
          list = obj as IList;
        }
      }

      // A new list-typed variable starts out holding the first value instead of being replaced by
      // it.
      if ( list != null )
      {
        list.Add( value );
        context.Variables.Add( variableId, list );
        return;
      }
      context.Variables.Add( variableId, value );
    }

    /// <summary>
    /// Determines whether the specified moniker exists.
    /// </summary>
    /// <param name="moniker">Moniker.</param>
    /// <returns></returns>
    public static bool MonikerExists( string moniker )
    {
      var monikerExists = false;
      try
      {
        monikerExists = ServerApplication.MonikerExists( moniker );
      }
      catch ( Exception ex )
      {
        Logger.Log.Error( string.Format( "An unexpected error occurred in attempting to see if a moniker exists. moniker='{0}'.", moniker ), ex );
      }
      return monikerExists;
    }
  }
}
