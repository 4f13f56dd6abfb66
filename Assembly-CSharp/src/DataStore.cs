/*
 * Holds process-wide login and connection state and the server addresses. On first use it writes
 * the API address to PlayerPrefs and reads the current user's Windows Internet Settings to decide
 * isProxy and the proxy address. ChatControl polls only while isProxy and isConnected are both
 * true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Microsoft.Win32;

/// <summary>
/// The static constructor runs on first access and reads Main.instance, so Main.Awake must have set
/// it first.
/// </summary>
public static class DataStore
{
    public const string LOCAL_ADRESS_SERVER = "http://localhost/sigmaapi/public";

    public const string ADRESS_SERVER = "http://chat-api.example";

    public const string LOCAL_ADRESS_PUSHER_SERVER = "localhost:6001";
    public const string ADRESS_PUSHER_SERVER = "chat-api.example:6001";


   public static int id_operator;

    public static string key;

    public static bool isConnected;

    public static bool isProxy;

    public static bool isRemember;


    static DataStore()
    {
        if(Main.instance.isLogger)
            Debug.Log("Start DataStore");

        // Overwrites adress_api on every start.
        if(Main.instance.isTestServer)
            PlayerPrefs.SetString("adress_api", LOCAL_ADRESS_SERVER);
        else
            PlayerPrefs.SetString("adress_api", ADRESS_SERVER);


        // Only the presence of the remember key matters, not its stored value.
        isRemember = PlayerPrefs.HasKey("remember");




        RegistryKey Key = Registry.CurrentUser;

        // A missing registry key or ProxyEnable value counts as no proxy.
        if (Key.OpenSubKey("Software")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows")?.OpenSubKey("CurrentVersion")
            ?.OpenSubKey("Internet Settings")?.GetValue("ProxyEnable")?.ToString() == "1")
        {
            isProxy = true;
            if (!PlayerPrefs.HasKey("auth_proxy"))
            {
                PlayerPrefs.SetString("adress_proxy",
                    "http://" + Key.OpenSubKey("Software").OpenSubKey("Microsoft").OpenSubKey("Windows")
                        .OpenSubKey("CurrentVersion")
                        .OpenSubKey("Internet Settings").GetValue("ProxyServer").ToString());
            }
        }
        else
        {
            isProxy = false;
        }

    }

    /// <summary>
    /// The body is empty, so calling it only runs the static constructor if that has not run yet.
    /// </summary>
    public static void Start() { }
}
