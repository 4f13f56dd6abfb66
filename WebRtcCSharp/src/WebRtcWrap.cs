/*
 * WebRtcWrap pairs an instance with a native object through a handle, and offers static calls into
 * the native library for bitrate, profile level, logging, buffer copies, version queries and JSON
 * message checks. The handle is cleared once, by Dispose or by the finalizer, and the native
 * object is deleted only if this wrapper owns it. Several of the static calls check for a pending
 * native exception after they return and rethrow it.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class WebRtcWrap : IDisposable {
  /// <summary>
  /// Native pointer held as a HandleRef, which keeps this wrapper alive for the length of any
  /// native call that uses it.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before the delete, so the
  /// delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal WebRtcWrap(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls get a null pointer and nothing throws
  /// here.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(WebRtcWrap obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~WebRtcWrap() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock gives concurrent callers a consistent handle. Once the first pass zeroes the
    // handle, later calls do nothing.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_WebRtcWrap(swigCPtr);
        }
        // The handle is zeroed even when it is not owned, which marks the wrapper disposed without
        // freeing memory it does not own.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public static void SetAsBitrate(int bitrate) {
    WebRtcSwigPINVOKE.WebRtcWrap_SetAsBitrate(bitrate);
  }

  public static int GetAsBitrate() {
    return WebRtcSwigPINVOKE.WebRtcWrap_GetAsBitrate();
  }

  public static string GetForceProfileLevel() {
    return WebRtcSwigPINVOKE.WebRtcWrap_GetForceProfileLevel();
  }

  public static void SetForceProfileLevel(string level) {
    WebRtcSwigPINVOKE.WebRtcWrap_SetForceProfileLevel(level);
    // Errors raised on the native side are held as pending rather than thrown across the boundary,
    // and the held one is rethrown here.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SetLogCallback(LogCallback stream, LoggingSeverity min_sev) {
    // The severity is passed as its integer value, from LS_VERBOSE = 0 up to LS_NONE = 4.
    WebRtcSwigPINVOKE.WebRtcWrap_SetLogCallback(stream, (int)min_sev);
  }

  public static void ResetLogCallback() {
    WebRtcSwigPINVOKE.WebRtcWrap_ResetLogCallback();
  }

  public static void SetDebugLogLevel(LoggingSeverity min_sev) {
    WebRtcSwigPINVOKE.WebRtcWrap_SetDebugLogLevel((int)min_sev);
  }

  public static void Log(string msg, LoggingSeverity sev) {
    WebRtcSwigPINVOKE.WebRtcWrap_Log(msg, (int)sev);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Copy(DataBuffer inputBuffer, byte[] outputBuffer, uint outputLength) {
    // outputLength is passed unchanged to the native copy, together with the native pointer taken
    // from inputBuffer.
    WebRtcSwigPINVOKE.WebRtcWrap_Copy__SWIG_0(DataBuffer.getCPtr(inputBuffer), outputBuffer, outputLength);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Copy(byte[] inputBuffer, uint inputLength, DataBuffer outputBuffer) {
    WebRtcSwigPINVOKE.WebRtcWrap_Copy__SWIG_1(inputBuffer, inputLength, DataBuffer.getCPtr(outputBuffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static string GetWebRtcVersion() {
    return WebRtcSwigPINVOKE.WebRtcWrap_GetWebRtcVersion();
  }

  public static string GetWebRtcVersionC() {
    return WebRtcSwigPINVOKE.WebRtcWrap_GetWebRtcVersionC();
  }

  public static string GetVersion() {
    return WebRtcSwigPINVOKE.WebRtcWrap_GetVersion();
  }

  public static bool IsDebugBuild() {
    return WebRtcSwigPINVOKE.WebRtcWrap_IsDebugBuild();
  }

  public static bool IsSessionDescriptionJson(string jsonMessage) {
    // The result is read first, but a pending native exception takes precedence over it.
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_IsSessionDescriptionJson(jsonMessage);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool IsIceCandidateJson(string jsonMessage) {
    bool ret = WebRtcSwigPINVOKE.WebRtcWrap_IsIceCandidateJson(jsonMessage);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
