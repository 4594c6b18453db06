namespace WindowsFormsApplication1.Properties
{
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("WindowsFormsApplication1.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap about
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("about"); }
        }

        internal static System.Drawing.Bitmap gear
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gear"); }
        }

        internal static System.Drawing.Bitmap clipboard
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("clipboard"); }
        }

        internal static System.Drawing.Bitmap help2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("help2"); }
        }
    }
}
