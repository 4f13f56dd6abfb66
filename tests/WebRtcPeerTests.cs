/*
 * Exercises the WebRtcCSharp peer, stream, stats and reference-holder classes inside the test
 * process, with every factory, peer, stream and buffer created in using blocks so each is disposed
 * when its test ends. Connect runs one full offer and answer exchange between two peers of the
 * same factory, and the tests that need a live link call it before checking data channels, remote
 * streams or stats. The class shares the "WebRtc globals" collection with OperatorTests, so xUnit
 * does not run the two at the same time while both use the process-wide peer list and GlobalStats.
 */
using System;
using System.Text;
using WebRtcCSharp;
using Xunit;
using State = WebRtcCSharp.PollingPeer.ConnectionState;

// Peers meet in the native stand-in's process-wide list, and their Update feeds GlobalStats.
[Collection("WebRtc globals")]
public class WebRtcPeerTests
{
    /// <summary>
    /// Every peer is built with a default RTCConfiguration.
    /// </summary>
    static PollingPeerRef Peer(RTCPeerConnectionFactoryRef f) =>
        f.CreatePollingPeer(new PeerConnectionInterface.RTCConfiguration());

    /// <summary>
    /// Order matters: b needs a's offer before CreateAnswer, and a needs the answer before the
    /// Update calls move both peers to Connected.
    /// </summary>
    static void Connect(PollingPeerRef a, PollingPeerRef b)
    {
        a.CreateOffer();
        b.AddSignalingMessage(a.DequeueSignalingMessage());
        b.CreateAnswer();
        a.AddSignalingMessage(b.DequeueSignalingMessage());
        a.Update();
        b.Update();
    }

    static MediaConstraints Video(int w, int h) =>
        new MediaConstraints { video = true, idealWidth = w, idealHeight = h };

    [Fact]
    public void FactoryInitializesAndSelectsListedDevices()
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var inputs = f.GetAudioInputDevices())
        {
            // Initialize is called before IsInitialized is checked, so the && tests both calls in
            // order.
            Assert.True(f.Initialize() && f.IsInitialized());
            Assert.False(f.HasGlobalSpeakerMute());
            f.SetGlobalSpeakerMute(true);
            Assert.True(f.HasGlobalSpeakerMute() && f.GetGlobalSpeakerMute());
            // Assumes at least one audio input device is listed.
            string id = inputs[0].id;
            // The added suffix yields an id that is not in the list, so selecting it fails.
            Assert.False(f.SelectAudioInputDevice(id + "-missing"));
            Assert.True(f.SelectAudioInputDevice(id));
            Assert.Contains($"{inputs[0].name} ({id}) selected", RTCPeerConnectionFactory.GetDebugDeviceInfo());
        }
    }

    [Fact]
    public void OfferAndAnswerConnectAndCloseDisconnectsBoth()
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var a = Peer(f))
        using (var b = Peer(f))
        {
            Assert.Equal(State.Initialized, a.GetConnectionState());
            a.CreateOffer();
            a.Update();
            // The offer alone, followed by Update, moves a from Initialized to Connecting.
            Assert.Equal(State.Connecting, a.GetConnectionState());
            b.AddSignalingMessage(a.DequeueSignalingMessage());
            b.CreateAnswer();
            string answer = b.DequeueSignalingMessage();
            Assert.Contains("\"type\":\"answer\"", answer);
            a.AddSignalingMessage(answer);
            // Taking in the answer is not enough; a stays Connecting until Update runs.
            Assert.Equal(State.Connecting, a.GetConnectionState());
            a.Update();
            b.Update();
            Assert.Equal(State.Connected, a.GetConnectionState());
            Assert.Equal(State.Connected, b.GetConnectionState());
            a.Close();
            // b becomes Disconnected as soon as a closes, with no Update on b.
            Assert.Equal(State.Disconnected, b.GetConnectionState());
            b.Cleanup();
            Assert.Equal(State.Destroyed, b.GetConnectionState());
        }
    }

    [Theory]
    [InlineData("hello", "not a session description")]
    [InlineData("{\"type\":\"answer\",\"sdp\":\"v=0\"}", "answer from an unknown peer")]
    [InlineData("{\"type\":\"rollback\",\"sdp\":\"\"}", "unsupported")]
    public void BadSignalingMessageQueuesAnError(string msg, string error)
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var p = Peer(f))
        {
            p.AddSignalingMessage(msg);
            Assert.True(p.HasSignalingError());
            Assert.Contains(error, p.DequeueSignalingError());
            // Dequeuing removes the error, and a bad message leaves the peer in Initialized.
            Assert.False(p.HasSignalingError());
            Assert.Equal(State.Initialized, p.GetConnectionState());
        }
    }

    [Fact]
    public void DataChannelsFromBothSidesCarryBytesToTheSameChannel()
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var a = Peer(f))
        using (var b = Peer(f))
        using (var buffer = new DataBuffer(""))
        {
            // a's channel gets index 0 and b's gets index 1 on both sides, which is why a sees
            // "files" at 1.
            a.CreateDataChannel("chat", true);
            b.CreateDataChannel("files", false);
            Assert.Equal(0, a.CountOpenedDataChannels());
            Connect(a, b);
            Assert.Equal(2, b.CountOpenedDataChannels());
            Assert.Equal("files", a.GetDataChannelLabel(1));
            byte[] bytes = Encoding.UTF8.GetBytes("--report.txt");
            // Index 2 names no channel, so Send returns false.
            Assert.False(a.Send(2, bytes, 0, 1));
            // Offset 2 and count 10 of the 12 bytes in "--report.txt" send just "report.txt".
            Assert.True(a.Send(1, bytes, 2, 10));
            Assert.Equal(10, a.GetBufferedAmount(1));
            // Sent bytes stay buffered on a, and b has nothing to read until a calls Flush.
            Assert.False(b.HasDataChannelMessage());
            a.Flush();
            Assert.Equal(0, a.GetBufferedAmount(1));
            int index = -1;
            // index goes in as -1 and comes back as the index of the channel the message arrived
            // on.
            Assert.True(b.DequeueDataChannelMessage(ref index, buffer));
            var got = new byte[buffer.size()];
            WebRtcWrap.Copy(buffer, got, (uint)got.Length);
            Assert.Equal("files", b.GetDataChannelLabel(index));
            Assert.Equal("report.txt", Encoding.UTF8.GetString(got));
        }
    }

    [Fact]
    public void RemoteStreamIsThePartnersLocalStreamOnceConnected()
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var c = Video(64, 48))
        using (var local = f.CreatePollingMediaStream(c))
        using (var a = Peer(f))
        using (var b = Peer(f))
        {
            // An empty holder has no stream, so adding it throws.
            Assert.Throws<ArgumentNullException>(() => a.AddLocalStream(new PollingMediaStreamRef()));
            a.AddLocalStream(local);
            // Before Connect, b's remote stream holds nothing.
            using (var early = b.GetRemoteStream()) Assert.Null(early.get());
            Connect(a, b);
            using (var remote = b.GetRemoteStream())
            {
                Assert.True(remote.HasVideoTrack() && !remote.HasAudioTrack());
                Assert.True(remote.HasFrame());
                // 64 × 48 = 3072 pixels.
                Assert.Equal(64 * 48, remote.GetWidth() * remote.GetHeight());
                uint size = remote.CalculateByteSize(ImageFormat.kABGR);
                // ABGR takes 4 bytes per pixel: 3072 × 4 = 12288.
                Assert.Equal(64u * 48 * 4, size);
                var abgr = new byte[size];
                var argb = new byte[size];
                // A buffer one byte too small gives 0; a buffer of the exact size gets the full
                // 12288 bytes.
                Assert.Equal(0u, remote.GetImageData(ImageFormat.kABGR, abgr, size - 1));
                Assert.Equal(size, remote.GetImageData(ImageFormat.kABGR, abgr, size));
                remote.GetImageData(ImageFormat.kARGB, argb, size);
                // For the first pixel, ABGR bytes 0 and 2 trade places in ARGB while bytes 1 and 3
                // stay put.
                Assert.Equal(new[] { abgr[0], abgr[1], abgr[2], abgr[3] }, new[] { argb[2], argb[1], argb[0], argb[3] });
                remote.FreeCurrentImage();
                // Once the current image is freed, reading it gives 0 bytes, although HasFrame
                // still reports a frame.
                Assert.Equal(0u, remote.GetImageData(ImageFormat.kARGB, argb, size));
                Assert.True(remote.HasFrame());
                remote.GetImageData(ImageFormat.kABGR, argb, size);
                // The frame read after freeing differs from the first one.
                Assert.NotEqual(abgr, argb);
            }
        }
    }

    [Theory]
    [InlineData(ImageFormat.kRGB24, 3, 1)]
    [InlineData(ImageFormat.kI420, 3, 2)]
    [InlineData(ImageFormat.kUnknown, 0, 1)]
    public void FrameByteSizeFollowsTheFormat(ImageFormat format, int num, int den)
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var c = Video(32, 10))
        using (var s = f.CreatePollingMediaStream(c, new AudioOptions()))
        {
            Assert.True(s.HasFrame());
            // For 320 pixels: 960 bytes for RGB24, 320 × 3 / 2 = 480 for I420, and 0 for unknown.
            uint size = (uint)(32 * 10 * num / den);
            Assert.Equal(size, s.CalculateByteSize(format));
            // A buffer one byte larger than needed still returns exactly the computed size.
            Assert.Equal(size, s.GetImageData(format, new byte[size + 1], size + 1));
        }
    }

    [Fact]
    public void StatsReportWhatWasAskedAndGlobalStatsOncePerRefresh()
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var a = Peer(f))
        using (var b = Peer(f))
        {
            a.CreateDataChannel("stats", true);
            Connect(a, b);
            a.Send(0, new byte[7], 0, 7);
            a.Flush();
            // With only the first flag set, the report has the connection state and the byte
            // counts but no localMedia part.
            b.RequestStats(true, false, false);
            // The cell starts as "old" so the check proves DequeueStats wrote into it.
            var cell = StdString.Make("old");
            Assert.True(b.DequeueStats(cell));
            string json = StdString.Read(cell);
            Assert.Contains("\"state\":\"Connected\"", json);
            Assert.Contains("\"bytesReceived\":7", json);
            Assert.DoesNotContain("localMedia", json);
            // One request yields exactly one report.
            Assert.False(b.DequeueStats(cell));

            while (GlobalStats.HasStats()) GlobalStats.Dequeue();
            GlobalStats.SetRefreshTime(60);
            GlobalStats.SetActive(true);
            a.Update();
            a.Update();
            GlobalStats.SetActive(false);
            // Two Updates within one refresh time of 60 produce a single entry, which includes the
            // 7 bytes a sent.
            Assert.Contains("\"bytesSent\":7", GlobalStats.Dequeue());
            Assert.False(GlobalStats.HasStats());
        }
    }

    [Fact]
    public void RefHoldersShareCountAndHandOverTheObject()
    {
        using (var f = RTCPeerConnectionFactory.Create())
        using (var c = Video(8, 8))
        using (var s = f.CreatePollingMediaStream(c))
        using (var copy = new PollingMediaStreamRef(s))
        using (var empty = new PollingMediaStreamRef())
        {
            // Copying from a null holder throws.
            Assert.Throws<ArgumentNullException>(() => new PollingPeerRef((PollingPeerRef)null));
            copy.SetMute(true);
            // The copy and s hold the same stream, so muting through the copy shows on s.
            Assert.True(s.IsMute());
            s.AddRef();
            // After AddRef, one Release still leaves other references.
            Assert.Equal(RefCountReleaseStatus.kOtherRefsRemained, s.Release());
            copy.swap(empty);
            // swap moves the stream into empty and leaves copy holding nothing.
            Assert.Null(copy.get());
            Assert.True(empty.__deref__().IsMute());
            empty.Dispose();
            // release hands the raw object over and empties s; copy gave its reference away and
            // empty was disposed, so this last Release drops the final reference.
            PollingMediaStream raw = s.release();
            Assert.Null(s.get());
            Assert.Equal(RefCountReleaseStatus.kDroppedLastRef, raw.Release());
        }
    }
}
