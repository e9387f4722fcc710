// A stand-in for the MSG91 SMS gateway, for running GoldSmith where the real gateway can't be reached.
// It serves the one request Msg91Service sends: POST <base address>flow/ with an `authkey` header and the
// JSON body of FlowSendRequest { template_id, sender, short_url, recipients: [ { mobiles, <variables>... } ] }.
// It answers as MSG91 does, JSON with `type` ("success" or "error") and `message`; it refuses a request
// without the key or without recipients. Each message's recipient and variables (the code sent, say) are
// printed to the console and appended to a log file. Nothing is sent anywhere.
//
// Usage: Msg91Stub.exe [port, default 5091] [log file, default msg91-stub.log]; it listens on 127.0.0.1.
using System.Net;
using System.Text;
using System.Text.Json;

namespace Msg91Stub
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5091;
            string logPath = Path.GetFullPath(args.Length > 1 ? args[1] : "msg91-stub.log");

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"MSG91 stand-in listening on http://127.0.0.1:{port}/ (POST .../flow/), log {logPath}");

            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context, logPath);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    Answer(context, 500, "error", ex.Message);
                }
            }
        }

        private static void Handle(HttpListenerContext context, string logPath)
        {
            var request = context.Request;
            if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.TrimEnd('/').EndsWith("/flow"))
            {
                Answer(context, 404, "error", "Only POST flow/ is served here");
                return;
            }
            if (string.IsNullOrWhiteSpace(request.Headers["authkey"]))
            {
                Answer(context, 401, "error", "Authentication failure: no authkey");
                return;
            }

            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();

            var lines = new List<string>();
            try
            {
                using var doc = JsonDocument.Parse(body);
                if (doc.RootElement.ValueKind == JsonValueKind.Object
                    && doc.RootElement.TryGetProperty("recipients", out var recipients)
                    && recipients.ValueKind == JsonValueKind.Array)
                {
                    foreach (var recipient in recipients.EnumerateArray())
                    {
                        var fields = recipient.ValueKind == JsonValueKind.Object
                            ? recipient.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.ToString())
                            : new Dictionary<string, string>();
                        if (!fields.TryGetValue("mobiles", out var mobile) || string.IsNullOrWhiteSpace(mobile))
                        {
                            lines.Clear();
                            break;
                        }
                        var variables = fields.Where(f => f.Key != "mobiles").Select(f => $"{f.Key}={f.Value}");
                        lines.Add($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} to {mobile}: {string.Join(" ", variables)}");
                    }
                }
            }
            catch (JsonException ex)
            {
                Answer(context, 400, "error", "Invalid JSON: " + ex.Message);
                return;
            }

            if (lines.Count == 0)
            {
                Answer(context, 400, "error", "No recipients (each needs a mobiles number)");
                return;
            }

            foreach (var line in lines)
                Console.WriteLine(line);
            File.AppendAllLines(logPath, lines);
            Answer(context, 200, "success", Guid.NewGuid().ToString("N"));
        }

        private static void Answer(HttpListenerContext context, int status, string type, string message)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new Dictionary<string, string> { ["type"] = type, ["message"] = message }));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
