// Plain stand-in for the transaction API that BlockchainManager posts to: it records each
// transaction in memory and answers with it; nothing is sent to any chain.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public static class TransactionServer
{
    public static readonly List<string> transactions = new List<string>();

    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine($"Transaction API stand-in listening on http://127.0.0.1:{args[0]}/api/sendTransaction");
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Listens on 127.0.0.1 at the port and answers each request on its own task.</summary>
    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                _ = Task.Run(() => Answer(context));
            }
        });
        return listener;
    }

    static void Answer(HttpListenerContext context)
    {
        int status = 404;
        object answer = new { error = "Not found" };
        if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/api/sendTransaction")
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            (status, answer) = Record(body);
        }
        byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(answer);
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }

    static (int, object) Record(string body)
    {
        try
        {
            using JsonDocument document = JsonDocument.Parse(body);
            JsonElement root = document.RootElement;
            string from = Text(root, "fromAddress"), to = Text(root, "toAddress"), amount = Text(root, "amount");
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
            {
                return (400, new { error = "fromAddress and toAddress are required" });
            }
            if (!double.TryParse(amount, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) || !(value > 0) || double.IsInfinity(value))
            {
                return (400, new { error = "amount must be a positive number" });
            }
            string id = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(body))).ToLowerInvariant();
            var transaction = new { id, fromAddress = from, toAddress = to, amount = value };
            lock (transactions)
            {
                transactions.Add(JsonSerializer.Serialize(transaction));
            }
            return (200, transaction);
        }
        catch (JsonException)
        {
            return (400, new { error = "body must be JSON" });
        }
    }

    /// <summary>A string or number property as text; null when absent.</summary>
    static string Text(JsonElement root, string name) =>
        root.ValueKind == JsonValueKind.Object && root.TryGetProperty(name, out JsonElement value)
            ? (value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText())
            : null;
}
