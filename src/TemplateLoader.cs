using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;

namespace afTemplateFinder
{
    /// <summary>
    /// Keeps the local template collection under a relative folder, lists it by category for
    /// autocomplete, and refreshes it from the web server on a background worker.
    /// </summary>
    class TemplateLoader
    {
        // configurations
        private WebClient webClient1;

        List<Tuple<string/*category*/, string/*file name*/>> registeredTemplates;
        String downloadPath;

        // helper variables
        public bool documentReady;
        int startedDL, finishedDL;
        bool failedDL;
        int timeout, timeoutmax;

        public TemplateLoader()
        {
            // create variables
            registeredTemplates = new List<Tuple<string, string>>();
            downloadPath = @"templatefinder/"; // Where to save things
            documentReady = false;
            // helper variables
            timeout = 0;
            timeoutmax = 100000;
            webClient1 = new WebClient();

            // get the templates that are stored on your computer in "downloadPath" (See above)
            getTemplates();
        }
        BackgroundWorker bgw;
        /// <summary>
        /// Runs when bgw_DoWork returns, which is after all downloads finish, one fails or the
        /// timeout expires, not necessarily on success.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // a refresh that did not complete lists the collection now on disk instead of none
            if (finishedDL != startedDL)
                getTemplates();
            // Reports success only when every template arrived; this also rebuilds the
            // autocomplete list and re-enables the update button.
            Program.finder.DownloadCompleted = finishedDL == startedDL;
            Program.waitForm.Close();
        }


        /// <summary>
        /// Only reads the collection when all three category folders exist; otherwise it offers a
        /// full download.
        /// </summary>
        private void getTemplates()
        {
            // if folders exist
            if (Directory.Exists(downloadPath + @"dynamics/") &&
                Directory.Exists(downloadPath + @"graphics/") &&
                Directory.Exists(downloadPath + @"sound/"))
            {
                // get filepaths from local templates collection
                foreach (String file in Directory.GetFiles(downloadPath + @"dynamics/"))
                {
                    registeredTemplates.Add(new Tuple<string, string>("dynamics",Path.GetFileName(file)));
                }
                foreach (String file in Directory.GetFiles(downloadPath + @"graphics/"))
                {
                    registeredTemplates.Add(new Tuple<string, string>("graphics", Path.GetFileName(file)));
                }
                foreach (String file in Directory.GetFiles(downloadPath + @"sound/"))
                {
                    registeredTemplates.Add(new Tuple<string, string>("sound", Path.GetFileName(file)));
                }

            }
            else
            {
                // if no local template collection was found, ask the user to download them
                if (MessageBox.Show("No local templates were found.\nDo you wish to download them automatically?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    DownloadAllTemplates();
            }
        }

        public void DownloadAllTemplates()
        {  
            try
            {
                // Cleared first so the reload after downloading does not add every file a second
                // time.
                registeredTemplates = new List<Tuple<string, string>>();
                // Create folders if they dont exist already
                if (!Directory.Exists(downloadPath)) 
                    Directory.CreateDirectory(downloadPath);
                if (!Directory.Exists(downloadPath + @"/dynamics/"))
                    Directory.CreateDirectory(downloadPath + @"/dynamics/");
                if (!Directory.Exists(downloadPath + @"/graphics/"))
                    Directory.CreateDirectory(downloadPath + @"/graphics/");
                if (!Directory.Exists(downloadPath + @"/sound/"))
                    Directory.CreateDirectory(downloadPath + @"/sound/");

                // The wait form is closed after each refresh, so a disposed one is replaced before
                // showing it again.
                if (Program.waitForm.IsDisposed)
                    Program.waitForm = new WaitForm();

                Program.waitForm.Show();
                // Centres the wait form over the main window.
                Program.waitForm.Location = new System.Drawing.Point(Program.finder.Location.X + Program.finder.Width/2 - Program.waitForm.Width/2, Program.finder.Location.Y + Program.finder.Height/2 - Program.waitForm.Height/2);
                Program.waitForm.Refresh();

                Console.WriteLine("\n-> Connecting to the internet");

                bgw = new BackgroundWorker();
                bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                bgw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Console.WriteLine("\nError downloadTemplateList:\n\n" + ex.ToString());
            }
        }

        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            startedDL = 1;
            finishedDL = 0;
            failedDL = false;
            timeout = 0;
            webClient1.Dispose();
            webClient1 = new WebClient();
            Uri webaddr = new Uri("http://flightmods.example/wp-content/ame/templates.tmd");
            webClient1.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient1_DownloadTemplateListCompleted);
            webClient1.DownloadFileAsync(webaddr, downloadPath + @"/templates.tmd");

            // Waits until every started download has finished or one has failed; the list download
            // sets startedDL to 1, and UpdateTemplatesFromList then raises it to the number of
            // template files found.
            while (finishedDL < startedDL && !failedDL) // wait for thread to finish
            {
                // Each refresh waits at most 100000 ticks of 100 ms (about 10000 seconds).
                if (timeout < timeoutmax)
                {
                    System.Threading.Thread.Sleep(100);
                    timeout++;
                }
                else return;
            }
        }

        private void webClient1_DownloadTemplateListCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Console.WriteLine("-> Download List Complete");
                UpdateTemplatesFromList();
            }
            else
            {
                Console.WriteLine("\nError webClient1_DownloadTemplateListCompleted!\n" + e.Error.ToString());
                failedDL = true;
            }
        }

        private void UpdateTemplatesFromList()
        {
            StreamReader reader = new StreamReader(downloadPath + @"/templates.tmd");
            String line = "";
            List<Tuple<string/*webaddress*/, string/*filepath*/>> downloads = new List<Tuple<string, string>>();

            bool isInDynamicsSection = false;
            bool isInGraphicSection = false;
            bool isInSoundSection = false;

            // seek templates from template list
            while ((line = reader.ReadLine()) != null)
            {
                // A section opens on its header line and stays open until any line containing ">";
                // every other line inside it is taken as one template name.
                if (line.Contains("<[int32][dynamics][0]"))
                {
                    isInDynamicsSection = true;
                }
                else if (line.Contains("<[int32][graphics][0]"))
                {
                    isInGraphicSection = true;
                }
                else if (line.Contains("<[int32][sound][0]"))
                {
                    isInSoundSection = true;
                }
                else if (line.Contains(">"))
                {
                    isInDynamicsSection = false;
                    isInGraphicSection = false;
                    isInSoundSection = false;
                }
                else
                {
                   String fileName = "";
                   String path = "";
                    String wwwAdress = "";
                                    
                    if (isInDynamicsSection) // template is a "dynamics/*.tmd" file
                    {
                        // Whitespace is stripped and ".tmd" appended, so a line "  arrows "
                        // becomes "arrows.tmd", saved under the category folder and fetched from
                        // the matching server folder.
                        fileName = line.Replace(" ", "").Replace("\t", "").Replace("\n", "") + ".tmd";
                        path = downloadPath + @"/dynamics/" + fileName;
                        wwwAdress = "http://flightmods.example/wp-content/ame/dynamics/" + fileName;                      

                        // Names from the downloaded list are only accepted if the resulting path
                        // stays inside the category folder, so a name containing ".." cannot write
                        // elsewhere.
                        if (isInsideFolder(downloadPath + @"/dynamics/", path))
                            downloads.Add(new Tuple<string, string>(wwwAdress, path));
                    }
                    if (isInGraphicSection) // template is a "graphics/*.tmd" file
                    {
                        fileName = line.Replace(" ", "").Replace("\t", "").Replace("\n", "") + ".tmd";
                        path = downloadPath + @"/graphics/" + fileName;
                        wwwAdress = "http://flightmods.example/wp-content/ame/graphics/" + fileName;

                        if (isInsideFolder(downloadPath + @"/graphics/", path))
                            downloads.Add(new Tuple<string, string>(wwwAdress, path));
                    }
                    if (isInSoundSection) // template is a "sound/*.tmd" file
                    {
                        fileName = line.Replace(" ", "").Replace("\t", "").Replace("\n", "") + ".tmd";
                        path = downloadPath + @"/sound/" + fileName;
                        wwwAdress = "http://flightmods.example/wp-content/ame/sound/" + fileName;

                        if (isInsideFolder(downloadPath + @"/sound/", path))
                            downloads.Add(new Tuple<string, string>(wwwAdress, path));
                    }
                }

            }
            reader.Close();

            // download that which has been found
            startedDL = downloads.Count;
            foreach (Tuple<string/*webaddress*/, string/*path*/> t in downloads)
            {
                WebClient c = new WebClient();
                c.DownloadFileCompleted += new AsyncCompletedEventHandler(c_DownloadFileCompleted);
                c.DownloadFileAsync(new Uri(t.Item1), t.Item2);
            }
          
        }

        // checks that a file path resolves to a location inside the given folder
        private bool isInsideFolder(String folder, String path)
        {
            try
            {
                // The root gets a trailing separator so that a sibling folder such as "dynamics2"
                // does not pass the prefix test against "dynamics".
                String root = Path.GetFullPath(folder);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    root += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path that cannot be resolved is treated as outside the folder and skipped.
                return false;
            }
        }

        // download completed
        void c_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // downloads complete on several threads at once, so each takes its own count
                int finished = System.Threading.Interlocked.Increment(ref finishedDL);

                // Only the last successful download reloads the list; a failed download ends the
                // wait instead.
                if (finished == startedDL) // Inform console and add comboBoxItems
                {
                    // getTemplates appends to registeredTemplates, which is only safe because
                    // DownloadAllTemplates replaced it with an empty list first.
                    getTemplates();
                    Console.WriteLine("-> Updating all templates DONE!");
                }
            }
            else
            {
                Console.WriteLine("\nError webClient1_DownloadTemplateListCompleted!\n" + e.Error.ToString());
                failedDL = true;
            }
            if (sender.GetType() == typeof(WebClient))
            {
                (sender as WebClient).CancelAsync();
                (sender as WebClient).Dispose();
            }
        }

        /// <summary>
        /// Returns the live list, so later refreshes replace it rather than change what an earlier
        /// caller holds.
        /// </summary>
        public List<Tuple<string/*category*/, string/*file name*/>> getAutoCompleteSource()
        {
            return registeredTemplates;
        }

        /// <summary>
        /// Looks in dynamics, then graphics, then sound, so a name present in several folders
        /// returns the dynamics one; an unknown keyword returns an empty string.
        /// </summary>
        public String getTemplateByKeyword(String keyword)
        {
            String template = "";
            StreamReader reader = null;
            String path = downloadPath + @"/dynamics/" + keyword + ".tmd";

            if (!File.Exists(path))
                path = downloadPath + @"/graphics/" + keyword + ".tmd";
            if (!File.Exists(path))
                path = downloadPath + @"/sound/" + keyword + ".tmd";
            if (File.Exists(path))
                reader = new StreamReader(path);

            if (reader != null)
            {
                // Tabs become four spaces so templates line up in the fixed-width result box.
                try{ template = reader.ReadToEnd().Replace("\t","    "); }
                catch(Exception ex) 
                {
                    new ErrorMessage()
                    {
                        Data = "keyword = " + keyword + "\npath = " + path +"\n" + ex.Message
                    }.ShowDialog();                
                }
                reader.Close();
            }

            return template;
        }
    }
}
