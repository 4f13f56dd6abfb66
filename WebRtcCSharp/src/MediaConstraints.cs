/*
 * Wraps a native set of capture constraints. It records whether audio and video are wanted, which
 * video device to use by name, and ideal, minimum and maximum values for width, height and frame
 * rate. Every property reads or writes a native field directly on the held pointer, with no checks
 * on the managed side. Only the device name property checks for pending native errors after its
 * calls. The public constructor creates an owned native object, which Dispose or the finalizer
 * deletes once.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class MediaConstraints : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MediaConstraints(IntPtr cPtr, bool cMemoryOwn) {
    // The internal constructor wraps an existing pointer, and cMemoryOwn decides whether this
    // wrapper will delete it.
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaConstraints obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MediaConstraints() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock on this wrapper means that two threads disposing at once cannot both pass the
    // handle check and delete the native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_MediaConstraints(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// audio and video are plain flags; setting them does not change the device name or the size
  /// fields on this side.
  /// </summary>
  public bool audio {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_audio_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.MediaConstraints_audio_get(swigCPtr);
      return ret;
    } 
  }

  public bool video {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_video_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.MediaConstraints_video_get(swigCPtr);
      return ret;
    } 
  }

  public string videoDeviceName {
    set {
      // The managed string is marshalled to native text on each set, and any error the native
      // setter raises is rethrown right here.
      WebRtcSwigPINVOKE.MediaConstraints_videoDeviceName_set(swigCPtr, value);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read builds a new managed string from the native field, so repeated reads give equal
      // but separate strings.
      string ret = WebRtcSwigPINVOKE.MediaConstraints_videoDeviceName_get(swigCPtr);
      if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Width, height and frame-rate values are stored exactly as given. For example, minWidth 1280
  /// with maxWidth 640 is accepted here, and any conflict can only be found natively.
  /// </summary>
  public int idealWidth {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_idealWidth_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_idealWidth_get(swigCPtr);
      return ret;
    } 
  }

  public int idealHeight {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_idealHeight_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_idealHeight_get(swigCPtr);
      return ret;
    } 
  }

  public int minWidth {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_minWidth_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_minWidth_get(swigCPtr);
      return ret;
    } 
  }

  public int minHeight {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_minHeight_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_minHeight_get(swigCPtr);
      return ret;
    } 
  }

  public int maxWidth {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_maxWidth_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_maxWidth_get(swigCPtr);
      return ret;
    } 
  }

  public int maxHeight {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_maxHeight_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_maxHeight_get(swigCPtr);
      return ret;
    } 
  }

  public int idealFrameRate {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_idealFrameRate_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_idealFrameRate_get(swigCPtr);
      return ret;
    } 
  }

  public int maxFrameRate {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_maxFrameRate_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_maxFrameRate_get(swigCPtr);
      return ret;
    } 
  }

  public int minFrameRate {
    set {
      WebRtcSwigPINVOKE.MediaConstraints_minFrameRate_set(swigCPtr, value);
    } 
    get {
      int ret = WebRtcSwigPINVOKE.MediaConstraints_minFrameRate_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// This is the only public constructor; it asks native code for a new object and marks it as
  /// owned.
  /// </summary>
  public MediaConstraints() : this(WebRtcSwigPINVOKE.new_MediaConstraints(), true) {
  }

}

}
