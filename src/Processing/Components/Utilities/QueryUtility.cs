/*
 * Runs an XPath query from a parent node using the context's namespace manager and returns the
 * matching nodes as a list, failing when a required query finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;

namespace Welririx.Core.Messaging.Processing.Components.Utilities
{
  /// <summary>
  /// Query utility.
  /// </summary>
  public static class QueryUtility
  {
    /// <summary>
    /// Select nodes.
    /// </summary>
    /// <param name="context">Import context.</param>
    /// <param name="parent">Parent node.</param>
    /// <param name="xpath">XPath query.</param>
    /// <param name="isOptional">Node is required when 'false' and optional when 'true'.</param>
    /// <returns>List of XPathNavigators.</returns>
    public static IList<XPathNavigator> Select( IProcessingContext context, XPathNavigator parent, string xpath, bool isOptional )
    {
      if ( context == null )
      {
        throw new ArgumentNullException( "context" );
      }
      if ( string.IsNullOrWhiteSpace( xpath ) )
      {
        throw new ArgumentNullException( "xpath" );
      }

      var nodes = new List<XPathNavigator>();
      // A null parent yields an empty list without querying, even when the nodes are required.
      if ( parent != null )
      {
        try
        {
          // Namespace prefixes in the XPath resolve through context.NamespaceManager.
          var nodeIterator = parent.Select( xpath, context.NamespaceManager );
          if ( nodeIterator.Count == 0 )
          {
            var message = string.Format( "ImportProcessor - GetNodes: No nodes were found when querying with XPath '{0}' from node '{1}'. Optional='{2}'.", xpath, parent.Name, isOptional );
            if ( isOptional )
            {
              Logger.Log.WarnFormat( message );
            }
            else
            {
              // The exception for a required empty result is caught below and wrapped, so callers
              // see the XPath failure message with this one as the inner exception.
              throw new Exception( message );
            }
          }
          else
          {
            // Matches are copied out of the iterator so the list stays usable after the query.
            nodes.AddRange( nodeIterator.Cast<XPathNavigator>() );
          }
        }
        catch ( Exception xPathException )
        {
          throw new Exception( string.Format( "XPath query failure with XPath: '{0}' on node '{1}'.", xpath, parent.Name ), xPathException );
        }
      }

      return nodes;
    }
  }
}
