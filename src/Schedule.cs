/*
 * Edits a weekly schedule as a grid of seven day rows and four start/stop pairs, kept in
 * Schedule.txt beside the executable. loadSchedule reads the file into scheduleArray and the grid.
 * OK writes the grid back as one comma-separated line per day and closes. OK doesn't update
 * scheduleArray, so that array matches the file as of the last loadSchedule call.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Schedule : Form
    {
        // [day of week (0 = Sunday), start and stop of up to four intervals]: "08:30", or "" for none
        public string[,] scheduleArray = new string[7, 8];
        string schedulePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schedule.txt");

        public Schedule()
        {
            InitializeComponent();
        }

        // Reads the saved week, a line a day, into scheduleArray and the grid.
        public void loadSchedule()
        {
            string[] lines = new string[0];

            if (File.Exists(schedulePath))
            {
                lines = File.ReadAllLines(schedulePath);
            }
            for (int dow = 0; dow < 7; dow++)
            {
                // Missing lines or fields become empty strings, so a short or absent file loads as
                // an empty week. Fields past the eighth are ignored.
                string[] times = (dow < lines.Length) ? lines[dow].Split(',') : new string[0];
                for (int i = 0; i < 8; i++)
                {
                    scheduleArray[dow, i] = (i < times.Length) ? times[i].Trim() : "";
                    dataGridView1[i, dow].Value = scheduleArray[dow, i];
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string[] lines = new string[7];

            // This commits a cell still being edited, so its typed value is saved.
            dataGridView1.EndEdit();
            for (int dow = 0; dow < 7; dow++)
            {
                string[] times = new string[8];
                for (int i = 0; i < 8; i++)
                {
                    // A null cell becomes an empty string.
                    times[i] = Convert.ToString(dataGridView1[i, dow].Value);
                }
                lines[dow] = String.Join(",", times);
            }
            File.WriteAllLines(schedulePath, lines);
            Close();
        }
    }
}
