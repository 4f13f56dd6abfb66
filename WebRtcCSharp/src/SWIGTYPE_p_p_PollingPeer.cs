/*
 * Non-owning holder of a native pointer value; its only operation is getCPtr, which gives native
 * calls the stored handle, or a zero one for null.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_p_PollingPeer {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_PollingPeer(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_PollingPeer() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_PollingPeer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
