/*
 * Holds a native pointer so it can be passed back to native code; no memory is released when the
 * wrapper is collected, whatever flag it was built with.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_cricket__MediaConfig {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_cricket__MediaConfig(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_cricket__MediaConfig() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_cricket__MediaConfig obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
