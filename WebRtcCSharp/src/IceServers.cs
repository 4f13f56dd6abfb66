/*
 * Presents a native list of ICE server entries as a managed collection that can be indexed,
 * enumerated, copied and edited by range. Every operation passes through to a native call on the
 * held pointer, and calls that can fail natively are followed by a check that rethrows any pending
 * native error. There are two kinds of read: the indexer and the enumerator return non-owning
 * views into the native list, while CopyTo and ToArray make owned copies that outlive it. The
 * nested enumerator records the list's count when it is created and stops once the count differs.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections;

namespace WebRtcCSharp {

public class IceServers : IDisposable, IEnumerable<PeerConnectionInterface.IceServer>
	 {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IceServers(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IceServers obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IceServers() {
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
          WebRtcSwigPINVOKE.delete_IceServers(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Both enumerable constructors first build an empty owned native list through this() and then
  /// call Add for each element. A null source throws, and in this untyped version a non-IceServer
  /// element fails the foreach cast with InvalidCastException.
  /// </summary>
  public IceServers(System.Collections.IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (PeerConnectionInterface.IceServer element in c) {
      this.Add(element);
    }
  }

  public IceServers(IEnumerable<PeerConnectionInterface.IceServer> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (PeerConnectionInterface.IceServer element in c) {
      this.Add(element);
    }
  }

  public bool IsFixedSize {
    get {
      return false;
    }
  }

  public bool IsReadOnly {
    get {
      return false;
    }
  }

  public PeerConnectionInterface.IceServer this[int index]  {
    get {
      // getitem wraps the native element without ownership, so the result is a view that must not
      // be used after this list is disposed or that element is removed.
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  public int Capacity {
    get {
      return (int)capacity();
    }
    set {
      // Capacity can only be set at or above the current count: with 3 entries, setting 2 throws
      // and setting 10 reserves room natively. A negative value also throws, because it is below
      // any size.
      if (value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

  public int Count {
    get {
      // The native size is unsigned and is cast to int here.
      return (int)size();
    }
  }

  public bool IsSynchronized {
    get {
      return false;
    }
  }

  public void CopyTo(PeerConnectionInterface.IceServer[] array)
 {
    // Copies the whole list starting at array slot 0, so the array needs at least Count slots.
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(PeerConnectionInterface.IceServer[] array, int arrayIndex)
 {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  public void CopyTo(int index, PeerConnectionInterface.IceServer[] array, int arrayIndex, int count)
 {
    if (array == null)
      throw new ArgumentNullException("array");
    if (index < 0)
      throw new ArgumentOutOfRangeException("index", "Value is less than zero");
    if (arrayIndex < 0)
      throw new ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
    if (count < 0)
      throw new ArgumentOutOfRangeException("count", "Value is less than zero");
    if (array.Rank > 1)
      throw new ArgumentException("Multi dimensional array.", "array");
    // Both bounds are checked before anything is copied, so a failing call leaves the array
    // untouched. With Count 5 and index 2, a count of 3 passes (2+3=5), but a count of 4 throws
    // because 6 exceeds 5.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  public PeerConnectionInterface.IceServer[] ToArray() {
    // The array is sized from Count at this moment and then filled by the full CopyTo.
    PeerConnectionInterface.IceServer[] array = new PeerConnectionInterface.IceServer[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<PeerConnectionInterface.IceServer> IEnumerable<PeerConnectionInterface.IceServer>.GetEnumerator() {
    return new IceServersEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new IceServersEnumerator(this);
  }

  /// <summary>
  /// This public overload returns the concrete enumerator type so that foreach can use it directly;
  /// all three overloads create a fresh enumerator over this list.
  /// </summary>
  public IceServersEnumerator GetEnumerator() {
    return new IceServersEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class IceServersEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<PeerConnectionInterface.IceServer>
 {
      /// <summary>
      /// currentSize is the count recorded at construction; any later change in the count makes
      /// MoveNext return false and Reset throw.
      /// </summary>
      private IceServers collectionRef;
      private int currentIndex;
      private object currentObject;
      private int currentSize;

      public IceServersEnumerator(IceServers collection) {
        collectionRef = collection;
        currentIndex = -1;
        currentObject = null;
        currentSize = collectionRef.Count;
      }

      // Type-safe iterator Current
      public PeerConnectionInterface.IceServer Current {
        get {
          // An index of -1 means MoveNext has not yet succeeded; a null currentObject is left
          // behind by any MoveNext that returned false.
          if (currentIndex == -1)
            throw new InvalidOperationException("Enumeration not started.");
          if (currentIndex > currentSize - 1)
            throw new InvalidOperationException("Enumeration finished.");
          if (currentObject == null)
            throw new InvalidOperationException("Collection modified.");
          return (PeerConnectionInterface.IceServer)currentObject;
        }
      }

      // Type-unsafe IEnumerator.Current
      object System.Collections.IEnumerator.Current {
        get {
          return Current;
        }
      }

      public bool MoveNext() {
        int size = collectionRef.Count;
        // Moving on is allowed only while a next index exists and the count still equals the
        // recorded one. For example, with 3 recorded entries and one since removed, size is 2 and
        // iteration stops at once.
        bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
        if (moveOkay) {
          currentIndex++;
          // The element is read through the indexer, so like any indexed read it is a non-owning
          // view.
          currentObject = collectionRef[currentIndex];
        } else {
          currentObject = null;
        }
        return moveOkay;
      }

      public void Reset() {
        currentIndex = -1;
        currentObject = null;
        // The position is cleared before the count check, so even when this throws the enumerator
        // is back at its start.
        if (collectionRef.Count != currentSize) {
          throw new InvalidOperationException("Collection modified.");
        }
      }

      public void Dispose() {
        // Disposing only resets the position; the enumerator holds no native resource of its own.
        currentIndex = -1;
        currentObject = null;
      }
  }

  public void Clear() {
    WebRtcSwigPINVOKE.IceServers_Clear(swigCPtr);
  }

  public void Add(PeerConnectionInterface.IceServer x) {
    WebRtcSwigPINVOKE.IceServers_Add(swigCPtr, PeerConnectionInterface.IceServer.getCPtr(x));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = WebRtcSwigPINVOKE.IceServers_size(swigCPtr);
    return ret;
  }

  private uint capacity() {
    uint ret = WebRtcSwigPINVOKE.IceServers_capacity(swigCPtr);
    return ret;
  }

  private void reserve(uint n) {
    WebRtcSwigPINVOKE.IceServers_reserve(swigCPtr, n);
  }

  public IceServers() : this(WebRtcSwigPINVOKE.new_IceServers__SWIG_0(), true) {
  }

  public IceServers(IceServers other) : this(WebRtcSwigPINVOKE.new_IceServers__SWIG_1(IceServers.getCPtr(other)), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public IceServers(int capacity) : this(WebRtcSwigPINVOKE.new_IceServers__SWIG_2(capacity), true) {
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  private PeerConnectionInterface.IceServer getitemcopy(int index) {
    // Built with ownership, so this copy is deleted when the returned wrapper is disposed or
    // finalized.
    PeerConnectionInterface.IceServer ret = new PeerConnectionInterface.IceServer(WebRtcSwigPINVOKE.IceServers_getitemcopy(swigCPtr, index), true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private PeerConnectionInterface.IceServer getitem(int index) {
    // Built without ownership: the element belongs to the native list and is never deleted through
    // this wrapper.
    PeerConnectionInterface.IceServer ret = new PeerConnectionInterface.IceServer(WebRtcSwigPINVOKE.IceServers_getitem(swigCPtr, index), false);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, PeerConnectionInterface.IceServer val) {
    // The value's handle is passed, so a null value sends a zero pointer; a bad index surfaces as
    // a rethrown native exception.
    WebRtcSwigPINVOKE.IceServers_setitem(swigCPtr, index, PeerConnectionInterface.IceServer.getCPtr(val));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(IceServers values) {
    WebRtcSwigPINVOKE.IceServers_AddRange(swigCPtr, IceServers.getCPtr(values));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public IceServers GetRange(int index, int count) {
    IntPtr cPtr = WebRtcSwigPINVOKE.IceServers_GetRange(swigCPtr, index, count);
    // A zero native result becomes null; otherwise the new list is owned by the caller and must be
    // disposed.
    IceServers ret = (cPtr == IntPtr.Zero) ? null : new IceServers(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, PeerConnectionInterface.IceServer x) {
    WebRtcSwigPINVOKE.IceServers_Insert(swigCPtr, index, PeerConnectionInterface.IceServer.getCPtr(x));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, IceServers values) {
    WebRtcSwigPINVOKE.IceServers_InsertRange(swigCPtr, index, IceServers.getCPtr(values));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    WebRtcSwigPINVOKE.IceServers_RemoveAt(swigCPtr, index);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    WebRtcSwigPINVOKE.IceServers_RemoveRange(swigCPtr, index, count);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new owned list of count entries made from value, with the same null-on-zero rule as
  /// GetRange.
  /// </summary>
  public static IceServers Repeat(PeerConnectionInterface.IceServer value, int count) {
    IntPtr cPtr = WebRtcSwigPINVOKE.IceServers_Repeat(PeerConnectionInterface.IceServer.getCPtr(value), count);
    IceServers ret = (cPtr == IntPtr.Zero) ? null : new IceServers(cPtr, true);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    WebRtcSwigPINVOKE.IceServers_Reverse__SWIG_0(swigCPtr);
  }

  public void Reverse(int index, int count) {
    WebRtcSwigPINVOKE.IceServers_Reverse__SWIG_1(swigCPtr, index, count);
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, IceServers values) {
    WebRtcSwigPINVOKE.IceServers_SetRange(swigCPtr, index, IceServers.getCPtr(values));
    if (WebRtcSwigPINVOKE.SWIGPendingException.Pending) throw WebRtcSwigPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
