/*
 * A TCP client for the logger. TelnetConnect opens the socket with a three-second limit, and
 * WriteLine sends an ASCII command ending in CR LF. ReadWriteSocket loops, sharing Form1's static
 * ring buffers: it sends queued writeBuffer entries from tailWritePtr up to headWritePtr, and
 * appends received bytes to readBuffer at headReadPtr. It also stamps the time of each line feed
 * in dateTimeArray. The loop ends only when a stream call throws, for example after TelnetClose.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WindowsFormsApplication1
{
    class TelnetConnection
    {
        TcpClient tcpSocket;

        public int TelnetConnect(string ip, int port)
        {
            // Returns 0 when connected and 1 on timeout or failure. On failure the socket is
            // already closed.
            int error = 0;
            tcpSocket = new TcpClient();

            try
            {
                // Wait wraps a connection error in an AggregateException, which is caught below.
                if (tcpSocket.ConnectAsync(ip, port).Wait(3000) == false)
                {
                    error = 1;
                }
            }
            catch (AggregateException)
            {
                error = 1;
            }
            if (error != 0)
            {
                tcpSocket.Close();
            }
            return error;
        }

        public void TelnetClose()
        {
            tcpSocket.Close();
        }

        public void WriteLine(string cmd)
        {
            Write(cmd + "\r\n");
        }

        void Write(string text)
        {
            byte[] buf = Encoding.ASCII.GetBytes(text);
            tcpSocket.GetStream().Write(buf, 0, buf.Length);
        }

        // Runs on its own task until the connection is closed: every byte received goes into
        // Form1.readBuffer with the time of each line, and the lines typed into the log box go out.
        public string ReadWriteSocket()
        {
            byte[] buf = new byte[1024];

            try
            {
                NetworkStream stream = tcpSocket.GetStream();
                while (true)
                {
                    while (Form1.tailWritePtr != Form1.headWritePtr)
                    {
                        Write(Form1.writeBuffer[Form1.tailWritePtr]);
                        Form1.writeBuffer[Form1.tailWritePtr] = null;
                        // Each slot is cleared after it is sent, and the tail wraps to 0 after the
                        // last slot.
                        Form1.tailWritePtr = (ushort)((Form1.tailWritePtr + 1) % Form1.WRITEBUFFERSIZE);
                    }
                    // This polls every 10 ms instead of blocking in Read, so queued commands still
                    // go out when no data arrives.
                    if (stream.DataAvailable == false)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    int count = stream.Read(buf, 0, buf.Length);
                    for (int i = 0; i < count; i++)
                    {
                        if (buf[i] == 0x0a)
                        {
                            // dtHead keeps counting, while & 0x1F picks one of 32 slots, so only
                            // the times of the last 32 lines are kept.
                            Form1.dateTimeArray[Form1.dtHead++ & 0x1F] = DateTime.Now;
                        }
                        Form1.readBuffer[Form1.headReadPtr] = buf[i];
                        Form1.headReadPtr = (ushort)((Form1.headReadPtr + 1) % Form1.READBUFFERSIZE);
                    }
                }
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException || ex is System.IO.IOException)
            {
                // The exception's message is the only way this method returns.
                return ex.Message;
            }
        }
    }
}
