using System;

namespace Welririx.Core.Messaging.Processing.Components.Import
{
  /// <summary>
  /// Facilitate the creation of an expression which can be used to retrieve a
  /// component via Welririx.Core.ServerApplication.FindFirst. With this data
  /// a where expression is generated in the form of property='value'.
  /// </summary>
  public class PrimaryKey
  {
    // Properties
    /// <summary>
    /// Gets or sets the property.
    /// </summary>
    public String Property { get; set; }
    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    public Object Value { get; set; }

    // Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="PrimaryKey" /> class.
    /// </summary>
    /// <param name="property">Property.</param>
    /// <param name="value">Value.</param>
    public PrimaryKey( String property, Object value )
    {
      // The pair stands for a where clause of the form property='value', for example Code='A1'.
      this.Property = property;
      this.Value = value;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="PrimaryKey" /> class.
    /// </summary>
    public PrimaryKey()
      : this( "", null )
    {
    }

  }
}
