/*
 * Fills the About dialog with the running assembly's name and version, and shows the lines of
 * Form1.infoStrings in its read-only text box.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            labelProductName.Text = name.Name;
            labelVersion.Text = "Version " + name.Version.ToString();
            textBoxDevice.Lines = Form1.infoStrings;
        }
    }
}
