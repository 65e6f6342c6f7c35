/*
 * Runs the extended actions configured on an import step against a component. Each action names a
 * context variable as the object to call, optionally narrowed by a property path. It also names a
 * method and a list of parameters, which come from literals, context variables or the component
 * itself. Execute resolves the object, the method name and the argument array, invokes the method
 * by reflection, asserts a returned Result, then writes the return value and any out arguments
 * back into the context's variables. An action marked as an override is looked up on its own and
 * must be unique for its determined action; the other actions run in the order the step lists
 * them, so a later action can read a variable stored by an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing.Components.Import.Extensions;
using Welririx.Core.Messaging.Processing.Components.Import.Utilities;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;

namespace Welririx.Core.Messaging.Processing.Components.Import.ExtendedActionProcessors
{
  /// <summary>
  /// Import extended action processor which supports invoking methods on components and invoking
  /// return, in, and out values.
  /// </summary>
  public class ComponentExtendedActionProcessor : IExtendedActionProcessor
  {
    // Constants
    private const string DefaultParameterType = "System.String";
    /// <summary>
    /// Method called when an action gives no TargetOperation and its target is an IList, so the
    /// resolved parameters are appended to that list.
    /// </summary>
    private const string CollectionAddMethod = "Add";

    #region Properties
    protected IProcessingContext Context { get; private set; }
    protected Step Step { get; private set; }
    #endregion

    #region Constructors
    public ComponentExtendedActionProcessor( IProcessingContext context, Step step )
    {
      Context = context;
      Step = step;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Determines whether an action overrides the specified destination action.
    /// </summary>
    /// <param name="overrideFor">Determined action.</param>
    /// <returns></returns>
    public bool HasOverrideAction( DeterminedAction overrideFor )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - HasOverrideAction started." );
      // Uses the same lookup as ExecuteOverrideFor, so a step with two actions for the same
      // determined action throws here instead of answering false.
      var hasOverrideAction = ( GetOverrideExtendedAction( overrideFor ) != null );
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - HasOverrideAction completed." );
      return hasOverrideAction;
    }

    /// <summary>
    /// Executes the action which is set to override the specified destination action.
    /// </summary>
    /// <param name="target">Target object.</param>
    /// <param name="overrideFor">Determined action.</param>
    public void ExecuteOverrideFor( object target, DeterminedAction overrideFor )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - ExecuteOverrideFor started." );
      var component = target as IComponent;
      // The component is needed later because SelfParameter values are read from it.
      Check.Ensure( ( component != null ), "target is null or not an IComponent." );
      var extendedAction = GetOverrideExtendedAction( overrideFor );
      // A caller that skipped HasOverrideAction fails here when the step has no action for this
      // determined action.
      Check.Ensure( ( extendedAction != null ), string.Format( "Could not find ExtendedAction whos OverrideFor='{0}'.", overrideFor ) );
      Execute( extendedAction, component );
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - ExecuteOverrideFor completed." );
    }

    /// <summary>
    /// Executes the actions which are not set to override a destination action.
    /// </summary>
    /// <param name="target">Target object.</param>
    public void ExecuteNonOverrideFors( object target )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - ExecuteNonOverrideFors started." );
      var component = target as IComponent;
      Check.Ensure( ( component != null ), "target is null or not an IComponent." );
      // Actions whose OverrideFor is None are not tied to any determined action; Where keeps the
      // step's order, which matters when one action stores a variable another reads.
      var extendedActions = Step.ExtendedActions.Where( ea => ea.OverrideFor == DeterminedAction.None );
      foreach ( var extendedAction in extendedActions )
      {
        Execute( extendedAction, component );
      }
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - ExecuteNonOverrideFors completed." );
    }

    /// <summary>
    /// Executes the specified extended action.
    /// </summary>
    /// <param name="extendedAction">Extended action.</param>
    /// <param name="component">Component.</param>
    private void Execute( ExtendedAction extendedAction, IComponent component )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - Execute started. ExtendedAction.VariableId='{0}'.", extendedAction.VariableId );

      var executionObject = GetExecutionObject( extendedAction );
      var executionMethod = GetExecutionMethod( extendedAction, executionObject );
      // Resolving parameters can add null entries to the context variables for out parameters that
      // do not exist yet.
      var parameterValues = GetParameterValues( extendedAction, component );
      var executionObjectType = executionObject.GetType();

      // IgnoreCase lets the configured method name match a public instance method in any casing,
      // and the overload is chosen from the runtime types of the arguments. For ref or out
      // parameters, reflection writes the method's assigned values back into parameterValues,
      // which StoreOutParameters reads afterward.
      var returnValue = executionObjectType.InvokeMember( executionMethod, BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.InvokeMethod, null, executionObject, parameterValues );

      // A returned Result is asserted, so a failing Result stops the action before any variable is
      // stored.
      ComponentUtility.CheckResult( returnValue );

      StoreReturnValue( extendedAction, returnValue );

      // Out values are stored after the return value, so when both target the same variable id,
      // the out value ends up in it.
      StoreOutParameters( extendedAction, parameterValues );

      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - Execute completed." );
    }

    /// <summary>
    /// Gets the execution object.
    /// </summary>
    /// <param name="extendedAction">Extended action.</param>
    /// <returns></returns>
    /// <exception cref="System.Exception"></exception>
    private object GetExecutionObject( ExtendedAction extendedAction )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetExecutionObject started." );
      // The variable must already exist; this lookup never creates one.
      Check.Require( Context.Variables.ContainsKey( extendedAction.VariableId ), string.Format( "Could not find variable '{0}'. StepId='{1}'.", extendedAction.VariableId, Step.Id ) );
      var executionObject = Context.Variables[extendedAction.VariableId];
      // With a Target path the call goes to the property it names rather than to the variable
      // itself.
      executionObject = GetObject( executionObject, extendedAction.Target );
      Check.Ensure( ( executionObject != null ), string.Format( "The target object cannot be null. ExtendedAction.VariableId='{0}' StepId='{1}'.", extendedAction.VariableId, Step.Id ) );
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetExecutionObject completed." );
      return executionObject;
    }

    /// <summary>
    /// Gets an object which is retrieved from targetObject via the target path.
    /// </summary>
    /// <param name="targetObject">Target object.</param>
    /// <param name="target">A period delmited path.</param>
    /// <returns></returns>
    private object GetObject( object targetObject, string target )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetObject started." );
      object obj = targetObject;
      // A blank path returns the object unchanged, which need not be an IComponent; a non-blank
      // path requires one and reads the property through GetProperty.
      if ( !string.IsNullOrWhiteSpace( target ) )
      {
        var component = targetObject as IComponent;
        Check.Ensure( ( component != null ), string.Format( "Since a target attribute was specified the current object must be an IComponent. StepId='{0}' Target='{1}'.", Step.Id, target ) );
        obj = component.GetProperty( target );
      }
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetObject completed." );
      return obj;
    }

    /// <summary>
    /// Gets the name of the execution method.
    /// </summary>
    /// <param name="extendedAction">Extended action.</param>
    /// <param name="executionObject">Execution object.</param>
    /// <returns>Executions method name.</returns>
    /// <exception cref="System.Exception"></exception>
    private string GetExecutionMethod( ExtendedAction extendedAction, object executionObject )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetExecutionMethod started." );
      var executionMethod = extendedAction.TargetOperation;
      // A blank TargetOperation is only accepted for list targets; for example, a list variable
      // with one literal parameter has that converted value added to it.
      if ( string.IsNullOrWhiteSpace( executionMethod ) )
      {
        var list = executionObject as System.Collections.IList;
        Check.Ensure( ( list != null ), string.Format( "TargetOperation is required if the target is not an IList. VariableId='{0}' StepId='{1}'.", extendedAction.VariableId, Step.Id ) );
        executionMethod = CollectionAddMethod;
      }
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetExecutionMethod completed." );
      return executionMethod;
    }

    /// <summary>
    /// Stores any out parameters to specified variables.
    /// </summary>
    /// <param name="extendedAction">Extended action.</param>
    /// <param name="parameterValues">Parameter values.</param>
    private void StoreOutParameters( ExtendedAction extendedAction, object[] parameterValues )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - StoreOutParameters started." );
      // The index walks extendedAction.Parameters in the same order GetParameterValues used to
      // build the argument array, so each out parameter finds its position.
      int index = 0;
      foreach ( var parameter in extendedAction.Parameters )
      {
        var variableParameter = parameter as VariableParameter;
        if ( variableParameter != null )
        {
          if ( variableParameter.Direction == Directions.Out )
          {
            // Out values are assigned directly, replacing the variable, whereas the return value
            // goes through SetVariable, which appends to an existing list.
            Context.Variables[variableParameter.VariableId] = parameterValues[index];
          }
        }
        index++;
      }
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - StoreOutParameters completed." );
    }

    /// <summary>
    /// Stores the return value to the specified variable.
    /// </summary>
    /// <param name="extendedAction">Extended action.</param>
    /// <param name="returnValue">Return value.</param>
    private void StoreReturnValue( ExtendedAction extendedAction, object returnValue )
    {
      if ( !string.IsNullOrWhiteSpace( extendedAction.ReturnVariableId ) )
      {
        Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - StoreReturnValue started." );
        // A null return falls back to object, so without a configured ReturnVariableType the
        // variable type becomes "System.Object".
        var type = ( returnValue != null ? returnValue.GetType() : typeof( object ) );
        var variableType = ( !string.IsNullOrWhiteSpace( extendedAction.ReturnVariableType ) ? extendedAction.ReturnVariableType : type.FullName );
        // If the variable already exists it is replaced, or appended to when it holds an IList;
        // otherwise SetVariable may first create a component or list of variableType.
        Context.SetVariable(extendedAction.ReturnVariableId, variableType, returnValue );
        Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - StoreReturnValue completed." );
      }
    }

    /// <summary>
    /// Gets the parameter values.
    /// </summary>
    /// <param name="extendedAction">Extended action.</param>
    /// <param name="component">Component.</param>
    /// <returns>Array of parameter values.</returns>
    /// <exception cref="System.Exception"></exception>
    /// <exception cref="System.IndexOutOfRangeException"></exception>
    private object[] GetParameterValues( ExtendedAction extendedAction, IComponent component )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetParameterValues started." );
      IList<object> parameterValues = new List<object>();
      foreach ( var parameter in extendedAction.Parameters )
      {
        var supportedParameter = parameter as Parameter;
        if ( supportedParameter != null )
        {
          var type = supportedParameter.Type;
          // Literal parameters are converted from their configured Value to the named Type before
          // the call.
          parameterValues.Add( Converter.ConvertToType( supportedParameter.Value, type ) );
        }

        var variableParameter = parameter as VariableParameter;
        if ( variableParameter != null )
        {
          // Seeding a missing out variable with null lets the existence check below pass, and the
          // invoked method receives null as the starting value.
          if ( !Context.Variables.ContainsKey( variableParameter.VariableId ) && variableParameter.Direction == Directions.Out )
          {
            // Note: This allows the passing of a variable by reference. The method
            // can then set the current value.
            Context.Variables.Add( variableParameter.VariableId, null );
          }
          Check.Ensure( Context.Variables.ContainsKey( variableParameter.VariableId ), string.Format( "Could not find variable '{0}'. StepId='{1}'.", variableParameter.VariableId, Step.Id ) );
          // The argument is the variable's value, or the property named by Target when one is
          // given.
          parameterValues.Add( GetObject( Context.Variables[variableParameter.VariableId], variableParameter.Target ) );
        }
        
        var selfParameter = parameter as SelfParameter;
        if ( selfParameter != null )
        {
          // SelfParameter passes the component being imported, or one of its properties when
          // Target is set.
          parameterValues.Add( GetObject( component, selfParameter.Target ) );
        }
      }
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetParameterValues completed." );
      return parameterValues.ToArray();
    }

    /// <summary>
    /// Gets the override extended action for the specified destination action.
    /// </summary>
    /// <param name="overrideFor">Determined action.</param>
    /// <returns></returns>
    /// <exception cref="System.Exception"></exception>
    private ExtendedAction GetOverrideExtendedAction( DeterminedAction overrideFor )
    {
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetOverrideExtendedAction started." );
      ExtendedAction extendedAction = null;
      try
      {
        // SingleOrDefault returns null when no action matches and throws InvalidOperationException
        // when two or more match; the catch rethrows that with the step id.
        extendedAction = Step.ExtendedActions.SingleOrDefault( ea => ( ea.OverrideFor == overrideFor ) );
      }
      catch ( InvalidOperationException )
      {
        throw new Exception( string.Format( "More than one ExtendedAction with OverrideFor='{0}' were found. Only one ExtendedAction can be associated with an OverrideFor. StepId='{1}'.", overrideFor, Step.Id ) );
      }
      Logger.Log.InfoFormat( "ComponentExtendedActionProcessor - GetOverrideExtendedAction completed." );
      return extendedAction;
    }
    #endregion
  }
}
