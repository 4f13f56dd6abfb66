namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owning list of audio devices that the factory returns.
/// </summary>
public class MediaDeviceVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaDeviceVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaDeviceVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaDeviceVector() {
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
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_MediaDeviceVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int Count {
    get {
      return (int)WebRtcSwigPINVOKE.MediaDeviceVector_size(swigCPtr);
    }
  }

  /// <summary>
  /// Read-only; an index outside the list throws ArgumentOutOfRangeException.
  /// </summary>
  public MediaDevice this[int index] {
    get {
      IntPtr cPtr = WebRtcSwigPINVOKE.MediaDeviceVector_getitem(swigCPtr, index);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      // The element lives in the list's storage, so the list must stay alive while it is used.
      return new MediaDevice(cPtr, false);
    }
  }
}

}
