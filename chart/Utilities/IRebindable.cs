using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// An object of the chart state that keeps non-serialized links to its parent and can restore
  /// them after cloning or deserialization.
  /// </summary>
  public interface IRebindable
  {
    /// <summary>Clears the links to the parent and the links held by contained objects.</summary>
    void ClearBackpointers();

    /// <summary>Creates the non-serialized objects of this object and its contained objects.</summary>
    void CreateNonSerializedObjects();

    /// <summary>Returns the parent.</summary>
    IRebindableParent GetParent();

    /// <summary>Sets the parent only.</summary>
    void SetParent( IRebindableParent parent );

    /// <summary>Sets the parent and restores every link that is derived from it.</summary>
    void UpdateBackpointers( IRebindableParent parent );
  }
}
