/*
 * Wraps two native configuration objects, an ICE server entry and a peer connection configuration,
 * as nested disposable classes that share one ownership pattern. A public constructor creates the
 * native object and owns it, while the internal constructor takes the ownership its caller states.
 * Dispose or the finalizer deletes an owned object, and getCPtr gives native entry points the
 * handle, or a zero handle for null.
 */
namespace WebRtcCSharp {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Holds the native configuration types that the factory and IceServers take.
/// </summary>
public class PeerConnectionInterface {

  public class IceServer : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal IceServer(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(IceServer obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IceServer() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          // The flag is cleared before the delete and the handle zeroed after it, so a later
          // Dispose or finalizer run finds nothing to free.
          if (swigCMemOwn) {
            swigCMemOwn = false;
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_IceServer(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public IceServer() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_IceServer(), true) {
    }
  }

  public class RTCConfiguration : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal RTCConfiguration(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(RTCConfiguration obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~RTCConfiguration() {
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
            WebRtcSwigPINVOKE.delete_PeerConnectionInterface_RTCConfiguration(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public RTCConfiguration() : this(WebRtcSwigPINVOKE.new_PeerConnectionInterface_RTCConfiguration(), true) {
    }
  }

}

}
