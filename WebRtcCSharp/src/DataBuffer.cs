/*
 * Wraps a native data message made of a CopyOnWriteBuffer payload and a binary flag. It is built
 * either from a buffer plus a flag or from a text string. The data property hands out a non-owning
 * view of the payload, while size and binary read straight from the native object. Both
 * constructors rethrow any native error through the pending exception slot.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class DataBuffer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DataBuffer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataBuffer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataBuffer() {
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
          WebRtcSwigPINVOKE.delete_DataBuffer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public DataBuffer(CopyOnWriteBuffer data, bool binary) : this(WebRtcSwigPINVOKE.new_DataBuffer__SWIG_0(CopyOnWriteBuffer.getCPtr(data), binary), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public DataBuffer(string text) : this(WebRtcSwigPINVOKE.new_DataBuffer__SWIG_1(text), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint size() {
    uint ret = WebRtcSwigPINVOKE.DataBuffer_size(swigCPtr);
    return ret;
  }

  public CopyOnWriteBuffer data {
    set {
      // A null value passes a zero pointer to the native setter.
      WebRtcSwigPINVOKE.DataBuffer_data_set(swigCPtr, CopyOnWriteBuffer.getCPtr(value));
    } 
    get {
      IntPtr cPtr = WebRtcSwigPINVOKE.DataBuffer_data_get(swigCPtr);
      // The returned wrapper is built without ownership, so disposing it never frees the payload.
      // It stays valid only while this DataBuffer's native object lives, and a zero pointer
      // becomes null.
      return (cPtr == IntPtr.Zero) ? null : new CopyOnWriteBuffer(cPtr, false);
    } 
  }

  public bool binary {
    set {
      WebRtcSwigPINVOKE.DataBuffer_binary_set(swigCPtr, value);
    } 
    get {
      bool ret = WebRtcSwigPINVOKE.DataBuffer_binary_get(swigCPtr);
      return ret;
    } 
  }

}

}
