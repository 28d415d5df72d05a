using System;
using System.Windows.Forms;

namespace afTemplateFinder
{
    static class Program
    {
        // the main window and the form shown while templates download, used by TemplateLoader
        public static TemplateFinder finder;
        public static WaitForm waitForm = new WaitForm();

        /// <summary>
        /// Starts the template finder window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // the window keeps itself in finder before its template loader starts
            Application.Run(new TemplateFinder());
        }
    }
}
