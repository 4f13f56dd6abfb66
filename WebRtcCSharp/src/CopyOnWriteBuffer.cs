/*
 * Holds a native byte buffer behind a pointer and exposes its size, its capacity and its editing
 * operations as direct native calls. The constructors create an owned native buffer that starts
 * empty, copies another buffer, is built from a string, or has a given size and capacity. Calls
 * that can fail natively check a pending exception slot as soon as they return and rethrow it in
 * managed code, so the error surfaces at the call that caused it. Only an owning wrapper deletes
 * its native buffer, and it does so once.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class CopyOnWriteBuffer : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CopyOnWriteBuffer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CopyOnWriteBuffer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CopyOnWriteBuffer() {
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
          WebRtcSwigPINVOKE.delete_CopyOnWriteBuffer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CopyOnWriteBuffer() : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_0(), true) {
  }

  /// <summary>
  /// Passing null sends a zero pointer to the native copy; any error this raises comes back through
  /// the pending exception check that follows.
  /// </summary>
  public CopyOnWriteBuffer(CopyOnWriteBuffer buf) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_1(CopyOnWriteBuffer.getCPtr(buf)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public CopyOnWriteBuffer(string s) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_3(s), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sizes are unsigned, so a negative count cannot reach the native side; any conversion has to
  /// happen in the caller.
  /// </summary>
  public CopyOnWriteBuffer(uint size) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_4(size), true) {
  }

  public CopyOnWriteBuffer(uint size, uint capacity) : this(WebRtcSwigPINVOKE.new_CopyOnWriteBuffer__SWIG_5(size, capacity), true) {
  }

  public uint size() {
    uint ret = WebRtcSwigPINVOKE.CopyOnWriteBuffer_size(swigCPtr);
    return ret;
  }

  public uint capacity() {
    uint ret = WebRtcSwigPINVOKE.CopyOnWriteBuffer_capacity(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Both SetData and AppendData take the other wrapper's handle, so buf must not yet be disposed;
  /// a disposed buf passes a zero pointer, and native errors are rethrown.
  /// </summary>
  public void SetData(CopyOnWriteBuffer buf) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_SetData(swigCPtr, CopyOnWriteBuffer.getCPtr(buf));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AppendData(CopyOnWriteBuffer buf) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_AppendData(swigCPtr, CopyOnWriteBuffer.getCPtr(buf));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetSize(uint size) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_SetSize(swigCPtr, size);
  }

  public void EnsureCapacity(uint capacity) {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_EnsureCapacity(swigCPtr, capacity);
  }

  public void Clear() {
    WebRtcSwigPINVOKE.CopyOnWriteBuffer_Clear(swigCPtr);
  }

  public CopyOnWriteBuffer Slice(uint offset, uint length) {
    // The slice is returned as a new owned wrapper, so the caller must dispose it; offset and
    // length are unsigned, and any bounds check happens only natively.
    CopyOnWriteBuffer ret = new CopyOnWriteBuffer(WebRtcSwigPINVOKE.CopyOnWriteBuffer_Slice(swigCPtr, offset, length), true);
    return ret;
  }

}

}
