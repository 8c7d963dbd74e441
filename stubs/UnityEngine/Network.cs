// Stand-in for the engine's networking: one line "name<TAB>arg" per RPC, over TCP to a relay on loopback.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum RPCMode { Others }

    [AttributeUsage(AttributeTargets.Method)]
    public class RPCAttribute : Attribute
    {
    }

    public class NetworkView : Behaviour
    {
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            try
            {
                Network.Writer.WriteLine(name + "\t" + string.Join("\t", args));
            }
            catch (IOException)
            {
                // The server has gone; the disconnect message follows at the next frame.
            }
        }
    }

    public static class Network
    {
        static TcpClient Client;
        internal static StreamWriter Writer;
        // The message for the next frame, and the lines received (null: the server closed the link).
        static string Result;
        static ConcurrentQueue<string> Received = new ConcurrentQueue<string>();

        public static void Connect(string IP, int remotePort)
        {
            Client?.Close();
            Client = new TcpClient();
            try
            {
                if (!Client.ConnectAsync(IP, remotePort).Wait(1000)) throw new TimeoutException();
                Writer = new StreamWriter(Client.GetStream()) { AutoFlush = true };
                StreamReader Reader = new StreamReader(Client.GetStream());
                ConcurrentQueue<string> Lines = Received = new ConcurrentQueue<string>();
                new Thread(() => Read(Reader, Lines)) { IsBackground = true }.Start();
                Result = "OnConnectedToServer";
            }
            catch (Exception)
            {
                Result = "OnFailedToConnect";
            }
        }

        static void Read(StreamReader Reader, ConcurrentQueue<string> Lines)
        {
            try
            {
                for (string Line = Reader.ReadLine(); Line != null; Line = Reader.ReadLine()) Lines.Enqueue(Line);
            }
            catch (Exception)
            {
                // A closed link ends the reading as the end of the stream does.
            }
            Lines.Enqueue(null);
        }

        // At the start of a frame: the connect result, then each line to the [RPC] method of its name
        // on the components of the objects holding a NetworkView.
        internal static void Dispatch()
        {
            if (Result != null) Player.Send(Result);
            Result = null;
            while (Received.TryDequeue(out string Line))
            {
                if (Line == null)
                {
                    Player.Send("OnDisconnectedFromServer");
                    continue;
                }
                string[] Call = Line.Split('\t', 2);
                foreach (Component Holder in Player.Components().Where(c => c.GetComponent<NetworkView>() != null).ToArray())
                {
                    MethodInfo Method = Holder.GetType().GetMethod(Call[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (Method != null && Method.IsDefined(typeof(RPCAttribute))) Method.Invoke(Holder, BindingFlags.DoNotWrapExceptions, null, new object[] { Call.Length > 1 ? Call[1] : "" }, null);
                }
            }
        }
    }
}
