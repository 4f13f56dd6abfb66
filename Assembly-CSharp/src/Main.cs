using UnityEngine;

public class Main : MonoBehaviour
{
    public bool isTestServer;
    public bool isLogger;
    public static Main instance;
    /// <summary>
    /// instance must be set before DataStore.Start, because the DataStore static constructor reads
    /// it.
    /// </summary>
    private void Awake()
    {
        instance = this;
        DataStore.Start();  // otherwise the static constructor would never be called
        Screen.SetResolution(Screen.width, Screen.height, false);
    }
}
