// The start of the operator program: builds in code the scene that Unity would load (the host's
// part, no more), then runs the frame loop of the engine stand-in until `quit` or end of input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        Build();
        Host.Run(Console.In);
    }

    // Starts a new scene and builds the operator screen in it. Returns the Canvas, which holds the
    // scripts (ChatControl, CallAppUi, SMSControl, WebSocketControl) and the panels.
    public static GameObject Build()
    {
        Host.NewScene();
        var main = new GameObject("Main").AddComponent<Main>();
        main.isTestServer = true;
        main.isLogger = true;

        // The waiting-call prefab: an asset, kept out of the visible scene.
        var assets = new GameObject("Assets");
        assets.SetActive(false);
        var prefab = Ui("WaitingCall", assets);
        prefab.AddComponent<Button>();
        Label(prefab, "name_t", "");
        Label(prefab, "text_n", "waiting");

        var canvas = Ui("Canvas", null);
        var list = Ui("WaitingCalls", canvas);
        var numcall = Ui("Text_numcall", canvas);
        var calCh = Ui("Panel_cal_ch", canvas);
        // The chat panels lie inside InCallterm: closing the chat hides them with it.
        var term = Ui("InCallterm", canvas, false);
        var getHelp = Ui("GetHelp", term, false);
        var inCallPanel = Ui("InCallPanel", term, false);
        var inMessage = Ui("InMessagePanel", term, false);
        var messages = Ui("MessageList", inMessage);
        var sound = new GameObject("audioCall");
        sound.transform.parent = canvas.transform;

        var chat = canvas.AddComponent<ChatControl>();
        var callApp = canvas.AddComponent<CallAppUi>();
        callApp.uAudioToggle = Ui("AudioToggle", term).AddComponent<Toggle>();
        callApp.uVideoToggle = Ui("VideoToggle", term).AddComponent<Toggle>();
        var close = Ui("Close", term);
        close.AddComponent<Button>().onClick.AddListener(chat.closeChat);
        Label(close, "Text", "Close");
        Set(canvas.AddComponent<SMSControl>(), "messageList", messages.transform);
        canvas.AddComponent<WebSocketControl>();

        Set(chat, "waitingCallPrefab", prefab);
        Set(chat, "waitingCallsParent", list.transform);
        Set(chat, "audioCall", sound.AddComponent<AudioSource>());
        Set(chat, "GetHelp", getHelp);
        Set(chat, "CallAppUI", callApp);
        Set(chat, "InCallPanel", inCallPanel);
        Set(chat, "InCallterm", term);
        Set(chat, "InMessagePanel", inMessage);
        Set(chat, "Panel_cal_ch", calCh);
        Set(chat, "Text_numcall", numcall);
        return canvas;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        var g = new GameObject(name);
        g.AddComponent<RectTransform>();
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static void Label(GameObject parent, string name, string text) => Ui(name, parent).AddComponent<Text>().text = text;

    // A serialized field by name, as Unity's serializer sets it.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
}
