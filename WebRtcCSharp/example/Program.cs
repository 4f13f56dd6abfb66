/*
 * Runs a caller and a callee peer from one factory in a single process and hands the offer and
 * answer between them directly. After one polling step each, it prints both connection states,
 * sends UTF-8 text on data channel 0, reads it back on the callee, checks for a remote video frame
 * and closes the caller. Each wrapper created in a using block is disposed in reverse order when
 * its block ends.
 */
using System;
using System.Text;
using WebRtcCSharp;

// Two peers in one process: offer and answer, a data channel message, and a frame of remote video.
class Program
{
    static void Main()
    {
        // One factory and one configuration object serve both peers.
        using (var factory = RTCPeerConnectionFactory.Create())
        using (var config = new PeerConnectionInterface.RTCConfiguration())
        using (var video = new MediaConstraints { video = true, idealWidth = 320, idealHeight = 240 })
        {
            factory.Initialize();
            using (var caller = factory.CreatePollingPeer(config))
            using (var callee = factory.CreatePollingPeer(config))
            using (var camera = factory.CreatePollingMediaStream(video))
            {
                caller.AddLocalStream(camera);
                caller.CreateDataChannel("chat", true);

                // Signaling: in a real call these messages travel through your server.
                caller.CreateOffer();
                callee.AddSignalingMessage(caller.DequeueSignalingMessage());
                callee.CreateAnswer();
                caller.AddSignalingMessage(callee.DequeueSignalingMessage());

                // Update is the polling step (once a frame in a game loop).
                caller.Update();
                callee.Update();
                Console.WriteLine($"caller {caller.GetConnectionState()}, callee {callee.GetConnectionState()}");
                Console.WriteLine($"open channels on the callee: {callee.CountOpenedDataChannels()} ('{callee.GetDataChannelLabel(0)}')");

                byte[] hello = Encoding.UTF8.GetBytes("Hello from the caller");
                // The two trailing arguments are 0 and the array length.
                caller.Send(0, hello, 0, (uint)hello.Length);
                caller.Update();
                // Receives, through ref, the index of the channel the dequeued message came on.
                int channel = -1;
                using (var message = new DataBuffer(""))
                    if (callee.DequeueDataChannelMessage(ref channel, message))
                    {
                        // The array is sized from the buffer first, and Copy is given that same
                        // length.
                        var bytes = new byte[message.size()];
                        WebRtcWrap.Copy(message, bytes, (uint)bytes.Length);
                        Console.WriteLine($"callee got on channel {channel}: {Encoding.UTF8.GetString(bytes)}");
                    }

                // The size is printed only when a frame is present.
                using (var remote = callee.GetRemoteStream())
                    if (remote.HasFrame())
                        Console.WriteLine($"remote frame: {remote.GetWidth()}x{remote.GetHeight()}, " +
                                          $"{remote.CalculateByteSize(ImageFormat.kABGR)} bytes as ABGR");
                caller.Close();
                Console.WriteLine($"after Close the callee is {callee.GetConnectionState()}");
            }
        }
    }
}
