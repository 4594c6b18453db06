/*
 * Runs the main window of a DI-161 logger. It drives the device over a telnet connection, turns
 * the device's text output into timestamped rows, and writes them to a CSV file, a SQL Server
 * table, or both. Settings are loaded from the application config into the Connect object ct.
 * ChannelString then turns the channel and edge bitmasks into the column list, logicalChans and
 * numChans that the header and row code depend on. button1_Click either starts a session at once
 * or arms timer1 so that timer1_Tick opens and closes recordings by the Schedule's intervals.
 * timer1_Tick drains the shared static readBuffer ring on the UI thread byte by byte, assembling
 * lines and converting each channel's raw value by its function.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Runtime.InteropServices;

// Supress warning 618 Obsolete 
#pragma warning disable 618

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Capacity of the receive ring. IndexInc wraps tailReadPtr to 0 on reaching this value, so
        /// valid indices run from 0 to 4095.
        /// </summary>
        public const ushort READBUFFERSIZE = 4096;
        /// <summary>
        /// Number of slots in the typed-command ring. headWritePtr wraps through IndexInc at this
        /// count.
        /// </summary>
        public const ushort WRITEBUFFERSIZE = 128;

        /// <summary>
        /// Receive ring kept as static state. timer1_Tick reads the byte at tailReadPtr and
        /// advances it until it equals headReadPtr, so equal pointers mean the ring is empty.
        /// </summary>
        public static byte[] readBuffer = new byte[READBUFFERSIZE];
        public static ushort headReadPtr = 0;
        public static ushort tailReadPtr = 0;

        /// <summary>
        /// Typed-command ring. richTextBox1_KeyPress grows the string in the slot at headWritePtr
        /// and moves to the next slot only on Enter, so the head slot holds the line still being
        /// typed.
        /// </summary>
        public static string[] writeBuffer = new string[WRITEBUFFERSIZE];
        public static ushort headWritePtr = 0;
        public static ushort tailWritePtr = 0;

        public static bool syncServer = false;
        /// <summary>
        /// Mirrors the SYNCFlag setting as a bool; initCT sets it.
        /// </summary>
        public static bool syncFlag = false;
        /// <summary>
        /// When true, timer1_Tick starts and stops recordings by the schedule and button1_Click
        /// only arms the timer. When false, timer1_Tick sets recordFlg on every tick.
        /// </summary>
        public static bool scheduleFlag = false;

        public static int SerialNumber = 0;
        public static int HardwareRev = 0;
        public static int FirmwareRev = 0;

        /// <summary>
        /// Function code per physical channel: 0, 1 or 2, in the same order as chanFunc. initCT and
        /// the settings handler assign ct.ChannelFunc itself to this field, so both names refer to
        /// one array and edits through either are seen by both.
        /// </summary>
        static int[] func = new int[8];
        /// <summary>
        /// Maps each column position in a data row to its physical channel number. ChannelString
        /// fills the first numChans entries in ascending channel order.
        /// </summary>
        static int[] logicalChans = new int[8];
        /// <summary>
        /// Integer copy of the Edges bitmask, set in initCT.
        /// </summary>
        static int edges = 255;
        /// <summary>
        /// Count of enabled channels from the last ChannelString call. Every loop over logicalChans
        /// stops at this count.
        /// </summary>
        static int numChans = 1;
                      
        /// <summary>
        /// Scratch bytes. timer1_Tick stores each received byte in element 0, and the stop command
        /// also writes element 0, so all three bytes are decoded each time and the string carries
        /// trailing zero characters.
        /// </summary>
        static byte[] charBuffer = new byte[3];       
        /// <summary>
        /// Bytes of the line being received, written at lineBufferPtr. timer1_Tick resets the
        /// pointer to 0 after each line feed.
        /// </summary>
        static byte[] lineBuffer = new byte[1024];
        static ushort lineBufferPtr = 0;
        /// <summary>
        /// Sampling period in milliseconds, taken from ct.Period in seconds when a session starts.
        /// For example, "2.5" gives 2500. It feeds the perinms command, the CSV Interval line and
        /// the advance of today.
        /// </summary>
        static double milliSec = 1000.0;
        /// <summary>
        /// Serves both as the settings dialog and as the in-memory copy of every setting the form
        /// reads.
        /// </summary>
        static Connect ct = new Connect();       

        private UnicodeEncoding uniEncoding = new UnicodeEncoding();
        /// <summary>
        /// Writable view of the executable's config. Settings are read through it in initCT and
        /// saved back through it.
        /// </summary>
        private System.Configuration.Configuration config =
            System.Configuration.ConfigurationManager.OpenExeConfiguration(
            System.Configuration.ConfigurationUserLevel.None);
        /// <summary>
        /// Read-only app settings, used only by initCT to fill the four settings labels at startup.
        /// </summary>
        private System.Collections.Specialized.NameValueCollection appSettings = System.Configuration.ConfigurationManager.AppSettings;
        /// <summary>
        /// ConnectToDatabase opens myConn. CreateTable creates myCmd from it, and every cmdInsert
        /// reuses myCmd, so CreateTable must run after connecting and before rows arrive.
        /// </summary>
        SqlConnection myConn;
        SqlCommand myCmd;
        /// <summary>
        /// The single telnet connection. Each start path and the settings handler close it and set
        /// it to null before making another.
        /// </summary>
        private static TelnetConnection tc;
        /// <summary>
        /// Full path of the current CSV file. It is also shown as the status label's tooltip.
        /// </summary>
        private string appPath = "";
        private string fileName = "";        
        /// <summary>
        /// Open CSV stream, or null when no file is being written. timer1_Tick, the stop path and
        /// FormClosing all test it for null.
        /// </summary>
        private static FileStream fs;                
        /// <summary>
        /// Folder for scheduled CSV files. It is loaded from config and replaced when the folder
        /// browser is used.
        /// </summary>
        public string schedulePath = "";        
        /// <summary>
        /// Ring of 32 timestamps. timer1_Tick reads entry dtTail &amp; 0x1F and then increments
        /// dtTail, so the index wraps every 32 rows; for example, dtTail 33 reads entry 1.
        /// </summary>
        public static DateTime[] dateTimeArray = new DateTime[32];
        public static int dtHead = 0;
        public static int dtTail = 0;
        /// <summary>
        /// Running sample time. It is set when a header row arrives and advanced by milliSec for
        /// every later row.
        /// </summary>
        public DateTime today;
        /// <summary>
        /// Start of the current session; the elapsed-time display counts from here.
        /// </summary>
        public DateTime startTime;
        public DateTime nowTime;        
        /// <summary>
        /// Becomes true once a row whose first token is "0" arrives. Until then, rows are neither
        /// converted, shown as data, nor written to the file.
        /// </summary>
        bool startFlg;
        /// <summary>
        /// Counts captured info replies. It stays 0 until a line containing PRIBERO arrives, then
        /// stores the next lines in infoStrings slots 1 through 8.
        /// </summary>
        int infoCnt;
        /// <summary>
        /// Gates both the draining of readBuffer and the elapsed-time count.
        /// </summary>
        public bool recordFlg;
        /// <summary>
        /// When set, the next pass of timer1_Tick with a file open closes the file and clears
        /// recordFlg. openFileSchedule clears this flag.
        /// </summary>
        public bool fsCloseFlg;
        /// <summary>
        /// Index of the schedule pair that started the current scheduled recording. It starts at 8,
        /// which matches none of the pairs 0, 2, 4 and 6, so no stop is acted on before a start.
        /// </summary>
        int iSchedule = 8;
        /// <summary>
        /// Column list for INSERT statements, built by ChannelString as date_time followed by one
        /// Channel_n per enabled channel.
        /// </summary>
        string chanelSelectionString;

        /// <summary>
        /// Slot 0 receives the PRIBERO marker; slots 1 to 8 receive trimmed info replies.
        /// </summary>
        public static string[] infoStrings = new string[] { "0", "0", "0", "0", "0", "0", "0", "0", "0" };
        /// <summary>
        /// Default per-channel column titles, used for the third header row.
        /// </summary>
        public static string[] chanLabel = new string[] { "Chan0", "Chan1", "Chan2", "Chan3", "Chan4", "Chan5", "Chan6", "Chan7" };
        /// <summary>
        /// Sign appended to each channel's function name. It is "-" where that channel's Edges bit
        /// is set and "+" otherwise.
        /// </summary>
        public static string[] edge = new string[] { "+", "+", "+", "+", "+", "+", "+", "+" };
        /// <summary>
        /// Indexed by function code, so a stored code outside 0 to 2 would throw when headers are
        /// built.
        /// </summary>
        public static string[] chanFunc = new string[] { "Counter", "Event", "State" };
        /// <summary>
        /// Three header rows. initCT and the settings handler build them with tabs for
        /// richTextBoxLabels; timer1_Tick rebuilds them with commas for the CSV file.
        /// </summary>
        public static string[] anno = new string[] { "Channel,0,1,2,3\r", "Function,Count,Count,Count,Count\r", "Date and Time,Chn0,Chn1,Chn2,Chn3\r" };

        /// <summary>
        /// Schedule dialog. timer1_Tick reads its scheduleArray, which holds start and stop times
        /// per weekday.
        /// </summary>
        public static Schedule sched = new Schedule();

        public Form1()
        {
            // Only builds the controls; settings and the schedule are loaded later in Form1_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Starts one scheduled recording. It opens a fresh telnet connection, creates a CSV file
        /// and/or a table named from the current time, and sends the device its setup and run
        /// commands. It returns 0 on success or the connect error code; on failure it leaves tc
        /// null and nothing is created.
        /// </summary>
        private int openFileSchedule(TimeSpan intervalStart)
        {
            int error = 0;            
            // Any earlier connection is dropped so a single socket talks to the device.
            if (tc != null)
            {
                tc.TelnetClose();
                tc = null;
            }

            richTextBox1.Enabled = true;
            richTextBox1.Text = "Connecting... \r\n";
            Cursor = Cursors.WaitCursor;
            // DoEvents lets "Connecting..." paint before the blocking connect and sleeps hold the
            // UI thread.
            Application.DoEvents();
            Thread.Sleep(10);

            tc = new TelnetConnection();
            error = tc.TelnetConnect(ct.IpAddr, Convert.ToInt32(ct.Port));

            if (error == 0)
            {
                // ReadWriteSocket runs as a thread-pool task. Its Task is not kept, so nothing
                // here waits for it or sees its result.
                Task.Factory.StartNew<string>(() => tc.ReadWriteSocket());
            }
            else
            {
                MessageBox.Show("Cannot make a telnet connection to the DI-161! \r\nCheck that your IP address matches the DI-161's.\r\nCheck that the ethernet cable is connected.\r\nCheck that the DI-161 is powered.", "DI-161", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                tc = null;
                richTextBox1.Text = "";
                richTextBox1.Enabled = false;
                return error;
            }

            DateTime right_now = DateTime.Now;
            // The file name comes from the start time with pattern yyyy_MM_dd@H_mm_ss, so a start
            // at 14:05:09 ends in "@14_05_09.csv".
            appPath = schedulePath + "\\" + right_now.ToString("yyyy_MM_dd@H_mm_ss") + ".csv";

            if (ct.CSVFLG == "true")
            {
                FileInfo fi = new FileInfo(appPath);
                fileName = fi.Name;
                // The file is created empty, closed, and reopened with FileShare.ReadWrite so
                // other programs can open it while rows are appended.
                fs = File.Create(appPath, 1024);
                fs.Close();
                fs = File.Open(appPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            }

            if (ct.DatabaseFLG == "true")
            {
                // Each scheduled session gets its own table, named "dbo._" plus the same time
                // pattern as the file.
                ct.DatabaseTableName = "dbo._" + right_now.ToString("yyyy_MM_dd@H_mm_ss");
                ConnectToDatabase();
                CreateTable();
            }

            richTextBox1.Enabled = true;

            // Sends byte 26 followed by zero bytes to the device, the same sequence the stop path
            // sends, before any new setup.
            charBuffer[0] = 26;
            charBuffer[1] = 0;
            string charBufferString = System.Text.Encoding.ASCII.GetString(charBuffer);
            tc.WriteLine(charBufferString);
            Thread.Sleep(100);

            // Queries info 0 to 8 with a pause after each. timer1_Tick captures the replies into
            // infoStrings once the PRIBERO line appears.
            for (int i = 0; i < 9; i++)
            {
                tc.WriteLine("info " + i.ToString());
                Thread.Sleep(100);
            }

                // The setup commands go in a fixed order: echo, run, channel mask, edge mask and
                // period, with cont last. Short pauses separate them.
                tc.WriteLine("echo on");
                Thread.Sleep(50);
                tc.WriteLine("run");
                Thread.Sleep(50);
                tc.WriteLine("chans=" + ct.Chans);
                Thread.Sleep(50);
                tc.WriteLine("edges=" + ct.Edges);
                Thread.Sleep(50);
                // Converts ct.Period from seconds to milliseconds. For example, "0.5" becomes 500,
                // giving "perinms=500".
                milliSec = Convert.ToDouble(ct.Period) * 1000.0;
                tc.WriteLine("perinms=" + milliSec.ToString());
                tc.WriteLine("cont");
            fsCloseFlg = false;

            if (ct.DatabaseFLG == "true")
            {
                toolStripStatusLabel1.Text = "Logging to DB: " + ct.DatabaseTableName;
            }
            else
            {
                toolStripStatusLabel1.Text = "Logging to File: " + appPath;
            }

            // startTime feeds the elapsed display. recordFlg lets timer1_Tick start draining
            // readBuffer.
            startTime = DateTime.Now;
            recordFlg = true;
            Cursor = Cursors.Default;

            return error;
        }

        /// <summary>
        /// Lets the user pick a CSV file for a continuous session and opens it as fs. It returns 0
        /// when the file is open, 1 when creating it threw (a message is shown), and 2 when the
        /// dialog was cancelled.
        /// </summary>
        private int openFile()
        {
            int error = 0;

            // Starts as the folder of the configured Path and is replaced by the chosen file when
            // the dialog returns OK.
            appPath = Path.GetDirectoryName(config.AppSettings.Settings["Path"].Value);

            openFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            openFileDialog1.Filter = "txt files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.DefaultExt = ".csv";

            // The save dialog, which offers CSV files first, supplies the target path.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                appPath = saveFileDialog1.FileName;

                FileInfo fi = new FileInfo(appPath);
                fileName = fi.Name;

                try
                {
                    // An existing file is deleted so the recording starts empty. It is then
                    // created, closed and reopened shared for reading and writing.
                    if (File.Exists(appPath) == true)
                    {
                        File.Delete(appPath);
                    }
                    fs = File.Create(appPath, 1024);
                    fs.Close();
                    fs = File.Open(appPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                    toolStripStatusLabel1.Text = "File: " + fileName;
                    error = 0;
                }
                catch (System.SystemException ex)
                {
                    MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    error = 1;
                }
            }
            else
            {
                error = 2;
            }
            return error;
        }

        /// <summary>
        /// Runs each timer interval on the UI thread. With scheduling on, it first opens or closes
        /// a recording according to today's schedule pairs. It then drains readBuffer into lines
        /// and, once a header row has arrived, converts, displays, inserts and writes each data
        /// row. Finally it updates the elapsed-time label.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            byte[] sbuf;
            int j = 0;
            int schedIndex = 0;
            int temp = 0;

            if (scheduleFlag)
            {
                DateTime d = DateTime.Now;
                // DayOfWeek counts from Sunday as 0, which selects the row of scheduleArray.
                int dow = (int)d.DayOfWeek;

                schedIndex = 0;
                // Schedule entries come in pairs: even index is a start and the next odd index its
                // stop. This gives four intervals per day at indices 0, 2, 4 and 6.
                while (schedIndex < 8)
                {
                    try
                    {
                        // A slot that cannot be parsed throws and is caught below, so that pair is
                        // skipped and the loop moves on by two.
                        TimeSpan IntervalStart = TimeSpan.Parse(sched.scheduleArray[dow, schedIndex]);
                        TimeSpan IntervalStop = TimeSpan.Parse(sched.scheduleArray[dow, schedIndex + 1]);

                        if (recordFlg == false)
                        {
                            // The interval is half-open. For 08:00 to 17:00, a tick at 08:00:00
                            // starts recording and a tick at 17:00:00 does not.
                            if ((IntervalStart <= d.TimeOfDay) && (IntervalStop > d.TimeOfDay))
                            {
                                iSchedule = schedIndex;
                                openFileSchedule(IntervalStart);
                                richTextBox1.Focus();
                                break;
                            }
                        }
                        else
                        {
                            // Only the pair that started the recording can stop it, and only once
                            // its stop time has passed.
                            if ((schedIndex == iSchedule) && (IntervalStop < d.TimeOfDay) && (recordFlg == true))
                            {
                                if (fs != null)
                                {
                                    fs.Close();
                                    fs = null;
                                }

                                // Closes the file first, then sends the same stop bytes as the
                                // manual stop path, and returns to waiting for the next interval.
                                charBuffer[0] = 26;
                                charBuffer[1] = 0;
                                string charBufferString = System.Text.Encoding.ASCII.GetString(charBuffer);
                                tc.WriteLine(charBufferString);

                                toolStripStatusLabel1.Text = "Idle ";
                                richTextBox1.Text = "Waiting for scheduled start time ...";
                                startFlg = false;
                                recordFlg = false;
                                button1.Focus();
                                break;
                            }
                        }
                    }
                    catch (FormatException)
                    {
                    }
                    catch (OverflowException)
                    {
                    }
                    schedIndex += 2;
                }
            }
            else
            {
                // Continuous mode never gates on time, so every tick may drain the ring.
                recordFlg = true;
            }

            while ((headReadPtr != tailReadPtr) && (recordFlg == true))
            {
                // Keeps the display bounded. Past 100 lines, the first 25 are dropped; for
                // example, 101 lines become 76.
                if (richTextBox1.Lines.Length > 100)
                {
                    string[] tempLines = new string[76];
                    int y = 0;
                    for (int i = 25; i < richTextBox1.Lines.Length; i++)
                    {
                        tempLines[y] = richTextBox1.Lines[i];
                        y++;
                    }
                    richTextBox1.Lines = tempLines;
                }

                // The byte goes into both the line buffer and charBuffer[0], and the ring tail
                // then advances with wrap-around.
                lineBuffer[lineBufferPtr] = charBuffer[0] = readBuffer[tailReadPtr];
                tailReadPtr = IndexInc(tailReadPtr, READBUFFERSIZE);

                // Carriage returns and bytes 0x11 and 0x13 are dropped. Because lineBufferPtr is
                // not advanced for them, the next byte overwrites them.
                if ((charBuffer[0] != 0x0d) && (charBuffer[0] != 0x11) && (charBuffer[0] != 0x13))
                {
                    string sqlValues = "";
                    string charBufferString = System.Text.Encoding.ASCII.GetString(charBuffer);
                    // A line feed completes a line. The decoded string covers the bytes before
                    // lineBufferPtr, so it ends with the line feed.
                    if (lineBuffer[lineBufferPtr++] == 0x0a)
                    {
                        lineBuffer[lineBufferPtr] = 0x00;
                        string lineBufferString = System.Text.Encoding.ASCII.GetString(lineBuffer, 0, lineBufferPtr);

                        // After the PRIBERO line, up to eight following lines are stored trimmed
                        // of '>', newline and spaces. Capturing them also enables the About menu.
                        if ((infoCnt > 0) && (infoCnt < 9))
                        {
                            char[] charsToTrim = { '>', '\n', ' ' };
                            infoStrings[infoCnt++] = lineBufferString.Trim(charsToTrim);
                            aboutDi161ToolStripMenuItem.Enabled = true;
                        }
                        else if ((lineBufferString.Contains("PRIBERO") == true) && (infoCnt == 0))
                        {
                            infoStrings[infoCnt++] = "PRIBERO";
                        }

                        // Rows are space-separated. Token 0 is a sequence value, and each later
                        // token is a raw count for the channel at the same position in
                        // logicalChans.
                        string[] values = lineBufferString.Split(new Char[] { ' ' });
                        charBufferString = "";
                        lineBufferString = "";

                        // A row starting with "0" marks the start of data. It writes the CSV
                        // preamble and headers when a file is used, resets today and sets startFlg
                        // so that later rows are recorded.
                        if (values[0] == "0")
                        {
                            if (ct.DatabaseFLG == "true")
                            {
                                // first pass needs initialization                                
                                today = DateTime.Now;
                                startFlg = true;
                                richTextBox1.Text = "";
                            }
                            if (ct.CSVFLG == "true")
                            {
                                sbuf = System.Text.Encoding.ASCII.GetBytes("File Name:," + fileName + "\r");
                                fs.Write(sbuf, 0, sbuf.Length);
                                sbuf = System.Text.Encoding.ASCII.GetBytes("Device Name:," + ct.Device + "\r");
                                fs.Write(sbuf, 0, sbuf.Length);
                                sbuf = System.Text.Encoding.ASCII.GetBytes("Interval:," + (milliSec / 1000.0).ToString() + " sec." + "\r");
                                fs.Write(sbuf, 0, sbuf.Length);
                                sbuf = System.Text.Encoding.ASCII.GetBytes("IP Address:," + ct.IpAddr + "\r\r");
                                fs.Write(sbuf, 0, sbuf.Length);

                                // The CSV headers are rebuilt here with commas, using the channel
                                // order from logicalChans, so they line up with the data columns.
                                anno[0] = "Labels,";
                                anno[1] = "Function,";
                                anno[2] = "Date and Time,";

                                for (j = 0; j < numChans; j++)
                                {
                                    anno[0] += (ct.ChannelLabel[logicalChans[j]] + ",");
                                    anno[1] += (chanFunc[ct.ChannelFunc[logicalChans[j]]] + edge[logicalChans[j]] + ",");
                                    anno[2] += (chanLabel[logicalChans[j]] + ",");
                                }
                                anno[0] += "\r";
                                anno[1] += "\r";
                                anno[2] += "\r";
                                sbuf = System.Text.Encoding.ASCII.GetBytes(anno[0]);
                                fs.Write(sbuf, 0, sbuf.Length);
                                sbuf = System.Text.Encoding.ASCII.GetBytes(anno[1]);
                                fs.Write(sbuf, 0, sbuf.Length);
                                sbuf = System.Text.Encoding.ASCII.GetBytes(anno[2]);
                                fs.Write(sbuf, 0, sbuf.Length);


                                today = DateTime.Now;
                                startFlg = true;
                            }
                        }
                        else
                        {
                            // Each later row advances the running time by one period; for example,
                            // with 500 ms, rows step by half a second.
                            today = today.AddMilliseconds(milliSec);
                            nowTime = DateTime.Now;
                        }

                        // A period with a decimal point, such as "0.5", adds tenths of a second to
                        // the timestamp, so sub-second rows stay distinct.
                        if (ct.Period.Contains("."))
                        {
                            values[0] = dateTimeArray[dtTail++ & 0x1F].ToString("MM/dd/yy H:mm:ss.f");
                        }
                        else
                        {
                            values[0] = dateTimeArray[dtTail++ & 0x1F].ToString("MM/dd/yy H:mm:ss");
                        }

                        for (int i = 0; i < values.Length; i++)
                        {
                            if (i > 0)
                            {
                                if ((startFlg == true) && (values[i] != "\n"))
                                {
                                    try
                                    {
                                        // A token that fails to parse leaves temp at its previous
                                        // value.
                                        temp = int.Parse(values[i]);
                                    }
                                    catch
                                    {
                                    }
                                    // Converts the raw count by the channel's function. Counter
                                    // halves it (10 becomes 5). Event gives 1 when the count is at
                                    // least 2, else 0 (3 gives 1, 1 gives 0). State inverts the
                                    // low bit (6 gives 1, 7 gives 0).
                                    switch (func[logicalChans[i - 1]])
                                    {
                                        case 0:
                                            {
                                                temp /= 2;
                                            }
                                            break;
                                        case 1:
                                            {
                                                if (temp / 2 > 0)
                                                {
                                                    temp = 1;
                                                }
                                                else
                                                {
                                                    temp = 0;
                                                }
                                            }
                                            break;
                                        case 2:
                                            {
                                                temp = temp & 0x01;
                                                temp ^= 1;
                                            }
                                            break;
                                    }
                                    values[i] = temp.ToString();
                                }
                            }
                            // Builds three parallel forms of the row: comma-joined for the file,
                            // comma-joined for the display, and quoted values for SQL. Each value
                            // except the last is followed by a separator.
                            if (startFlg == true)
                            {
                                if (i == values.Length - 1)
                                {
                                    lineBufferString += values[i];
                                    sqlValues += ("'" + values[i]);
                                    charBufferString += values[i];
                                }
                                else
                                {
                                    lineBufferString += (values[i] + ",");
                                    sqlValues += ("'" + values[i] + "',");
                                    charBufferString += (values[i] + ",");
                                }
                            }
                        }
                        // For a row whose last token is the bare newline, sqlValues ends ",'\n"
                        // after the final quoted value. Removing three characters leaves a list
                        // ending in that value's closing quote, which matches the date_time plus
                        // channel columns of chanelSelectionString.
                        if (ct.DatabaseFLG == "true")
                        {
                            try
                            {
                                cmdInsert(sqlValues.Remove(sqlValues.Length - 3));
                            }
                            catch
                            {
                            }
                        }
                        if (startFlg == true)
                        {
                            // The display shows the row with tabs so it lines up with the tab
                            // stops set in Form1_Load. The newline carried by the last token ends
                            // both the displayed row and the file row.
                            richTextBox1.AppendText(charBufferString.Replace(",", "\t"));

                            sbuf = System.Text.Encoding.ASCII.GetBytes(lineBufferString);

                            if (fs != null)
                            {
                                fs.Write(sbuf, 0, sbuf.Length);
                            }
                        }                      
                        lineBufferPtr = 0;
                    }
                    // With no header seen and no file open, raw device output such as info replies
                    // is echoed to the display.
                    if ((startFlg == false) && (fs == null))
                    {
                        richTextBox1.AppendText(charBufferString + '\r');
                    }
                }

                // The file is flushed after every byte handled. A pending fsCloseFlg closes it
                // here and ends recording.
                if (fs != null)
                {
                    fs.Flush();
                    if (fsCloseFlg == true)
                    {
                        fs.Close();
                        fsCloseFlg = false;
                        fs = null;
                        recordFlg = false;
                    }
                }
            }
            // Elapsed time shows as hours to three digits, then minutes and seconds. For example,
            // 26 h 3 m 4 s shows "026:03:04"; when not recording it reads "000:00:00".
            TimeSpan elapsed = new TimeSpan();

            if (recordFlg == true)
            {
                long elapsedTicks = DateTime.Now.Ticks - startTime.Ticks;
                elapsed = new TimeSpan(elapsedTicks);
            }
            string elapsedTime = String.Format("{0}:{1}:{2}", ((int)elapsed.TotalHours).ToString("D3"), elapsed.Minutes.ToString("D2"), elapsed.Seconds.ToString("D2"));
            toolStripStatusEt.Text = elapsedTime;
        }


        /// <summary>
        /// Queues typed text for the device only while no data rows are being recorded. Characters
        /// accumulate in the current writeBuffer slot; Enter appends CR LF and advances to the next
        /// slot, wrapping after 128.
        /// </summary>
        private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (startFlg == false)
            {
                StringBuilder writeString = new StringBuilder();
                writeString.Append(writeBuffer[headWritePtr]);

                if (e.KeyChar == '\r')
                {
                    writeString.Append("\r\n");
                    writeBuffer[headWritePtr] = writeString.ToString();
                    headWritePtr = IndexInc(headWritePtr, WRITEBUFFERSIZE);
                }
                else
                {
                    writeString.Append(e.KeyChar.ToString());
                    writeBuffer[headWritePtr] = writeString.ToString();
                }
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts or stops a session, deciding which by the button's text. Start connects the
        /// database (continuous mode only) and telnet and picks the output. It then either sends
        /// the device setup and starts timer1 (continuous) or arms timer1 to follow the schedule.
        /// Stop asks for confirmation, halts the device, stops the timer, and closes the file and
        /// the database.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            int error = 0;
            int valid = 0;
            string charBufferString;

            if ((button1.Text == "Start Scheduled Logging") || (button1.Text == "Start Continuous Logging"))
            {
                if (tc != null)
                {
                    tc.TelnetClose();
                    tc = null;
                }

                // In this method, valid stays 0 only when everything so far may proceed. A failed
                // database connect, or Cancel after a failed CREATE TABLE, sets it non-zero and
                // skips the telnet connection.
                if (ct.DatabaseFLG == "true")
                {
                    if (scheduleFlag == false)
                    {
                        valid = ConnectToDatabase();

                        if ((valid == 0) && (CreateTable() == true))
                        {
                            valid = 1;
                            richTextBox1.Text = "";
                        }
                    }
                }

                if (valid == 0)
                {
                    richTextBox1.Enabled = true;
                    richTextBox1.Text = "Connecting... \r\n";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    Thread.Sleep(10);

                    tc = new TelnetConnection();
                    error = tc.TelnetConnect(ct.IpAddr, Convert.ToInt32(ct.Port));

                    if (error == 0)
                    {
                        Task.Factory.StartNew<string>(() => tc.ReadWriteSocket());

                        // After connecting, the stop bytes and "echo off" leave the device idle
                        // until a session is actually started.
                        charBuffer[0] = 26;
                        charBuffer[1] = 0;
                        charBufferString = System.Text.Encoding.ASCII.GetString(charBuffer);
                        tc.WriteLine(charBufferString);
                        Thread.Sleep(100);                        
                        tc.WriteLine("echo off");
                        Thread.Sleep(100);
                    }
                    else
                    {
                        MessageBox.Show("Cannot make a telnet connection to the DI-161! \r\nCheck that your IP address matches the DI-161's.\r\nCheck that the ethernet cable is connected.\r\nCheck that the DI-161 is powered.", "DI-161", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        tc = null;
                        richTextBox1.Text = "";
                        richTextBox1.Enabled = false;
                        Cursor = Cursors.Default;
                    }
                }

                if (tc != null)
                {
                    Cursor = Cursors.Default;
                    toolStripStatusLabel1.Text = "Idle ";

                    // Scheduled CSV sessions only need a folder, because openFileSchedule names
                    // each file itself. The chosen folder is saved to config at once.
                    if ((error == 0) && (ct.CSVFLG == "true") && (scheduleFlag == true))
                    {
                        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                        folderBrowserDialog1.SelectedPath = schedulePath;
                        folderBrowserDialog1.ShowDialog();
                        schedulePath = folderBrowserDialog1.SelectedPath;
                        config.AppSettings.Settings["SchedulePath"].Value = ct.SchedulePath = schedulePath;
                        config.AppSettings.SectionInformation.ForceSave = true;
                        config.Save(System.Configuration.ConfigurationSaveMode.Full);
                    }

                    // Continuous CSV sessions pick their file now. openFile's result replaces
                    // valid, so a cancelled or failed file choice prevents the start below.
                    if ((error == 0) && (ct.CSVFLG == "true") && (scheduleFlag == false))
                    {
                        menuStrip1.Enabled = true;
                        valid = openFile();

                        if (valid == 2)
                        {
                            richTextBox1.Text = "";
                        }
                    }
                    if ((error == 0))
                    {
                        // Continuous start requires an open file or database logging, plus valid
                        // still 0. Scheduled mode, which has no file yet, skips this block and is
                        // armed below instead.
                        if ((fs != null) || (ct.DatabaseFLG == "true"))
                        {
                            if (valid == 0)
                            {
                                menuStrip1.Enabled = false;

                                if (ct.DatabaseFLG == "true")
                                {
                                    toolStripStatusLabel1.Text = "Logging to DB: " + ct.DatabaseTableName;
                                }
                                else
                                {
                                    toolStripStatusLabel1.Text = "Logging to File: " + appPath;
                                }
                                startTime = DateTime.Now;

                                // Info queries go out before setup so their replies are captured
                                // before data rows begin.
                                charBuffer[1] = 0;

                                for (int i = 0; i < 9; i++)
                                {
                                    tc.WriteLine("info " + i.ToString());
                                    Thread.Sleep(100);
                                }

                                // Only continuous mode configures and starts the device here;
                                // scheduled sessions do this in openFileSchedule when an interval
                                // begins.
                                if (scheduleFlag == false)
                                {
                                        tc.WriteLine("run");
                                        Thread.Sleep(100);
                                        tc.WriteLine("echo on");
                                        Thread.Sleep(100);
                                        tc.WriteLine("chans=" + ct.Chans);
                                        Thread.Sleep(100);
                                        tc.WriteLine("edges=" + ct.Edges);
                                        Thread.Sleep(100);
                                        milliSec = Convert.ToDouble(ct.Period) * 1000.0;
                                        tc.WriteLine("perinms=" + milliSec.ToString());
                                        Thread.Sleep(100);
                                        tc.WriteLine("cont");
                                        Thread.Sleep(100);
                                }
                                timer1.Enabled = true;
                                button1.Text = "Stop Logging";
                                richTextBox1.Text = "";
                                richTextBox1.Focus();                                
                            }
                        }
                    }
                    if (scheduleFlag == true)
                    {
                        menuStrip1.Enabled = false;
                        timer1.Enabled = true;
                        button1.Text = "Stop Logging";
                        richTextBox1.Text = "Waiting for scheduled start time ...";
                    }
                }
            }
            else
            {
                // Both modes ask for confirmation; the scheduled prompt uses a warning icon. No is
                // the default button, so pressing Enter keeps logging.
                DialogResult dialogResult;

                if (scheduleFlag == true)
                {
                    dialogResult = MessageBox.Show("Scheduled Recording!!\n\n Do you want to STOP logging?", "DI-161", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                }
                else
                {
                    dialogResult = MessageBox.Show("Do you want to STOP logging?", "DI-161", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }

                if (dialogResult == DialogResult.Yes)
                {
                    menuStrip1.Enabled = true;

                    // Stop bytes are sent before the timer stops and the file closes, so rows
                    // already in the ring are not drained after this point.
                    if (tc != null)
                    {
                        charBuffer[0] = 26;
                        charBuffer[1] = 0;

                        charBufferString = System.Text.Encoding.ASCII.GetString(charBuffer);
                        tc.WriteLine(charBufferString);

                        Thread.Sleep(100);
                    }

                    toolStripStatusLabel1.Text = "Idle ";
                    timer1.Enabled = false;
                    startFlg = false;

                    if (fs != null)
                    {
                        fs.Close();
                        fs = null;
                    }

                    if (myConn != null)
                    {
                        DisconectDatabase();
                    }

                    richTextBox1.Text = "Logging finished.";

                    if (scheduleFlag == true)
                    {
                        button1.Text = "Start Scheduled Logging";
                    }
                    else
                    {
                        button1.Text = "Start Continuous Logging";
                    }

                    recordFlg = false;
                }
                else
                {
                    richTextBox1.Focus();
                }
            }
        }

        /// <summary>
        /// Decodes the channel bitmask string into the channel list shown in labelChans. It also
        /// sets logicalChans, numChans, the INSERT column list and the per-channel edge signs from
        /// ct.Edges. For example, chans "5" (bits 0 and 2) returns "0,2", sets logicalChans to 0
        /// and 2, numChans to 2, and the column list to "date_time,Channel_0,Channel_2". Only bits
        /// 0 to 7 are read; a mask of 0 returns an empty string with numChans 0. Non-numeric input
        /// throws from Convert.ToInt32.
        /// </summary>
        String ChannelString(string chans)
        {
            chanelSelectionString = "";
            string channelString = "";
            int j = 0;
            int num_chans = Convert.ToInt32(chans);
            int edge_num = Convert.ToInt32(ct.Edges);

            chanelSelectionString += "date_time";

            if ((num_chans & 0x01) == 0x01)
            {
                chanelSelectionString += ",Channel_0";
                channelString += "0";
                logicalChans[j++] = 0;
            }
            if ((num_chans & 0x02) == 0x02)
            {
                chanelSelectionString += ",Channel_1";
                if (channelString != "")
                {
                    channelString += ",";
                }
                channelString += "1";
                logicalChans[j++] = 1;
            }
            if ((num_chans & 0x04) == 0x04)
            {
                chanelSelectionString += ",Channel_2";
                if (channelString != "")
                {
                    channelString += ",";
                }
                channelString += "2";
                logicalChans[j++] = 2;
            }
            if ((num_chans & 0x08) == 0x08)
            {
                chanelSelectionString += ",Channel_3";
                if (channelString != "")
                {
                    channelString += ",";
                }
                channelString += "3";
                logicalChans[j++] = 3;
            }
            if ((num_chans & 0x10) == 0x10)
            {
                chanelSelectionString += ",Channel_4";
                if (channelString != "")
                {
                    channelString += ",";
                }
                channelString += "4";
                logicalChans[j++] = 4;
            }
            if ((num_chans & 0x20) == 0x20)
            {
                chanelSelectionString += ",Channel_5";
                if (channelString != "")
                {
                    channelString += ",";
                }
                channelString += "5";
                logicalChans[j++] = 5;
            }
            if ((num_chans & 0x40) == 0x40)
            {
                chanelSelectionString += ",Channel_6";
                if (channelString != "")
                {
                    channelString += ",";
                }
                channelString += "6";
                logicalChans[j++] = 6;
            }

            if ((num_chans & 0x80) == 0x80)
            {
                chanelSelectionString += ",Channel_7";
                if (channelString != "")
                {
                    channelString += ",";
                }
                channelString += "7";
                logicalChans[j++] = 7;
            }

            // Each set Edges bit marks that channel "-", otherwise "+". For example, edges 1 marks
            // channel 0 "-" and the rest "+".
            if ((edge_num & 0x01) == 0x01)
            {
                edge[0] = "-";
            }
            else
            {
                edge[0] = "+";
            }
            if ((edge_num & 0x02) == 0x02)
            {
                edge[1] = "-";
            }
            else
            {
                edge[1] = "+";
            }
            if ((edge_num & 0x04) == 0x04)
            {
                edge[2] = "-";
            }
            else
            {
                edge[2] = "+";
            }
            if ((edge_num & 0x08) == 0x08)
            {
                edge[3] = "-";
            }
            else
            {
                edge[3] = "+";
            }
            if ((edge_num & 0x10) == 0x10)
            {
                edge[4] = "-";
            }
            else
            {
                edge[4] = "+";
            }
            if ((edge_num & 0x20) == 0x20)
            {
                edge[5] = "-";
            }
            else
            {
                edge[5] = "+";
            }
            if ((edge_num & 0x40) == 0x40)
            {
                edge[6] = "-";
            }
            else
            {
                edge[6] = "+";
            }
            if ((edge_num & 0x80) == 0x80)
            {
                edge[7] = "-";
            }
            else
            {
                edge[7] = "+";
            }

            // j counted the enabled channels, so it becomes the column count for headers and rows.
            numChans = j;

            return channelString;
        }

        /// <summary>
        /// Copies every setting from config into ct and the static flags. It then sets the button
        /// text, fills the settings labels (through ChannelString, which must run before the header
        /// loop), and builds the tab-separated header rows. A missing config key throws, because
        /// Settings[key] returns null.
        /// </summary>
        void initCT()
        {
            ct.IpAddr        = config.AppSettings.Settings["IPAddr"].Value;
            ct.Port          = config.AppSettings.Settings["Port"].Value;
            ct.Device        = config.AppSettings.Settings["Device"].Value;
            ct.Chans         = config.AppSettings.Settings["Chans"].Value;
            ct.Edges         = config.AppSettings.Settings["Edges"].Value;
            ct.Period        = config.AppSettings.Settings["Period"].Value;
            ct.ChannelFunc[0] = Convert.ToInt32(config.AppSettings.Settings["Chan0Func"].Value);
            ct.ChannelFunc[1] = Convert.ToInt32(config.AppSettings.Settings["Chan1Func"].Value);
            ct.ChannelFunc[2] = Convert.ToInt32(config.AppSettings.Settings["Chan2Func"].Value);
            ct.ChannelFunc[3] = Convert.ToInt32(config.AppSettings.Settings["Chan3Func"].Value);
            ct.ChannelFunc[4] = Convert.ToInt32(config.AppSettings.Settings["Chan4Func"].Value);
            ct.ChannelFunc[5] = Convert.ToInt32(config.AppSettings.Settings["Chan5Func"].Value);
            ct.ChannelFunc[6] = Convert.ToInt32(config.AppSettings.Settings["Chan6Func"].Value);
            ct.ChannelFunc[7] = Convert.ToInt32(config.AppSettings.Settings["Chan7Func"].Value);
            ct.ChannelLabel[0] = config.AppSettings.Settings["Chan0Label"].Value;
            ct.ChannelLabel[1] = config.AppSettings.Settings["Chan1Label"].Value;
            ct.ChannelLabel[2] = config.AppSettings.Settings["Chan2Label"].Value;
            ct.ChannelLabel[3] = config.AppSettings.Settings["Chan3Label"].Value;
            ct.ChannelLabel[4] = config.AppSettings.Settings["Chan4Label"].Value;
            ct.ChannelLabel[5] = config.AppSettings.Settings["Chan5Label"].Value;
            ct.ChannelLabel[6] = config.AppSettings.Settings["Chan6Label"].Value;
            ct.ChannelLabel[7] = config.AppSettings.Settings["Chan7Label"].Value;
            ct.DatabaseFLG   = config.AppSettings.Settings["DatabaseFlag"].Value;
            // The CSV setting is stored under the key "CVSFlag"; the settings handler saves it
            // under the same key.
            ct.CSVFLG        = config.AppSettings.Settings["CVSFlag"].Value;
            ct.SYNCFLG       = config.AppSettings.Settings["SYNCFlag"].Value;

            if (ct.SYNCFLG == "true")
            {
                syncFlag = true;
            }
            else
            {
                syncFlag = false;
            }
            ct.SCHEDULEFLG = config.AppSettings.Settings["ScheduleFlag"].Value;
            if (ct.SCHEDULEFLG == "true")
            {
                button1.Text = "Start Scheduled Logging";
                scheduleFlag = true;
            }
            else
            {
                button1.Text = "Start Continuous Logging";
                scheduleFlag = false;
            }
            ct.DatabaseTableName = config.AppSettings.Settings["DatabaseTableName"].Value;
            ct.DatabaseServerName = config.AppSettings.Settings["DatabaseServerName"].Value;
            ct.DatabasePassword = config.AppSettings.Settings["DatabasePassword"].Value;
            ct.DatabaseName = config.AppSettings.Settings["DatabaseName"].Value;
            ct.DatabaseUserID = config.AppSettings.Settings["DatabaseUserID"].Value;
            ct.DatabaseAuthentication = config.AppSettings.Settings["DatabaseAuthentication"].Value;
            fileName = config.AppSettings.Settings["FileName"].Value;
            schedulePath = config.AppSettings.Settings["SchedulePath"].Value;
            // func now refers to ct.ChannelFunc, so later edits in the settings dialog reach the
            // row conversion without another assignment.
            func = ct.ChannelFunc;
            edges = Convert.ToInt32(ct.Edges);

            labelAddr.Text        = appSettings["IPAddr"];
            labelPort.Text        = appSettings["Port"];
            labelChans.Text       = ChannelString(appSettings["Chans"]);
            labelPeriod.Text      = appSettings["Period"];

            anno[0]               = "Labels\t";
            anno[1]               = "Function\t";
            anno[2]               = "Date Time\t";

            for (int i = 0; i < numChans; i++)
            {
                anno[0] += (ct.ChannelLabel[logicalChans[i]] + "\t");
                anno[1] += (chanFunc[ct.ChannelFunc[logicalChans[i]]] + edge[logicalChans[i]] + "\t");
                anno[2] += (chanLabel[logicalChans[i]] + "\t");
            }
            anno[0] += "\r";
            anno[1] += "\r";
            anno[2] += "\r";
            richTextBoxLabels.Text = anno[0];
            richTextBoxLabels.AppendText(anno[1]);
            richTextBoxLabels.AppendText(anno[2]);
        }

        /// <summary>
        /// Sets the tab stops, loads settings and then the schedule, and labels the start button by
        /// mode.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Tab stops in pixels: the first column is wider for the timestamp, and the nine stops
            // cover it plus eight channels, spaced 75 apart.
            richTextBox1.SelectionTabs = new[] { 150, 225, 300, 375, 450, 525, 600, 675, 750 };
            richTextBoxLabels.SelectionTabs = new[] { 150, 225, 300, 375, 450, 525, 600, 675, 750 };
            initCT();
            sched.loadSchedule();
            
            if (scheduleFlag == true)
            {
                button1.Text = "Start Scheduled Logging";
            }
            else
            {
                button1.Text = "Start Continuous Logging";
            }
        }

        /// <summary>
        /// Returns index plus one, wrapping to 0 when it reaches size. For example, 4095 with size
        /// 4096 gives 0, and 5 gives 6. It works on a copy, so the caller must store the result.
        /// </summary>
        private ushort IndexInc(ushort index, int size)
        {
            if ((index = (ushort)(index + 1)) == size)
            {
                index = 0;
            }
            return index;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFile();
        }

        /// <summary>
        /// Shows the settings dialog after dropping any telnet connection. If the dialog reports
        /// ExitFlg, it copies every value to config and the labels, recomputes the channel mapping,
        /// saves the config in full, and rebuilds the header rows.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tc != null)
            {
                tc.TelnetClose();
                tc = null;
            }

            ct.ShowDialog();

            if (ct.ExitFlg == true)
            {
                labelAddr.Text = config.AppSettings.Settings["IPAddr"].Value = ct.IpAddr;
                labelPort.Text = config.AppSettings.Settings["Port"].Value = ct.Port;
                config.AppSettings.Settings["Chans"].Value = ct.Chans;
                config.AppSettings.Settings["Device"].Value = ct.Device;
                config.AppSettings.Settings["Edges"].Value = ct.Edges;
                // ChannelString runs before the header loop below, because that loop reads the
                // numChans and logicalChans it sets.
                labelChans.Text = ChannelString(ct.Chans);
                labelPeriod.Text = config.AppSettings.Settings["Period"].Value = ct.Period;
                config.AppSettings.Settings["Chan0Func"].Value = ct.ChannelFunc[0].ToString();
                config.AppSettings.Settings["Chan1Func"].Value = ct.ChannelFunc[1].ToString();
                config.AppSettings.Settings["Chan2Func"].Value = ct.ChannelFunc[2].ToString();
                config.AppSettings.Settings["Chan3Func"].Value = ct.ChannelFunc[3].ToString();
                config.AppSettings.Settings["Chan4Func"].Value = ct.ChannelFunc[4].ToString();
                config.AppSettings.Settings["Chan5Func"].Value = ct.ChannelFunc[5].ToString();
                config.AppSettings.Settings["Chan6Func"].Value = ct.ChannelFunc[6].ToString();
                config.AppSettings.Settings["Chan7Func"].Value = ct.ChannelFunc[7].ToString();
                config.AppSettings.Settings["Chan0Label"].Value = ct.ChannelLabel[0].ToString();
                config.AppSettings.Settings["Chan1Label"].Value = ct.ChannelLabel[1].ToString();
                config.AppSettings.Settings["Chan2Label"].Value = ct.ChannelLabel[2].ToString();
                config.AppSettings.Settings["Chan3Label"].Value = ct.ChannelLabel[3].ToString();
                config.AppSettings.Settings["Chan4Label"].Value = ct.ChannelLabel[4].ToString();
                config.AppSettings.Settings["Chan5Label"].Value = ct.ChannelLabel[5].ToString();
                config.AppSettings.Settings["Chan6Label"].Value = ct.ChannelLabel[6].ToString();
                config.AppSettings.Settings["Chan7Label"].Value = ct.ChannelLabel[7].ToString();
                config.AppSettings.Settings["DatabaseFlag"].Value = ct.DatabaseFLG;
                config.AppSettings.Settings["CVSFlag"].Value = ct.CSVFLG;
                config.AppSettings.Settings["SYNCFlag"].Value = ct.SYNCFLG;
                config.AppSettings.Settings["ScheduleFlag"].Value = ct.SCHEDULEFLG;
                // The form's own schedulePath is written to both config and ct, so a path edited
                // only in the dialog is replaced by it.
                config.AppSettings.Settings["SchedulePath"].Value = ct.SchedulePath = schedulePath;
                config.AppSettings.Settings["DatabaseTableName"].Value = ct.DatabaseTableName;
                config.AppSettings.Settings["DatabaseServerName"].Value = ct.DatabaseServerName;
                config.AppSettings.Settings["DatabasePassword"].Value = ct.DatabasePassword;
                config.AppSettings.Settings["DatabaseName"].Value = ct.DatabaseName;
                config.AppSettings.Settings["DatabaseUserID"].Value = ct.DatabaseUserID = ct.DatabaseUserID;
                config.AppSettings.Settings["DatabaseAuthentication"].Value = ct.DatabaseAuthentication;
                func = ct.ChannelFunc;

                // Save the configuration file.
                config.AppSettings.SectionInformation.ForceSave = true;
                config.Save(System.Configuration.ConfigurationSaveMode.Full);

                anno[0] = "Labels\t";
                anno[1] = "Function\t";
                anno[2] = "Date Time\t";

                for (int i = 0; i < numChans; i++)
                {
                    anno[0] += (ct.ChannelLabel[logicalChans[i]] + "\t");
                    anno[1] += (chanFunc[ct.ChannelFunc[logicalChans[i]]] + edge[logicalChans[i]] + "\t");
                    anno[2] += (chanLabel[logicalChans[i]] + "\t");
                }
                anno[0] += "\r";
                anno[1] += "\r";
                anno[2] += "\r";
                richTextBoxLabels.Text = anno[0];
                richTextBoxLabels.AppendText(anno[1]);
                richTextBoxLabels.AppendText(anno[2]);

                // scheduleFlag is not reassigned from the saved ScheduleFlag here, so the button
                // text follows the mode already in effect; initCT reads the new value.
                if (scheduleFlag == true)
                {
                    button1.Text = "Start Scheduled Logging";
                }
                else
                {
                    button1.Text = "Start Continuous Logging";
                }
            }
        }

        private void toolStripStatusLabel1_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is refreshed on hover, so it always shows the current file path.
            toolStripStatusLabel1.ToolTipText = appPath;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a file is open or the button shows that a session is
            // running.
            if ((fs != null) || (button1.Text == "Stop Logging"))
            {
                MessageBox.Show("Stop Logging before Closing!", "DI-161", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                e.Cancel = true;
            }
        }

        void DisconectDatabase()
        {
            myConn.Close();
        }

        /// <summary>
        /// Creates myCmd and a table with an identity row number, a timestamp and eight float
        /// channel columns. An empty table name is first replaced by "DI161_" plus the current
        /// yyyyMMdd_HHmmss. It returns true only when creation failed and the user chose Cancel.
        /// Choosing OK, or successful creation, returns false, and later inserts then append to the
        /// named table.
        /// </summary>
        bool CreateTable()
        {
            myCmd = myConn.CreateCommand();

            if (ct.DatabaseTableName == "")
            {
                ct.DatabaseTableName = "DI161_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            }

            bool stop = false;
            myCmd.CommandText = "CREATE TABLE " + ct.DatabaseTableName + " (Row_num int IDENTITY(1,1) PRIMARY KEY CLUSTERED,date_time DATETIME, Channel_0 FLOAT, Channel_1 FLOAT, Channel_2 FLOAT, Channel_3 FLOAT, Channel_4 FLOAT, Channel_5 FLOAT, Channel_6 FLOAT, Channel_7 FLOAT DEFAULT NULL)";
            try
            {
                myCmd.ExecuteNonQuery();
            }
            catch (System.SystemException ex)
            {
                DialogResult dialogResult = MessageBox.Show(ex.Message.ToString() + "\n\nPress OK to append.\n       or\nPress Cancel to Exit.\nSetup>Settings>Database to enter new Table.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (dialogResult == DialogResult.Cancel)
                {
                    stop = true;
                }
            }
            return (stop);
        }

        /// <summary>
        /// Replaces any open connection with a new one to the configured server and database. It
        /// uses integrated security when the authentication setting is "Windows Authentication",
        /// otherwise user id and password. It returns 0 when Open succeeds and 1 after showing the
        /// error.
        /// </summary>
        int ConnectToDatabase()
        {
            int error = 0;
                        
            if (myConn != null)
            {
                DisconectDatabase();
            }

            myConn = new SqlConnection("user id=" + ct.DatabaseUserID +
                                       ";password=" + ct.DatabasePassword +
                                       ";server=" + ct.DatabaseServerName +
                                       ";database=" + ct.DatabaseName);

            if (ct.DatabaseAuthentication == "Windows Authentication")
            {
                myConn = new SqlConnection(";Trusted_Connection=yes;" +
                                           "server=" + ct.DatabaseServerName +
                                           ";database=" + ct.DatabaseName);
            }
            else
            {
                myConn = new SqlConnection("user id=" + ct.DatabaseUserID +
                                           ";password=" + ct.DatabasePassword +
                                           ";Trusted_Connection=no;" +
                                           "server=" + ct.DatabaseServerName +
                                           ";database=" + ct.DatabaseName);
            }


            try
            {
                myConn.Open();
            }
            catch (System.SystemException ex)
            {
                MessageBox.Show(ex.Message.ToString(), "SQL Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                error = 1;
            }

            return (error);
        }

        /// <summary>
        /// Inserts one row through the myCmd made by CreateTable. The column list comes from
        /// chanelSelectionString, and values must be the matching quoted list built in timer1_Tick.
        /// Any failure is shown in a message box and the caller continues.
        /// </summary>
        void cmdInsert(string values)
        {
            try
            {
                myCmd.CommandText = "INSERT INTO " + ct.DatabaseTableName + " (" + chanelSelectionString + ") VALUES (" + values + ")";
            }
            catch (System.SystemException ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                myCmd.ExecuteNonQuery();
            }
            catch (System.SystemException ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void setupToolStripMenuItem_Click(object sender, EventArgs e)
        {            
        }

        // Setup - Schedule
        private void scheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The schedule is reloaded after the dialog closes, so timer1_Tick sees the edited
            // times on its next tick.
            sched.ShowDialog();
            sched.loadSchedule();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        // About - About DI-161
        private void aboutDi161ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 aboutBox = new AboutBox1();
            aboutBox.ShowDialog();
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is given by a relative name, so it is looked up relative to the
            // process's working directory.
            Help.ShowHelp(this, "pribero_di161_event_recorder.chm");
        }
    }
}
