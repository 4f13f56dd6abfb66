/*
 * Managed handle onto a native peer connection factory: each member forwards to a
 * WebRtcSwigPINVOKE entry point with the stored pointer and wraps what comes back. Results wrapped
 * with an ownership flag of true are freed when the caller disposes them: peer refs, media stream
 * refs, device vectors and VideoInput. Threads and the audio device module are borrowed views.
 * Calls that marshal object or string arguments are followed by a pending-exception check that
 * rethrows native errors as managed ones. The static members need no factory instance at all.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCPeerConnectionFactory : RefCountInterface {
  /// <summary>
  /// Pointer used for this class's own native calls; it can differ from the upcast pointer the base
  /// class stores for AddRef and Release.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its own native type, plus cMemoryOwn, which sets
  /// the inherited swigCMemOwn flag that Dispose below reads.
  /// </summary>
  internal RTCPeerConnectionFactory(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCPeerConnectionFactory obj) {
    // A null wrapper maps to a zero handle, so passing null hands the native side a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock serialises an explicit Dispose with the finalizer's call, and the zero check makes
    // a repeat call skip straight to base.Dispose.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete and before base.Dispose runs; the base throws
          // MethodAccessException while it still sees ownership, so this order lets an owning
          // factory dispose without that exception.
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionFactory(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Static: the native factory comes back inside an owning RTCPeerConnectionFactoryRef, so
  /// disposing that ref deletes the holder.
  /// </summary>
  public static RTCPeerConnectionFactoryRef Create() {
    return new RTCPeerConnectionFactoryRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Create(), true);
  }

  public static string GetDebugDeviceInfo() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetDebugDeviceInfo();
  }

  public static void ForceDummyAudio(bool doDummyAudio) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_ForceDummyAudio(doDummyAudio);
  }

  /// <summary>
  /// Both results come straight from native code; nothing is cached on the managed side.
  /// </summary>
  public bool IsInitialized() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactory_IsInitialized(swigCPtr);
  }

  public bool Initialize() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactory_Initialize(swigCPtr);
  }

  public void SetGlobalSpeakerMute(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SetGlobalSpeakerMute(swigCPtr, value);
  }

  public bool GetGlobalSpeakerMute() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetGlobalSpeakerMute(swigCPtr);
  }

  public bool HasGlobalSpeakerMute() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactory_HasGlobalSpeakerMute(swigCPtr);
  }

  public void AddVideoCaptureFactory(SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_AddVideoCaptureFactory(swigCPtr, SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t.getCPtr(factory));
    // An error raised inside the native call is stored as pending and rethrown here, after the
    // call has returned.
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public PollingPeerRef CreatePollingPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    // The peer ref is created owning (true), so the caller must dispose it to delete the native
    // holder.
    PollingPeerRef ret = new PollingPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload that also passes AudioOptions; a null options argument reaches native code as a null
  /// pointer through getCPtr.
  /// </summary>
  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints, AudioOptions options) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void EnableDebugVideo(bool state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactory_EnableDebugVideo(swigCPtr, state);
  }

  public StringVector GetVideoDevices() {
    // Each call wraps a new owning StringVector that the caller disposes.
    return new StringVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetVideoDevices(swigCPtr), true);
  }

  public VideoInput GetVideoInput() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetVideoInput(swigCPtr);
    // A zero pointer yields null; otherwise the VideoInput owns the native object, unlike the
    // thread and audio module getters below.
    return (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, true);
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t GetThreads() {
    return new SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetThreads(swigCPtr), true);
  }

  public SWIGTYPE_p_rtc__Thread GetSignalingThread() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetSignalingThread(swigCPtr);
    // Borrowed: the flag is false and this wrapper type has no way to free the pointer, so it is
    // valid only while the native side keeps the thread.
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_rtc__Thread(cPtr, false);
  }

  public SWIGTYPE_p_webrtc__AudioDeviceModule GetAudioDeviceModule() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetAudioDeviceModule(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_webrtc__AudioDeviceModule(cPtr, false);
  }

  public MediaDeviceVector GetAudioInputDevices() {
    return new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetAudioInputDevices(swigCPtr), true);
  }

  public MediaDeviceVector GetAudioOutputDevices() {
    return new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactory_GetAudioOutputDevices(swigCPtr), true);
  }

  public bool SelectAudioInputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SelectAudioInputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SelectAudioOutputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactory_SelectAudioOutputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and takes the raw context pointer as given, so no factory instance is needed.
  /// </summary>
  public static bool InitAndroidContext(IntPtr context) {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactory_InitAndroidContext(context);
  }

  /// <summary>
  /// Each get and set is a native call; no value is held in managed memory.
  /// </summary>
  public bool EXPERIMENT_MAINTAIN_RESOLUTION {
    set {
      WebRtcSwigPINVOKE.RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_set(swigCPtr, value);
    } 
    get {
      return WebRtcSwigPINVOKE.RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_get(swigCPtr);
    } 
  }
}
}
