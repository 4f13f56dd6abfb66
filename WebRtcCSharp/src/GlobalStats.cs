/*
 * Gives static access to a native statistics collector. Callers can switch it on or off, set its
 * refresh time through the value named sec, test whether results are queued, and take results one
 * string at a time with Dequeue. None of the static calls uses an instance, so creating a
 * GlobalStats only allocates an owned native object that Dispose later deletes.
 */
using System;
using System.Runtime.InteropServices;

namespace WebRtcCSharp {

public class GlobalStats : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GlobalStats(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GlobalStats obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GlobalStats() {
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
          WebRtcSwigPINVOKE.delete_GlobalStats(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static void SetActive(bool val) {
    WebRtcSwigPINVOKE.GlobalStats_SetActive(val);
  }

  public static bool IsActive() {
    bool ret = WebRtcSwigPINVOKE.GlobalStats_IsActive();
    return ret;
  }

  public static void SetRefreshTime(int sec) {
    WebRtcSwigPINVOKE.GlobalStats_SetRefreshTime(sec);
  }

  public static bool HasStats() {
    bool ret = WebRtcSwigPINVOKE.GlobalStats_HasStats();
    return ret;
  }

  /// <summary>
  /// The native result is marshalled into a new managed string. What an empty queue returns is
  /// decided natively, so checking HasStats first avoids relying on it.
  /// </summary>
  public static string Dequeue() {
    String ret = WebRtcSwigPINVOKE.GlobalStats_Dequeue();
    return ret;
  }

  public GlobalStats() : this(WebRtcSwigPINVOKE.new_GlobalStats(), true) {
  }

}

}
