/*
 * Exposes static native calls for setting up an audio layer, switching the loudspeaker and setting
 * a codec preference flag, with IsAvailable reporting whether the native helper can be used. An
 * instance carries no state beyond an owned native object, so every useful call goes through the
 * class itself.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class IosHelper : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IosHelper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IosHelper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IosHelper() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_IosHelper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Callers can test this before the other static calls; none of those calls checks it on the
  /// managed side.
  /// </summary>
  public static bool IsAvailable() {
    bool ret = WebRtcSwigPINVOKE.IosHelper_IsAvailable();
    return ret;
  }

  public static void InitAudioLayer() {
    WebRtcSwigPINVOKE.IosHelper_InitAudioLayer();
  }

  public static void SetLoudspeakerStatus(bool state) {
    WebRtcSwigPINVOKE.IosHelper_SetLoudspeakerStatus(state);
  }

  public static bool GetLoudspeakerStatus() {
    bool ret = WebRtcSwigPINVOKE.IosHelper_GetLoudspeakerStatus();
    return ret;
  }

  public static void PreferH264(bool val) {
    WebRtcSwigPINVOKE.IosHelper_PreferH264(val);
  }

  public IosHelper() : this(WebRtcSwigPINVOKE.new_IosHelper(), true) {
  }

}

}
