/*
 * Lets the user pick a template name from a sorted combo box and shows that template's text in the
 * results box, reporting each outcome in the status label. The names come from the loader's
 * category and file-name pairs. The constructor stores the form in Program.finder before creating
 * the TemplateLoader, because a download begun by the loader uses that field to place its wait
 * form and, when it ends, sets DownloadCompleted to rebuild the list. Form-level key handling
 * closes the program, opens the homepage, or docks the window to a screen edge and back, with
 * restoreState recording which edge. Links are opened in the default browser only after a
 * confirmation dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace afTemplateFinder
{
    public partial class TemplateFinder : Form
    {
        // private variables
        private TemplateLoader templateLoader;
        /// <summary>
        /// Bounds saved just before docking, so restoreWindowSizeAndLocation can put the window
        /// back. A restore only happens after a dock, so the initial 230x300 value is overwritten
        /// before it is ever read.
        /// </summary>
        private System.Drawing.Rectangle rePosition = new System.Drawing.Rectangle(0,0,230,300);
        /// <summary>
        /// 0 means undocked, -1 docked left and 1 docked right. Any nonzero value makes the next
        /// Alt+arrow restore the window, whichever arrow is pressed.
        /// </summary>
        private int restoreState = 0;

        // declaration of gui functions
        public TemplateFinder()
        {
            InitializeComponent();
            // event callback functions
            this.KeyPreview = true;
            // KeyPreview is set, so this handler also sees keys while the combo box or the results
            // box has focus.
            this.KeyUp += new KeyEventHandler(mainWindow_KeyUp);
            this.comboBoxKeyword.MouseDown += new MouseEventHandler(comboBoxKeyword_MouseDown);
            this.richTextBoxResults.MouseDown += new MouseEventHandler(richTextBoxResults_MouseDown);

            // the loader may download at once, centring its wait form over Program.finder
            Program.finder = this;
            // new template loader
            this.templateLoader = new TemplateLoader();
            // update auto complete function and set console state variables            
            updateAutoComplete();
        }

        /// <summary>
        /// Both lists are cleared first, so calling this again after each download does not pile up
        /// entries. The category in Item1 is ignored, so a file name found in two categories
        /// appears twice.
        /// </summary>
        private void updateAutoComplete()
        {
            comboBoxKeyword.Items.Clear();
            comboBoxKeyword.AutoCompleteCustomSource.Clear();
            comboBoxKeyword.AutoCompleteSource = AutoCompleteSource.CustomSource;
            
            List<Tuple<string, string>> data = templateLoader.getAutoCompleteSource();

            foreach (Tuple<string, string> t in data)
            {
                // Replace removes every ".tmd" in the name, so "arrows.tmd" becomes "arrows", the
                // keyword that getTemplateByKeyword turns back into a file name.
                comboBoxKeyword.Items.Add(t.Item2.Replace(".tmd", ""));
                comboBoxKeyword.AutoCompleteCustomSource.Add(t.Item2.Replace(".tmd", ""));
            }

            toolStripStatusLabel1.Text = "Templates loaded";
        }
              
        /// <summary>
        /// A blank keyword, a missing file or an empty template file leaves the previous results
        /// text in place and only turns the status red. Exceptions are shown in a message box
        /// instead of leaving the event handler.
        /// </summary>
        private void search()
        {
            try
            {
                if (comboBoxKeyword.Text != "")
                {
                    // The lookup tries dynamics, then graphics, then sound, so a name present in
                    // several folders shows the dynamics file.
                    String template = templateLoader.getTemplateByKeyword(comboBoxKeyword.Text);

                    if (template != "")
                    {
                        richTextBoxResults.Text = template;
                        toolStripStatusLabel1.Text = "Search was successfull";
                        toolStripStatusLabel1.ForeColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "Search was unsuccessfull";
                        toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else{
                    toolStripStatusLabel1.Text = "Search was unsuccessfull";
                    toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// From the undocked state this saves the current bounds, moves the window to the top-left
        /// of the primary working area and stretches it to full height while keeping its width. For
        /// example, with a working area of (0,0,1920,1040) the window goes to (0,0) with height
        /// 1040.
        /// </summary>
        private void moveWindowToLeftSide()
        {
            try
            {
                if (restoreState == 0)
                {
                    System.Drawing.Rectangle workSpace = System.Windows.Forms.SystemInformation.WorkingArea;
                    rePosition.Location = this.Location;
                    rePosition.Height = this.Height;
                    rePosition.Width = this.Width;
                    this.Location = workSpace.Location;
                    this.Height = workSpace.Height;

                    restoreState = -1;
                }
                else if(restoreState == 1 || restoreState == -1){
                    restoreWindowSizeAndLocation();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void moveWindowToRightSide()
        {
            try
            {
                if (restoreState == 0)
                {
                    System.Drawing.Rectangle workSpace = System.Windows.Forms.SystemInformation.WorkingArea;
                    rePosition.Location = this.Location;
                    rePosition.Height = this.Height;
                    rePosition.Width = this.Width;
                    // X is the right edge of the working area minus the window width. For example,
                    // an area at X 0 that is 1920 wide and a window 819 wide give X 1101. Adding
                    // Location.X keeps this right when the area does not start at 0.
                    this.Location = new System.Drawing.Point(workSpace.Width + workSpace.Location.X - this.Width, workSpace.Location.Y);
                    this.Height = workSpace.Height;

                    restoreState = 1;
                }
                else if (restoreState == 1 || restoreState == -1)
                {
                    restoreWindowSizeAndLocation();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Resetting restoreState to 0 makes the next Alt+arrow dock the window again.
        /// </summary>
        private void restoreWindowSizeAndLocation()
        {
            this.Location = rePosition.Location;
            this.Height = rePosition.Height;
            this.Width = rePosition.Width;
            restoreState = 0;
        }

               
        // Key variables from main window
        private void mainWindow_KeyUp(object sender, KeyEventArgs e)
        {
            // ESCAPE KEY
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Application.Exit();
            }
            // F1 opens homepage

            if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                System.Diagnostics.Process.Start("http://flightmods.example/");
            }

            // MOVE Window to left / right screen + restore
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Left)
            {
                e.Handled = true;
                moveWindowToLeftSide();
            }
            // Modifiers must equal Alt exactly, so Alt+Shift+Right does not dock the window.
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Right)
            {
                e.Handled = true;
                moveWindowToRightSide();
            }
        }

        // combobox mouse clicks
        private void comboBoxKeyword_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    this.SelectNextControl(this.buttonSearch, false, true, false, false);
                    this.Focus();
                    break;
                case MouseButtons.Middle:
                    this.SelectNextControl(this.buttonSearch, false, true, false, false);
                    this.Focus();
                    break;
            }
        }

        // rich text box mouse clicks
        private void richTextBoxResults_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    this.SelectNextControl(this.buttonSearch, true, true, false, false);
                    this.Focus();
                    break;
                case MouseButtons.Middle:
                    this.SelectNextControl(this.buttonSearch, true, true, false, false);
                    this.Focus();
                    break;
            }
        }
       
        // Button "buttonSearch"
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            search();
        }

        /// <summary>
        /// Enter runs the search, and Handled stops the key's default processing.
        /// </summary>
        private void comboBoxKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                search();
                e.Handled = true;
            }
        }

        // update status label
        public bool DownloadCompleted
        {
            // The value is true only when every started download finished. The list is rebuilt in
            // both cases, because after a failed refresh the loader has reread whatever is on
            // disk. Re-enabling the picture box undoes UpdateTemplates, which disables it so no
            // second refresh can start from it while one is running.
            set
            {
                // Called from the background worker's completion, before the wait form is
                // closed.
                updateAutoComplete();
                if (!value)
                {
                    toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
                    toolStripStatusLabel1.Text = "Connecting to flightmods.example failed";
                }
                else
                {
                    toolStripStatusLabel1.ForeColor = System.Drawing.Color.Green;
                    toolStripStatusLabel1.Text = "Download complete";
                }
                pictureBox1.Enabled = true;
            }
        }

        // update button
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            UpdateTemplates();
        }

        // update templates
        public void UpdateTemplates()
        {
            // DownloadAllTemplates returns as soon as the background worker starts, so this status
            // text stays until the DownloadCompleted setter replaces it.
            pictureBox1.Enabled = false;
            toolStripStatusLabel1.ForeColor = System.Drawing.Color.DarkBlue;
            toolStripStatusLabel1.Text = "Downloading the templates from the internet - Please wait";
            templateLoader.DownloadAllTemplates();
        }

        // open browser with link
        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            // The event args are built by hand so this link goes through the same confirmation as
            // links clicked in the results box.
            goToWebsite(new LinkClickedEventArgs("http://www.flightmods.example/templatefinder"));
        }

        private void richTextBoxResults_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            goToWebsite(e);
        }

        private void goToWebsite(LinkClickedEventArgs e)
        {
            // The browser is opened only on OK, with the link text passed unchanged to
            // Process.Start.
            if (MessageBox.Show("This link opens your default webbrowser and takes you to " + e.LinkText + "\n\nDo you wish to continue?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                System.Diagnostics.Process.Start(e.LinkText);
        }

        /// <summary>
        /// Choosing an entry from the drop-down searches at once, because the combo text already
        /// holds the chosen name.
        /// </summary>
        private void comboBoxKeyword_SelectedIndexChanged(object sender, EventArgs e)
        {
            search();
        }

                
    }
}
