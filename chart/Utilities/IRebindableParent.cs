using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// A parent in the chart state: children find their owners of a given type through it.
  /// </summary>
  public interface IRebindableParent
  {
    /// <summary>True when this object or one of its ancestors is of the given type.</summary>
    bool CanConvertTo( Type parentType );

    /// <summary>Returns this object or the nearest ancestor of the given type, or null.</summary>
    object ConvertTo( Type parentType );
  }
}
