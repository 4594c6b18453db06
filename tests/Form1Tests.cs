using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    // Each test does what a user does, from the program's start, against the stand-ins in stubs/, on App.config's ports.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Read once; the per-test copy of its text in config is written back in Dispose, which
        /// undoes settings that a test saved.
        /// </summary>
        static readonly string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        readonly string config = File.ReadAllText(configFile);
        /// <summary>
        /// A Guid in "N" format (32 hex digits, no hyphens) keeps each test's files apart from
        /// every other test's files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "logger-tests-" + Guid.NewGuid().ToString("N"));
        readonly List<string> messages = new List<string>();

        static Form1Tests()
        {
            new Thread(() => Stubs.Device.Main(new string[0])) { IsBackground = true }.Start();
            new Thread(() => Stubs.SqlServer.Main(new string[0])) { IsBackground = true }.Start();
        }

        public Form1Tests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            File.WriteAllText(configFile, config);
            // File.Delete does not throw when the file is absent, so this also holds for tests
            // that never saved a schedule.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schedule.txt"));
            Directory.Delete(folder, true);
        }

        static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            // Show raises Load, and DoEvents handles the messages it queued, so labels are filled
            // before the test reads them.
            Application.DoEvents();
            return form;
        }

        static T Field<T>(object target, string name)
        {
            // Ui.Get walks base classes and takes private fields; given a Type as target it reads
            // a static field.
            return (T)Ui.Get(target, name);
        }

        static string Text(Form1 form, string control)
        {
            return Field<Control>(form, control).Text;
        }

        // Setup > Settings: edits the dialog's controls, then OK.
        static void Settings(Form1 form, Action<Form> edit)
        {
            // The edits run inside the timer's answer while the modal dialog is open, and OK is
            // pressed only after them.
            Ui.Click(form, "settingsToolStripMenuItem_Click", dialog =>
            {
                edit(dialog);
                Field<Button>(dialog, "buttonOK").PerformClick();
            });
        }

        static void Check(Form dialog, string box, bool on)
        {
            Field<CheckBox>(dialog, box).Checked = on;
        }

        // The answer to the Save dialog: the file's name typed in, then Save.
        static Action<Form> SaveAs(Form1 form, string file)
        {
            // The controls are read from the SaveFileDialog object held by the form, not from the
            // Form handed to the answer, which goes unused.
            return dialog =>
            {
                SaveFileDialog save = Field<SaveFileDialog>(form, "saveFileDialog1");
                Field<ComboBox>(save, "fileNameComboBox").Text = file;
                Field<Button>(save, "openSaveButton").PerformClick();
            };
        }

        static string[] Rows(string file)
        {
            // FileShare.ReadWrite allows the open while the logger still holds the file for
            // writing; the default sharing would fail with an IOException.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                string text = new StreamReader(fs).ReadToEnd();
                // Only data rows pass: slash-separated two-digit date groups, a space, the time
                // and a comma; header lines such as "File Name:,..." are dropped.
                return text.Split('\r', '\n').Where(line => Regex.IsMatch(line, @"^\d\d/\d\d/\d\d \d+:\d\d:\d\d,")).ToArray();
            }
        }

        // What the device sent since the read buffer's head stood at head.
        static string Received(int head)
        {
            StringBuilder text = new StringBuilder();
            // Walks the ring buffer from head to the current write position, wrapping at
            // READBUFFERSIZE; with head at size-2 and headReadPtr at 1 it reads indexes size-2,
            // size-1 and 0.
            for (int i = head; i != Form1.headReadPtr; i = (i + 1) % Form1.READBUFFERSIZE)
            {
                // Each byte becomes one char, so only single-byte text comes out as it was sent.
                text.Append((char)Form1.readBuffer[i]);
            }
            return text.ToString();
        }

        static List<string> Table(string name)
        {
            lock (Stubs.SqlServer.Tables)
            {
                // The lock is the same one SqlServer.Batch takes, and ToList copies, so the caller
                // can enumerate while server threads add rows; a table not yet made yields an
                // empty list, so waits on Count just see 0.
                return Stubs.SqlServer.Tables.ContainsKey(name) ? Stubs.SqlServer.Tables[name].ToList() : new List<string>();
            }
        }

        [Fact]
        public void StartShowsSettingsAndLabelsFromAppConfig_ExitCloses()
        {
            Ui.Run(() =>
            {
                Form1 form = Start();

                // These expected values are App.config's defaults, as restored by Dispose after
                // each test.
                Assert.Equal("127.0.0.1", Text(form, "labelAddr"));
                Assert.Equal("2323", Text(form, "labelPort"));
                Assert.Equal("0,1,2,3", Text(form, "labelChans"));
                Assert.Equal("1", Text(form, "labelPeriod"));
                string labels = Text(form, "richTextBoxLabels");
                Assert.Contains("Labels\tInput0\tInput1\tInput2\tInput3\t", labels);
                Assert.Contains("Function\tCounter+\tCounter+\tCounter+\tCounter+\t", labels);
                Assert.Contains("Date Time\tChan0\tChan1\tChan2\tChan3\t", labels);
                Assert.Equal("Start Continuous Logging", Text(form, "button1"));
                Assert.NotNull(form.Icon);
                foreach (string item in new[] { "settingsToolStripMenuItem", "scheduleToolStripMenuItem", "viewHelpToolStripMenuItem", "aboutDi161ToolStripMenuItem" })
                {
                    Assert.NotNull(Field<ToolStripMenuItem>(form, item).Image);
                }

                // With no answers passed, Ui.Click fails if Exit opens any dialog while not
                // logging.
                Ui.Click(form, "exitToolStripMenuItem_Click");
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void SettingsOkShowsAndSavesTheNewValues_CancelKeepsThem()
        {
            Ui.Run(() =>
            {
                Form1 form = Start();
                // Cancel must leave the label at the App.config value set before.
                Ui.Click(form, "settingsToolStripMenuItem_Click", dialog =>
                {
                    Field<TextBox>(dialog, "textBoxIpAddr").Text = "localhost";
                    Field<Button>(dialog, "buttonCancel").PerformClick();
                });
                Assert.Equal("127.0.0.1", Text(form, "labelAddr"));

                Settings(form, dialog =>
                {
                    Field<TextBox>(dialog, "textBoxIpAddr").Text = "localhost";
                    Field<TextBox>(dialog, "textBoxPort").Text = "2424";
                    Field<TextBox>(dialog, "textBoxPeriod").Text = "0.5";
                    CheckBox[] chans = Field<CheckBox[]>(dialog, "checkBoxChan");
                    for (int i = 0; i < 8; i++)
                    {
                        // Channels 0, 2 and 5 on give the mask 1+4+32 = 37, as checked for "Chans"
                        // below.
                        chans[i].Checked = (i == 0 || i == 2 || i == 5);
                    }
                    Field<CheckBox[]>(dialog, "checkBoxEdge")[2].Checked = true;
                    Field<ComboBox[]>(dialog, "comboBoxFunc")[5].SelectedIndex = 1;
                    Field<TextBox[]>(dialog, "textBoxLabel")[0].Text = "Door";
                    Check(dialog, "checkBoxSchedule", true);
                });

                Assert.Equal("localhost", Text(form, "labelAddr"));
                Assert.Equal("2424", Text(form, "labelPort"));
                Assert.Equal("0,2,5", Text(form, "labelChans"));
                Assert.Equal("0.5", Text(form, "labelPeriod"));
                Assert.Contains("Labels\tDoor\tInput2\tInput5\t", Text(form, "richTextBoxLabels"));
                // Channel 0 stays Counter+, channel 2's edge box turns it into Counter-, and
                // function index 1 on channel 5 gives Event+.
                Assert.Contains("Function\tCounter+\tCounter-\tEvent+\t", Text(form, "richTextBoxLabels"));
                Assert.Equal("Start Scheduled Logging", Text(form, "button1"));

                KeyValueConfigurationCollection saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
                // Edges "4" is bit 2 from checkBoxEdge[2]; Chan5Func keeps the index, 1.
                Assert.Equal(new[] { "localhost", "2424", "37", "4", "0.5", "1", "Door", "true" },
                    new[] { "IPAddr", "Port", "Chans", "Edges", "Period", "Chan5Func", "Chan0Label", "ScheduleFlag" }.Select(key => saved[key].Value));
                // A second Form1 that reads the saved config must show the scheduled mode as well.
                Assert.Equal("Start Scheduled Logging", Text(Start(), "button1"));
            });
        }

        [Fact]
        public void ScheduleOkSavesTheWeek_CancelKeepsIt()
        {
            Ui.Run(() =>
            {
                Form1 form = Start();
                DataGridView grid = Field<DataGridView>(Form1.sched, "dataGridView1");
                Ui.Click(form, "scheduleToolStripMenuItem_Click", dialog =>
                {
                    // DataGridView indexes [column, row], so cell [0, 1] lands in scheduleArray[1,
                    // 0]: the array is [row, column].
                    grid[0, 1].Value = "08:30";
                    grid[1, 1].Value = "09:00";
                    Field<Button>(dialog, "buttonOK").PerformClick();
                });
                Assert.Equal("08:30", Form1.sched.scheduleArray[1, 0]);
                Assert.Equal("09:00", Form1.sched.scheduleArray[1, 1]);
                Assert.Equal("", Form1.sched.scheduleArray[1, 2]);

                Ui.Click(form, "scheduleToolStripMenuItem_Click", dialog =>
                {
                    grid[0, 1].Value = "10:00";
                    Field<Button>(dialog, "buttonCancel").PerformClick();
                });
                Assert.Equal("08:30", Form1.sched.scheduleArray[1, 0]);
                // After Cancel the grid itself must show the saved value again, not the edit.
                Assert.Equal("08:30", grid[0, 1].Value);
            });
        }

        [Fact]
        public void ContinuousLoggingToCsv_StatusBar_CloseRefused_Stop_AboutShowsDevice()
        {
            Ui.Run(() =>
            {
                Form1 form = Start();
                string file = Path.Combine(folder, "run.csv");

                Ui.Click(form, "button1_Click", SaveAs(form, file));
                Assert.Equal("Stop Logging", Text(form, "button1"));
                // Up to 20 s for three data rows at the one-second interval from App.config.
                Assert.True(Ui.Wait(() => Rows(file).Length >= 3, 20));
                ToolStripStatusLabel status = Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1");
                Assert.Equal("Logging to File: " + file, status.Text);
                // The elapsed time must read between one and nine seconds in the form "000:00:0N".
                Assert.Matches(@"^000:00:0[1-9]$", Field<ToolStripStatusLabel>(form, "toolStripStatusEt").Text);
                Ui.Click(form, "toolStripStatusLabel1_MouseHover");
                Assert.Equal(file, status.ToolTipText);
                Assert.Contains("\t", Text(form, "richTextBox1"));

                // While logging, Exit shows a box and the form must stay open.
                Ui.Click(form, "exitToolStripMenuItem_Click", Ui.Reply(messages, "OK"));
                Assert.False(form.IsDisposed);
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "Yes"));
                // Each message is "caption: text"; cutting at the first ':' drops the caption and
                // keeps the text.
                Assert.Equal(new[] { ": Stop Logging before Closing!", ": Do you want to STOP logging?" }, messages.Select(m => m.Substring(m.IndexOf(':'))));
                Assert.Equal("Logging finished.", Text(form, "richTextBox1"));
                Assert.Equal("Start Continuous Logging", Text(form, "button1"));

                string[] lines = File.ReadAllText(file).Split('\r', '\n');
                Assert.Equal(new[] { "File Name:,run.csv", "Device Name:,Logger", "Interval:,1 sec.", "IP Address:,127.0.0.1", "",
                    "Labels,Input0,Input1,Input2,Input3,", "Function,Counter+,Counter+,Counter+,Counter+,", "Date and Time,Chan0,Chan1,Chan2,Chan3," }, lines.Take(8));
                foreach (string row in Rows(file))
                {
                    // A date-time field, then a whole count for each of channels 0 to 3, each
                    // followed by a comma.
                    Assert.Matches(@"^[^,]+(,\d+){4},$", row);
                }

                string about = "";
                Ui.Click(form, "aboutDi161ToolStripMenuItem_Click", box =>
                {
                    // The About box's text is the Text of all its controls, one per line, so
                    // several controls can be matched at once.
                    about = String.Join("\n", box.Controls.Cast<Control>().Select(c => c.Text));
                    Field<Button>(box, "okButton").PerformClick();
                });
                Assert.Contains("WindowsFormsApplication1", about);
                Assert.Contains("Model: 8CH\nS/N: 2323\nHW: 1\nFW: 1\nChans: 8\nFuncs: 3\nMin ms: 100\nIP: 127.0.0.1", about);
            });
        }

        [Fact]
        public void DatabaseLogging_ExistingTableAppendsOrStops_WrongServerLogsNothing()
        {
            Ui.Run(() =>
            {
                Form1 form = Start();
                string table = "Readings_" + Guid.NewGuid().ToString("N");
                Settings(form, dialog =>
                {
                    Check(dialog, "checkBoxCSV", false);
                    Check(dialog, "checkBoxDatabase", true);
                    Field<TextBox>(dialog, "textBoxTable").Text = table;
                    Field<ComboBox[]>(dialog, "comboBoxFunc")[1].SelectedIndex = 1;
                    Field<ComboBox[]>(dialog, "comboBoxFunc")[2].SelectedIndex = 2;
                });

                Ui.Click(form, "button1_Click");
                Assert.Equal("Logging to DB: " + table, Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                Assert.True(Ui.Wait(() => Table(table).Count >= 3, 20));
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "Yes"));
                // The first entry is the column list from CREATE TABLE: all eight channels, though
                // only four are logged.
                Assert.Equal("Row_num,date_time,Channel_0,Channel_1,Channel_2,Channel_3,Channel_4,Channel_5,Channel_6,Channel_7", Table(table)[0]);
                foreach (string row in Table(table).Skip(1))
                {
                    // Only channels 0 to 3 get values, and channels 1 and 2, set to function
                    // indexes 1 and 2, must give just 0 or 1.
                    Assert.Matches(@"^date_time='[^']+', Channel_0='\d+', Channel_1='[01]', Channel_2='[01]', Channel_3='\d+'$", row);
                }

                int rows = Table(table).Count;
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "OK"));
                Assert.True(Ui.Wait(() => Table(table).Count >= rows + 2, 20));
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "Yes"));

                // The third start gets the same 2714 box; Cancel leaves logging off.
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "Cancel"));
                Assert.Equal("Start Continuous Logging", Text(form, "button1"));

                // Port 1 on the loopback has no listener, so the connection fails before any SQL
                // is sent.
                Settings(form, dialog => Field<TextBox>(dialog, "textBoxServer").Text = "127.0.0.1,1");
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "OK"));
                Assert.Equal("Start Continuous Logging", Text(form, "button1"));

                // The boxes in order: [0] stop Yes, [1] table exists OK, [2] stop Yes, [3] table
                // exists Cancel, [4] connection error; five in all.
                Assert.Contains("There is already an object named '" + table + "' in the database.", messages[1]);
                Assert.Contains("There is already an object named", messages[3]);
                Assert.StartsWith("SQL Connection Error: ", messages[4]);
                Assert.Equal(5, messages.Count);
            });
        }

        // Today's schedule with intervals that start and stop the given seconds from now, Schedule on, logging
        // to the database and, when csv, to files in the test's folder.
        Form1 Scheduled(bool csv, out DateTime now, params int[] seconds)
        {
            // The latest interval ends a quarter minute ahead, so waiting past midnight keeps
            // every time on today's row.
            if (DateTime.Now.TimeOfDay > new TimeSpan(23, 59, 30))
            {
                Thread.Sleep(35000);    // the intervals stay within today
            }
            Form1 form = Start();
            DateTime start = now = DateTime.Now;
            Ui.Click(form, "scheduleToolStripMenuItem_Click", dialog =>
            {
                DataGridView grid = Field<DataGridView>(dialog, "dataGridView1");
                for (int i = 0; i < seconds.Length; i++)
                {
                    // Row (int)DayOfWeek is today (Sunday 0); column i takes the i-th time, so
                    // seconds 3, 8, 11, 15 give start/stop pairs now+3 to now+8 and now+11 to
                    // now+15.
                    grid[i, (int)start.DayOfWeek].Value = start.AddSeconds(seconds[i]).ToString("HH:mm:ss");
                }
                Field<Button>(dialog, "buttonOK").PerformClick();
            });
            Settings(form, dialog =>
            {
                Check(dialog, "checkBoxSchedule", true);
                Check(dialog, "checkBoxDatabase", true);
                Check(dialog, "checkBoxCSV", csv);
            });
            // Scheduled files go into the test's own folder.
            form.schedulePath = folder;
            return form;
        }

        // Two intervals a few seconds ahead; Stop Logging once both have ended. Returns the tables that the intervals made.
        string[] LogTwoScheduledIntervals(bool csv)
        {
            // Tables holds every earlier test's tables too, so only names added after this
            // snapshot are returned.
            string[] before = Stubs.SqlServer.Tables.Keys.ToArray();
            DateTime now;
            Form1 form = Scheduled(csv, out now, 3, 8, 11, 15);

            // With CSV on, the start opens one dialog and it is closed; with CSV off no dialog is
            // expected, as Ui.Click fails on an unused answer.
            Ui.Click(form, "button1_Click", csv ? new Action<Form>[] { dialog => dialog.Close() } : new Action<Form>[0]);
            Assert.Equal("Waiting for scheduled start time ...", Text(form, "richTextBox1"));
            // 16 s is past the second interval's end at 15 s, and recordFlg false means recording
            // has stopped by then.
            Assert.True(Ui.Wait(() => DateTime.Now > now.AddSeconds(16) && form.recordFlg == false, 30));
            Ui.Click(form, "button1_Click", Ui.Reply(messages, "Yes"));
            // messages[0] is the stop box, whose text marks the run as scheduled.
            Assert.Contains("Scheduled Recording!!", messages[0]);
            return Stubs.SqlServer.Tables.Keys.Except(before).ToArray();
        }

        [Fact]
        public void ScheduledLogging_OpensAFileAndATableForEachInterval()
        {
            Ui.Run(() =>
            {
                string[] tables = LogTwoScheduledIntervals(true);
                string[] files = Directory.GetFiles(folder).OrderBy(f => f).ToArray();
                Assert.Equal(2, files.Length);
                foreach (string file in files)
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    Assert.Matches(@"^\d{4}_\d\d_\d\d@\d+_\d\d_\d\d$", name);
                    // The first header line names the file that the interval opened.
                    Assert.StartsWith("File Name:," + name + ".csv\r", File.ReadAllText(file));
                    Assert.NotEmpty(Rows(file));
                    // Each file has a table of the same name with "dbo._" in front, holding the
                    // column line and at least one row.
                    Assert.Contains("dbo._" + name, tables);
                    Assert.True(Table("dbo._" + name).Count >= 2);
                }
            });
        }

        [Fact]
        public void ScheduledLoggingToTheDatabaseAlone_StartsTheNextInterval()
        {
            Ui.Run(() =>
            {
                string[] tables = LogTwoScheduledIntervals(false);
                Assert.Equal(2, tables.Length);
                Assert.All(tables, table => Assert.True(Table(table).Count >= 2));
                // CSV was off, so no files may appear.
                Assert.Empty(Directory.GetFiles(folder));
            });
        }

        [Fact]
        public void ScheduledStartWithoutTheDeviceWarns_LogsOnceItAnswers()
        {
            Ui.Run(() =>
            {
                Form1 form = Scheduled(true, out _, 2, 20);
                // A Type as target reads Form1's static field, the connection settings the start
                // uses.
                Connect settings = Field<Connect>(typeof(Form1), "ct");

                // The first answer sets port 1 before closing the dialog, so the device connect
                // fails; the warning box then restores 2323 before OK, so the interval at now+2
                // can log.
                Ui.Click(form, "button1_Click", dialog => { settings.Port = "1"; dialog.Close(); },
                    box => { settings.Port = "2323"; Ui.Reply(messages, "OK")(box); });
                Assert.Contains(": Cannot make a telnet connection", messages[0]);
                Assert.True(Ui.Wait(() => Directory.GetFiles(folder).Any(file => Rows(file).Length > 0), 20));
                // Exactly one file: the single interval, which the failed connect at start did not
                // duplicate.
                Assert.Single(Directory.GetFiles(folder));
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "Yes"));
            });
        }

        [Fact]
        public void ViewHelpOpensTheHelpFileInTheViewer()
        {
            Ui.Run(() =>
            {
                string viewer = Path.Combine(folder, "viewer.sh");
                // The script copies the file it is given next to itself as viewer.sh.chm, which
                // shows what it was asked to open.
                File.WriteAllText(viewer, "#!/bin/sh\ncp \"$1\" \"$0.chm\"\n");
                System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
                // A relative help file path then resolves against the program's folder.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                Ui.Click(Start(), "viewHelpToolStripMenuItem_Click");
                Assert.True(Ui.Wait(() => File.Exists(viewer + ".chm"), 10));
                // "ITSF" is the signature at the start of a compiled HTML Help file.
                Assert.StartsWith("ITSF", File.ReadAllText(viewer + ".chm"));
            });
        }

        [Fact]
        public void NoDeviceOrSaveCancelledLogsNothing_TypedLinesReachTheDevice()
        {
            Ui.Run(() =>
            {
                Form1 form = Start();
                Settings(form, dialog => Field<TextBox>(dialog, "textBoxPort").Text = "1");
                // Port 1 has no listener, so the telnet connection fails and logging does not
                // start.
                Ui.Click(form, "button1_Click", Ui.Reply(messages, "OK"));
                Assert.Contains(": Cannot make a telnet connection", messages[0]);
                Assert.Equal("Start Continuous Logging", Text(form, "button1"));

                Settings(form, dialog => Field<TextBox>(dialog, "textBoxPort").Text = "2323");
                // Closing the Save dialog cancels it, and the status must stay "Idle ".
                Ui.Click(form, "button1_Click", dialog => dialog.Close());
                Assert.Equal("Start Continuous Logging", Text(form, "button1"));
                Assert.Equal("Idle ", Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);

                int head = Form1.headReadPtr;
                foreach (char c in "info 1\r")
                {
                    // Each keystroke goes through the form's KeyPress handler; the carriage return
                    // ends the line.
                    Ui.Invoke(form, "richTextBox1_KeyPress", new KeyPressEventArgs(c));
                }
                // The device's reply to "info 1" lands in the ring buffer after head.
                Assert.True(Ui.Wait(() => Received(head).Contains("Model: 8CH"), 5));
            });
        }
    }
}
