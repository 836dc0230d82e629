// Stand-in for the game's score server, which cannot be had here: a small HTTP server on loopback.
// It records each submitted best (submit=1) and answers every request with the fraction of recorded
// bests lower than s, as plain text such as 0.5 (0 while it holds none). The game reaches it through
// the http_proxy setting, so a request line may carry the whole address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

public static class ScoreServer
{
    /// <summary>Usage: ScoreServer PORT</summary>
    public static void Main(string[] args)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("Score server stand-in on 127.0.0.1:" + args[0]);
        Serve(listener, new List<int>());
    }

    /// <summary>Answers requests one at a time, for as long as the listener is open.</summary>
    public static void Serve(TcpListener listener, List<int> bests)
    {
        while (true)
        {
            using TcpClient client = listener.AcceptTcpClient();
            try
            {
                Answer(client.GetStream(), bests);
            }
            catch (IOException)
            {
                // A client that went away gets no answer.
            }
        }
    }

    static void Answer(NetworkStream stream, List<int> bests)
    {
        StreamReader reader = new StreamReader(stream);
        string requestLine = reader.ReadLine() ?? "";
        while (!string.IsNullOrEmpty(reader.ReadLine())) { }

        Match score = Regex.Match(requestLine, @"[?&]s=(-?\d+)");
        string body = "0";
        if (score.Success)
        {
            int s = int.Parse(score.Groups[1].Value);
            if (Regex.IsMatch(requestLine, @"[?&]submit=1\b")) bests.Add(s);
            if (bests.Count > 0) body = ((double)bests.Count(best => best < s) / bests.Count).ToString(CultureInfo.InvariantCulture);
        }
        StreamWriter writer = new StreamWriter(stream);
        writer.Write("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
        writer.Flush();
    }
}
