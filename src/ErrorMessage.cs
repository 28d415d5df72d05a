using System;
using System.Windows.Forms;

namespace afTemplateFinder
{
    public partial class ErrorMessage : Form
    {
        public ErrorMessage()
        {
            InitializeComponent();
        }

        // the error details shown in the text box
        public String Data
        {
            get { return textBoxData.Text; }
            set { textBoxData.Text = value.Replace("\n", Environment.NewLine); }
        }
    }
}
