/*
 * Exposes a Protobuf file descriptor through a static read-only property, with compiler warnings
 * about missing XML docs and obsolete members switched off.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public static partial class GameReflection {

  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Only a getter is given, so callers can read the descriptor but cannot replace it.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
}
#endregion


#endregion Designer generated code
