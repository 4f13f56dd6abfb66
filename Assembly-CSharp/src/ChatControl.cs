/*
 * Keeps an on-screen list of waiting chat requests for an operator and opens the one the operator
 * picks. A poll every 2 seconds (zapros) or a push through ws_zapros replaces the CallsList
 * snapshot. Each frame, Update compares the buttons with that snapshot: it destroys buttons for
 * rooms that have gone and creates a button and a Call record for each new room. Clicking a button
 * runs btnGetCall, which tells the server through getCall, opens the panels for the chat type and
 * joins the room via CallAppUI; closeChat ends the session. The first new request heard while
 * InCallPanel is hidden starts a ring that replays every 2 seconds while requests wait.
 */
using SimpleJSON;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;

public class ChatControl : MonoBehaviour
{
    [SerializeField]
    GameObject waitingCallPrefab;

    [SerializeField]
    Transform waitingCallsParent;

    [SerializeField]
    AudioSource audioCall;

    /// <summary>
    /// idList and buttonList are kept in step: the room name at index i in idList belongs to the
    /// button at the same index in buttonList, so removals look up one index and remove it from
    /// both lists.
    /// </summary>
    List<string> idList = new List<string>();
    List<GameObject> buttonList = new List<GameObject>();

    [SerializeField]
    GameObject GetHelp;

    [SerializeField]
    CallAppUi CallAppUI;

    [SerializeField]
    GameObject InCallPanel;

    [SerializeField]
    GameObject InCallterm;

    [SerializeField]
    GameObject InMessagePanel;

    [SerializeField]
    GameObject Panel_cal_ch;

    [SerializeField]
    GameObject Text_numcall;

    /// <summary>
    /// Call records for buttons not yet clicked, in creation order; a click finds its own record by
    /// reference because indices shift as other records are removed.
    /// </summary>
    List<Call> calls = new List<Call>();

    /// <summary>
    /// Pairs a room name with the chat type parsed from the server's numeric type_chat field.
    /// </summary>
    class Call
    {
        public string nameRoom;
        public typeChat type;
    }

    /// <summary>
    /// The numbers match type_chat values from the server; btnGetCall chooses panels by them.
    /// </summary>
    enum typeChat
    {
        text = 1,
        video = 2,
        call = 3
    }

    /// <summary>
    /// Frame time since the last poll; it resets after passing 2 seconds whether or not a request
    /// is sent.
    /// </summary>
    float timerZapros = 0f;

    float timerSound = 0;

    /// <summary>
    /// Set when the ring first plays; from then on Update runs the replay check every frame.
    /// </summary>
    bool isStartTimerSound;

    bool isStartTimerZapros;

    /// <summary>
    /// Latest snapshot of waiting requests, each node read for name_room and type_chat; zapros and
    /// ws_zapros replace it as a whole and Update reads it.
    /// </summary>
    List<JSONNode> CallsList = new List<JSONNode>();

    public static ChatControl instance;
    void Start()
    {
        // Exposes this component statically so other code can call ws_zapros or closeChat.
        instance = this;
            Panel_cal_ch.SetActive(false);
    

    }


 

    // Update is called once per frame
    void Update()
    {
        // A request is sent only when DataStore.isProxy and DataStore.isConnected are both true;
        // otherwise the list changes through ws_zapros or clicks.
        timerZapros += Time.deltaTime;
        if (timerZapros > 2)
        {
            timerZapros = 0;

            if(DataStore.isProxy && DataStore.isConnected)
            {
                zapros();
            }
           
        }
        // Replays the ring every 2 seconds, but only while connected, while InCallterm is hidden
        // and while at least one button waits.
        if (isStartTimerSound)
        {
            timerSound += Time.deltaTime;
            if (timerSound > 2)
            {
                timerSound = 0;
                if (DataStore.isConnected)
                {
                    if (!InCallterm.activeSelf)
                    {
                        if (buttonList.Count > 0)
                        {
                            audioCall.Play();
                        }

                    }
                }
            }
        }

        // An empty snapshot takes the else branch and destroys every button.
        if (CallsList.Count > 0)
        {
            int id = 0;

            List<string> namesCall = new List<string>();

            foreach(var item in CallsList)
            {
                namesCall.Add(item["name_room"].Value);
            }

            //Удаление
            for(int i = idList.Count - 1; i >= 0; i--)
            {
                // Walks backward so removing index i does not shift entries still to be checked; a
                // room absent from the new snapshot loses its button and its idList entry.
                if (namesCall.IndexOf(idList[i]) == -1)
                {
                    Destroy(buttonList[idList.IndexOf(idList[i])]);
                    buttonList.RemoveAt(idList.IndexOf(idList[i]));
                    idList.Remove(idList[i]);
                }
            }

            foreach (var item in CallsList)
            {
                // Rooms already in idList are skipped, so the same snapshot arriving again creates
                // no new buttons.
                if (idList.IndexOf(item["name_room"].Value) == -1)
                {
                    id++;
                    if (id > 8)
                        id = 1;
                    idList.Add(item["name_room"].Value);

                    GameObject Button = Instantiate(waitingCallPrefab, new Vector2(75 + 2.5f, 935-0), Quaternion.identity, waitingCallsParent);
                    Text t = Button.transform.Find("name_t").GetComponent<Text>();
                    t.text = item["name_room"].Value;
                    Text text_n = Button.transform.Find("text_n").GetComponent<Text>();


                     buttonList.Add(Button);


                    Call call = new Call();
                    call.nameRoom = item["name_room"].Value;
                    // For example, type_chat "2" becomes typeChat.video; non-numeric text makes
                    // Convert.ToInt32 throw.
                    call.type = (typeChat)Convert.ToInt32(item["type_chat"].Value);


                    calls.Add(call);

                    // The lambda captures call, item and Button. IndexOf(call) gives the record's
                    // index at click time. Removing item from CallsList stops Update from
                    // rebuilding this button until the next poll or push replaces the snapshot.
                    Button.GetComponent<Button>().onClick.AddListener(() => {
                        btnGetCall(calls.IndexOf(call));

                        CallsList.Remove(item);
                        Destroy(Button);
                        idList.Remove(item["name_room"].Value);
                        buttonList.Remove(Button);
                    });

                    // Starts the ring and its replay timer only once, and not while InCallPanel is
                    // open.
                    if (!isStartTimerSound && !InCallPanel.activeSelf)
                    {
                        audioCall.Play();
                        isStartTimerSound = true;
                    }
                }
            }
            // Sizes the scroll content to the child count, e.g. 3 children give a height of (110 +
            // 8) * 3 = 354.
            waitingCallsParent.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, (110 + 8) * waitingCallsParent.childCount);

        }
        else
        {
            //Удаление
            for (int i = idList.Count - 1; i >= 0; i--)
            {
                Destroy(buttonList[idList.IndexOf(idList[i])]);
                buttonList.RemoveAt(idList.IndexOf(idList[i]));
                idList.Remove(idList[i]);
            }
        }
    }

    /// <summary>
    /// Replaces the snapshot with the elements of ws_text; an empty node clears every button on the
    /// next frame.
    /// </summary>
    public void ws_zapros(JSONNode ws_text)
    {
        CallsList.Clear();
        if (ws_text.Count > 0)
        {
            for (int i = 0; i < ws_text.Count; i++)
            {
                CallsList.Add(ws_text[i]);
            }
        }

    }


    /// <summary>
    /// Posts the operator id as form field "id" to the adress_api base plus "/Chat/zapros". As
    /// async void it returns to Update at the first await, and the snapshot is replaced later when
    /// the reply arrives.
    /// </summary>
    async void zapros()
    {

        string url = PlayerPrefs.GetString("adress_api") + "/Chat/zapros";

        HttpClient httpClient = new HttpClient();

        // Credentials are added only when both the login and the password keys exist; the
        // replacement client owns its handler (true), so disposing the client also disposes the
        // handler.
        if (PlayerPrefs.HasKey("adress_proxy"))
        {
            WebProxy proxy = new WebProxy();
            proxy.Address = new Uri(PlayerPrefs.GetString("adress_proxy"));
            if (PlayerPrefs.HasKey("login_proxy") && PlayerPrefs.HasKey("password_proxy"))
            {
                proxy.Credentials = new NetworkCredential(PlayerPrefs.GetString("login_proxy"), PlayerPrefs.GetString("password_proxy"));
            }
            HttpClientHandler httpClientHandler = new HttpClientHandler
            {
                Proxy = proxy,
                UseProxy = true,
                PreAuthenticate = true,
                UseDefaultCredentials = false,
            };

            httpClient.Dispose();
            httpClient = new HttpClient(httpClientHandler, true);
        }


        MultipartFormDataContent form = new MultipartFormDataContent();

            ByteArrayContent content;
            content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(Convert.ToString(DataStore.id_operator)));
            form.Add(content, "id");

        string text;
        // Disposes the client, the form and the response once the body has been read as text.
        using (httpClient)
        using (form)
        using (HttpResponseMessage response = await httpClient.PostAsync(url, form))
            text = await response.Content.ReadAsStringAsync();

        // Takes the "calls" array from the reply and rebuilds the snapshot from its elements.
        JSONNode obj = JSON.Parse(text)["calls"];
        CallsList.Clear();
        if (obj.Count > 0)
        {
            for (int i = 0; i < obj.Count; i++)
            {
                CallsList.Add(obj[i]);
            }
        }

    }


    /// <summary>
    /// Tells the server that this operator takes room name; the reply is only logged, and only when
    /// Main.instance.isLogger is set.
    /// </summary>
    async void getCall(string name)
    {

        string url = PlayerPrefs.GetString("adress_api") + "/Chat/getCall";

        HttpClient httpClient = new HttpClient();

        if (PlayerPrefs.HasKey("adress_proxy"))
        {
            WebProxy proxy = new WebProxy();
            proxy.Address = new Uri(PlayerPrefs.GetString("adress_proxy"));
            if (PlayerPrefs.HasKey("login_proxy") && PlayerPrefs.HasKey("password_proxy"))
            {
                proxy.Credentials = new NetworkCredential(PlayerPrefs.GetString("login_proxy"), PlayerPrefs.GetString("password_proxy"));
            }
            HttpClientHandler httpClientHandler = new HttpClientHandler
            {
                Proxy = proxy,
                UseProxy = true,
                PreAuthenticate = true,
                UseDefaultCredentials = false,
            };

            httpClient.Dispose();
            httpClient = new HttpClient(httpClientHandler, true);
        }


        MultipartFormDataContent form = new MultipartFormDataContent();



        ByteArrayContent content;
        content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(name));
        form.Add(content, "name_room");

        content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(Convert.ToString(DataStore.id_operator)));
        form.Add(content, "operator");

        string text;
        using (httpClient)
        using (form)
        using (HttpResponseMessage response = await httpClient.PostAsync(url, form))
            text = await response.Content.ReadAsStringAsync();

        JSONNode obj = JSON.Parse(text);
        // A non-zero "error" logs the server's "message"; otherwise the raw reply text is logged.
        if (obj["error"].AsInt != 0)
        {
            if(Main.instance.isLogger)
            Debug.Log("Ошибка: " + obj["message"]);
        }
        else
        {
            if (Main.instance.isLogger)
                Debug.Log(text);
        }
  
    }

    /// <summary>
    /// id indexes calls at click time. getCall is not awaited, so the panels open before the server
    /// replies. Showing InCallterm also pauses the ring replay.
    /// </summary>
    public void btnGetCall(int id)
    {

        getCall(calls[id].nameRoom);

        InCallterm.SetActive(true);

        // A type outside 1–3 matches no case, so only InCallterm is shown and the record is
        // removed.
        switch (calls[id].type)
        {
            case typeChat.video:
                CallAppUI.uAudioToggle.isOn = true;
                CallAppUI.uVideoToggle.isOn = true;
                InCallPanel.SetActive(true);
                CallAppUI.JoinButtonPressed(calls[id].nameRoom);
                break;
            case typeChat.text:
                CallAppUI.uAudioToggle.isOn = false;
                CallAppUI.uVideoToggle.isOn = false;
                InMessagePanel.SetActive(true);
                CallAppUI.JoinButtonPressed(calls[id].nameRoom);
                InCallPanel.SetActive(false);
                break;
            case typeChat.call:
                CallAppUI.uAudioToggle.isOn = false;
                CallAppUI.uVideoToggle.isOn = false;
                CallAppUI.JoinButtonPressed(calls[id].nameRoom);
                GetHelp.SetActive(true);
                InCallPanel.SetActive(false);
                break;
        }
        // Removing the record keeps calls in line with the buttons still waiting.
        calls.Remove(calls[id]);
    }

  

    /// <summary>
    /// The chat text is cleared through SMSControl only when the message panel is open. Hiding
    /// InCallterm lets the ring replay again if requests are still waiting.
    /// </summary>
    public void closeChat()
    {
        if (InMessagePanel.activeSelf)
        {
            SMSControl.instance.clearChat();
            InMessagePanel.SetActive(false);
        }
        CallAppUI.ShutdownButtonPressed();
        InCallterm.SetActive(false);
    }
}
