using System;

namespace Xceed.Chart.Utilities
{
  /// <summary>
  /// Marks a non-serialized field whose object is owned by the declaring object: the
  /// ReflectorReplicator copies it deeply and rebinds it like a serialized child.
  /// </summary>
  [AttributeUsage( AttributeTargets.Field )]
  public sealed class ChildFieldAttribute : Attribute
  {
  }
}
