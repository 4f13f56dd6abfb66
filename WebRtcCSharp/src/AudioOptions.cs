/*
 * Wraps a native audio options object so managed code can read and write the echo cancellation,
 * noise suppression and automatic gain control flags. Each of these flags has a companion flag
 * ending in _set. Every getter and setter passes straight through to a native call on the held
 * pointer. The wrapper either owns the native object, as it does when built with the public
 * constructor, or only refers to one. Dispose or the finalizer deletes the native object only in
 * the owning case.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class AudioOptions : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper and keeps the wrapper reachable during each
  /// native call, so the finalizer cannot free the object in the middle of a call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; the public constructor sets it, and the
  /// internal one takes it from its caller.
  /// </summary>
  protected bool swigCMemOwn;

  internal AudioOptions(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AudioOptions obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer instead of the
    // call throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AudioOptions() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // The ownership flag is cleared before the delete and the handle is zeroed afterwards, so a
      // second Dispose or a later finalizer run finds a zero handle and does nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_AudioOptions(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The managed setters never touch the companion flag, so setting echo_cancellation leaves
  /// echo_cancellation_set as it was on this side.
  /// </summary>
  public bool echo_cancellation_set {
    set {
      WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_set_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_set_get(swigCPtr);
      return ret;
    } 
  }

  public bool echo_cancellation {
    set {
      WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_echo_cancellation_get(swigCPtr);
      return ret;
    } 
  }

  public bool noise_suppression_set {
    set {
      WebRtcSwigPINVOKE.AudioOptions_noise_suppression_set_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_noise_suppression_set_get(swigCPtr);
      return ret;
    } 
  }

  public bool noise_suppression {
    set {
      WebRtcSwigPINVOKE.AudioOptions_noise_suppression_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_noise_suppression_get(swigCPtr);
      return ret;
    } 
  }

  public bool auto_gain_control_set {
    set {
      WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_set_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_set_get(swigCPtr);
      return ret;
    } 
  }

  public bool auto_gain_control {
    set {
      WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.AudioOptions_auto_gain_control_get(swigCPtr);
      return ret;
    } 
  }

  public AudioOptions() : this(WebRtcSwigPINVOKE.new_AudioOptions(), true) {
  }

}

}
