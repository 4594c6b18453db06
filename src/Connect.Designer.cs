namespace WindowsFormsApplication1
{
    partial class Connect
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageDevice = new System.Windows.Forms.TabPage();
            this.tabPageDatabase = new System.Windows.Forms.TabPage();
            this.textBoxIpAddr = new System.Windows.Forms.TextBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.textBoxDevice = new System.Windows.Forms.TextBox();
            this.textBoxPeriod = new System.Windows.Forms.TextBox();
            this.checkBoxCSV = new System.Windows.Forms.CheckBox();
            this.checkBoxDatabase = new System.Windows.Forms.CheckBox();
            this.checkBoxSync = new System.Windows.Forms.CheckBox();
            this.checkBoxSchedule = new System.Windows.Forms.CheckBox();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.textBoxTable = new System.Windows.Forms.TextBox();
            this.textBoxUserID = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.comboBoxAuthentication = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageDevice);
            this.tabControl1.Controls.Add(this.tabPageDatabase);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(504, 372);
            // 
            // tabPageDevice
            // 
            this.tabPageDevice.Name = "tabPageDevice";
            this.tabPageDevice.Text = "Device";
            AddField(this.tabPageDevice, "Address", this.textBoxIpAddr, 10, 12);
            AddField(this.tabPageDevice, "Port", this.textBoxPort, 250, 12);
            AddField(this.tabPageDevice, "Device", this.textBoxDevice, 10, 42);
            AddField(this.tabPageDevice, "Period in Sec.", this.textBoxPeriod, 250, 42);
            AddCheckBox(this.tabPageDevice, this.checkBoxCSV, "CSV File", 10, 74);
            AddCheckBox(this.tabPageDevice, this.checkBoxDatabase, "Database", 130, 74);
            AddCheckBox(this.tabPageDevice, this.checkBoxSync, "Sync", 250, 74);
            AddCheckBox(this.tabPageDevice, this.checkBoxSchedule, "Schedule", 370, 74);
            string[] headers = new string[] { "Channel", "On", "Falling (-)", "Function", "Label" };
            int[] columns = new int[] { 10, 80, 130, 220, 340 };
            for (int c = 0; c < headers.Length; c++)
            {
                this.tabPageDevice.Controls.Add(new System.Windows.Forms.Label() { Text = headers[c], Location = new System.Drawing.Point(columns[c], 108), AutoSize = true });
            }
            for (int i = 0; i < 8; i++)
            {
                int y = 132 + (i * 26);
                this.tabPageDevice.Controls.Add(new System.Windows.Forms.Label() { Text = i.ToString(), Location = new System.Drawing.Point(columns[0] + 20, y + 3), AutoSize = true });
                this.checkBoxChan[i] = new System.Windows.Forms.CheckBox() { Name = "checkBoxChan" + i, Location = new System.Drawing.Point(columns[1], y), Size = new System.Drawing.Size(20, 20) };
                this.checkBoxEdge[i] = new System.Windows.Forms.CheckBox() { Name = "checkBoxEdge" + i, Location = new System.Drawing.Point(columns[2] + 20, y), Size = new System.Drawing.Size(20, 20) };
                this.comboBoxFunc[i] = new System.Windows.Forms.ComboBox() { Name = "comboBoxFunc" + i, DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(columns[3], y), Size = new System.Drawing.Size(100, 22) };
                this.textBoxLabel[i] = new System.Windows.Forms.TextBox() { Name = "textBoxLabel" + i, Location = new System.Drawing.Point(columns[4], y), Size = new System.Drawing.Size(140, 22) };
                this.tabPageDevice.Controls.AddRange(new System.Windows.Forms.Control[] { this.checkBoxChan[i], this.checkBoxEdge[i], this.comboBoxFunc[i], this.textBoxLabel[i] });
            }
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Text = "Database";
            AddField(this.tabPageDatabase, "Server", this.textBoxServer, 10, 12);
            AddField(this.tabPageDatabase, "Database", this.textBoxDatabase, 10, 42);
            AddField(this.tabPageDatabase, "Table", this.textBoxTable, 10, 72);
            AddField(this.tabPageDatabase, "User ID", this.textBoxUserID, 10, 102);
            AddField(this.tabPageDatabase, "Password", this.textBoxPassword, 10, 132);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.comboBoxAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAuthentication.Items.AddRange(new object[] { "Windows Authentication", "SQL Server Authentication" });
            this.comboBoxAuthentication.Size = new System.Drawing.Size(220, 22);
            AddField(this.tabPageDatabase, "Authentication", this.comboBoxAuthentication, 10, 162);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(336, 388);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 26);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(428, 388);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 26);
            this.buttonCancel.Text = "Cancel";
            // 
            // Connect
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(520, 422);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Connect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.VisibleChanged += new System.EventHandler(this.Connect_VisibleChanged);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static void AddField(System.Windows.Forms.Control parent, string text, System.Windows.Forms.Control box, int x, int y)
        {
            parent.Controls.Add(new System.Windows.Forms.Label() { Text = text, Location = new System.Drawing.Point(x, y + 3), AutoSize = true });
            box.Location = new System.Drawing.Point(x + 100, y);
            if (box is System.Windows.Forms.TextBox)
            {
                box.Size = new System.Drawing.Size(120, 22);
            }
            parent.Controls.Add(box);
        }

        private static void AddCheckBox(System.Windows.Forms.Control parent, System.Windows.Forms.CheckBox box, string text, int x, int y)
        {
            box.Text = text;
            box.Location = new System.Drawing.Point(x, y);
            box.AutoSize = true;
            parent.Controls.Add(box);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageDevice;
        private System.Windows.Forms.TabPage tabPageDatabase;
        private System.Windows.Forms.TextBox textBoxIpAddr;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.TextBox textBoxDevice;
        private System.Windows.Forms.TextBox textBoxPeriod;
        private System.Windows.Forms.CheckBox checkBoxCSV;
        private System.Windows.Forms.CheckBox checkBoxDatabase;
        private System.Windows.Forms.CheckBox checkBoxSync;
        private System.Windows.Forms.CheckBox checkBoxSchedule;
        private System.Windows.Forms.CheckBox[] checkBoxChan = new System.Windows.Forms.CheckBox[8];
        private System.Windows.Forms.CheckBox[] checkBoxEdge = new System.Windows.Forms.CheckBox[8];
        private System.Windows.Forms.ComboBox[] comboBoxFunc = new System.Windows.Forms.ComboBox[8];
        private System.Windows.Forms.TextBox[] textBoxLabel = new System.Windows.Forms.TextBox[8];
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.TextBox textBoxDatabase;
        private System.Windows.Forms.TextBox textBoxTable;
        private System.Windows.Forms.TextBox textBoxUserID;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.ComboBox comboBoxAuthentication;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
