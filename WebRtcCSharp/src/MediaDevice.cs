namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// One audio device of a MediaDeviceVector. It is always a view into the list and owns nothing.
/// </summary>
public class MediaDevice {
  private HandleRef swigCPtr;

  internal MediaDevice(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MediaDevice obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The id that SelectAudioInputDevice and SelectAudioOutputDevice take.
  /// </summary>
  public string id {
    get {
      return WebRtcSwigPINVOKE.MediaDevice_id_get(swigCPtr);
    }
  }

  public string name {
    get {
      return WebRtcSwigPINVOKE.MediaDevice_name_get(swigCPtr);
    }
  }
}

}
