/*
 * Runs BlockchainManager.EnviarMoney against a local HTTP listener and against a port where
 * nothing listens, then checks the log lines and errors it produced.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class TransactionTests : SceneTest
{
    public static string Url(int port) => $"http://127.0.0.1:{port}/api/sendTransaction";

    public static int FreePort()
    {
        // Port 0 makes the operating system choose an unused loopback port; the probe is stopped
        // at once so the test server can bind it, or nothing does.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static void SendAndWait(string url)
    {
        BlockchainManager manager = Make("chain", 0, 0, typeof(BlockchainManager)).GetComponent<BlockchainManager>().Set("apiUrl", url);
        Host.Step();
        manager.EnviarMoney();
        // Polls at most 1000 times, sleeping 10 ms and stepping the host each time, so the wait
        // ends after about ten seconds or as soon as a "Response: " log appears.
        for (int i = 0; i < 1000 && !Debug.logs.Any(l => l.StartsWith("Response: ")); i++)
        {
            Thread.Sleep(10);
            Host.Step();
        }
    }

    [Fact]
    public void EnviarMoneyLogsTheTransactionThatTheApiRecorded()
    {
        int port = FreePort();
        HttpListener server = TransactionServer.Start(port);
        try
        {
            SendAndWait(Url(port));
        }
        finally
        {
            server.Close();
        }
        string response = Debug.logs.Single(l => l.StartsWith("Response: "));
        Assert.Contains("\"fromAddress\":\"YOUR_FROM_ADDRESS\",\"toAddress\":\"YOUR_TO_ADDRESS\",\"amount\":0.5", response);
        Assert.Contains(TransactionServer.transactions, t => response.EndsWith(t));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void EnviarMoneyLogsAnErrorWhereNothingListens()
    {
        SendAndWait(Url(FreePort()));
        Assert.StartsWith("Error: ", Debug.errors.First());
    }
}
