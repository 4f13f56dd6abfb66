/*
 * Opens one WebSocket to the pusher address, or the local one when the test-server flag is set, as
 * soon as the component starts, and reads messages until the server closes or an error occurs.
 * Each complete text message is parsed as JSON and its "calls" field goes to the chat; binary
 * messages are skipped.
 */
using SimpleJSON;
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The push connection: sets DataStore.isConnected while open and hands each pushed "calls" array
/// to ChatControl.ws_zapros.
/// </summary>
public class WebSocketControl : MonoBehaviour
{
    async void Start()
    {
        string adress = Main.instance.isTestServer ? DataStore.LOCAL_ADRESS_PUSHER_SERVER : DataStore.ADRESS_PUSHER_SERVER;
        ClientWebSocket ws = new ClientWebSocket();
        byte[] buffer = new byte[8192];
        try
        {
            await ws.ConnectAsync(new Uri("ws://" + adress), CancellationToken.None);
            DataStore.isConnected = true;
            while (true)
            {
                MemoryStream message = new MemoryStream();
                WebSocketReceiveResult result;
                // A message larger than the 8192-byte buffer arrives in several chunks, and each
                // is appended until EndOfMessage is set.
                do
                {
                    result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    message.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                if (result.MessageType == WebSocketMessageType.Close)
                    break;
                if (result.MessageType == WebSocketMessageType.Text)
                    ChatControl.instance.ws_zapros(JSON.Parse(Encoding.UTF8.GetString(message.ToArray()))["calls"]);
            }
        }
        catch (Exception e)
        {
            if (Main.instance.isLogger)
                Debug.Log("WebSocket: " + e.Message);
        }
        // Reached after a close frame or any exception, including a failed connect, so the flag is
        // cleared on every exit.
        DataStore.isConnected = false;
        ws.Dispose();
    }
}
