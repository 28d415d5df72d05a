/*
 * Form with no control box that only shows a centered waiting label.
 */
using System.Windows.Forms;

namespace afTemplateFinder
{
    public partial class WaitForm : Form
    {
        public WaitForm()
        {
            InitializeComponent();
        }
    }
}
