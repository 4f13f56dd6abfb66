/*
 * Managed owner of a native holder around a peer connection factory, exposing the same operations
 * as RTCPeerConnectionFactory but routed through the holder's pointer. Disposing or finalizing an
 * owning instance deletes the holder once. Factories obtained through get, __deref__ or release
 * are non-owning wrappers, so disposing them frees nothing. Unlike the factory class, Create,
 * GetDebugDeviceInfo, ForceDummyAudio and InitAndroidContext are instance methods here and pass
 * the holder pointer. AddRef and Release call native code directly, and Release's integer result
 * is cast to RefCountReleaseStatus.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

public class RTCPeerConnectionFactoryRef : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while disposing must delete the native holder; it is cleared on the first delete so the
  /// delete happens once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Every public constructor below passes true here, so each wrapper they create owns its holder.
  /// </summary>
  internal RTCPeerConnectionFactoryRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCPeerConnectionFactoryRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: Dispose(false) still deletes an owning holder that was never disposed
  /// explicitly.
  /// </summary>
  ~RTCPeerConnectionFactoryRef() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization stops the finalizer repeating work the explicit dispose has already
    // done.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock and the zero-handle check make a second Dispose find a zero handle and return
    // without deleting again.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          WebRtcSwigPINVOKE.delete_RTCPeerConnectionFactoryRef(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Holder built with no factory argument; this wrapper owns it.
  /// </summary>
  public RTCPeerConnectionFactoryRef() : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_0(), true) {
  }

  /// <summary>
  /// Wraps an existing factory in a new owned holder; a null p reaches native code as a null
  /// pointer through getCPtr.
  /// </summary>
  public RTCPeerConnectionFactoryRef(RTCPeerConnectionFactory p) : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_1(RTCPeerConnectionFactory.getCPtr(p)), true) {
  }

  /// <summary>
  /// Copies another holder; the pending check surfaces any native error raised by the copy.
  /// </summary>
  public RTCPeerConnectionFactoryRef(RTCPeerConnectionFactoryRef r) : this(WebRtcSwigPINVOKE.new_RTCPeerConnectionFactoryRef__SWIG_2(RTCPeerConnectionFactoryRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public RTCPeerConnectionFactory get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_get(swigCPtr);
    // The factory wrapper is non-owning (false), so disposing it does not free the factory;
    // __deref__ and release wrap their results the same way.
    return (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
  }

  public RTCPeerConnectionFactory __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef___deref__(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
  }

  public RTCPeerConnectionFactory release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_release(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new RTCPeerConnectionFactory(cPtr, false);
  }

  /// <summary>
  /// The pointers are exchanged in native code through pp; swigCPtr on this wrapper does not
  /// change.
  /// </summary>
  public void swap(SWIGTYPE_p_p_RTCPeerConnectionFactory pp) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_RTCPeerConnectionFactory.getCPtr(pp));
  }

  public void swap(RTCPeerConnectionFactoryRef r) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_swap__SWIG_1(swigCPtr, RTCPeerConnectionFactoryRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Instance form of the static factory Create; the result is a separate holder that the caller
  /// owns.
  /// </summary>
  public RTCPeerConnectionFactoryRef Create() {
    return new RTCPeerConnectionFactoryRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Create(swigCPtr), true);
  }

  public string GetDebugDeviceInfo() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetDebugDeviceInfo(swigCPtr);
  }

  public void ForceDummyAudio(bool doDummyAudio) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_ForceDummyAudio(swigCPtr, doDummyAudio);
  }

  public bool IsInitialized() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_IsInitialized(swigCPtr);
  }

  public bool Initialize() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Initialize(swigCPtr);
  }

  public void SetGlobalSpeakerMute(bool value) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SetGlobalSpeakerMute(swigCPtr, value);
  }

  public bool GetGlobalSpeakerMute() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetGlobalSpeakerMute(swigCPtr);
  }

  public bool HasGlobalSpeakerMute() {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_HasGlobalSpeakerMute(swigCPtr);
  }

  public void AddVideoCaptureFactory(SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t factory) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_AddVideoCaptureFactory(swigCPtr, SWIGTYPE_p_std__shared_ptrT_IVideoFactory_t.getCPtr(factory));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public PollingPeerRef CreatePollingPeer(PeerConnectionInterface.RTCConfiguration configuration) {
    PollingPeerRef ret = new PollingPeerRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingPeer(swigCPtr, PeerConnectionInterface.RTCConfiguration.getCPtr(configuration)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_0(swigCPtr, MediaConstraints.getCPtr(constraints)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PollingMediaStreamRef CreatePollingMediaStream(MediaConstraints constraints, AudioOptions options) {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_1(swigCPtr, MediaConstraints.getCPtr(constraints), AudioOptions.getCPtr(options)), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void EnableDebugVideo(bool state) {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_EnableDebugVideo(swigCPtr, state);
  }

  public StringVector GetVideoDevices() {
    return new StringVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetVideoDevices(swigCPtr), true);
  }

  public VideoInput GetVideoInput() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetVideoInput(swigCPtr);
    // A zero pointer yields null; a non-zero one gives an owning VideoInput.
    return (cPtr == IntPtr.Zero) ? null : new VideoInput(cPtr, true);
  }

  public SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t GetThreads() {
    return new SWIGTYPE_p_rtc__scoped_refptrT_ThreadWrap_t(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetThreads(swigCPtr), true);
  }

  public SWIGTYPE_p_rtc__Thread GetSignalingThread() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetSignalingThread(swigCPtr);
    // Borrowed wrapper with flag false; a zero pointer gives null.
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_rtc__Thread(cPtr, false);
  }

  public SWIGTYPE_p_webrtc__AudioDeviceModule GetAudioDeviceModule() {
    IntPtr cPtr = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetAudioDeviceModule(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_webrtc__AudioDeviceModule(cPtr, false);
  }

  public MediaDeviceVector GetAudioInputDevices() {
    return new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetAudioInputDevices(swigCPtr), true);
  }

  public MediaDeviceVector GetAudioOutputDevices() {
    return new MediaDeviceVector(WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_GetAudioOutputDevices(swigCPtr), true);
  }

  public bool SelectAudioInputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SelectAudioInputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SelectAudioOutputDevice(string id) {
    bool ret = WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_SelectAudioOutputDevice(swigCPtr, id);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool InitAndroidContext(IntPtr context) {
    return WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_InitAndroidContext(swigCPtr, context);
  }

  public bool EXPERIMENT_MAINTAIN_RESOLUTION {
    set {
      WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_set(swigCPtr, value);
    } 
    get {
      return WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_get(swigCPtr);
    } 
  }

  /// <summary>
  /// AddRef and Release call native code directly and leave swigCMemOwn untouched, so Dispose
  /// behaves the same whether or not they were called.
  /// </summary>
  public void AddRef() {
    WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_AddRef(swigCPtr);
  }

  public RefCountReleaseStatus Release() {
    // The native integer is cast straight to the enum.
    return (RefCountReleaseStatus)WebRtcSwigPINVOKE.RTCPeerConnectionFactoryRef_Release(swigCPtr);
  }

}
}
