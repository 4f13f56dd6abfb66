namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque handle to a native shared_ptr to a video capture factory. It owns nothing and never frees native memory.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
