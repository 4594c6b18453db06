/*
 * A settings dialog whose public fields hold the connection, channel, output and database settings
 * as strings. Each time the form becomes visible, the fields are copied into the controls. OK
 * copies the controls back, packs the eight channel and edge check boxes into bit masks, sets
 * ExitFlg and closes. Cancel changes no field, so ExitFlg stays false. OK also writes the sync and
 * schedule choices straight into Form1's static flags.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Connect : Form
    {
        public string IpAddr;
        public string Port;
        public string Device;
        /// <summary>
        /// Chans and Edges hold bit masks as decimal text, with bit i for channel i. For example,
        /// "5" means channels 0 and 2.
        /// </summary>
        public string Chans;
        public string Edges;
        public string Period;
        public string DatabaseFLG;
        public string CSVFLG;
        public string SYNCFLG;
        public string SCHEDULEFLG;
        public string SchedulePath;
        public string DatabaseTableName;
        public string DatabaseServerName;
        public string DatabaseName;
        public string DatabaseUserID;
        public string DatabasePassword;
        public string DatabaseAuthentication;
        public int[] ChannelFunc = new int[8];
        public string[] ChannelLabel = new string[8];
        /// <summary>
        /// This is true only after OK. It is reset to false each time the form is shown, so Cancel
        /// or closing the window leaves it false.
        /// </summary>
        public bool ExitFlg;

        public Connect()
        {
            InitializeComponent();
        }

        // The dialog is shown many times: each time it opens it shows the current values.
        private void Connect_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == false)
            {
                return;
            }
            ExitFlg = false;
            textBoxIpAddr.Text = IpAddr;
            textBoxPort.Text = Port;
            textBoxDevice.Text = Device;
            textBoxPeriod.Text = Period;
            // A null mask gives 0, while text that is not a number throws FormatException.
            int chans = Convert.ToInt32(Chans);
            int edges = Convert.ToInt32(Edges);

            for (int i = 0; i < 8; i++)
            {
                checkBoxChan[i].Checked = ((chans >> i) & 1) == 1;
                checkBoxEdge[i].Checked = ((edges >> i) & 1) == 1;
                // Items are added only on the first showing, so opening the dialog again doesn't
                // duplicate the function list.
                if (comboBoxFunc[i].Items.Count == 0)
                {
                    comboBoxFunc[i].Items.AddRange(Form1.chanFunc);
                }
                // ChannelFunc[i] must be -1 or a valid index into Form1.chanFunc, or setting
                // SelectedIndex throws.
                comboBoxFunc[i].SelectedIndex = ChannelFunc[i];
                textBoxLabel[i].Text = ChannelLabel[i];
            }
            // Only the exact text "true" checks a box; any other value, including null, leaves it
            // unchecked.
            checkBoxCSV.Checked = (CSVFLG == "true");
            checkBoxDatabase.Checked = (DatabaseFLG == "true");
            checkBoxSync.Checked = (SYNCFLG == "true");
            checkBoxSchedule.Checked = (SCHEDULEFLG == "true");
            textBoxServer.Text = DatabaseServerName;
            textBoxDatabase.Text = DatabaseName;
            textBoxTable.Text = DatabaseTableName;
            textBoxUserID.Text = DatabaseUserID;
            textBoxPassword.Text = DatabasePassword;
            // Any value other than the exact Windows text selects SQL Server authentication.
            comboBoxAuthentication.SelectedIndex = (DatabaseAuthentication == "Windows Authentication") ? 0 : 1;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int chans = 0;
            int edges = 0;

            IpAddr = textBoxIpAddr.Text;
            Port = textBoxPort.Text;
            Device = textBoxDevice.Text;
            Period = textBoxPeriod.Text;

            for (int i = 0; i < 8; i++)
            {
                if (checkBoxChan[i].Checked)
                {
                    // For example, checking channels 0 and 2 gives 1 | 4 = 5, which is stored as
                    // "5".
                    chans |= 1 << i;
                }
                if (checkBoxEdge[i].Checked)
                {
                    edges |= 1 << i;
                }
                ChannelFunc[i] = comboBoxFunc[i].SelectedIndex;
                ChannelLabel[i] = textBoxLabel[i].Text;
            }
            Chans = chans.ToString();
            Edges = edges.ToString();
            CSVFLG = checkBoxCSV.Checked ? "true" : "false";
            DatabaseFLG = checkBoxDatabase.Checked ? "true" : "false";
            SYNCFLG = checkBoxSync.Checked ? "true" : "false";
            SCHEDULEFLG = checkBoxSchedule.Checked ? "true" : "false";
            // Unlike the other settings, these two also go straight into Form1's static flags.
            Form1.syncFlag = checkBoxSync.Checked;
            Form1.scheduleFlag = checkBoxSchedule.Checked;
            DatabaseServerName = textBoxServer.Text;
            DatabaseName = textBoxDatabase.Text;
            DatabaseTableName = textBoxTable.Text;
            DatabaseUserID = textBoxUserID.Text;
            DatabasePassword = textBoxPassword.Text;
            // This stores the item text, so the next showing maps "Windows Authentication" back to
            // index 0 and anything else to index 1.
            DatabaseAuthentication = comboBoxAuthentication.Text;
            ExitFlg = true;
            Close();
        }
    }
}
