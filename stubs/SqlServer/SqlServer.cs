// Stand-in for SQL Server, which can't be had here: a small TDS 7.4 server on 127.0.0.1 that answers
// the client's PRELOGIN (no encryption) and LOGIN7 (any user and password), and runs the logger's
// SQL batches on tables kept in memory: CREATE TABLE and INSERT INTO. It prints each statement and row.
// Usage: mono SqlServer.exe [port]   (default 1433; the logger's server setting is then 127.0.0.1,<port>)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs
{
    public class SqlServer
    {
        // table name -> its column names, then one line a row: "column=value, ..."
        public static Dictionary<string, List<string>> Tables = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public static void Main(string[] args)
        {
            int port = (args.Length > 0) ? int.Parse(args[0]) : 1433;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            byte type;
            byte[] message;

            try
            {
                while ((message = ReadMessage(stream, out type)) != null)
                {
                    if (type == 0x12)
                    {
                        // PRELOGIN: VERSION 14.0, ENCRYPTION 0x02 (not supported)
                        Send(stream, new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 0x02 });
                    }
                    else if (type == 0x10)
                    {
                        // The LOGIN7 payload is never read, so the database the client names is
                        // ignored and no ENVCHANGE tokens are sent, unlike SQL Server, which
                        // reports the database and settings it switched to.
                        Send(stream, LoginAck().Concat(Done(0x00, 0)).ToArray());
                    }
                    else if (type == 0x01)
                    {
                        int headers = BitConverter.ToInt32(message, 0);
                        Send(stream, Batch(Encoding.Unicode.GetString(message, headers, message.Length - headers)));
                    }
                    else
                    {
                        Send(stream, Done(0x00, 0));
                    }
                }
            }
            catch (IOException)
            {
            }
            client.Close();
        }

        // The payload of one message, from the packets up to the one marked end of message; null when closed.
        static byte[] ReadMessage(NetworkStream stream, out byte type)
        {
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;

            do
            {
                if (ReadFull(stream, header, 8) == false)
                {
                    return null;
                }
                type = header[0];
                byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
                if (ReadFull(stream, data, data.Length) == false)
                {
                    return null;
                }
                payload.Write(data, 0, data.Length);
            } while ((header[1] & 0x01) == 0);
            return payload.ToArray();
        }

        static bool ReadFull(NetworkStream stream, byte[] buf, int length)
        {
            int count;
            for (int done = 0; done < length; done += count)
            {
                if ((count = stream.Read(buf, done, length - done)) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        // One tabular result packet (0x04), marked end of message.
        static void Send(NetworkStream stream, byte[] payload)
        {
            int length = payload.Length + 8;
            byte[] header = new byte[] { 0x04, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 };
            stream.Write(header.Concat(payload).ToArray(), 0, length);
        }

        static byte[] Batch(string sql)
        {
            Console.WriteLine(sql);
            Match create = Regex.Match(sql, @"^\s*CREATE\s+TABLE\s+([^\s(]+)\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Only one row with an explicit column list matches; an INSERT without a column list
            // falls through to a plain DONE and adds nothing, where SQL Server would insert it.
            Match insert = Regex.Match(sql, @"^\s*INSERT\s+INTO\s+([^\s(]+)\s*\(([^)]*)\)\s*VALUES\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            lock (Tables)
            {
                if (create.Success)
                {
                    string name = create.Groups[1].Value;
                    if (Tables.ContainsKey(name))
                    {
                        return Error(2714, "There is already an object named '" + name + "' in the database.");
                    }
                    // Only the first word of each column definition is kept, so types and
                    // constraints are dropped and inserted values are never checked against a
                    // type, unlike SQL Server.
                    string[] columns = Regex.Split(create.Groups[2].Value, @",(?![^(]*\))").Select(c => c.Trim().Split(' ')[0]).ToArray();
                    Tables[name] = new List<string>() { String.Join(",", columns) };
                    return Done(0x00, 0);
                }
                if (insert.Success)
                {
                    string name = insert.Groups[1].Value;
                    if (Tables.ContainsKey(name) == false)
                    {
                        return Error(208, "Invalid object name '" + name + "'.");
                    }
                    string[] columns = insert.Groups[2].Value.Split(',').Select(c => c.Trim()).ToArray();
                    string[] values = Regex.Matches(insert.Groups[3].Value, @"'[^']*'|[^,\s][^,]*").Cast<Match>().Select(m => m.Value.Trim()).ToArray();
                    string[] known = Tables[name][0].Split(',');
                    string unknown = columns.FirstOrDefault(c => known.Contains(c, StringComparer.OrdinalIgnoreCase) == false);
                    if (unknown != null)
                    {
                        return Error(207, "Invalid column name '" + unknown + "'.");
                    }
                    if (columns.Length != values.Length)
                    {
                        return Error(109, "The INSERT statement names " + columns.Length + " columns and gives " + values.Length + " values.");
                    }
                    string row = String.Join(", ", columns.Select((c, i) => c + "=" + values[i]));
                    Tables[name].Add(row);
                    Console.WriteLine(name + ": " + row);
                    return Done(0x10, 1);
                }
            }
            // Any other batch, such as a SELECT or DROP TABLE, gets an empty DONE and changes
            // nothing here, whereas SQL Server runs it.
            return Done(0x00, 0);
        }

        static byte[] LoginAck()
        {
            byte[] program = Encoding.Unicode.GetBytes("SqlServer stand-in");
            MemoryStream token = new MemoryStream();
            token.WriteByte(0xAD);
            token.Write(BitConverter.GetBytes((ushort)(10 + program.Length)), 0, 2);
            token.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04, (byte)(program.Length / 2) }, 0, 6);
            token.Write(program, 0, program.Length);
            token.Write(new byte[] { 14, 0, 0, 0 }, 0, 4);
            return token.ToArray();
        }

        static byte[] Done(ushort status, long rows)
        {
            return new byte[] { 0xFD }.Concat(BitConverter.GetBytes(status)).Concat(new byte[] { 0, 0 }).Concat(BitConverter.GetBytes(rows)).ToArray();
        }

        // An ERROR token of class 16, then a DONE with the error bit.
        static byte[] Error(int number, string text)
        {
            Console.WriteLine("error " + number + ": " + text);
            byte[] message = Encoding.Unicode.GetBytes(text);
            MemoryStream token = new MemoryStream();
            token.WriteByte(0xAA);
            token.Write(BitConverter.GetBytes((ushort)(14 + message.Length)), 0, 2);
            token.Write(BitConverter.GetBytes(number), 0, 4);
            token.Write(new byte[] { 1, 16 }, 0, 2);
            token.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
            token.Write(message, 0, message.Length);
            token.Write(new byte[] { 0, 0, 1, 0, 0, 0 }, 0, 6);
            return token.ToArray().Concat(Done(0x02, 0)).ToArray();
        }
    }
}
