/*
 * Drives a WPF window that lists, describes and runs numbered sample classes, which it finds by
 * reflection in this assembly. At construction it resolves the input and output folders from saved
 * settings, with fallbacks, builds an ascending list of sample numbers, and shows the sample
 * picked by the scroll bar. The scroll bar holds the list index divided by ten, so GetScrollValue
 * and the goto handler convert between the two. Run starts a BackgroundWorker that calls each
 * sample's static RunSample through reflection, passing a logger and the window handle. Every
 * control access from the worker goes through the Dispatcher, and completion re-enables the
 * controls through LockUnlockInterface.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Configuration;
using System.Reflection;
using Galtarix.OmniPageCSDK.NET.Objects;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Diagnostics;
using System.Windows.Forms;


namespace CSObjectsSamples
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Logger for the UI thread, created in the constructor once the output folder is known;
        /// the background run creates its own.
        /// </summary>
        public Logger logger;
        private readonly BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// No-op delegate invoked at Render priority in TxtBoxMsg, so pending layout and rendering
        /// are processed before the view scrolls.
        /// </summary>
        private static Action EmptyDelegate = delegate () { };
        /// <summary>
        /// Backing store for OutputfolderPath; once set through the setter with an existing
        /// directory, it ends with a directory separator.
        /// </summary>
        public static string outputfolder = "";
        public static string csdkHome = "..\\..\\..\\..\\..\\bin\\";
        /// <summary>
        /// Each tmp flag and text pair holds a rejected, nonexistent path: the next getter read
        /// returns that text once and clears it, and while the flag is set the setter ignores new
        /// values.
        /// </summary>
        public static bool outputfolder_tmp = false;
        public static string outputfolder_tmp_txt = "";
        public static bool inputfolder_tmp = false;
        public static string inputfolder_tmp_txt = "";

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Sample numbers treated as needing user interface; they are not run while the skip UI
        /// checkbox is checked.
        /// </summary>
        private List<int> ui_samples = new List<int> { 17, 18, 19, 20, 21, 33, 48, 65 };

        /// <summary>
        /// Saved source folder; viewSource_Click may replace it with a searched result and save
        /// that.
        /// </summary>
        private string source_location = (string)CSObjectsSamples.Properties.Settings.Default["Sourcelocation"];

        /// <summary>
        /// Holds what GetSample reads by reflection from a sample class's public static members;
        /// left at default (all null) when no class matches.
        /// </summary>
        struct Sample
        {
            public MethodInfo run;
            public string strRecDesc;
            public string[] strRelated;
            public string strInput;
            public string strOutput;
        }

        /// <summary>
        /// Sample numbers in ascending order, boxed as int; an index into this list is the scroll
        /// position.
        /// </summary>
        private ArrayList sampleNumbers = new ArrayList();


        public MainWindow()
        {
            InitializeComponent();

            // Cancellation support lets cancelButton call CancelAsync; the run-all loop checks
            // CancellationPending only between samples.
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;

            String basepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            File.Exists(Path.GetFullPath(basepath + Path.DirectorySeparatorChar + csdkHome) + Path.DirectorySeparatorChar + "KernelAPI.dll");

            // The folder is cleared before the logger receives it.
            csdkHome = "";
            // Makes relative paths resolve against the executable folder; the input folder
            // replaces this below when it exists.
            Environment.CurrentDirectory = basepath;

            string inputpath = (String)CSObjectsSamples.Properties.Settings.Default["Inputfolder"];
            // An empty setting means nothing was saved: look for a Samples\Inputs folder one level
            // above the executable folder, accepted only if TEST1.TIF is in it.
            if (inputpath == "")
            {
                string pt = String.Format("{0}{1}..\\Samples\\Inputs", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Path.DirectorySeparatorChar);
                pt = Path.GetFullPath(pt);
                if (File.Exists(pt + Path.DirectorySeparatorChar + "TEST1.TIF"))
                {                    
                    inputpath = pt;
                }
            }

            // Setting InputfolderPath also makes it the current directory and saves it; when no
            // folder exists, the current directory (the executable folder) is reassigned, which
            // still saves it.
            if (Directory.Exists(inputpath))
            {
                InputfolderPath = inputpath;
                Environment.CurrentDirectory = inputpath;
            }
            else
            {
                InputfolderPath = Environment.CurrentDirectory;
            }

            string outputpath = (String)CSObjectsSamples.Properties.Settings.Default["Outputfolder"];
            if (outputpath == "")
            {
                outputpath = GetLocalAppOut();
            }
            // The setter appends a trailing separator, so later code can append file names
            // directly.
            OutputfolderPath = (Directory.Exists(outputpath)) ? outputpath : Environment.CurrentDirectory;

            logger = new Logger(OutputfolderPath, csdkHome, this);

            FillSampleArrays();
            // Maximum is kept in tenths like the value; for example, with 60 samples and a
            // LargeChange of 1, (60 + 1 - 2) / 10 = 5.9, which GetScrollValue turns into index 59,
            // the last sample.
            sampleScrollBar.Maximum = Math.Round( ((double)(sampleNumbers.Count + sampleScrollBar.LargeChange - 2)) /10,1);
            ShowSample();
        }

        /// <summary>
        /// CancelAsync only sets a flag, so the sample that is running completes before the loop
        /// stops.
        /// </summary>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            worker.CancelAsync();
            logger.InfoMsgLn("CANCELLATION QUEUED. Run will stop after current sample finishes.");
        }

        /// <summary>
        /// The text box takes a sample number, not an index: sample 33 found at index 12 sets the
        /// scroll value to 1.2. Unknown or unparsable input logs an error and resets the text to
        /// "1".
        /// </summary>
        private void gotoSampleButtonClick(object sender, EventArgs e)
        {
            Boolean success;
            int num_sample = 0;
            success = int.TryParse(gotoSampleTextBox.Text, out num_sample);
            if (success)
            {
                int index = sampleNumbers.IndexOf(num_sample);
                if (index != -1)
                {
                    sampleScrollBar.Value = ((double)index) /10;
                    ShowSample();
                }
                else
                {
                    logger.ErrMsgLn($"Sample number {num_sample} not found in collection");
                    gotoSampleTextBox.Text = "1";
                }
            }
            else
            {
                logger.ErrMsgLn("Input " + gotoSampleTextBox.Text + " did not parse as a valid integer");
                gotoSampleTextBox.Text = "1";
            }
        }

        private void inputfolderButton_Click(object sender, EventArgs e)
        {
            // GetFolder returns its argument when the dialog is not confirmed, so an unchanged
            // path means there is nothing to do.
            string tmp = Environment.CurrentDirectory;
            string chosenFolder = GetFolder(tmp);
            if (!chosenFolder.Equals(tmp))
            {
                // The output path ends with a separator, so it is trimmed by one character before
                // being compared with the chosen folder; on a match, output moves to the per-user
                // folder.
                if (chosenFolder.Equals(OutputfolderPath.Substring(0, OutputfolderPath.Length - 1)))
                {
                    logger.ErrMsgLn("Input and outputfolder can't be identical. Setting output to localapp.");
                    OutputfolderPath = GetLocalAppOut();
                }
                InputfolderPath = chosenFolder;
                logger.ApiMsgLn("Inputfolder set to: " + chosenFolder);
            }
        }

        private void outputfolderButton_Click(object sender, EventArgs e)
        {
            try
            {
                string tmp = OutputfolderPath.Substring(0, OutputfolderPath.Length - 2);
                string chosenFolder = GetFolder(OutputfolderPath.Substring(0, OutputfolderPath.Length - 2));
                if (!chosenFolder.Equals(tmp))
                {
                    // The input folder is the current directory, so this choice would make input
                    // and output the same; the per-user folder is used instead.
                    if (Environment.CurrentDirectory.Equals(chosenFolder))
                    {
                        logger.ErrMsgLn("Input and outputfolder can't be identical. Setting output to localapp.");
                        chosenFolder = GetLocalAppOut();
                    }
                    OutputfolderPath = chosenFolder;
                    logger.ApiMsgLn("Outputfolder set to: " + chosenFolder);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown to the caller.
                logger.ErrMsgLn(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Checking Run all replaces the sample details with a summary and disables navigation;
        /// unchecking restores the controls and shows the current sample again.
        /// </summary>
        private void runAllCheckChange(object sender, EventArgs e)
        {

            bool runall = (bool)runAllCheckBox.IsChecked;
            if (runall)
            {
                sampleNameLabel.Content = "ALL SAMPLES";
                sampleDescriptionBlock.Text = "'Run all' checkbox has been checked.\nAll samples will run in order.";
                inputfileTextBox.Text = "N/A";
                outputfileTextBox.Text = "N/A";
                gotoSampleButton.IsEnabled = false;
                sampleScrollBar.IsEnabled = false;
                viewsourceButton.IsEnabled = false;
                allElementLock(runall);
            }
            else
            {
                allElementLock(runall);
                gotoSampleButton.IsEnabled = true;
                sampleScrollBar.IsEnabled = true;
                viewsourceButton.IsEnabled = true;
                ShowSample();
            }

            // Local helper: true hides the per-sample controls and widens grid spans, and false
            // restores the same spans and visibility, so the two branches must stay mirrored.
            void allElementLock(bool enable)
            {
                infoBox.Document.Blocks.Clear();
                if (enable)
                {
                    gotoSampleButton.Visibility = Visibility.Hidden;
                    gotoSampleTextBox.Visibility = Visibility.Hidden;
                    lstFunctionsBorder.Visibility = Visibility.Hidden;
                    lstFunctions.Visibility = Visibility.Hidden;
                    viewsourceButton.Visibility = Visibility.Hidden;
                    //Resize boxes
                    sampleDescriptionBorder.SetValue(Grid.RowSpanProperty, 9);
                    sampleScrollBarBorder.SetValue(Grid.RowSpanProperty, 11);
                    infoBoxBorder.SetValue(Grid.ColumnSpanProperty, 15);
                    // Move help button to the end
                    helpButton.SetValue(Grid.ColumnProperty, 13);
                    helpButton.SetValue(Grid.ColumnSpanProperty, 3);

                }
                else
                {
                    // Move help button back
                    helpButton.SetValue(Grid.ColumnSpanProperty, 1);
                    helpButton.SetValue(Grid.ColumnProperty, 15);
                    // Resize boxes.
                    infoBoxBorder.SetValue(Grid.ColumnSpanProperty, 11);
                    sampleScrollBarBorder.SetValue(Grid.RowSpanProperty, 9);
                    sampleDescriptionBorder.SetValue(Grid.RowSpanProperty, 7);
                    viewsourceButton.Visibility = Visibility.Visible;
                    lstFunctionsBorder.Visibility = Visibility.Visible;
                    lstFunctions.Visibility = Visibility.Visible;
                    gotoSampleTextBox.Visibility = Visibility.Visible;
                    gotoSampleButton.Visibility = Visibility.Visible;
                }
            }
        }

        private void runButton_Click(object sender, RoutedEventArgs e)
        {
            // LockUnlockInterface inverts the state it reads from runButton, so this call disables
            // the controls and the completion handler's call enables them again; runButton being
            // disabled also keeps RunWorkerAsync from being called while busy.
            infoBox.Document.Blocks.Clear();
            LockUnlockInterface();
            worker.RunWorkerAsync();
        }

        private void scrlSamples_Scroll(object sender, EventArgs e)
        {
            ShowSample();
        }

        private void viewHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Shell execute opens the help page in the default browser; a failure is only
                // logged.
                Process.Start(new ProcessStartInfo { FileName = "https://docshield.galtarix.com/OmniPageCaptureSDK/en_US/22.1.0-pm011c3hhx/help/Objects/html/N_Galtarix_OmniPageCSDK_Objects.htm", UseShellExecute = true });
            }
            catch (Exception ex)
            {
                logger.ErrMsgLn(ex.ToString());
            }

        }

        private void viewSource_Click(object sender, EventArgs e)
        {
            // Sample numbers are padded to three digits, so sample 7 gives Sample007.cs.
            string filename = $"Sample{sampleNumbers[GetScrollValue()].ToString().PadLeft(3, '0')}.cs";
            string newfilename = $"{source_location}{Path.DirectorySeparatorChar}{filename}";
            try
            {
                if (!File.Exists(filename))
                {
                    // When the saved source folder is missing, the search starts from the parent
                    // of the assembly folder, and the result is saved even if it is the "NotFound"
                    // marker.
                    if (!Directory.Exists(source_location))
                    {
                        logger.InfoMsgLn("Searching for source code folder location");
                        string apppath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(MainWindow)).Location);
                        string parentpath = apppath.Substring(0, apppath.LastIndexOf(Path.DirectorySeparatorChar));
                        source_location = FindSamplesFolder(parentpath);
                        SaveSetting("Sourcelocation", source_location);
                    }
                    newfilename = $"{source_location}{Path.DirectorySeparatorChar}{filename}";
                    if (!File.Exists(newfilename))
                    {
                        logger.ErrMsgLn($"Unable to open file {filename} - A proper path wasn't found.");
                        return;
                    }
                }
                // Windows opens the file in Notepad; other platforms pass the path straight to
                // Process.Start.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    Process.Start("notepad.exe ", newfilename);
                }
                else
                {
                    Process.Start(newfilename);
                }
            }
            catch (Exception ex)
            {
                logger.ErrMsgLn($"Error while trying to open file {newfilename}: \n{ex}");
            }


        }

        /// <summary>
        /// Collects the numbers of types named CSObjectsSamples.Sample followed by a positive
        /// integer; a type named Sample017 gives 17, and names with non-numeric suffixes are
        /// skipped.
        /// </summary>
        private void FillSampleArrays()
        {
            ArrayList sampleNumbersTmp = new ArrayList();
            Type[] classes;
            classes = Assembly.GetAssembly(this.GetType()).GetTypes();

            foreach (Type t in classes)
            {
                string name = t.FullName;
                if (name.StartsWith("CSObjectsSamples.Sample"))
                {
                    int number;
                    if (Int32.TryParse(name.Substring("CSObjectsSamples.Sample".Length), out number))
                    {
                        if (number > 0)
                        {
                            sampleNumbersTmp.Add(number);
                        }
                    }
                }
            }
            //Sort the arrays as they might not come in order
            while (sampleNumbersTmp.Count > 0)
            {
                int num = (int)sampleNumbersTmp[0];
                int indx = 0;
                for (int i = 1; i < sampleNumbersTmp.Count; i++)
                {
                    if ((int)sampleNumbersTmp[i] < num)
                    {
                        num = (int)sampleNumbersTmp[i];
                        indx = i;
                    }
                }
                sampleNumbers.Add(num);
                sampleNumbersTmp.RemoveAt(indx);
            }
        }
        /// <summary>
        /// This function will search recursively in the subfolders for the location of the samples.
        /// This is only necessary to locate the source folder
        /// </summary>
        /// <param name="basepath"> Base path to start search from </param>
        private string FindSamplesFolder(string basepath)
        {
            // Marker returned when nothing is found; recursive calls and callers compare against
            // this exact text.
            string returnpath = "NotFound";
            try
            {
                string[] alldirs = Directory.GetDirectories(basepath);

                bool found = false;
                // Every immediate child is checked for a CSObjectsSamplesWPF subfolder before any
                // recursion, so a match at a shallower level wins over a deeper one.
                foreach (string dir in alldirs)
                {
                    string tmp = String.Format("{0}{1}CSObjectsSamplesWPF", dir, Path.DirectorySeparatorChar);
                    try
                    {
                        if (Directory.Exists(tmp))
                        {
                            returnpath = tmp;
                            found = true;
                            break;
                        }

                    }
                    catch (Exception)
                    {
                        //Until we find the right folder we will have a ton of lead ups. Lets not print those
                    }
                }
                if (!found) //Try next level
                {
                    // Then each child is searched depth first in listing order, stopping at the
                    // first branch that returns a real path.
                    foreach (string dir in alldirs)
                    {
                        returnpath = FindSamplesFolder(dir);
                        if (!returnpath.Equals("NotFound"))
                        {
                            break;
                        }
                    }
                }

            }
            catch (Exception)
            {
                //Until we find the right folder we will have a ton of lead ups. Lets not print those
            }
            return returnpath;
        }

        /// <summary>
        /// Returns the dialog's selection only when the user confirms with OK; otherwise it returns
        /// the path passed in.
        /// </summary>
        private string GetFolder(string current)
        {
            string chosenFolder = current;
            using (var fbd = new FolderBrowserDialog())
            {
                DialogResult result = fbd.ShowDialog();
                if (result.ToString().Equals("OK"))
                {
                    chosenFolder = fbd.SelectedPath;
                }
            }
            return chosenFolder;
        }
        /// <summary>
        /// A WindowInteropHelper must be used on the UI thread, which is why the worker reaches
        /// this through Dispatcher.Invoke.
        /// </summary>
        private IntPtr GetHandle()
        {
            return new WindowInteropHelper(this).Handle;
        }

        private string GetLocalAppOut()
        {
            // The path is built under the user profile and ends with a separator; CreateDirectory
            // creates any missing levels and does nothing when they exist.
            string outpath = $"{Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)}{Path.DirectorySeparatorChar}OmniPage{Path.DirectorySeparatorChar}CSDK22{Path.DirectorySeparatorChar}SamplesOutput{Path.DirectorySeparatorChar}ObjectsWPF{Path.DirectorySeparatorChar}";
            Directory.CreateDirectory(outpath);
            return outpath;
        }

        private Sample GetSample(int index)
        {
            Sample returnValue = new Sample();
            // Maps the list index to a sample number, then scans the assembly types again for the
            // class with that number.
            int sampleNumber = (int)sampleNumbers[index];
            Type[] classes = Assembly.GetAssembly(this.GetType()).GetTypes();
            foreach (Type t in classes)
            {
                string name = t.FullName;
                if (name.StartsWith("CSObjectsSamples.Sample"))
                {
                    int number;
                    if (Int32.TryParse(name.Substring("CSObjectsSamples.Sample".Length), out number))
                    {
                        if (number > 0 && number == sampleNumber)
                        {
                            // The class must expose public static fields strInput, strOutput,
                            // strRecDesc and strRelated; GetValue(null) reads static values.
                            returnValue.run = t.GetMethod("RunSample");
                            returnValue.strInput = (string)t.GetField("strInput").GetValue(null);
                            returnValue.strOutput = (string)t.GetField("strOutput").GetValue(null);
                            returnValue.strRecDesc = (string)t.GetField("strRecDesc").GetValue(null);
                            returnValue.strRelated = (string[])t.GetField("strRelated").GetValue(null);
                            break;
                        }
                    }
                }
            }
            return returnValue;
        }

        private int GetScrollValue()
        {
            // Scales back to an index, and rounding absorbs floating-point error: a value of
            // 1.2000000000000002 becomes 12.
            return (int)(Math.Round(sampleScrollBar.Value * 10,0));
        }
        /// <summary>
        /// Current directory is the stored input folder; the getter returns a pending rejected path
        /// once instead, when there is one.
        /// </summary>
        public string InputfolderPath
        {
            get
            {
                if (inputfolder_tmp)
                {
                    inputfolder_tmp = false;
                    string tmp = inputfolder_tmp_txt;
                    inputfolder_tmp_txt = "";
                    return tmp;
                }
                return Environment.CurrentDirectory;
            }
            set
            {
                if (inputfolder_tmp)
                    return;

                // A valid path becomes the current directory, is saved, and raises PropertyChanged
                // so bindings refresh; an invalid one is put in the text box and kept for one
                // getter read.
                if (Directory.Exists(value))
                {
                    Environment.CurrentDirectory = value;
                    SaveSetting("Inputfolder", value);
                    OnPropertyChanged("InputfolderPath");
                }
                else
                {
                    inputfolder_tmp = true;
                    inputfolder_tmp_txt = value;
                    inputfolderTextBox.Text = value;
                }
            }
        }

        private void LockUnlockInterface()
        {
            // Toggles relative to runButton: the first call disables, the next enables.
            bool enable = !runButton.IsEnabled; //Inverting curret state.
            bool runall = (bool)runAllCheckBox.IsChecked;

            // In Run all mode the scroll bar and goto button stay disabled even when everything
            // else is re-enabled.
            sampleScrollBar.IsEnabled = (runall && enable) ? false : enable;
            gotoSampleButton.IsEnabled = (runall && enable) ? false : enable;
            setInputFolderButton.IsEnabled = enable;
            setOutFolderButton.IsEnabled = enable;
            runButton.IsEnabled = enable;
            runAllCheckBox.IsEnabled = enable;
            // On re-enable, Run reappears and Cancel is hidden; only the worker's Run all branch
            // shows Cancel.
            if (enable)
            {
                runButton.Visibility = Visibility.Visible;
                cancelButton.IsEnabled = false;
                cancelButton.Visibility = Visibility.Hidden;
            }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Copying the handler to a local means a subscriber removed between the check and the
            // call cannot cause a null call.
            PropertyChangedEventHandler? tmp = PropertyChanged;
            if (tmp != null)
            {
                tmp(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string OutputfolderPath
        {
            get
            {
                if (outputfolder_tmp)
                {
                    outputfolder_tmp = false;
                    string tmp = outputfolder_tmp_txt;
                    outputfolder_tmp_txt = "";
                    return tmp;
                }
                return outputfolder;
            }
            set
            {
                if (outputfolder_tmp)
                    return;

                if (Directory.Exists(value))
                {
                    // Appends a separator only if the last character is not one: "C:\Out" becomes
                    // "C:\Out\" and "C:\Out\" is kept unchanged; the result is saved.
                    outputfolder = String.Format("{0}{1}", value, (value.Substring(value.Length - 1, 1)[0] == Path.DirectorySeparatorChar) ? "" : Path.DirectorySeparatorChar);
                    SaveSetting("Outputfolder", outputfolder);
                    OnPropertyChanged("OutputfolderPath");
                }
                else
                {
                    outputfolder_tmp = true;
                    outputfolder_tmp_txt = value;
                    outputfolderTextBox.Text = value;
                }
            }
        }
        /// <summary>
        /// Writes the setting and persists it right away, so each folder change survives a restart.
        /// </summary>
        private void SaveSetting(string setting, string value)
        {
            CSObjectsSamples.Properties.Settings.Default[setting] = value;
            CSObjectsSamples.Properties.Settings.Default.Save();
        }

        private void ShowSample()
        {
            // The scroll value decides both which sample is loaded and the number shown in the
            // label.
            Sample curSample = GetSample(GetScrollValue());

            sampleDescriptionBlock.Text = curSample.strRecDesc;
            inputfileTextBox.Text = curSample.strInput;
            outputfileTextBox.Text = curSample.strOutput;
            lstFunctions.Items.Clear();
            foreach (var item in curSample.strRelated)
            {
                // Line breaks are removed so each related function name takes a single list line.
                lstFunctions.Items.Add(item.Replace("\n","").Replace("\r",""));
            }
             sampleNameLabel.Content = $"Sample {(int)sampleNumbers[GetScrollValue()]}";
            infoBox.Document.Blocks.Clear();
        }

        /// <summary>
        /// Appends msg at the end of the info box in the named color; an unrecognized name gives
        /// green.
        /// </summary>
        public void TxtBoxMsg(String _color, String msg)
        {
            SolidColorBrush selectedColor = Brushes.Green;
            if (_color == "Red") { selectedColor = Brushes.Red; }
            else if (_color == "Blue") { selectedColor = Brushes.Blue; }
            else if (_color == "Orange") { selectedColor = Brushes.Orange; }
            else if (_color == "Black") { selectedColor = Brushes.Black; }

            var _documentStart = infoBox.Document.ContentStart;
            var _documentEnd = infoBox.Document.ContentEnd;

            var _insertionLength = _documentStart.GetOffsetToPosition(_documentEnd);

            TextRange tr = new TextRange(infoBox.Document.ContentEnd, infoBox.Document.ContentEnd);
            // A newline is added only when the offset from document start to end is zero.
            tr.Text = msg + ((_insertionLength == 0) ? "\n" : "");
            tr.ApplyPropertyValue(TextElement.ForegroundProperty, selectedColor);
            // Invoking the no-op at Render priority lets the new text be laid out before
            // ScrollToEnd, so the scroll reaches the real end.
            infoScrollViewer.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
            infoScrollViewer.ScrollToEnd();
        }

        /// <summary>
        /// Runs on a worker thread, so every read or write of a control goes through its
        /// Dispatcher.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            int scroll_v = -1;
            this.Dispatcher.Invoke(() =>
            {
                scroll_v = GetScrollValue();
            });

            // A separate logger for this run, built from the output folder at the moment the run
            // starts.
            Logger bwlogger = new Logger(OutputfolderPath, csdkHome, this);

            //If sample requires UI and this boolean is set it will not run.
            
            

            try
            {
                bool runall = false;
                runAllCheckBox.Dispatcher.Invoke(() =>
                {                    
                    runall = (bool)runAllCheckBox.IsChecked;
                });

                if (runall)
                {
                    runButton.Dispatcher.Invoke(() => { runButton.Visibility = Visibility.Hidden; });
                    cancelButton.Dispatcher.Invoke(() => { cancelButton.Visibility = Visibility.Visible; });
                    cancelButton.Dispatcher.Invoke(() => { cancelButton.IsEnabled = true; });
                    // Cancellation is checked before each sample, and the skip UI checkbox is read
                    // again on every pass, so changing it mid-run affects later samples.
                    for (int i = 0; i< sampleNumbers.Count; i++)
                    {
                        if (worker.CancellationPending) { break; }

                        bool skipui=false;
                        skipUICheckBox.Dispatcher.Invoke(() =>
                        {
                            skipui = (bool)skipUICheckBox.IsChecked;
                        });

                        sampleNameLabel.Dispatcher.Invoke(() => { sampleNameLabel.Content = $"ALL SAMPLES - Currently processing sample# {sampleNumbers[i]}"; });
                        // The header line is logged before the skip check, so skipped samples
                        // still get a header.
                        bwlogger.InfoMsgLn($"########################## Sample {sampleNumbers[i]} ###########################".PadRight(3 - sampleNumbers[i].ToString().Length, '#'));

                        int tmpiter = 0;
                        // The list holds boxed ints, so the number is turned back into an int
                        // before the ui_samples lookup.
                        if (skipui && Int32.TryParse(sampleNumbers[i].ToString(), out tmpiter) && ui_samples.Contains(tmpiter))
                        {
                            bwlogger.InfoMsgLn("Skipping UI sample");
                            continue;
                        }

                        RunSample(i);
                    }
                    sampleNameLabel.Dispatcher.Invoke(() => { sampleNameLabel.Content = "ALL SAMPLES"; });
                    bwlogger.InfoMsgLn($"########################## END OF RUN ###########################");
                }
                else
                {
                    bool skipui = false;
                    skipUICheckBox.Dispatcher.Invoke(() =>
                        {
                            skipui = (bool)skipUICheckBox.IsChecked;
                        });

                    int tmpiter = 0;
                    // A single run uses the index read when the run started, not the current
                    // scroll position.
                    if (skipui && Int32.TryParse(sampleNumbers[scroll_v].ToString(), out tmpiter) && ui_samples.Contains(tmpiter))
                    {
                        bwlogger.InfoMsgLn($"UI Sample selected while skip option is enabled.");
                        bwlogger.InfoMsgLn($"Please disable skip option checkbox to run this sample.");
                    }
                    else
                    {
                        RunSample(scroll_v);
                    }
                    
                }
                // Gets the window handle on the UI thread, then calls the sample's static
                // RunSample(logger, handle) on this worker thread.
                void RunSample(int _index)
                {
                    IntPtr hndl = new IntPtr();
                    this.Dispatcher.Invoke(() =>     // calling it with invoke and a method that reaches back to the main caller, 
                                                     // so that we retrieve the handle of the original thread calling the function, 
                                                     // since this current thread is not the same as the main interface one.
                    {
                        hndl = GetHandle();
                    });

                    MethodInfo method = GetSample(_index).run;
                    // An exception thrown inside the sample comes out of Invoke wrapped and is
                    // caught below; that ends the whole run, so the remaining samples in Run all
                    // are not run.
                    method.Invoke(null, new object[] { bwlogger, hndl });
                }
            }
            catch (Exception ex)
            {
                bwlogger.ErrMsgLn(String.Format("Exception when trying to run sample:\n{0}",ex));
            }
            finally
            {
                // Collecting twice with finalizer waits lets objects left by a sample be
                // finalized, and then frees what those finalizers released before the next run.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs whether the work finished, failed or was cancelled, so the controls are always
            // enabled again.
            LockUnlockInterface();
        }
    }
}
