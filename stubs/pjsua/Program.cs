// Stand-in for pjsua, the SIP console program of pjproject that the softphone host (002) runs beside itself
// as pjsua.exe and drives through its stdin/stdout. Written from what ProcessOutputWriter types and what
// ProcessOutputParser reads. There is no SIP server here: the account counts as registered when the
// registrar's host name resolves; an incoming call arrives as a datagram (an INVITE with a From: line)
// sent to the --local-port it was given, and the other party hangs up with a BYE datagram sent there.
// A call placed with 'm' rings for a second and is then answered by its callee.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Pjsua
{
    internal static class Program
    {
        private static readonly object Sync = new object();
        private static string callState;
        private static bool incoming;
        private static int callId = -1;

        private static int Main(string[] args)
        {
            var options = ReadOptions(args);
            var id = Option(options, "--id") ?? "sip:anonymous@localhost";
            var registrar = Option(options, "--registrar");
            var localPort = int.Parse(Option(options, "--local-port") ?? "5060");
            Print($"pjsua stand-in started with: {string.Join(" ", args)}");

            var socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, localPort));
            Print($"SIP UDP transport started, published address is 127.0.0.1:{localPort}");
            new Thread(() => ReceiveCalls(socket, id)) { IsBackground = true }.Start();

            var registered = Register(id, registrar);
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                switch (line.Trim())
                {
                    case "m":
                        MakeCall(Console.In.ReadLine());
                        break;
                    case "a":
                        Answer(Console.In.ReadLine());
                        break;
                    case "h":
                        HangUp();
                        break;
                    case "cl":
                        Print("Conference ports:");
                        Print("Port #00[8KHz/20ms/1]  Master/sound");
                        Print($"Port #01[8KHz/20ms/1]  {Path.GetFileName(Option(options, "--play-file") ?? "")}");
                        break;
                    case "cc 1 0":
                    case "cd 1 0":
                        Print("Success");
                        break;
                    case "V":
                        var mic = Console.In.ReadLine();
                        var speaker = Console.In.ReadLine();
                        Print($"Mic level set to {mic}{(string.IsNullOrEmpty(speaker) ? "" : ", speaker level to " + speaker)}");
                        break;
                    case "q":
                        HangUp();
                        if (registered)
                        {
                            Print($"{id}: unregistration success");
                        }
                        Print("Quitting..");
                        return 0;
                }
            }
            return 0;
        }

        private static List<string> ReadOptions(string[] args)
        {
            var options = args.ToList();
            var configFile = Option(options, "--config-file");
            if (configFile != null)
            {
                options.AddRange(File.ReadAllText(configFile).Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            }
            return options;
        }

        private static string Option(List<string> options, string name)
        {
            var index = options.IndexOf(name);
            return index >= 0 && index + 1 < options.Count ? options[index + 1] : null;
        }

        private static bool Register(string id, string registrar)
        {
            var host = registrar?.Split(';')[0].Replace("sip:", "").Split(':')[0];
            try
            {
                Dns.GetHostAddresses(host ?? "");
                Print($"{id}: registration success, status=200 (OK), will re-register in 300 seconds");
                return true;
            }
            catch (Exception e) when (e is SocketException || e is ArgumentException)
            {
                Print($"Registration failed, status=408 (Request Timeout): {registrar} is not reachable");
                return false;
            }
        }

        private static void MakeCall(string url)
        {
            int call;
            lock (Sync)
            {
                if (callState != null)
                {
                    Print("You can't make call while another call is active");
                    return;
                }
                call = ++callId;
                incoming = false;
                SetState("CALLING");
            }
            Print($"Calling {url}");
            // The callee rings a little, then answers.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(300);
                lock (Sync)
                {
                    if (call == callId && callState == "CALLING")
                    {
                        SetState("EARLY");
                    }
                }
                Thread.Sleep(700);
                lock (Sync)
                {
                    if (call == callId && callState == "EARLY")
                    {
                        SetState("CONNECTING");
                        SetState("CONFIRMED");
                    }
                }
            });
        }

        private static void Answer(string code)
        {
            lock (Sync)
            {
                if (!incoming || callState != "INCOMING")
                {
                    Print("No pending incoming call");
                    return;
                }
                if (code != "200")
                {
                    Print($"Call {callId} is DISCONNECTED [reason={code} (Answered with {code})]");
                    callState = null;
                    return;
                }
                SetState("CONNECTING");
                SetState("CONFIRMED");
            }
        }

        private static void HangUp()
        {
            lock (Sync)
            {
                if (callState == null)
                {
                    Print("No current call");
                    return;
                }
                Print($"Call {callId} is DISCONNECTED [reason=200 (Normal call clearing)]");
                callState = null;
            }
        }

        private static void ReceiveCalls(UdpClient socket, string id)
        {
            while (true)
            {
                var sender = new IPEndPoint(IPAddress.Any, 0);
                var lines = Encoding.UTF8.GetString(socket.Receive(ref sender)).Split('\n').Select(l => l.Trim()).ToArray();
                if (lines[0].StartsWith("BYE", StringComparison.Ordinal))
                {
                    HangUp();
                    continue;
                }
                if (!lines[0].StartsWith("INVITE", StringComparison.Ordinal))
                {
                    continue;
                }
                var from = lines.FirstOrDefault(l => l.StartsWith("From:", StringComparison.Ordinal)) ?? $"From: <sip:{sender}>";
                lock (Sync)
                {
                    if (callState != null)
                    {
                        Print($"Incoming call from {sender} rejected: another call is active");
                        continue;
                    }
                    callId++;
                    incoming = true;
                    callState = "INCOMING";
                    Print($"Incoming call for account 0!{Environment.NewLine}Media count: 1 audio & 0 video{Environment.NewLine}{from}{Environment.NewLine}To: <{id}>{Environment.NewLine}Press a to answer or h to reject call");
                }
            }
        }

        private static void SetState(string state)
        {
            callState = state;
            Print($"Call {callId} state changed to {state}");
        }

        private static void Print(string text)
        {
            lock (Sync)
            {
                Console.Out.WriteLine(text);
                Console.Out.Flush();
            }
        }
    }
}
