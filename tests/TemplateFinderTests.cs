/*
 * Drives the TemplateFinder window on the shared window thread and checks what it shows. Each test
 * first writes a small template collection under templatefinder in its own working folder. It then
 * reads private controls through reflection and calls their protected event methods, so the window
 * reacts as it would to keys and clicks. The tests cover the keyword list built at start, searches
 * by typing or picking, Alt+arrow moves of the window, and the error dialog for a template that
 * can't be read.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace afTemplateFinder.Tests
{
    public class TemplateFinderTests : WindowTest
    {
        [Fact]
        public void StartListsEveryTemplateOfTheLocalCollection()
        {
            run(() =>
            {
                openCollection();

                ComboBox keyword = control<ComboBox>("comboBoxKeyword");
                // Items are expected sorted by name, while the autocomplete source keeps the
                // folder order of openCollection (dynamics, graphics, sound), so hangar comes
                // before engine there.
                Assert.Equal(new[] { "arrows", "engine", "hangar" }, keyword.Items.Cast<string>());
                Assert.Equal(new[] { "arrows", "hangar", "engine" }, keyword.AutoCompleteCustomSource.Cast<string>());
                Assert.Equal("Templates loaded", status());
            });
        }

        [Fact]
        public void SearchShowsTheTemplateOfTheKeyword()
        {
            run(() =>
            {
                openCollection();
                // written after the start, so that this keyword is typed and not picked from the list
                template("dynamics", "windsock", "<[dynamics]\n\t<x>\n>");
                template("graphics", "windsock", "graphics");
                ComboBox keyword = control<ComboBox>("comboBoxKeyword");
                RichTextBox results = control<RichTextBox>("richTextBoxResults");
                ToolStripStatusLabel label = control<ToolStripStatusLabel>("toolStripStatusLabel1");

                // typed then Enter: dynamics before graphics, tabs as four spaces
                keyword.Text = "windsock";
                // Calling OnKeyDown directly runs the combo box's KeyDown handlers as an Enter
                // press on it would.
                raise(keyword, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("<[dynamics]\n    <x>\n>", results.Text);
                Assert.Equal("Search was successfull", label.Text);
                Assert.Equal(Color.Green, label.ForeColor);

                // an unknown or empty keyword keeps the text that was there
                foreach (string unknown in new[] { "nothing", "" })
                {
                    keyword.Text = unknown;
                    // PerformClick runs the search as a click does; the empty string checks that a
                    // blank keyword counts as not found and leaves the previous result in place.
                    control<Button>("buttonSearch").PerformClick();
                    Assert.Equal("<[dynamics]\n    <x>\n>", results.Text);
                    Assert.Equal("Search was unsuccessfull", label.Text);
                    Assert.Equal(Color.Red, label.ForeColor);
                }

                // picked from the list
                keyword.SelectedItem = "engine";
                // Setting SelectedItem alone, with no Enter or click, is expected to show the
                // engine template, whose file holds "e".
                Assert.Equal("e", results.Text);
            });
        }

        [Fact]
        public void AltArrowsSnapTheWindowToAnEdgeAndRestoreIt()
        {
            run(() =>
            {
                openCollection();
                // WorkingArea leaves out the taskbar, so a snapped window takes the working area's
                // height, not the screen's.
                Rectangle area = SystemInformation.WorkingArea;
                Rectangle before = window.Bounds;

                // Alt+Left snaps to the left edge; the next Alt+Right must give back the exact
                // earlier bounds, and only a second Alt+Right snaps to the right edge.
                raise(window, "OnKeyUp", new KeyEventArgs(Keys.Alt | Keys.Left));
                Assert.Equal(area.Location, window.Location);
                Assert.Equal(area.Height, window.Height);

                raise(window, "OnKeyUp", new KeyEventArgs(Keys.Alt | Keys.Right));
                Assert.Equal(before, window.Bounds);

                raise(window, "OnKeyUp", new KeyEventArgs(Keys.Alt | Keys.Right));
                // For example, with a working area 1920 wide starting at 0 and a window 800 wide,
                // the expected left is 1120.
                Assert.Equal(new Point(area.Right - window.Width, area.Top), window.Location);
                Assert.Equal(area.Height, window.Height);
            });
        }

        [Fact]
        public void ATemplateThatCantBeReadShowsAnErrorMessage()
        {
            run(() =>
            {
                openCollection();
                // reading this file fails; made after the start, so that the keyword is typed
                Process.Start("ln", "-s /proc/self/mem templatefinder/sound/broken.tmd").WaitForExit();
                ComboBox keyword = control<ComboBox>("comboBoxKeyword");

                string shown = null;
                // answer is set up before the click because the error dialog is modal and blocks
                // this thread until the timer answers it; look copies Data while the form is still
                // open.
                answer(DialogResult.OK, dialog => shown = ((ErrorMessage)dialog).Data);
                keyword.Text = "broken";
                control<Button>("buttonSearch").PerformClick();

                // Carriage returns are stripped because Data turns each "\n" into
                // Environment.NewLine.
                Assert.StartsWith("keyword = broken\npath = templatefinder//sound/broken.tmd\n", shown.Replace("\r", ""));
                Assert.Equal("Search was unsuccessfull", status());
            });
        }
    }
}
