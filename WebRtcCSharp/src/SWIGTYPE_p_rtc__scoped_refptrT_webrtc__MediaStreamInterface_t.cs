/*
 * Holds a native pointer for interop without ownership: the flag is discarded, the protected
 * constructor stores a zero handle for subclasses, and getCPtr turns null into a zero handle.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
