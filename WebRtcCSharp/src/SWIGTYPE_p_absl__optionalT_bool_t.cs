/*
 * Wraps a native pointer for interop only: no member reads it except getCPtr, which also turns a
 * null wrapper into a zero handle.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_absl__optionalT_bool_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_absl__optionalT_bool_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_absl__optionalT_bool_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_absl__optionalT_bool_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
