/*
 * Base wrapper for native reference-counted objects: it holds the base-type pointer and forwards
 * AddRef and Release to native code. Dispose clears the handle but cannot call the native
 * destructor, so an owning instance throws instead.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RefCountInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RefCountInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RefCountInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RefCountInterface() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the throw, so a later Dispose on the same object skips this
          // branch and zeroes the handle; derived classes clear it first to avoid the throw.
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual void AddRef() {
    WebRtcSwigPINVOKE.RefCountInterface_AddRef(swigCPtr);
  }

  public virtual RefCountReleaseStatus Release() {
    return (RefCountReleaseStatus)WebRtcSwigPINVOKE.RefCountInterface_Release(swigCPtr);
  }

}
}
