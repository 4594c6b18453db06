// Stand-in for the 8-channel counter/event logger device, which can't be had here: a small telnet (TCP)
// server on 127.0.0.1 that answers the commands the logger client sends. Each channel's input is a
// simulated random pulse train; a data line holds, for each enabled channel, (edges counted << 1) | level.
// Usage: mono Device.exe [port]   (default 2323, App.config's Port)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    public class Device
    {
        NetworkStream stream;
        bool echo = false;
        int chans = 1;
        int edges = 0;
        int perinms = 1000;
        volatile bool streaming = false;
        int port;

        public static void Main(string[] args)
        {
            int port = (args.Length > 0) ? int.Parse(args[0]) : 2323;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Device stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Device device = new Device() { stream = client.GetStream(), port = port };
                new Thread(() => device.Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            StringBuilder line = new StringBuilder();
            byte[] buf = new byte[256];
            int count;

            try
            {
                while ((count = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (buf[i] == 0x1A)
                        {
                            streaming = false;
                        }
                        else if (buf[i] == '\n')
                        {
                            Command(line.ToString().Trim('\r', ' '));
                            line.Clear();
                        }
                        else if (buf[i] != 0)
                        {
                            line.Append((char)buf[i]);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            streaming = false;
            client.Close();
            Console.WriteLine("connection closed");
        }

        void Command(string cmd)
        {
            Console.WriteLine("< " + cmd);
            if (echo)
            {
                Send(cmd);
            }
            string[] words = cmd.Split(new char[] { ' ', '=' }, 2);
            switch (words[0])
            {
                case "echo":
                    echo = (words[1] == "on");
                    break;
                case "info":
                    Send(Info(int.Parse(words[1])));
                    break;
                case "chans":
                    chans = int.Parse(words[1]);
                    break;
                case "edges":
                    edges = int.Parse(words[1]);
                    break;
                case "perinms":
                    perinms = (int)double.Parse(words[1]);
                    break;
                case "cont":
                    if (streaming)
                    {
                        break;
                    }
                    streaming = true;
                    new Thread(Stream) { IsBackground = true }.Start();
                    break;
            }
        }

        string Info(int n)
        {
            string[] info = new string[] { "PRIBERO logger", "Model: 8CH", "S/N: " + port, "HW: 1", "FW: 1", "Chans: 8", "Funcs: 3", "Min ms: 100", "IP: 127.0.0.1" };
            return info[n];
        }

        // One line a period while streaming: the sample number, then each enabled channel's value.
        void Stream()
        {
            Random random = new Random();
            int[] level = new int[8];
            long[] toggle = new long[8];
            DateTime start = DateTime.Now;

            for (int n = 0; streaming; n++)
            {
                long end = (long)(n + 1) * perinms;
                int[] count = new int[8];
                StringBuilder line = new StringBuilder(n.ToString());

                for (int c = 0; c < 8; c++)
                {
                    while (toggle[c] <= end)
                    {
                        level[c] ^= 1;
                        if (level[c] == (((edges >> c) & 1) ^ 1))
                        {
                            count[c]++;
                        }
                        toggle[c] += random.Next(10, 100 * (c + 1));
                    }
                    if (((chans >> c) & 1) == 1)
                    {
                        line.Append(" " + ((count[c] << 1) | level[c]));
                    }
                }
                TimeSpan wait = start.AddMilliseconds(end) - DateTime.Now;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }
                if (streaming)
                {
                    Send(line + " ");
                }
            }
        }

        void Send(string text)
        {
            byte[] buf = Encoding.ASCII.GetBytes(text + "\r\n");
            lock (this)
            {
                try
                {
                    stream.Write(buf, 0, buf.Length);
                }
                catch (IOException)
                {
                    streaming = false;
                }
            }
        }
    }
}
