/*
 * Wraps native WebRTC peer, media stream and logging objects for managed callers, and nearly every
 * public method hands a HandleRef to its native object to a matching entry point of
 * WebRtcSwigPINVOKE. PollingPeer and PollingMediaStream derive from RefCountInterface. The ...Ref
 * classes keep their own native handle, and they offer get, release, swap, AddRef and Release next
 * to copies of the same calls. Queued data is exposed as pairs of Has... and Dequeue... calls.
 * Dispose deletes a native object only when the wrapper owns it, and the wrappers that get,
 * __deref__ and release return never own theirs.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed view of a native media stream. The constructor gives the base class an upcast pointer,
/// while swigCPtr keeps the pointer of this type, and every call below passes swigCPtr.
/// </summary>
public class PollingMediaStream : RefCountInterface
{
  /// <summary>
  /// HandleRef keeps this wrapper reachable until each native call returns. Dispose resets this
  /// field to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object. Wrappers made by
  /// PollingMediaStreamRef.get, __deref__ and release pass false.
  /// </summary>
  internal PollingMediaStream(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.PollingMediaStream_SWIGUpcast(cPtr), cMemoryOwn)
  {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code receives a null pointer and nothing
  /// throws here.
  /// </summary>
  internal static HandleRef getCPtr(PollingMediaStream obj)
  {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The lock serializes concurrent Dispose calls. The inherited ownership flag is cleared before
  /// the delete, so a second call finds nothing to delete. Base disposal runs last, inside the same
  /// lock.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    lock(this)
    {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn)
      {
        swigCMemOwn = false;
        WebRtcSwigPINVOKE.delete_PollingMediaStream(swigCPtr);
      }
      // The handle is reset even when the object was not owned, so later calls on this wrapper
      // pass a null pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The result is created with ownership set to true, so disposing it deletes the native value it
  /// wraps.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t GetInternal()
  {
    SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t(WebRtcSwigPINVOKE.PollingMediaStream_GetInternal(swigCPtr), true);
    return ret;
  }

  public bool HasVideoTrack() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStream_HasVideoTrack(swigCPtr);
    return ret;
  }

  public bool HasAudioTrack() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStream_HasAudioTrack(swigCPtr);
    return ret;
  }

  public bool IsMute() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStream_IsMute(swigCPtr);
    return ret;
  }

  public void SetMute(bool value) {
    WebRtcSwigPINVOKE.PollingMediaStream_SetMute(swigCPtr, value);
  }

  /// <summary>
  /// volume is passed unchanged, and no range is checked on this side.
  /// </summary>
  public void SetVolume(double volume) {
    WebRtcSwigPINVOKE.PollingMediaStream_SetVolume(swigCPtr, volume);
  }

  /// <summary>
  /// ImageFormat is cast to its int value, the same cast GetImageData uses, so both calls see the
  /// same format code.
  /// </summary>
  public uint CalculateByteSize(ImageFormat type) {
    uint ret = WebRtcSwigPINVOKE.PollingMediaStream_CalculateByteSize(swigCPtr, (int)type);
    return ret;
  }

  /// <summary>
  /// fixed pins ptrToBuffer only while the native call runs, and a null array yields a null
  /// pointer. bufferByteLength is passed as given and is not taken from ptrToBuffer.Length, so the
  /// caller must keep the two consistent. The uint result comes straight from native code.
  /// </summary>
  public uint GetImageData(ImageFormat type, byte[] ptrToBuffer, uint bufferByteLength) {
    unsafe {
      fixed (byte *ptrToBuffer_ = ptrToBuffer) {
        uint ret = WebRtcSwigPINVOKE.PollingMediaStream_GetImageData(swigCPtr, (int)type, (IntPtr)ptrToBuffer_, bufferByteLength);
        return ret;
      }
    }
  }

  public bool HasFrame() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStream_HasFrame(swigCPtr);
    return ret;
  }

  public void FreeCurrentImage() {
    WebRtcSwigPINVOKE.PollingMediaStream_FreeCurrentImage(swigCPtr);
  }

  public int GetWidth() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStream_GetWidth(swigCPtr);
    return ret;
  }

  public int GetHeight() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStream_GetHeight(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The rotation is returned as a plain int, with no conversion or range check.
  /// </summary>
  public int GetRotation() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStream_GetRotation(swigCPtr);
    return ret;
  }

  public bool SupportsI420Access() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStream_SupportsI420Access(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The size is reported separately from GetI420Ptr, which attaches no length to its pointer.
  /// </summary>
  public uint GetI420Size() {
    uint ret = WebRtcSwigPINVOKE.PollingMediaStream_GetI420Size(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The pointer is returned bare, with no wrapper, pin or ownership, so nothing in this class
  /// frees it or checks its size.
  /// </summary>
  public IntPtr GetI420Ptr() {
    IntPtr ret = WebRtcSwigPINVOKE.PollingMediaStream_GetI420Ptr(swigCPtr);
    return ret;
  }
}

/// <summary>
/// Holds a native reference to a media stream without going through RefCountInterface. It has its
/// own finalizer, so an owning instance that is never disposed still deletes its native object. Its
/// media methods repeat those of PollingMediaStream but pass this reference's handle.
/// </summary>
public class PollingMediaStreamRef : System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while Dispose must delete the native reference. It is cleared before the delete, so the
  /// delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal PollingMediaStreamRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingMediaStreamRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose() was not called, because Dispose() suppresses finalization.
  /// </summary>
  ~PollingMediaStreamRef() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// disposing is not consulted, so the explicit path and the finalizer path delete an owned handle
  /// in the same way.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        WebRtcSwigPINVOKE.delete_PollingMediaStreamRef(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Each public constructor creates a new native reference and owns it. This one is given no
  /// stream.
  /// </summary>
  public PollingMediaStreamRef() : this(WebRtcSwigPINVOKE.new_PollingMediaStreamRef__SWIG_0(), true) {
  }

  /// <summary>
  /// A null p reaches native code as a null pointer through getCPtr.
  /// </summary>
  public PollingMediaStreamRef(PollingMediaStream p) : this(WebRtcSwigPINVOKE.new_PollingMediaStreamRef__SWIG_1(PollingMediaStream.getCPtr(p)), true) {
  }

  /// <summary>
  /// Copies r into a new native reference. An error recorded by the native copy is rethrown as a
  /// managed exception once construction finishes.
  /// </summary>
  public PollingMediaStreamRef(PollingMediaStreamRef r) : this(WebRtcSwigPINVOKE.new_PollingMediaStreamRef__SWIG_2(PollingMediaStreamRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned pointer is wrapped without ownership, and a zero pointer gives null, so disposing
  /// the result never calls delete_PollingMediaStream.
  /// </summary>
  public PollingMediaStream get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingMediaStreamRef_get(swigCPtr);
    PollingMediaStream ret = (cPtr == IntPtr.Zero) ? null : new PollingMediaStream(cPtr, false);
    return ret;
  }

  public PollingMediaStream __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingMediaStreamRef___deref__(swigCPtr);
    PollingMediaStream ret = (cPtr == IntPtr.Zero) ? null : new PollingMediaStream(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Same wrapping as get: the returned PollingMediaStream does not own the pointer.
  /// </summary>
  public PollingMediaStream release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingMediaStreamRef_release(swigCPtr);
    PollingMediaStream ret = (cPtr == IntPtr.Zero) ? null : new PollingMediaStream(cPtr, false);
    return ret;
  }

  /// <summary>
  /// pp is passed as the raw handle of a pointer-to-pointer object, and a null pp becomes a null
  /// pointer.
  /// </summary>
  public void swap(SWIGTYPE_p_p_PollingMediaStream pp) {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_PollingMediaStream.getCPtr(pp));
  }

  /// <summary>
  /// Unlike the overload above, this one rethrows a pending native error after the swap.
  /// </summary>
  public void swap(PollingMediaStreamRef r) {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_swap__SWIG_1(swigCPtr, PollingMediaStreamRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned wrapper owns its native value, so disposing it deletes that value.
  /// </summary>
  public SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t GetInternal() {
    SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t ret = new SWIGTYPE_p_rtc__scoped_refptrT_webrtc__MediaStreamInterface_t(WebRtcSwigPINVOKE.PollingMediaStreamRef_GetInternal(swigCPtr), true);
    return ret;
  }

  public bool HasVideoTrack() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_HasVideoTrack(swigCPtr);
    return ret;
  }

  public bool HasAudioTrack() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_HasAudioTrack(swigCPtr);
    return ret;
  }

  public bool IsMute() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_IsMute(swigCPtr);
    return ret;
  }

  public void SetMute(bool value) {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_SetMute(swigCPtr, value);
  }

  public void SetVolume(double volume) {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_SetVolume(swigCPtr, volume);
  }

  public uint CalculateByteSize(ImageFormat type) {
    uint ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_CalculateByteSize(swigCPtr, (int)type);
    return ret;
  }

  /// <summary>
  /// Same pinning as PollingMediaStream.GetImageData: the array is fixed only during the call, and
  /// the length is taken as given.
  /// </summary>
  public uint GetImageData(ImageFormat type, byte[] ptrToBuffer, uint bufferByteLength) {
    unsafe {
      fixed (byte *ptrToBuffer_ = ptrToBuffer) {
        uint ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetImageData(swigCPtr, (int)type, (IntPtr)ptrToBuffer_, bufferByteLength);
        return ret;
      }
    }
  }

  public bool HasFrame() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_HasFrame(swigCPtr);
    return ret;
  }

  public void FreeCurrentImage() {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_FreeCurrentImage(swigCPtr);
  }

  public int GetWidth() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetWidth(swigCPtr);
    return ret;
  }

  public int GetHeight() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetHeight(swigCPtr);
    return ret;
  }

  public int GetRotation() {
    int ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetRotation(swigCPtr);
    return ret;
  }

  public bool SupportsI420Access() {
    bool ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_SupportsI420Access(swigCPtr);
    return ret;
  }

  public uint GetI420Size() {
    uint ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetI420Size(swigCPtr);
    return ret;
  }

  public IntPtr GetI420Ptr() {
    IntPtr ret = WebRtcSwigPINVOKE.PollingMediaStreamRef_GetI420Ptr(swigCPtr);
    return ret;
  }

  /// <summary>
  /// AddRef and Release act through this reference's handle. They are separate from Dispose, which
  /// calls delete_PollingMediaStreamRef instead.
  /// </summary>
  public void AddRef() {
    WebRtcSwigPINVOKE.PollingMediaStreamRef_AddRef(swigCPtr);
  }

  /// <summary>
  /// The native int is cast to RefCountReleaseStatus without validation, so an unlisted value
  /// passes through as an unnamed enum value.
  /// </summary>
  public RefCountReleaseStatus Release() {
    RefCountReleaseStatus ret = (RefCountReleaseStatus)WebRtcSwigPINVOKE.PollingMediaStreamRef_Release(swigCPtr);
    return ret;
  }

}

/// <summary>
/// Managed view of a native peer. Like PollingMediaStream, it passes an upcast pointer to
/// RefCountInterface and keeps its own pointer for calls. It exposes Has.../Dequeue... pairs for
/// signaling messages, signaling errors, data channel messages and stats.
/// </summary>
public class PollingPeer : RefCountInterface
{
  private HandleRef swigCPtr;

  internal PollingPeer(IntPtr cPtr, bool cMemoryOwn) : base(WebRtcSwigPINVOKE.PollingPeer_SWIGUpcast(cPtr), cMemoryOwn)
  {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingPeer obj)
  {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Same pattern as PollingMediaStream.Dispose. Ownership is cleared before delete_PollingPeer,
  /// then the handle is zeroed and the base is disposed, all inside the lock.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    lock(this)
    {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn)
      {
        swigCMemOwn = false;
        WebRtcSwigPINVOKE.delete_PollingPeer(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      base.Dispose(disposing);
    }
  }

  public void Update() {
    WebRtcSwigPINVOKE.PollingPeer_Update(swigCPtr);
  }

  public void Flush() {
    WebRtcSwigPINVOKE.PollingPeer_Flush(swigCPtr);
  }

  /// <summary>
  /// The native int is cast to ConnectionState unchecked. For example, 3 becomes Connected and 7
  /// becomes Destroyed.
  /// </summary>
  public PollingPeer.ConnectionState GetConnectionState() {
    PollingPeer.ConnectionState ret = (PollingPeer.ConnectionState)WebRtcSwigPINVOKE.PollingPeer_GetConnectionState(swigCPtr);
    return ret;
  }

  public bool HasSignalingMessage() {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_HasSignalingMessage(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns the marshaled string directly, with no pending-exception check.
  /// </summary>
  public string DequeueSignalingMessage() {
    string ret = WebRtcSwigPINVOKE.PollingPeer_DequeueSignalingMessage(swigCPtr);
    return ret;
  }

  /// <summary>
  /// An error that native code records while taking msg is rethrown here after the call.
  /// </summary>
  public void AddSignalingMessage(string msg) {
    WebRtcSwigPINVOKE.PollingPeer_AddSignalingMessage(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool HasSignalingError() {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_HasSignalingError(swigCPtr);
    return ret;
  }

  public string DequeueSignalingError() {
    string ret = WebRtcSwigPINVOKE.PollingPeer_DequeueSignalingError(swigCPtr);
    return ret;
  }

  public void CreateOffer() {
    WebRtcSwigPINVOKE.PollingPeer_CreateOffer(swigCPtr);
  }

  public void CreateAnswer() {
    WebRtcSwigPINVOKE.PollingPeer_CreateAnswer(swigCPtr);
  }

  public void Close() {
    WebRtcSwigPINVOKE.PollingPeer_Close(swigCPtr);
  }

  public void CloseInternal() {
    WebRtcSwigPINVOKE.PollingPeer_CloseInternal(swigCPtr);
  }

  public void Cleanup() {
    WebRtcSwigPINVOKE.PollingPeer_Cleanup(swigCPtr);
  }

  public int CountOpenedDataChannels() {
    int ret = WebRtcSwigPINVOKE.PollingPeer_CountOpenedDataChannels(swigCPtr);
    return ret;
  }

  public bool HasDataChannelMessage() {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_HasDataChannelMessage(swigCPtr);
    return ret;
  }

  /// <summary>
  /// index is passed by reference, so after the call it holds whatever value native code left in
  /// it. The payload goes into buffer, and a null buffer reaches native code as a null pointer. A
  /// pending native error is rethrown before the bool is returned.
  /// </summary>
  public bool DequeueDataChannelMessage(ref int index, DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_DequeueDataChannelMessage(swigCPtr, ref index, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// offset and length select the part of inputBuffer to pass and are not checked against its
  /// length here. The bool result comes from native code.
  /// </summary>
  public bool Send(int index, byte[] inputBuffer, uint offset, uint length) {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_Send(swigCPtr, index, inputBuffer, offset, length);
    return ret;
  }

  /// <summary>
  /// index is the same kind of channel index that Send takes, and the int comes back unchanged.
  /// </summary>
  public int GetBufferedAmount(int index) {
    int ret = WebRtcSwigPINVOKE.PollingPeer_GetBufferedAmount(swigCPtr, index);
    return ret;
  }

  /// <summary>
  /// config goes across as a handle, and a null config becomes a null pointer. The overload below
  /// takes a bool instead. Both rethrow pending native errors.
  /// </summary>
  public void CreateDataChannel(string label, SWIGTYPE_p_webrtc__DataChannelInit config) {
    WebRtcSwigPINVOKE.PollingPeer_CreateDataChannel__SWIG_0(swigCPtr, label, SWIGTYPE_p_webrtc__DataChannelInit.getCPtr(config));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateDataChannel(string label, bool reliable) {
    WebRtcSwigPINVOKE.PollingPeer_CreateDataChannel__SWIG_1(swigCPtr, label, reliable);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetDataChannelLabel(int index) {
    string ret = WebRtcSwigPINVOKE.PollingPeer_GetDataChannelLabel(swigCPtr, index);
    return ret;
  }

  /// <summary>
  /// Each call wraps the native result in a new owning PollingMediaStreamRef, so each returned
  /// object should be disposed to delete its native reference.
  /// </summary>
  public PollingMediaStreamRef GetRemoteStream() {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.PollingPeer_GetRemoteStream(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The handle of the reference object is passed, not the stream itself. A null stream becomes a
  /// null pointer.
  /// </summary>
  public void AddLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeer_AddLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeer_RemoveLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three flags are passed through unchanged to the native call.
  /// </summary>
  public void RequestStats(bool peer, bool localMedia, bool remoteMedia) {
    WebRtcSwigPINVOKE.PollingPeer_RequestStats(swigCPtr, peer, localMedia, remoteMedia);
  }

  public bool HasStats() {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_HasStats(swigCPtr);
    return ret;
  }

  /// <summary>
  /// output is the handle of a native std::string, not a managed string. A pending native error is
  /// rethrown before the bool is returned.
  /// </summary>
  public bool DequeueStats(SWIGTYPE_p_std__string output) {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_DequeueStats(swigCPtr, SWIGTYPE_p_std__string.getCPtr(output));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it works on sdp alone and no peer pointer is passed. bitrate is passed unchanged.
  /// </summary>
  public static bool MungeBitrate(SWIGTYPE_p_std__string sdp, int bitrate) {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_MungeBitrate(SWIGTYPE_p_std__string.getCPtr(sdp), bitrate);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool MungeProfileLevel(SWIGTYPE_p_std__string sdp, string profile_level) {
    bool ret = WebRtcSwigPINVOKE.PollingPeer_MungeProfileLevel(SWIGTYPE_p_std__string.getCPtr(sdp), profile_level);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Members are numbered 0 to 7 in declaration order, and GetConnectionState reads the native int
  /// by this order.
  /// </summary>
  public enum ConnectionState {
    Invalid,
    Initialized,
    Connecting,
    Connected,
    Disconnecting,
    Disconnected,
    Destroying,
    Destroyed
  }

}

/// <summary>
/// Owns a native peer reference. It has the same dispose, finalizer, get/release/swap and
/// AddRef/Release structure as PollingMediaStreamRef, and it forwards the peer methods of
/// PollingPeer through this reference's own handle.
/// </summary>
public class PollingPeerRef : System.IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PollingPeerRef(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PollingPeerRef obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PollingPeerRef() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Deletes the native reference only while owned, and clears the flag first so repeated calls do
  /// nothing. The disposing argument is ignored.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        WebRtcSwigPINVOKE.delete_PollingPeerRef(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  public PollingPeerRef() : this(WebRtcSwigPINVOKE.new_PollingPeerRef__SWIG_0(), true) {
  }

  /// <summary>
  /// A null p reaches native code as a null pointer, and the new reference is owned.
  /// </summary>
  public PollingPeerRef(PollingPeer p) : this(WebRtcSwigPINVOKE.new_PollingPeerRef__SWIG_1(PollingPeer.getCPtr(p)), true) {
  }

  public PollingPeerRef(PollingPeerRef r) : this(WebRtcSwigPINVOKE.new_PollingPeerRef__SWIG_2(PollingPeerRef.getCPtr(r)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning PollingPeer, or null for a zero pointer, so disposing it never calls
  /// delete_PollingPeer.
  /// </summary>
  public PollingPeer get() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingPeerRef_get(swigCPtr);
    PollingPeer ret = (cPtr == IntPtr.Zero) ? null : new PollingPeer(cPtr, false);
    return ret;
  }

  public PollingPeer __deref__() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingPeerRef___deref__(swigCPtr);
    PollingPeer ret = (cPtr == IntPtr.Zero) ? null : new PollingPeer(cPtr, false);
    return ret;
  }

  public PollingPeer release() {
    IntPtr cPtr = WebRtcSwigPINVOKE.PollingPeerRef_release(swigCPtr);
    PollingPeer ret = (cPtr == IntPtr.Zero) ? null : new PollingPeer(cPtr, false);
    return ret;
  }

  public void swap(SWIGTYPE_p_p_PollingPeer pp) {
    WebRtcSwigPINVOKE.PollingPeerRef_swap__SWIG_0(swigCPtr, SWIGTYPE_p_p_PollingPeer.getCPtr(pp));
  }

  public void swap(PollingPeerRef r) {
    WebRtcSwigPINVOKE.PollingPeerRef_swap__SWIG_1(swigCPtr, PollingPeerRef.getCPtr(r));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Update() {
    WebRtcSwigPINVOKE.PollingPeerRef_Update(swigCPtr);
  }

  public void Flush() {
    WebRtcSwigPINVOKE.PollingPeerRef_Flush(swigCPtr);
  }

  public PollingPeer.ConnectionState GetConnectionState() {
    PollingPeer.ConnectionState ret = (PollingPeer.ConnectionState)WebRtcSwigPINVOKE.PollingPeerRef_GetConnectionState(swigCPtr);
    return ret;
  }

  public bool HasSignalingMessage() {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_HasSignalingMessage(swigCPtr);
    return ret;
  }

  public string DequeueSignalingMessage() {
    string ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueSignalingMessage(swigCPtr);
    return ret;
  }

  public void AddSignalingMessage(string msg) {
    WebRtcSwigPINVOKE.PollingPeerRef_AddSignalingMessage(swigCPtr, msg);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool HasSignalingError() {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_HasSignalingError(swigCPtr);
    return ret;
  }

  public string DequeueSignalingError() {
    string ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueSignalingError(swigCPtr);
    return ret;
  }

  public void CreateOffer() {
    WebRtcSwigPINVOKE.PollingPeerRef_CreateOffer(swigCPtr);
  }

  public void CreateAnswer() {
    WebRtcSwigPINVOKE.PollingPeerRef_CreateAnswer(swigCPtr);
  }

  public void Close() {
    WebRtcSwigPINVOKE.PollingPeerRef_Close(swigCPtr);
  }

  public void CloseInternal() {
    WebRtcSwigPINVOKE.PollingPeerRef_CloseInternal(swigCPtr);
  }

  public void Cleanup() {
    WebRtcSwigPINVOKE.PollingPeerRef_Cleanup(swigCPtr);
  }

  public int CountOpenedDataChannels() {
    int ret = WebRtcSwigPINVOKE.PollingPeerRef_CountOpenedDataChannels(swigCPtr);
    return ret;
  }

  public bool HasDataChannelMessage() {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_HasDataChannelMessage(swigCPtr);
    return ret;
  }

  public bool DequeueDataChannelMessage(ref int index, DataBuffer buffer) {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueDataChannelMessage(swigCPtr, ref index, DataBuffer.getCPtr(buffer));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Send(int index, byte[] inputBuffer, uint offset, uint length) {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_Send(swigCPtr, index, inputBuffer, offset, length);
    return ret;
  }

  public int GetBufferedAmount(int index) {
    int ret = WebRtcSwigPINVOKE.PollingPeerRef_GetBufferedAmount(swigCPtr, index);
    return ret;
  }

  public void CreateDataChannel(string label, SWIGTYPE_p_webrtc__DataChannelInit config) {
    WebRtcSwigPINVOKE.PollingPeerRef_CreateDataChannel__SWIG_0(swigCPtr, label, SWIGTYPE_p_webrtc__DataChannelInit.getCPtr(config));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateDataChannel(string label, bool reliable) {
    WebRtcSwigPINVOKE.PollingPeerRef_CreateDataChannel__SWIG_1(swigCPtr, label, reliable);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetDataChannelLabel(int index) {
    string ret = WebRtcSwigPINVOKE.PollingPeerRef_GetDataChannelLabel(swigCPtr, index);
    return ret;
  }

  /// <summary>
  /// The result is a new owning PollingMediaStreamRef on every call.
  /// </summary>
  public PollingMediaStreamRef GetRemoteStream() {
    PollingMediaStreamRef ret = new PollingMediaStreamRef(WebRtcSwigPINVOKE.PollingPeerRef_GetRemoteStream(swigCPtr), true);
    return ret;
  }

  public void AddLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeerRef_AddLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveLocalStream(PollingMediaStreamRef stream) {
    WebRtcSwigPINVOKE.PollingPeerRef_RemoveLocalStream(swigCPtr, PollingMediaStreamRef.getCPtr(stream));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RequestStats(bool peer, bool localMedia, bool remoteMedia) {
    WebRtcSwigPINVOKE.PollingPeerRef_RequestStats(swigCPtr, peer, localMedia, remoteMedia);
  }

  public bool HasStats() {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_HasStats(swigCPtr);
    return ret;
  }

  public bool DequeueStats(SWIGTYPE_p_std__string output) {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_DequeueStats(swigCPtr, SWIGTYPE_p_std__string.getCPtr(output));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike PollingPeer.MungeBitrate, this is an instance method, and it also passes this
  /// reference's handle.
  /// </summary>
  public bool MungeBitrate(SWIGTYPE_p_std__string sdp, int bitrate) {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_MungeBitrate(swigCPtr, SWIGTYPE_p_std__string.getCPtr(sdp), bitrate);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance form of PollingPeer.MungeProfileLevel. profile_level is marshaled as a string, and
  /// pending native errors are rethrown.
  /// </summary>
  public bool MungeProfileLevel(SWIGTYPE_p_std__string sdp, string profile_level) {
    bool ret = WebRtcSwigPINVOKE.PollingPeerRef_MungeProfileLevel(swigCPtr, SWIGTYPE_p_std__string.getCPtr(sdp), profile_level);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void AddRef() {
    WebRtcSwigPINVOKE.PollingPeerRef_AddRef(swigCPtr);
  }

  /// <summary>
  /// The int is cast to RefCountReleaseStatus with no check.
  /// </summary>
  public RefCountReleaseStatus Release() {
    RefCountReleaseStatus ret = (RefCountReleaseStatus)WebRtcSwigPINVOKE.PollingPeerRef_Release(swigCPtr);
    return ret;
  }

}

/// <summary>
/// The static calls L, LW and LE pass a message string to native code and rethrow any pending
/// native error. An RTCLog instance does nothing but own a native object, which Dispose deletes.
/// </summary>
public class RTCLog : System.IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RTCLog(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RTCLog obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RTCLog() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        WebRtcSwigPINVOKE.delete_RTCLog(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// The same call shape as LW and LE, with a different native entry point.
  /// </summary>
  public static void L(string message) {
    WebRtcSwigPINVOKE.RTCLog_L(message);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LW(string message) {
    WebRtcSwigPINVOKE.RTCLog_LW(message);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LE(string message) {
    WebRtcSwigPINVOKE.RTCLog_LE(message);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates a new native object and owns it. The static log methods do not need an instance.
  /// </summary>
  public RTCLog() : this(WebRtcSwigPINVOKE.new_RTCLog(), true) {
  }

}

}
