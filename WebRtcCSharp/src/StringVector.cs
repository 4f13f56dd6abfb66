/*
 * Wraps a native list of strings returned by factory calls; Count and the indexer read through
 * native entry points, and each read yields a managed string.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owning list of device names that the factory returns.
/// </summary>
public class StringVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringVector() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes the native list only while this wrapper owns it; the lock and the handle reset make
  /// repeated Dispose calls and the finalizer harmless.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_StringVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int Count {
    get {
      return (int)WebRtcSwigPINVOKE.StringVector_size(swigCPtr);
    }
  }

  /// <summary>
  /// Read-only; an index outside the list throws ArgumentOutOfRangeException.
  /// </summary>
  public string this[int index] {
    get {
      string ret = WebRtcSwigPINVOKE.StringVector_getitem(swigCPtr, index);
      // An index outside the list leaves an exception pending during the native call, and it is
      // thrown here instead of returning ret.
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}

}
