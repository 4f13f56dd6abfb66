// Plain stand-in for the Unity player loop, written for this project: frames, the main-thread
// SynchronizationContext, a text renderer of the visible UI, and `click <text>` input lines.
// Frame and Click are public so tests can drive the player without standard input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly MainThreadContext context = new MainThreadContext();
        static readonly Stopwatch clock = new Stopwatch();
        static bool playing;
        static string shown;

        // Continuations of `async void` script methods wait here for the next frame.
        class MainThreadContext : SynchronizationContext
        {
            internal readonly ConcurrentQueue<(SendOrPostCallback, object)> posted = new ConcurrentQueue<(SendOrPostCallback, object)>();
            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue((d, state));
        }

        // Drops the scene; the next objects created form a new one, woken by the next frame.
        public static void NewScene()
        {
            foreach (var g in roots) g.dead = true;
            roots.Clear();
            doomed.Clear();
            playing = false;
            shown = null;
        }

        // One frame: posted continuations, Awake, Start, Update, deferred destroys, and the
        // scene printed if it changed.
        public static void Frame()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            Time.deltaTime = playing ? (float)clock.Elapsed.TotalSeconds : 0;
            clock.Restart();
            playing = true;
            for (int n = context.posted.Count; n > 0 && context.posted.TryDequeue(out var p); n--)
                Safely(() => p.Item1(p.Item2));
            foreach (var g in roots.ToList()) Wake(g);
            var live = roots.ToList().SelectMany(Active).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live)
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            foreach (var b in live)
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var o in doomed.ToList())
                if (o is GameObject g) { g.dead = true; (g.parent?.kids ?? roots).Remove(g); }
                else if (o is Component c) c.gameObject.comps.Remove(c);
            doomed.Clear();
            Render();
        }

        // Invokes the onClick of the first active Button whose Texts show `text`.
        public static bool Click(string text)
        {
            SynchronizationContext.SetSynchronizationContext(context);
            var b = roots.ToList().SelectMany(Active).Select(g => g.GetComponent<Button>())
                .FirstOrDefault(x => x != null && Texts(x.gameObject).Contains(text));
            if (b == null) Console.WriteLine("no button shows \"" + text + "\"");
            else Safely(b.onClick.Invoke);
            return b != null;
        }

        // Frames until `quit` or the end of input; a `click <text>` line is handled between frames.
        public static void Run(TextReader input)
        {
            var lines = new BlockingCollection<string>();
            new Thread(() => { for (string l; (l = input.ReadLine()) != null;) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
            while (true)
            {
                Frame();
                if (lines.TryTake(out var line, 16))
                {
                    line = line.Trim();
                    if (line == "quit") return;
                    if (line.StartsWith("click ")) Click(line.Substring(6).Trim());
                    else if (line != "") Console.WriteLine("type: click <text> | quit");
                }
                else if (lines.IsCompleted) return;
            }
        }

        // Awake once for each behaviour of an active object, when it becomes active during play.
        internal static void Wake(GameObject g)
        {
            if (!playing || !g.activeInHierarchy) return;
            foreach (var b in g.comps.OfType<MonoBehaviour>().ToList())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (var k in g.kids.ToList()) Wake(k);
        }

        static IEnumerable<GameObject> Active(GameObject g) =>
            g.activeSelf && !g.dead ? new[] { g }.Concat(g.kids.ToList().SelectMany(Active)) : Enumerable.Empty<GameObject>();

        static IEnumerable<string> Texts(GameObject g) => Active(g).Select(x => x.GetComponent<Text>()).Where(t => t != null).Select(t => t.text);

        static void Call(MonoBehaviour b, string method)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Safely(() => m.Invoke(b, null));
        }

        // As in Unity, an exception in a script is logged and the player goes on.
        static void Safely(Action a)
        {
            try { a(); }
            catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException t ? t.InnerException : e); }
        }

        static void Render()
        {
            var sb = new StringBuilder();
            foreach (var g in roots) Draw(g, "", sb);
            if (sb.ToString() == shown) return;
            shown = sb.ToString();
            Console.Write("--- screen ---\n" + shown);
        }

        // UI objects (those with a RectTransform) by name, Texts with their text, Toggles with
        // their state, Buttons with their texts, a list's height when set.
        static void Draw(GameObject g, string indent, StringBuilder sb)
        {
            if (!g.activeSelf) return;
            string line = null;
            if (g.GetComponent<Button>() != null) line = "[" + string.Join(" | ", Texts(g)) + "]";
            else if (g.GetComponent<Text>() is Text t) line = g.name + " \"" + t.text + "\"";
            else if (g.GetComponent<Toggle>() is Toggle o) line = (o.isOn ? "[x] " : "[ ] ") + g.name;
            else if (g.GetComponent<RectTransform>() is RectTransform r) line = g.name + (r.sizeDelta.y != 0 ? " (height " + r.sizeDelta.y + ")" : "");
            if (line != null) sb.Append(indent + line + "\n");
            if (g.GetComponent<Button>() != null) return;
            foreach (var k in g.kids) Draw(k, line != null ? indent + "  " : indent, sb);
        }
    }
}
