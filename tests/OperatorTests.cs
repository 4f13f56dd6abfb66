using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Win32;
using UnityEngine;
using UnityEngine.UI;
using WebRtcCSharp;
using Xunit;

// The chat server stand-in as a child process (built by build.sh into its bin/Debug), the proxy
// switched on in Mono's registry for the first DataStore access (the polls to localhost pass it by),
// and PlayerPrefs in a temp file.
public sealed class OperatorFixture : IDisposable
{
    public const int ProxyPort = 18888;
    const string Settings = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings";
    /// <summary>
    /// Read before the constructor changes them so Dispose can write them back; null means the
    /// value was absent, which Restore turns into a deletion.
    /// </summary>
    readonly object oldEnable = Registry.GetValue(Settings, "ProxyEnable", null), oldServer = Registry.GetValue(Settings, "ProxyServer", null);
    /// <summary>
    /// A new directory on each run holds the prefs file; Dispose deletes it with everything in it.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "operator-tests-" + Guid.NewGuid());
    /// <summary>
    /// Filled from the process's output-reading callback and read by the tests, so every access
    /// takes the lock on this list.
    /// </summary>
    readonly List<string> lines = new List<string>();
    /// <summary>
    /// Room names added through Send since the last RemoveAllCalls, so each of them can be removed
    /// again.
    /// </summary>
    readonly HashSet<string> rooms = new HashSet<string>();
    readonly TextWriter oldOut = Console.Out;
    readonly StringWriter console = new StringWriter();
    readonly Process server;

    public OperatorFixture()
    {
        // Set before SetString so the remember flag goes to the temp file; PlayerPrefs rereads
        // whenever this path changes.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(dir, "prefs"));
        PlayerPrefs.SetString("remember", "1");
        Registry.SetValue(Settings, "ProxyEnable", 1);
        Registry.SetValue(Settings, "ProxyServer", "localhost:" + ProxyPort);
        string project = Path.Combine(Root(), "stubs", "ChatServer"), dll = Path.Combine(project, "bin", "Debug", "net10.0", "ChatServer.dll");
        // Builds only when the dll is missing, so an existing build is used as it is.
        if (!File.Exists(dll))
            Process.Start("dotnet", "build \"" + project + "\" -nologo -v q").WaitForExit();
        // Standard input is redirected so Send can write to it; standard output feeds the lines
        // list.
        server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\"")
        { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
        server.BeginOutputReadLine();
        // Blocks for up to 15 s until the server prints its startup line; the constructor fails
        // otherwise.
        Assert.True(WaitLine(0, "ChatServer:"), "chat server did not start");
        // Only set once the server is running; from here on ProgramOutput sees the player's output
        // instead of the real console.
        Console.SetOut(TextWriter.Synchronized(console));
    }

    /// <summary>
    /// CallerFilePath supplies this source file's path at compile time, so
    /// /repo/tests/OperatorTests.cs gives /repo.
    /// </summary>
    static string Root([CallerFilePath] string file = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), ".."));

    public int Lines { get { lock (lines) return lines.Count; } }

    public string[] LinesSince(int mark) { lock (lines) return lines.Skip(mark).ToArray(); }

    /// <summary>
    /// Polls every 20 ms for up to 15 s and looks only at lines from index mark on; returns false
    /// on timeout instead of throwing.
    /// </summary>
    public bool WaitLine(int mark, string part)
    {
        for (var t = Stopwatch.StartNew(); t.ElapsedMilliseconds < 15000; Thread.Sleep(20))
            if (LinesSince(mark).Any(l => l.Contains(part))) return true;
        return false;
    }

    public string ProgramOutput => console.ToString();

    // "<room> <type>" adds a waiting call, "-<room>" removes it.
    public void Send(string line)
    {
        // A removal line is not recorded; for "wait1 1" the room recorded is "wait1".
        if (!line.StartsWith("-")) rooms.Add(line.Split(' ')[0]);
        server.StandardInput.WriteLine(line);
        // Flushed at once so the server acts on the line before the test starts waiting for its
        // effect.
        server.StandardInput.Flush();
    }

    public void RemoveAllCalls()
    {
        // The mark is taken before sending, so an answer to an earlier bad line cannot satisfy the
        // wait.
        int mark = Lines;
        foreach (var room in rooms) Send("-" + room);
        rooms.Clear();
        Send("-"); // a bad line: its answer comes after the removals
        Assert.True(WaitLine(mark, "? use"));
    }

    public void Dispose()
    {
        // Restored first so that anything written during shutdown reaches the real console.
        Console.SetOut(oldOut);
        server.StandardInput.Close();
        // Closing standard input ends the server's input; if it has not exited within 5 s it is
        // killed.
        if (!server.WaitForExit(5000)) server.Kill();
        Restore("ProxyEnable", oldEnable);
        Restore("ProxyServer", oldServer);
        Directory.Delete(dir, true);
    }

    // Mono saves registry changes on a timer, so a change just before the runner exits needs Flush.
    // A null value deletes the value.
    public static void Restore(string name, object old)
    {
        // Cuts off the hive name, e.g. "HKEY_CURRENT_USER\Software\…\Internet Settings" becomes
        // "Software\…\Internet Settings", relative to CurrentUser.
        using (var key = Registry.CurrentUser.OpenSubKey(Settings.Substring(Settings.IndexOf('\\') + 1), true))
        {
            if (old != null) key.SetValue(name, old);
            else key.DeleteValue(name, false);
            key.Flush();
        }
    }
}

// Shares the native stand-in's globals (peers, logging) with the WebRtc tests.
[Collection("WebRtc globals")]
public class OperatorTests : IClassFixture<OperatorFixture>
{
    readonly OperatorFixture server;
    /// <summary>
    /// Field initializers run before the constructor builds the scene, so this holds the instance
    /// left by an earlier test, or null for the first one.
    /// </summary>
    readonly Main mainBefore = Main.instance;
    readonly GameObject canvas;

    // Each test starts from the player's scene and a server with no calls; polling is off until a
    // test turns the proxy on.
    public OperatorTests(OperatorFixture server)
    {
        this.server = server;
        // Calls are cleared before the scene is built, so the new scene never sees calls left over
        // from an earlier test.
        server.RemoveAllCalls();
        canvas = Player.Build();
        Host.Frame();
        // Reset after the first frame, so whatever Start set for these flags does not carry into
        // the test.
        DataStore.isProxy = false;
        DataStore.isConnected = false;
    }

    static bool Until(Func<bool> done, double seconds = 10)
    {
        // Runs a frame about every 20 ms and checks done after each one; returns false on timeout,
        // so callers assert on the result.
        for (var t = Stopwatch.StartNew(); t.Elapsed.TotalSeconds < seconds; Thread.Sleep(20))
        {
            Host.Frame();
            if (done()) return true;
        }
        return false;
    }

    /// <summary>
    /// A condition that is never met just keeps frames running for the whole span.
    /// </summary>
    static void Frames(double seconds) => Until(() => false, seconds);

    // The chat panels lie inside InCallterm.
    GameObject Find(string name) => (canvas.transform.Find(name) ?? canvas.transform.Find("InCallterm").Find(name)).gameObject;

    /// <summary>
    /// Each child of WaitingCalls is read as one button, in child order, by the text of its name_t
    /// child.
    /// </summary>
    string[] Buttons() => Find("WaitingCalls").transform.Cast<Transform>().Select(b => b.Find("name_t").GetComponent<Text>().text).ToArray();

    float ListHeight => Find("WaitingCalls").GetComponent<RectTransform>().sizeDelta.y;

    int Rings => Occurrences("(sound) audioCall plays");

    /// <summary>
    /// Counts by the drop in length: removing two copies of the 23-character ring line shortens the
    /// output by 46, and 46 / 23 = 2.
    /// </summary>
    int Occurrences(string text) => (server.ProgramOutput.Length - server.ProgramOutput.Replace(text, "").Length) / text.Length;

    /// <summary>
    /// Reads a non-public field of the canvas's CallAppUi by reflection; a field that holds null
    /// gives null.
    /// </summary>
    T CallField<T>(string name) where T : class =>
        (T)typeof(CallAppUi).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(canvas.GetComponent<CallAppUi>());

    /// <summary>
    /// False when the peer field is null, because null never equals a state.
    /// </summary>
    bool PeerIs(PollingPeer.ConnectionState state) => CallField<PollingPeerRef>("peer")?.GetConnectionState() == state;

    void Waiting(params string[] calls)
    {
        foreach (var c in calls) server.Send(c);
        // Sends every call, then waits until each room name appears among the buttons; extra
        // buttons do not fail the wait.
        Assert.True(Until(() => calls.All(c => Buttons().Contains(c.Split(' ')[0]))), "buttons did not appear");
    }

    [Fact]
    public void StartSetsInstanceApiAddressRememberAndProxyFromRegistry()
    {
        Assert.NotNull(Main.instance);
        Assert.NotSame(mainBefore, Main.instance);
        Assert.Equal(DataStore.LOCAL_ADRESS_SERVER, PlayerPrefs.GetString("adress_api"));
        Assert.True(DataStore.isRemember);
        Assert.Equal("http://localhost:" + OperatorFixture.ProxyPort, PlayerPrefs.GetString("adress_proxy"));

        // Without the ProxyEnable value the proxy is off, and DataStore still starts.
        OperatorFixture.Restore("ProxyEnable", null);
        try
        {
            DataStore.isProxy = true;
            // Invoking the type initializer runs DataStore's static constructor again, so it reads
            // the registry once more without the ProxyEnable value.
            typeof(DataStore).TypeInitializer.Invoke(null, null);
            Assert.False(DataStore.isProxy);
        }
        finally { OperatorFixture.Restore("ProxyEnable", 1); }
    }

    [Fact]
    public void PushConnectionSetsConnectedAndDeliversCallsAsNamedButtons()
    {
        Assert.True(Until(() => DataStore.isConnected), "push connection not made");
        Waiting("push1 2");
        Assert.Equal(new[] { "push1" }, Buttons());
    }

    // Client connections to port 80 (0050) in state ESTABLISHED (01) on this machine.
    static int ConnectionsToPort80() => new[] { "/proc/net/tcp", "/proc/net/tcp6" }.SelectMany(File.ReadLines)
        .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Count(f => f[2].EndsWith(":0050") && f[3] == "01");

    [Fact]
    public void PollingPostsOperatorIdEvery2sOnlyWhileProxyIsOn()
    {
        Assert.True(Until(() => DataStore.isConnected));
        // The number of port-80 connections before polling is the baseline that later counts are
        // compared with.
        int connections = ConnectionsToPort80();
        DataStore.isProxy = true;
        int mark = server.Lines;
        Frames(4.5);
        // At one poll every 2 s, a span of 4.5 s holds 2 or 3 polls depending on when the first
        // one falls.
        Assert.InRange(server.LinesSince(mark).Count(l => l.Contains("/Chat/zapros id=" + DataStore.id_operator)), 2, 3);

        DataStore.isProxy = false;
        Frames(0.5);
        // Half a second after the proxy is turned off, the number of port-80 connections must be
        // back at or below the baseline.
        Assert.InRange(ConnectionsToPort80(), 0, connections);
        mark = server.Lines;
        // 2.5 s is longer than one polling interval, so a poll that was still scheduled would show
        // up here.
        Frames(2.5);
        Assert.DoesNotContain(server.LinesSince(mark), l => l.Contains("/Chat/zapros"));
    }

    [Fact]
    public void WaitingCallsRingFollowTheServerListAndSizeTheList()
    {
        int rings = Rings;
        Waiting("wait1 1", "wait2 2");
        Assert.Equal(new[] { "wait1", "wait2" }, Buttons());
        // Two buttons give 236, which is 2 × 118; with one button left the list is 118 high.
        Assert.Equal(236f, ListHeight);
        // Two calls that arrive together ring only once.
        Assert.Equal(rings + 1, Rings);

        server.Send("-wait1");
        Assert.True(Until(() => Buttons().SequenceEqual(new[] { "wait2" }) && ListHeight == 118f), "button did not leave");
        rings = Rings;
        Frames(2.5);
        // While a call is still waiting, the ring comes again within 2.5 s.
        Assert.Equal(rings + 1, Rings);

        Find("InCallterm").SetActive(true);
        rings = Rings;
        Frames(2.5);
        // With InCallterm shown, the same span brings no ring.
        Assert.Equal(rings, Rings);
    }

    [Fact]
    public void ClickOnVideoCallClaimsItAndCallsWithAudioAndVideo()
    {
        Waiting("video1 2");
        int mark = server.Lines;
        Assert.True(Host.Click("video1"));
        Assert.True(Find("InCallPanel").activeInHierarchy);
        Assert.True(Until(() => PeerIs(PollingPeer.ConnectionState.Connecting)), "peer not connecting");
        var stream = CallField<PollingMediaStreamRef>("stream");
        Assert.True(stream.HasAudioTrack() && stream.HasVideoTrack());
        // The server answers the click's claim with error 0 and reports the room as taken.
        Assert.True(server.WaitLine(mark, "\"error\":0,\"message\":\"room video1 taken"));
    }

    [Fact]
    public void TextCallJoinsWithDataChannelOnly_AndRefusedClaimIsLogged()
    {
        Waiting("text1 1", "call1 3");
        Assert.True(Host.Click("text1"));
        Assert.True(Find("InMessagePanel").activeInHierarchy);
        // activeSelf is checked because the panel's parent is active, so only the panel's own flag
        // shows that it stayed off.
        Assert.False(Find("InCallPanel").activeSelf);
        Assert.True(Until(() => PeerIs(PollingPeer.ConnectionState.Connecting)));
        Assert.Null(CallField<PollingMediaStreamRef>("stream"));
        Assert.Equal("text1", CallField<PollingPeerRef>("peer").GetDataChannelLabel(0));

        // The customer leaves before the click reaches the server: the claim is refused and logged.
        int mark = server.Lines;
        server.Send("-call1");
        // No frame runs between this wait and the click, so the call1 button is still shown even
        // though the server list is empty.
        Assert.True(server.WaitLine(mark, "list {\"calls\":[]}"));
        Assert.True(Host.Click("call1"));
        Assert.True(Find("GetHelp").activeInHierarchy);
        Assert.Null(CallField<PollingMediaStreamRef>("stream"));
        Assert.True(Until(() => server.ProgramOutput.Contains("Ошибка: \"unknown room call1\"")), "refusal not logged");
    }

    [Fact]
    public void CloseShutsTheCallAndClearsMessagesOnlyFromTheMessagePanel()
    {
        Waiting("video6 2", "text6 1", "call6 3");
        var messages = Find("InMessagePanel").transform.Find("MessageList");
        // A placeholder child stands for a message, so the test can tell whether Close clears the
        // list.
        new GameObject("message").transform.parent = messages;

        Host.Click("video6");
        Assert.True(Host.Click("Close"));
        // Destroy only takes effect at the end of a frame, so a frame has to run before childCount
        // is checked.
        Host.Frame();
        Assert.False(Find("InCallterm").activeSelf || Find("InCallPanel").activeInHierarchy);
        Assert.Null(CallField<PollingPeerRef>("peer"));
        // Closing a video call leaves the message list as it was.
        Assert.Equal(1, messages.childCount);

        Host.Click("text6");
        Assert.True(Host.Click("Close"));
        Host.Frame();
        Assert.False(Find("InCallterm").activeSelf || Find("InMessagePanel").activeSelf);
        Assert.Null(CallField<PollingPeerRef>("peer"));
        // Closing from the message panel removed the placeholder.
        Assert.Equal(0, messages.childCount);

        Host.Click("call6");
        Assert.True(Host.Click("Close"));
        // No frame is needed here, because SetActive changes the flag at once.
        Assert.False(Find("GetHelp").activeInHierarchy);
    }
}
