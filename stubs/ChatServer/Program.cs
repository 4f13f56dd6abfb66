// Small working replacement of the help-desk chat API (port 80) and its push server (WebSocket, port 6001).
// Waiting calls come from stdin: "<name_room> <type_chat>" adds, "-<name_room>" removes. Ends when stdin closes.
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;

// One lock, gate, guards the waiting calls, the taken rooms and the push sockets, which the HTTP
// handlers and the stdin loop share. The list goes as JSON to a push socket when it connects, and
// to all of them after each change from a successful getCall or a stdin line; Send's semaphore
// keeps sends one at a time.
var gate = new object();
var waiting = new List<(string room, int type)>();
var taken = new Dictionary<string, string>();
var sockets = new List<WebSocket>();
var sendLock = new SemaphoreSlim(1);

string Calls() { lock (gate) return JsonSerializer.Serialize(new { calls = waiting.Select(c => new { name_room = c.room, type_chat = c.type }) }); }

async Task Send(WebSocket ws, string text)
{
    await sendLock.WaitAsync();
    try { await ws.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, default); }
    catch { }
    finally { sendLock.Release(); }
}

async Task Changed()
{
    var list = Calls();
    Console.WriteLine("list " + list);
    WebSocket[] all; lock (gate) all = sockets.ToArray();
    foreach (var ws in all) await Send(ws, list);
}

var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
builder.WebHost.UseUrls("http://localhost:80", "http://localhost:6001");
var app = builder.Build();
app.UseWebSockets();
app.Run(async ctx =>
{
    var req = ctx.Request; var res = ctx.Response;
    var port = ctx.Connection.LocalPort;
    var target = req.Path + req.QueryString;
    if (port == 6001)
    {
        if (!ctx.WebSockets.IsWebSocketRequest) { res.StatusCode = 400; return; }
        var ws = await ctx.WebSockets.AcceptWebSocketAsync();
        lock (gate) sockets.Add(ws);
        Console.WriteLine("push client connected");
        await Send(ws, Calls());
        var buf = new byte[4096];
        try { while ((await ws.ReceiveAsync(buf, default)).MessageType != WebSocketMessageType.Close) { } } catch { }
        lock (gate) sockets.Remove(ws);
        Console.WriteLine("push client left");
        return;
    }
    var form = req.Method == "POST" && req.HasFormContentType ? await req.ReadFormAsync() : null;
    string answer = null; bool changed = false;
    if (form != null && req.Path == "/sigmaapi/public/Chat/zapros")
        answer = Calls();
    else if (form != null && req.Path == "/sigmaapi/public/Chat/getCall")
    {
        string room = form["name_room"], op = form["operator"], message;
        lock (gate)
        {
            int i = waiting.FindIndex(c => c.room == room);
            if (changed = i >= 0) { waiting.RemoveAt(i); taken[room] = op; message = $"room {room} taken by operator {op}"; }
            else message = taken.TryGetValue(room, out var o) ? $"room {room} already taken by operator {o}" : $"unknown room {room}";
        }
        answer = JsonSerializer.Serialize(new { error = changed ? 0 : 1, message });
    }
    if (answer == null) { res.StatusCode = 404; Console.WriteLine($"{port} 404 {req.Method} {target}"); return; }
    Console.WriteLine($"{port} {req.Method} {target} {string.Join(" ", form.Select(f => f.Key + "=" + f.Value))} -> {answer}");
    res.ContentType = "application/json";
    await res.WriteAsync(answer);
    if (changed) await Changed();
});
await app.StartAsync();
Console.WriteLine("ChatServer: api :80, push :6001");
string line;
while ((line = await Task.Run(Console.ReadLine)) != null)
{
    var p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (p.Length == 1 && p[0].Length > 1 && p[0][0] == '-')
    {
        lock (gate) { waiting.RemoveAll(c => c.room == p[0][1..]); taken.Remove(p[0][1..]); }
        await Changed();
    }
    else if (p.Length == 2 && int.TryParse(p[1], out var type))
    {
        lock (gate) { waiting.RemoveAll(c => c.room == p[0]); taken.Remove(p[0]); waiting.Add((p[0], type)); }
        await Changed();
    }
    else if (p.Length > 0) Console.WriteLine("? use \"<name_room> <type_chat>\" or \"-<name_room>\"");
}
await app.StopAsync();
return 0;
