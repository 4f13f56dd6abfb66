/*
 * Wraps a native pointer without owning it; the futureUse flag is ignored, and a null wrapper maps
 * to a zero handle.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_p_PollingMediaStream {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_PollingMediaStream(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_PollingMediaStream() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_PollingMediaStream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
