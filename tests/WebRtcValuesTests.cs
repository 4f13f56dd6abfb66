/*
 * Checks the wrapper's value types and helpers through xUnit facts: log callbacks filtered by
 * severity, in-place SDP edits on std::string cells, JSON shape checks, buffer byte handling,
 * IceServers list edits, and process-wide switches. StdString builds and reads the string cells
 * that the edit methods rewrite. Server and Tag mark each IceServer with an int in its native
 * memory, so element order can be followed through list edits. Tests that flip a global switch put
 * the old value back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using WebRtcCSharp;
using Xunit;
using IceServer = WebRtcCSharp.PeerConnectionInterface.IceServer;

// A std::string cell as the native stand-in keeps it: one malloc'd char*.
internal static class StdString
{
    public static SWIGTYPE_p_std__string Make(string s)
    {
        // The cell is one pointer-sized slot holding the address of an ANSI copy of s. Read
        // follows the same two steps: slot, then string.
        IntPtr cell = Marshal.AllocHGlobal(IntPtr.Size);
        Marshal.WriteIntPtr(cell, Marshal.StringToHGlobalAnsi(s));
        return new SWIGTYPE_p_std__string(cell, false);
    }

    public static string Read(SWIGTYPE_p_std__string s) =>
        Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(SWIGTYPE_p_std__string.getCPtr(s).Handle));
}

// The native library keeps process-wide settings; tests touching them share one collection.
[Collection("WebRtc globals")]
public class WebRtcValuesTests
{
    [Fact]
    public void LogCallbackGetsMessagesFromItsSeverityUp()
    {
        var got = new List<string>();
        // The prefix filter drops any other library messages that reach the shared global
        // callback.
        LogCallback cb = m => { if (m.StartsWith("vt:")) got.Add(m); };
        // With a WARNING threshold, "vt:info" is dropped, while the warning, the error and the
        // LS_ERROR message arrive in call order.
        WebRtcWrap.SetLogCallback(cb, LoggingSeverity.WARNING);
        RTCLog.L("vt:info");
        RTCLog.LW("vt:warn");
        RTCLog.LE("vt:error");
        WebRtcWrap.Log("vt:log", LoggingSeverity.LS_ERROR);
        WebRtcWrap.ResetLogCallback();
        RTCLog.LE("vt:after reset");
        // Keeps the delegate reachable until here, so it is not collected while the native side
        // may still call it.
        GC.KeepAlive(cb);
        Assert.Equal(new[] { "vt:warn", "vt:error", "vt:log" }, got);
        Assert.NotEqual("", WebRtcWrap.GetVersion());
        Assert.Throws<ArgumentNullException>(() => RTCLog.L(null));
    }

    [Fact]
    public void MungeBitrateSetsOneAsLinePerVideoSection()
    {
        const string video = "m=video 9 RTP/SAVPF 96\r\n";
        string sdp = "v=0\r\nm=audio 9 RTP/SAVPF 111\r\nb=AS:64\r\n" + video + "c=IN IP4 0.0.0.0\r\nb=AS:2000\r\n";
        var s = StdString.Make(sdp);
        Assert.True(PollingPeer.MungeBitrate(s, 500));
        // The audio section keeps b=AS:64. The video section loses b=AS:2000 and gets b=AS:500
        // right after its m= line.
        Assert.Equal(sdp.Replace("b=AS:2000\r\n", "").Replace(video, video + "b=AS:500\r\n"), StdString.Read(s));
        // Repeating the same value changes nothing, so the call returns false.
        Assert.False(PollingPeer.MungeBitrate(s, 500));
        // A bitrate of 0 removes the video b=AS line and adds none.
        Assert.True(PollingPeer.MungeBitrate(s, 0));
        Assert.Equal(sdp.Replace("b=AS:2000\r\n", ""), StdString.Read(s));
        Assert.False(PollingPeer.MungeBitrate(null, 500));
    }

    [Fact]
    public void MungeProfileLevelReplacesEveryValue()
    {
        string sdp = "a=fmtp:96 profile-level-id=42e01f;packetization-mode=1\r\na=fmtp:98 profile-level-id=42001f\r\n";
        var s = StdString.Make(sdp);
        Assert.True(PollingPeer.MungeProfileLevel(s, "640c1f"));
        // Both fmtp lines are rewritten, whatever their old values were.
        Assert.Equal(sdp.Replace("42e01f", "640c1f").Replace("42001f", "640c1f"), StdString.Read(s));
        Assert.False(PollingPeer.MungeProfileLevel(s, "640c1f"));
        Assert.False(PollingPeer.MungeProfileLevel(null, "640c1f"));
        Assert.Throws<ArgumentNullException>(() => PollingPeer.MungeProfileLevel(s, null));
    }

    [Fact]
    public void JsonChecksNeedAnObjectWithTheMembers()
    {
        // Outer whitespace, extra members and nested values are accepted. A non-string sdp, a
        // trailing comma or a top-level array is rejected.
        Assert.True(WebRtcWrap.IsSessionDescriptionJson(" {\"type\":\"offer\", \"sdp\":\"v=0\\r\\n\", \"x\":[1,{}]} "));
        Assert.False(WebRtcWrap.IsSessionDescriptionJson("{\"type\":\"offer\",\"sdp\":0}"));
        Assert.False(WebRtcWrap.IsSessionDescriptionJson("{\"type\":\"offer\",\"sdp\":\"v=0\",}"));
        Assert.False(WebRtcWrap.IsSessionDescriptionJson("[\"type\",\"sdp\"]"));
        Assert.True(WebRtcWrap.IsIceCandidateJson("{\"candidate\":\"candidate:1 1 udp\",\"sdpMid\":\"0\",\"sdpMLineIndex\":0}"));
        // A missing or truncated sdpMLineIndex makes the candidate check fail.
        Assert.False(WebRtcWrap.IsIceCandidateJson("{\"candidate\":\"candidate:1\",\"sdpMid\":\"0\"}"));
        Assert.False(WebRtcWrap.IsIceCandidateJson("{\"candidate\":\"c\",\"sdpMid\":\"0\",\"sdpMLineIndex\":"));
    }

    [Fact]
    public void BufferBytesTravelThroughDataBufferAndCopy()
    {
        var b = new CopyOnWriteBuffer("hello ");
        b.AppendData(new CopyOnWriteBuffer("world"));
        // "hello " plus "world" is 11 bytes, so Slice(6, 5) picks "world". The true argument marks
        // the buffer as binary.
        var d = new DataBuffer(b.Slice(6, 5), true);
        var bytes = new byte[d.size()];
        WebRtcWrap.Copy(d, bytes, (uint)bytes.Length);
        Assert.Equal("world", Encoding.ASCII.GetString(bytes));
        Assert.True(d.binary);
        var text = new DataBuffer("abc");
        // Copies the first 4 bytes, "worl", into the text buffer. Its size becomes 4 and it stays
        // non-binary.
        WebRtcWrap.Copy(bytes, 4, text);
        Assert.Equal(4u, text.data.size());
        Assert.False(text.binary);
    }

    [Fact]
    public void BufferSizeAndCapacityMoveApart()
    {
        var b = new CopyOnWriteBuffer(4, 16);
        Assert.Equal(new[] { 4u, 16u }, new[] { b.size(), b.capacity() });
        // Growing the size past capacity 16 raises the capacity to 20. EnsureCapacity(8) below
        // that does not shrink it, and Clear keeps it.
        b.SetSize(20);
        Assert.Equal(new[] { 20u, 20u }, new[] { b.size(), b.capacity() });
        b.EnsureCapacity(8);
        b.Clear();
        Assert.Equal(new[] { 0u, 20u }, new[] { b.size(), b.capacity() });
        b.SetData(new CopyOnWriteBuffer(3));
        // After SetData leaves 3 bytes, the capacity grows only on an explicit request above 20.
        b.EnsureCapacity(40);
        Assert.Equal(new[] { 3u, 40u }, new[] { b.size(), b.capacity() });
    }

    static IceServer Server(int tag)
    {
        var s = new IceServer();
        // Writes the tag into the first 4 bytes of the native object, and Tag reads it back.
        Marshal.WriteInt32(IceServer.getCPtr(s).Handle, tag);
        return s;
    }

    static int Tag(IceServer s) => Marshal.ReadInt32(IceServer.getCPtr(s).Handle);

    static int[] Tags(IceServers l) => l.Select(Tag).ToArray();

    [Fact]
    public void IceServersEditsKeepOrder()
    {
        var l = new IceServers(new[] { Server(1), Server(2), Server(3) });
        l.Insert(0, Server(0));
        l.AddRange(IceServers.Repeat(Server(9), 2));
        l.RemoveAt(1);
        // Trace: [1,2,3] becomes [0,1,2,3], then [0,1,2,3,9,9], then [0,2,3,9,9], then
        // [3,2,0,9,9].
        l.Reverse(0, 3);
        Assert.Equal(new[] { 3, 2, 0, 9, 9 }, Tags(l));
        l.SetRange(3, l.GetRange(0, 2));
        // SetRange gives [3,2,0,3,2]. Inserting a copy at 1 gives ten items, and removing the
        // first six leaves [2,0,3,2]. After the assignment and Reverse this is [2,3,0,7].
        l.InsertRange(1, new IceServers(l));
        l.RemoveRange(0, 6);
        l[0] = Server(7);
        l.Reverse();
        Assert.Equal(new[] { 2, 3, 0, 7 }, Tags(l));
        Assert.Equal(Tags(l), l.ToArray().Select(Tag));
    }

    [Fact]
    public void IceServersRejectBadIndexAndNull()
    {
        var l = new IceServers(new[] { Server(1), Server(2) });
        // With Count 2, index 2, insertion at 3 and a range ending past 2 are all out of range. A
        // negative start, a negative capacity and a null element are also rejected. None of these
        // changes the list.
        Assert.Throws<ArgumentOutOfRangeException>(() => l[2]);
        Assert.Throws<ArgumentOutOfRangeException>(() => l.Insert(3, Server(3)));
        Assert.Throws<ArgumentOutOfRangeException>(() => l.GetRange(1, 2));
        Assert.Throws<ArgumentOutOfRangeException>(() => l.RemoveRange(-1, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => new IceServers(-1));
        Assert.Throws<ArgumentNullException>(() => l.Add(null));
        Assert.Equal(2, l.Count);
    }

    [Fact]
    public void GlobalStatsSwitchesAndEmptyQueue()
    {
        bool was = GlobalStats.IsActive();
        // Flips and then restores the flag, so later tests see the prior state.
        GlobalStats.SetActive(!was);
        Assert.Equal(!was, GlobalStats.IsActive());
        GlobalStats.SetActive(was);
        while (GlobalStats.HasStats()) GlobalStats.Dequeue();
        Assert.Equal("", GlobalStats.Dequeue());
    }

    [Fact]
    public void IosHelperOnlyKeepsSwitches()
    {
        bool was = IosHelper.GetLoudspeakerStatus();
        IosHelper.SetLoudspeakerStatus(!was);
        Assert.Equal(!was, IosHelper.GetLoudspeakerStatus());
        IosHelper.SetLoudspeakerStatus(was);
        // The loudspeaker flag round-trips even though the helper reports itself unavailable.
        Assert.False(IosHelper.IsAvailable());
    }
}
