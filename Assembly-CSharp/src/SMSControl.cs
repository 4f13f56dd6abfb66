/*
 * Publishes itself through the static instance when it starts, so other code can empty the chat by
 * destroying each child of the message list.
 */
using UnityEngine;

/// <summary>
/// The text chat's message list.
/// </summary>
public class SMSControl : MonoBehaviour
{
    [SerializeField]
    Transform messageList;

    public static SMSControl instance;

    void Start()
    {
        instance = this;
    }

    public void clearChat()
    {
        for (int i = messageList.childCount - 1; i >= 0; i--)
        {
            Destroy(messageList.GetChild(i).gameObject);
        }
    }
}
