/*
 * Gives each test a fresh temporary working folder and runs test bodies on one shared STA thread
 * that has a Windows Forms synchronization context. run queues a body and blocks the calling test
 * thread until it finishes, then rethrows its exception with the original stack. The helpers write
 * template files, open the window, reach private controls and protected event methods by
 * reflection, pump messages while waiting, and answer modal dialogs from a timer. Tests run one at
 * a time because the current directory and the static queue are shared by the whole process.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace afTemplateFinder.Tests
{
    /// <summary>
    /// Runs each test on one window thread with a message loop, as Program runs the window, in a
    /// working folder of its own.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        /// <summary>
        /// Drained by the single window thread, which runs actions one after another in the order
        /// added.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        readonly String folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected TemplateFinder window;

        static WindowTest()
        {
            Thread thread = new Thread(() =>
            {
                // Lets work posted back to this thread run here, as it would under
                // Application.Run.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            // A background thread, so the endless consume loop does not keep the test process
            // alive.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        protected WindowTest()
        {
            Directory.CreateDirectory(folder);
            // The helpers use relative paths, so each test sees only its own templatefinder
            // folder.
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            // The window is disposed on the thread that created it, before its folder is removed.
            run(() => window?.Dispose());
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(folder, true);
        }

        // runs the test body on the window thread
        protected static void run(Action test)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                // Errors are caught here because a throw on the window thread would end the
                // consume loop and stall every later test.
                try { test(); }
                catch (Exception ex) { error = ex; }
                done.Set();
            });
            // One minute bounds a hung body; ExceptionDispatchInfo keeps the failure's stack trace
            // when it is rethrown on the test thread.
            Assert.True(done.Wait(TimeSpan.FromMinutes(1)), "the window did not answer");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        // writes templatefinder/CATEGORY/NAME.tmd below the working folder
        protected static void template(String category, String name, String text)
        {
            Directory.CreateDirectory(Path.Combine("templatefinder", category));
            File.WriteAllText(Path.Combine("templatefinder", category, name + ".tmd"), text);
        }

        protected void open()
        {
            window = new TemplateFinder();
            window.Show();
        }

        // opens the window on a collection of one template in each folder
        protected void openCollection()
        {
            template("dynamics", "arrows", "a");
            template("graphics", "hangar", "h");
            template("sound", "engine", "e");
            open();
        }

        protected T control<T>(String name)
        {
            // Designer controls are private fields of TemplateFinder, so they are read by name; a
            // wrong name makes GetField return null and the call throw.
            return (T)typeof(TemplateFinder).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        // raises a control's own event, as a key or click on it does
        protected static void raise(Control control, String method, EventArgs e)
        {
            // The On methods are protected, so reflection calls them; this runs the control's
            // handlers without real input.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        protected String status()
        {
            return control<ToolStripStatusLabel>("toolStripStatusLabel1").Text;
        }

        // pumps the window's messages until done holds
        protected static void waitFor(Func<bool> done)
        {
            // Thirty-second limit; since the test body occupies the window thread, DoEvents is
            // what lets queued messages and posted work run meanwhile.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // answers the next dialog that opens, after handing it to look
        protected static void answer(DialogResult result, Action<Form> look)
        {
            // A Forms timer ticks on this thread, also inside a modal dialog's own message loop,
            // so it can reach the dialog that blocks ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        // The timer is disposed at the first modal form, so only one dialog is
                        // answered; setting DialogResult closes it and ShowDialog returns that
                        // result.
                        timer.Dispose();
                        look(form);
                        form.DialogResult = result;
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
