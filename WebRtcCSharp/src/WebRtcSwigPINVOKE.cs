/*
 * Declares the native functions of the WebRtcCSharp library as static extern methods and installs
 * the bridge that turns native errors into managed exceptions. Wrapper classes pass their
 * HandleRef as the first argument, get native objects back as IntPtr and wrap them themselves, and
 * free owned ones through the matching delete_ function. Native code reports a failure by calling
 * one of three registered callbacks, which park an exception for the current thread; a wrapper
 * then checks SWIGPendingException.Pending after the call and throws what Retrieve returns, as the
 * StringVector and MediaDeviceVector indexers do.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The entry points of the native WebRtcCSharp library. Strings it returns are malloc'd copies that
/// the marshaller frees, so neither side keeps or frees them twice.
/// </summary>
class WebRtcSwigPINVOKE {

  /// <summary>
  /// Registers, once, the callbacks through which native code raises a managed exception. The
  /// exception waits in SWIGPendingException until the wrapper call returns and rethrows it.
  /// </summary>
  protected class SWIGExceptionHelper {
    /// <summary>
    /// The two callback shapes native code uses: a message alone for general failures, or a message
    /// and a parameter name for argument errors.
    /// </summary>
    public delegate void ExceptionDelegate(string message);
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// Held in static fields so the delegates stay reachable for the life of the type; native code
    /// keeps only function pointers to them, and a collected delegate would leave those pointers
    /// dangling.
    /// </summary>
    static ExceptionDelegate applicationDelegate = new ExceptionDelegate(SetPendingApplicationException);
    static ExceptionArgumentDelegate argumentNullDelegate = new ExceptionArgumentDelegate(SetPendingArgumentNullException);
    static ExceptionArgumentDelegate argumentOutOfRangeDelegate = new ExceptionArgumentDelegate(SetPendingArgumentOutOfRangeException);

    /// <summary>
    /// Hands the three callbacks to the native library, which keeps them for later failures; it is
    /// called only from the static constructor below.
    /// </summary>
    [DllImport("WebRtcCSharp")]
    public static extern void SWIGRegisterExceptionCallbacks_WebRtcSwig(ExceptionDelegate applicationDelegate, ExceptionArgumentDelegate argumentNullDelegate, ExceptionArgumentDelegate argumentOutOfRangeDelegate);

    /// <summary>
    /// MonoPInvokeCallback marks a method native code may call back into, which ahead-of-time
    /// compiled builds need; such targets must be static, as all three are.
    /// </summary>
    [MonoPInvokeCallback(typeof(ExceptionDelegate))]
    static void SetPendingApplicationException(string message) {
      // Retrieve first takes any exception already pending on this thread and clears its slot, so
      // the new ApplicationException wraps it as its inner exception instead of tripping the check
      // in Set; with nothing pending the inner exception is null.
      SWIGPendingException.Set(new ApplicationException(message, SWIGPendingException.Retrieve()));
    }

    [MonoPInvokeCallback(typeof(ExceptionArgumentDelegate))]
    static void SetPendingArgumentNullException(string message, string paramName) {
      // ArgumentNullException takes the parameter name first, hence the reversed order relative to
      // the callback's arguments.
      SWIGPendingException.Set(new ArgumentNullException(paramName, message));
    }

    [MonoPInvokeCallback(typeof(ExceptionArgumentDelegate))]
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      // Same reversed order as above. Unlike the application case, nothing pending is retrieved
      // first, so if this thread still holds an exception, Set throws from inside the callback.
      SWIGPendingException.Set(new ArgumentOutOfRangeException(paramName, message));
    }

    /// <summary>
    /// Runs once per application domain, the first time the helper type is used, so the callbacks
    /// are registered a single time however many wrappers exist.
    /// </summary>
    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_WebRtcSwig(applicationDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// The instance itself is never used; creating it is what runs SWIGExceptionHelper's static
  /// constructor and so the registration.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  // An explicit static constructor makes the registration above run before the first entry point.
  static WebRtcSwigPINVOKE() {
  }

  /// <summary>
  /// One pending exception per thread, set by the callbacks above and taken by Retrieve.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so an exception raised during one thread's
    /// native call is retrieved only by that same thread. The initializer applies only on the
    /// thread that initializes the class; other threads start from the default, which is also null.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException = null;
    /// <summary>
    /// Shared by all threads and changed only under a lock; it counts exceptions pending on any
    /// thread, so when it is zero Pending and Retrieve skip the thread-static read.
    /// </summary>
    private static int numExceptionsPending = 0;

    /// <summary>
    /// True only when the shared count is above zero and this thread's slot holds an exception.
    /// Worked case: if native code reports a bad StringVector index through the out-of-range
    /// callback, Set raises the count from 0 to 1, the indexer sees Pending, and Retrieve hands
    /// back the exception and lowers the count to 0 before it is thrown.
    /// </summary>
    public static bool Pending {
      get {
        return numExceptionsPending > 0 && pendingException != null;
      }
    }

    /// <summary>
    /// Refuses to overwrite when this thread already holds an exception, since that one was never
    /// retrieved; the new exception becomes the inner one of the fatal error and the old one stays
    /// pending.
    /// </summary>
    public static void Set(Exception e) {
      if (pendingException != null)
        throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      // The counter is shared across threads, so increments and decrements take the same lock on
      // the class's Type object.
      lock(typeof(WebRtcSwigPINVOKE)) {
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Returns null when this thread has nothing pending; otherwise it hands over the exception,
    /// clears the slot and lowers the shared count, so each exception is returned once.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0 && pendingException != null) {
        e = pendingException;
        pendingException = null;
        lock(typeof(WebRtcSwigPINVOKE)) {
          numExceptionsPending--;
        }
      }
      return e;
    }
  }

  /// <summary>
  /// AudioOptions accessors follow Type_field_get and Type_field_set naming with the object's
  /// handle as jarg1; a C# bool is marshalled by default as a 4-byte integer on both sides of the
  /// call.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool AudioOptions_auto_gain_control_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void AudioOptions_auto_gain_control_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool AudioOptions_auto_gain_control_set_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void AudioOptions_auto_gain_control_set_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool AudioOptions_echo_cancellation_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void AudioOptions_echo_cancellation_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool AudioOptions_echo_cancellation_set_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void AudioOptions_echo_cancellation_set_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool AudioOptions_noise_suppression_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void AudioOptions_noise_suppression_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool AudioOptions_noise_suppression_set_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void AudioOptions_noise_suppression_set_set(HandleRef jarg1, bool jarg2);
  /// <summary>
  /// CopyOnWriteBuffer sizes and capacities are uint; AppendData and SetData take a second buffer's
  /// handle, and Slice returns a raw IntPtr that the calling wrapper must wrap with whatever
  /// ownership it chooses.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void CopyOnWriteBuffer_AppendData(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern uint CopyOnWriteBuffer_capacity(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void CopyOnWriteBuffer_Clear(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void CopyOnWriteBuffer_EnsureCapacity(HandleRef jarg1, uint jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void CopyOnWriteBuffer_SetData(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void CopyOnWriteBuffer_SetSize(HandleRef jarg1, uint jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern uint CopyOnWriteBuffer_size(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr CopyOnWriteBuffer_Slice(HandleRef jarg1, uint jarg2, uint jarg3);
  /// <summary>
  /// DataBuffer accessors: data_get returns the embedded buffer as a raw pointer, data_set takes a
  /// buffer handle, and DataBuffer_size gives the byte count that Program.cs uses to size its copy
  /// of a received message.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool DataBuffer_binary_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void DataBuffer_binary_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr DataBuffer_data_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void DataBuffer_data_set(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern uint DataBuffer_size(HandleRef jarg1);
  /// <summary>
  /// Each delete_ function frees the native object behind the handle. The owning wrappers shown,
  /// such as StringVector and VideoInput, call theirs from Dispose only while swigCMemOwn is set
  /// and clear the flag first, so each owned object is deleted at most once.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void delete_AudioOptions(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_CopyOnWriteBuffer(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_DataBuffer(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_GlobalStats(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_IceServers(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_IosHelper(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_MediaConstraints(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_MediaDeviceVector(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_PeerConnectionInterface_IceServer(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_PeerConnectionInterface_RTCConfiguration(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_PollingMediaStream(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_PollingMediaStreamRef(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_PollingPeer(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_PollingPeerRef(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_RTCLog(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_RTCPeerConnectionFactory(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_RTCPeerConnectionFactoryRef(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_StringVector(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_VideoInput(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void delete_WebRtcWrap(HandleRef jarg1);
  /// <summary>
  /// GlobalStats functions take no handle and are called without any object; Dequeue returns its
  /// result as a string, SetActive a bool and SetRefreshTime an int.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern string GlobalStats_Dequeue();
  [DllImport("WebRtcCSharp")]
  public static extern bool GlobalStats_HasStats();
  [DllImport("WebRtcCSharp")]
  public static extern bool GlobalStats_IsActive();
  [DllImport("WebRtcCSharp")]
  public static extern void GlobalStats_SetActive(bool jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void GlobalStats_SetRefreshTime(int jarg1);
  /// <summary>
  /// IceServers list entry points take the list handle first; positions and counts are int, while
  /// size, capacity and reserve use uint. getitem, getitemcopy, GetRange and Repeat all return raw
  /// pointers that the caller must wrap with the right ownership.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_Add(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_AddRange(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern uint IceServers_capacity(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_Clear(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr IceServers_getitem(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr IceServers_getitemcopy(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr IceServers_GetRange(HandleRef jarg1, int jarg2, int jarg3);
  /// <summary>
  /// Insert, InsertRange, setitem and SetRange take an int position plus the handle of the element
  /// or list to store; RemoveRange and the second Reverse take two int arguments.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_RemoveAt(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr IceServers_Repeat(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_reserve(HandleRef jarg1, uint jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_Reverse__SWIG_0(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void IceServers_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern uint IceServers_size(HandleRef jarg1);
  /// <summary>
  /// IosHelper functions take no handle and are called on no object, even though new_IosHelper and
  /// delete_IosHelper exist for a wrapper instance.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool IosHelper_GetLoudspeakerStatus();
  [DllImport("WebRtcCSharp")]
  public static extern void IosHelper_InitAudioLayer();
  [DllImport("WebRtcCSharp")]
  public static extern bool IosHelper_IsAvailable();
  [DllImport("WebRtcCSharp")]
  public static extern void IosHelper_PreferH264(bool jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void IosHelper_SetLoudspeakerStatus(bool jarg1);
  /// <summary>
  /// MediaConstraints accessors: audio and video are bools, the ideal, minimum and maximum widths,
  /// heights and frame rates are ints, and videoDeviceName crosses as a string in both directions.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool MediaConstraints_audio_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_audio_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_idealFrameRate_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_idealFrameRate_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_idealHeight_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_idealHeight_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_idealWidth_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_idealWidth_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_maxFrameRate_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_maxFrameRate_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_maxHeight_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_maxHeight_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_maxWidth_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_maxWidth_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_minFrameRate_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_minFrameRate_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_minHeight_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_minHeight_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int MediaConstraints_minWidth_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_minWidth_set(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool MediaConstraints_video_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_video_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern string MediaConstraints_videoDeviceName_get(HandleRef jarg1);
  /// <summary>
  /// A string argument is converted by the marshaller into a temporary native copy that lives only
  /// for the duration of the call.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void MediaConstraints_videoDeviceName_set(HandleRef jarg1, string jarg2);
  /// <summary>
  /// MediaDevice's id and name properties call these on every read; nothing is cached on the
  /// managed side.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern string MediaDevice_id_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern string MediaDevice_name_get(HandleRef jarg1);
  /// <summary>
  /// Used by MediaDeviceVector: getitem returns a raw pointer that the indexer wraps without
  /// ownership, and size returns a uint that Count casts to int.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr MediaDeviceVector_getitem(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern uint MediaDeviceVector_size(HandleRef jarg1);
  /// <summary>
  /// Constructor entry points return the native object as a raw pointer; the public constructors
  /// shown, IceServer() and RTCConfiguration(), wrap it with cMemoryOwn true, so their Dispose
  /// later calls the matching delete_.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_AudioOptions();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_CopyOnWriteBuffer__SWIG_0();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_CopyOnWriteBuffer__SWIG_1(HandleRef jarg1);
  /// <summary>
  /// Overloads of one native constructor are exported under distinct names ending in __SWIG_ and a
  /// number, since C-style exports cannot share a name.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_CopyOnWriteBuffer__SWIG_3(string jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_CopyOnWriteBuffer__SWIG_4(uint jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_CopyOnWriteBuffer__SWIG_5(uint jarg1, uint jarg2);
  /// <summary>
  /// DataBuffer has two native constructors: one from a buffer handle plus a bool, one from a
  /// string.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_DataBuffer__SWIG_0(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_DataBuffer__SWIG_1(string jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_GlobalStats();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_IceServers__SWIG_0();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_IceServers__SWIG_1(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_IceServers__SWIG_2(int jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_IosHelper();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_MediaConstraints();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PeerConnectionInterface_IceServer();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PeerConnectionInterface_RTCConfiguration();
  /// <summary>
  /// Each Ref type has three native constructors, one without arguments and two taking a handle.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PollingMediaStreamRef__SWIG_0();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PollingMediaStreamRef__SWIG_1(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PollingMediaStreamRef__SWIG_2(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PollingPeerRef__SWIG_0();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PollingPeerRef__SWIG_1(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_PollingPeerRef__SWIG_2(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_RTCLog();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_RTCPeerConnectionFactoryRef__SWIG_0();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_RTCPeerConnectionFactoryRef__SWIG_1(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr new_RTCPeerConnectionFactoryRef__SWIG_2(HandleRef jarg1);
  /// <summary>
  /// PollingMediaStream frame access: the image format goes in as an int, so an enum value such as
  /// ImageFormat.kABGR must be cast when these are called directly. GetImageData takes the format,
  /// a raw pointer and a uint length and returns a uint, and GetI420Ptr returns a raw pointer into
  /// native memory.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern uint PollingMediaStream_CalculateByteSize(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStream_FreeCurrentImage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingMediaStream_GetHeight(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStream_GetI420Ptr(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern uint PollingMediaStream_GetI420Size(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern uint PollingMediaStream_GetImageData(HandleRef jarg1, int jarg2, IntPtr jarg3, uint jarg4);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStream_GetInternal(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingMediaStream_GetRotation(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingMediaStream_GetWidth(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStream_HasAudioTrack(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStream_HasFrame(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStream_HasVideoTrack(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStream_IsMute(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStream_SetMute(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStream_SetVolume(HandleRef jarg1, double jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStream_SupportsI420Access(HandleRef jarg1);
  /// <summary>
  /// SWIGUpcast takes and returns a raw IntPtr rather than a HandleRef.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStream_SWIGUpcast(IntPtr jarg1);
  /// <summary>
  /// PollingMediaStreamRef repeats the stream's functions under its own prefix, each taking the
  /// Ref's handle; __deref__, get and release return raw pointers.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStreamRef___deref__(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStreamRef_AddRef(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern uint PollingMediaStreamRef_CalculateByteSize(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStreamRef_FreeCurrentImage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStreamRef_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingMediaStreamRef_GetHeight(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStreamRef_GetI420Ptr(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern uint PollingMediaStreamRef_GetI420Size(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern uint PollingMediaStreamRef_GetImageData(HandleRef jarg1, int jarg2, IntPtr jarg3, uint jarg4);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStreamRef_GetInternal(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingMediaStreamRef_GetRotation(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingMediaStreamRef_GetWidth(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStreamRef_HasAudioTrack(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStreamRef_HasFrame(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStreamRef_HasVideoTrack(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStreamRef_IsMute(HandleRef jarg1);
  /// <summary>
  /// Release and release are two different entry points, since DllImport names are matched by case:
  /// Release returns an int, release an IntPtr.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern int PollingMediaStreamRef_Release(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingMediaStreamRef_release(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStreamRef_SetMute(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStreamRef_SetVolume(HandleRef jarg1, double jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingMediaStreamRef_SupportsI420Access(HandleRef jarg1);
  /// <summary>
  /// Two swap overloads, each taking two handles.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStreamRef_swap__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingMediaStreamRef_swap__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  /// <summary>
  /// PollingPeer entry points take the peer handle first. A signaling message from
  /// DequeueSignalingMessage on one peer is what AddSignalingMessage takes on the other, as
  /// Program.cs shows; both cross as marshalled strings.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_AddLocalStream(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_AddSignalingMessage(HandleRef jarg1, string jarg2);
  /// <summary>
  /// Cleanup, Close and CloseInternal are separate entry points; the shown callers use Close.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_Cleanup(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_Close(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_CloseInternal(HandleRef jarg1);
  /// <summary>
  /// Channel indexes in GetDataChannelLabel, GetBufferedAmount and Send are ints.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern int PollingPeer_CountOpenedDataChannels(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_CreateAnswer(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_CreateDataChannel__SWIG_0(HandleRef jarg1, string jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_CreateDataChannel__SWIG_1(HandleRef jarg1, string jarg2, bool jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_CreateOffer(HandleRef jarg1);
  /// <summary>
  /// ref int lets native code write the index of the channel a message came on into the caller's
  /// variable; the message goes into the DataBuffer whose handle is jarg3, and Program.cs reads the
  /// buffer only when the bool result is true.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_DequeueDataChannelMessage(HandleRef jarg1, ref int jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern string PollingPeer_DequeueSignalingError(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern string PollingPeer_DequeueSignalingMessage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_DequeueStats(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_Flush(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingPeer_GetBufferedAmount(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingPeer_GetConnectionState(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern string PollingPeer_GetDataChannelLabel(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingPeer_GetRemoteStream(HandleRef jarg1);
  /// <summary>
  /// Has and Dequeue pairs exist for data channel messages, signaling errors, signaling messages
  /// and stats.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_HasDataChannelMessage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_HasSignalingError(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_HasSignalingMessage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_HasStats(HandleRef jarg1);
  /// <summary>
  /// MungeBitrate takes an int and MungeProfileLevel a string; both return a bool.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_MungeBitrate(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_MungeProfileLevel(HandleRef jarg1, string jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_RemoveLocalStream(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_RequestStats(HandleRef jarg1, bool jarg2, bool jarg3, bool jarg4);
  /// <summary>
  /// The byte array is passed as a pointer to its data for the duration of the call, after the int
  /// channel index and before two uint values, which Program.cs fills with 0 and the array length.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeer_Send(HandleRef jarg1, int jarg2, byte[] jarg3, uint jarg4, uint jarg5);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingPeer_SWIGUpcast(IntPtr jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeer_Update(HandleRef jarg1);
  /// <summary>
  /// PollingPeerRef repeats PollingPeer's functions for the reference wrapper and adds AddRef,
  /// Release, release, get and swap.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingPeerRef___deref__(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_AddLocalStream(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_AddRef(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_AddSignalingMessage(HandleRef jarg1, string jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_Cleanup(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_Close(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_CloseInternal(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingPeerRef_CountOpenedDataChannels(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_CreateAnswer(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_CreateDataChannel__SWIG_0(HandleRef jarg1, string jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_CreateDataChannel__SWIG_1(HandleRef jarg1, string jarg2, bool jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_CreateOffer(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_DequeueDataChannelMessage(HandleRef jarg1, ref int jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern string PollingPeerRef_DequeueSignalingError(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern string PollingPeerRef_DequeueSignalingMessage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_DequeueStats(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_Flush(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingPeerRef_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingPeerRef_GetBufferedAmount(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingPeerRef_GetConnectionState(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern string PollingPeerRef_GetDataChannelLabel(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingPeerRef_GetRemoteStream(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_HasDataChannelMessage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_HasSignalingError(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_HasSignalingMessage(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_HasStats(HandleRef jarg1);
  /// <summary>
  /// These two take a second handle before the value, unlike the PollingPeer versions, so the
  /// signatures are not interchangeable.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_MungeBitrate(HandleRef jarg1, HandleRef jarg2, int jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_MungeProfileLevel(HandleRef jarg1, HandleRef jarg2, string jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern int PollingPeerRef_Release(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr PollingPeerRef_release(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_RemoveLocalStream(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_RequestStats(HandleRef jarg1, bool jarg2, bool jarg3, bool jarg4);
  [DllImport("WebRtcCSharp")]
  public static extern bool PollingPeerRef_Send(HandleRef jarg1, int jarg2, byte[] jarg3, uint jarg4, uint jarg5);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_swap__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_swap__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void PollingPeerRef_Update(HandleRef jarg1);
  /// <summary>
  /// AddRef and Release on the base reference-counted interface; Release returns an int.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void RefCountInterface_AddRef(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int RefCountInterface_Release(HandleRef jarg1);
  /// <summary>
  /// RTCLog_L, LE and LW take only the text and no object handle.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void RTCLog_L(string jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCLog_LE(string jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCLog_LW(string jarg1);
  /// <summary>
  /// Factory entry points take the factory handle first, except Create, ForceDummyAudio,
  /// GetDebugDeviceInfo and InitAndroidContext. The shown callers call Create and then Initialize
  /// before making peers or streams.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactory_AddVideoCaptureFactory(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_Create();
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_CreatePollingPeer(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactory_EnableDebugVideo(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactory_ForceDummyAudio(bool jarg1);
  /// <summary>
  /// These return raw pointers; MediaDeviceVector, StringVector, VideoInput and
  /// SWIGTYPE_p_webrtc__AudioDeviceModule are the wrapper types shown that can hold such pointers.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_GetAudioDeviceModule(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_GetAudioInputDevices(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_GetAudioOutputDevices(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern string RTCPeerConnectionFactory_GetDebugDeviceInfo();
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_GetGlobalSpeakerMute(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_GetSignalingThread(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_GetThreads(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_GetVideoDevices(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_GetVideoInput(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_HasGlobalSpeakerMute(HandleRef jarg1);
  /// <summary>
  /// Takes a raw IntPtr, not a handle.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_InitAndroidContext(IntPtr jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_Initialize(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_IsInitialized(HandleRef jarg1);
  /// <summary>
  /// Device selection takes the id string that MediaDevice.id reads and returns a bool.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_SelectAudioInputDevice(HandleRef jarg1, string jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactory_SelectAudioOutputDevice(HandleRef jarg1, string jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactory_SetGlobalSpeakerMute(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactory_SWIGUpcast(IntPtr jarg1);
  /// <summary>
  /// RTCPeerConnectionFactoryRef repeats the factory's functions for the reference wrapper; here
  /// Create, ForceDummyAudio, GetDebugDeviceInfo and InitAndroidContext take the Ref's handle too.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef___deref__(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_AddRef(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_AddVideoCaptureFactory(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_Create(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_CreatePollingMediaStream__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_CreatePollingPeer(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_EnableDebugVideo(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_EXPERIMENT_MAINTAIN_RESOLUTION_set(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_ForceDummyAudio(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_get(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_GetAudioDeviceModule(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_GetAudioInputDevices(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_GetAudioOutputDevices(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern string RTCPeerConnectionFactoryRef_GetDebugDeviceInfo(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_GetGlobalSpeakerMute(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_GetSignalingThread(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_GetThreads(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_GetVideoDevices(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_GetVideoInput(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_HasGlobalSpeakerMute(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_InitAndroidContext(HandleRef jarg1, IntPtr jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_Initialize(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_IsInitialized(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern int RTCPeerConnectionFactoryRef_Release(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern IntPtr RTCPeerConnectionFactoryRef_release(HandleRef jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_SelectAudioInputDevice(HandleRef jarg1, string jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern bool RTCPeerConnectionFactoryRef_SelectAudioOutputDevice(HandleRef jarg1, string jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_SetGlobalSpeakerMute(HandleRef jarg1, bool jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_swap__SWIG_0(HandleRef jarg1, HandleRef jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void RTCPeerConnectionFactoryRef_swap__SWIG_1(HandleRef jarg1, HandleRef jarg2);
  /// <summary>
  /// getitem returns the item as a marshalled string; an index outside the list leaves an exception
  /// pending, which the StringVector indexer checks right after the call.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern string StringVector_getitem(HandleRef jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern uint StringVector_size(HandleRef jarg1);
  /// <summary>
  /// Copies from the native object given first into the managed array; [In, Out] makes the bytes
  /// written natively reach the array even when the marshaller copies instead of pinning.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_Copy__SWIG_0(HandleRef jarg1, [In, Out] byte[] jarg2, uint jarg3);
  /// <summary>
  /// The opposite direction: a managed byte array and a uint count go into the native object given
  /// last; without [Out] the array is only read.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_Copy__SWIG_1(byte[] jarg1, uint jarg2, HandleRef jarg3);
  /// <summary>
  /// Global settings with no object handle: a bitrate as int and a forced profile level as string,
  /// each with a getter and a setter.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern int WebRtcWrap_GetAsBitrate();
  [DllImport("WebRtcCSharp")]
  public static extern string WebRtcWrap_GetForceProfileLevel();
  /// <summary>
  /// Version strings and the debug-build flag, each read without a handle.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern string WebRtcWrap_GetVersion();
  [DllImport("WebRtcCSharp")]
  public static extern string WebRtcWrap_GetWebRtcVersion();
  [DllImport("WebRtcCSharp")]
  public static extern string WebRtcWrap_GetWebRtcVersionC();
  [DllImport("WebRtcCSharp")]
  public static extern bool WebRtcWrap_IsDebugBuild();
  /// <summary>
  /// Each takes a JSON string and returns a bool.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern bool WebRtcWrap_IsIceCandidateJson(string jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern bool WebRtcWrap_IsSessionDescriptionJson(string jarg1);
  /// <summary>
  /// Log takes the text and an int level; SetDebugLogLevel also takes an int level.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_Log(string jarg1, int jarg2);
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_ResetLogCallback();
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_SetAsBitrate(int jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_SetDebugLogLevel(int jarg1);
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_SetForceProfileLevel(string jarg1);
  /// <summary>
  /// Native code keeps the LogCallback delegate only as a function pointer, so the managed delegate
  /// must stay reachable, for example in a static field like the exception callbacks, until
  /// ResetLogCallback is called.
  /// </summary>
  [DllImport("WebRtcCSharp")]
  public static extern void WebRtcWrap_SetLogCallback(LogCallback jarg1, int jarg2);
}

}
