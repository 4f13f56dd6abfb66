using UnityEngine;
using UnityEngine.UI;
using WebRtcCSharp;

/// <summary>
/// Joins a chat room through WebRtcCSharp with the media the toggles ask for. There is no
/// signaling server, so a call waits in Connecting after the offer.
/// </summary>
public class CallAppUi : MonoBehaviour
{
    public Toggle uAudioToggle, uVideoToggle;

    RTCPeerConnectionFactoryRef factory;

    PollingPeerRef peer;

    PollingMediaStreamRef stream;

    PollingPeer.ConnectionState state;

    public void JoinButtonPressed(string room)
    {
        ShutdownButtonPressed();
        if (factory == null)
        {
            factory = RTCPeerConnectionFactory.Create();
            factory.Initialize();
        }
        // No stream at all when both toggles are off (text chat and call).
        if (uAudioToggle.isOn || uVideoToggle.isOn)
        {
            using (MediaConstraints constraints = new MediaConstraints())
            {
                constraints.audio = uAudioToggle.isOn;
                constraints.video = uVideoToggle.isOn;
                stream = factory.CreatePollingMediaStream(constraints);
            }
        }
        peer = factory.CreatePollingPeer(new PeerConnectionInterface.RTCConfiguration());
        if (stream != null)
            peer.AddLocalStream(stream);
        peer.CreateDataChannel(room, true);
        state = peer.GetConnectionState();
        peer.CreateOffer();
    }

    void Update()
    {
        if (peer == null)
            return;
        peer.Update();
        PollingPeer.ConnectionState now = peer.GetConnectionState();
        if (now != state)
        {
            state = now;
            if (Main.instance.isLogger)
                Debug.Log("Connection state: " + now);
        }
    }

    public void ShutdownButtonPressed()
    {
        if (peer == null)
            return;
        peer.Close();
        peer.Dispose();
        peer = null;
        if (stream != null)
        {
            stream.Dispose();
            stream = null;
        }
    }
}
