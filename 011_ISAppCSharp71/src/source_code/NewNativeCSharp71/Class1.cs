/*
 * Hosts a Windows Forms viewer that lists numbered recognition samples, shows the selected one's
 * description, input, output and API names, and runs it on a worker task. The scroll bar value is
 * the sample index: the factory hands out one shared sample object per index and attaches this
 * form to it. Each sample reports back through ToProgress, which marshals messages onto the UI
 * thread into the colour-coded MyListBox. The engine is created in Form1_Load and read by samples
 * through the Engine property. Ctrl+Run steps through every sample from the current one and logs
 * each sample's messages to a file.
 */
namespace ISAppCSharp71;

using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

using Galtarix.OmniPageCSDK.IproPlus;

public class Form1 : Form
{
    //Variables declaration
    private GroupBox grpDescr;

    private Label lblDescr;

    private Label label1;

    private GroupBox groupBox1;

    private Button btnSource;

    private Button btnOutput;

    private Label label4;

    private Label label5;

    private Label label6;

    private Label label7;

    private Label label8;

    private Button btnRun;

    private Button btnView;

    private Button btnHelp;

    private ListBox lstFuncList;

    private Label lblOutput;

    private Label lblSource;

    /// <summary>
    /// Owner-drawn progress console; samples reach it only through ToProgress, so every item is a
    /// Message.
    /// </summary>
    private MyListBox lstProgress;

    /// <summary>
    /// Its Value is the zero-based sample index read by Run, View and the description handler.
    /// </summary>
    private VScrollBar scrlDescr;

    /// Required designer variable.
    private System.ComponentModel.Container components = null;

    //Sample Engine control object
    public Engine engine;

    //Sample Engine Init
    protected const string sCompanyName = "OmniPage";

    /// <summary>
    /// Passed with sCompanyName to Engine.Init; RecSampleBase keeps its own copies of both for
    /// building the output folder.
    /// </summary>
    protected const string sProductName = "CSDK22";

    public Form1()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        // Relative paths resolve against the executable's folder unless the check below moves them
        // to the input folder.
        Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        string rootFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        string inputImagesFolder = Path.GetFullPath(Path.Combine(rootFolder, "..", "Samples", "Inputs"));
        // Only switches to ../Samples/Inputs when TEST1.TIF exists there, so relative input names
        // then resolve inside that folder.
        if (File.Exists($"{inputImagesFolder}{Path.DirectorySeparatorChar}TEST1.TIF"))
        {
            Environment.CurrentDirectory = inputImagesFolder;
        }
    }

    /// Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }

            //Dispose engine object
            if (engine != null)
            {
                // The engine is released only on an explicit dispose, after the designer
                // components.
                engine.Dispose();
            }

            //Release engine object
            engine = null;
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// This method is required by the Windows Form Designer. Do not change
    private void InitializeComponent()
    {
        grpDescr = new GroupBox();
        lblDescr = new Label();
        scrlDescr = new VScrollBar();
        label1 = new Label();
        groupBox1 = new GroupBox();
        lblOutput = new Label();
        lblSource = new Label();
        btnOutput = new Button();
        btnSource = new Button();
        label4 = new Label();
        label5 = new Label();
        label6 = new Label();
        label7 = new Label();
        label8 = new Label();
        btnRun = new Button();
        btnView = new Button();
        btnHelp = new Button();
        lstFuncList = new ListBox();
        lstProgress = new MyListBox();
        grpDescr.SuspendLayout();
        groupBox1.SuspendLayout();
        SuspendLayout();
        //
        // grpDescr
        //
        grpDescr.Controls.Add(lblDescr);
        grpDescr.Location = new System.Drawing.Point(24, 32);
        grpDescr.Name = "grpDescr";
        grpDescr.Size = new System.Drawing.Size(344, 128);
        grpDescr.TabIndex = 0;
        grpDescr.TabStop = false;
        grpDescr.Text = "Sample Description";
        //
        // lblDescr
        //
        lblDescr.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        lblDescr.Location = new System.Drawing.Point(8, 16);
        lblDescr.Name = "lblDescr";
        lblDescr.Size = new System.Drawing.Size(328, 104);
        lblDescr.TabIndex = 0;
        //
        // scrlDescr
        //
        scrlDescr.LargeChange = 3;
        scrlDescr.Location = new System.Drawing.Point(368, 40);
        scrlDescr.Maximum = 2;
        scrlDescr.Name = "scrlDescr";
        scrlDescr.Size = new System.Drawing.Size(16, 120);
        scrlDescr.TabIndex = 1;
        scrlDescr.TabStop = true;
        scrlDescr.Scroll += new ScrollEventHandler(vScrollBar1_Scroll);
        //
        // label1
        //
        label1.Location = new System.Drawing.Point(24, 176);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(184, 16);
        label1.TabIndex = 2;
        label1.Text = "Output Window (Console):";
        //
        // groupBox1
        //
        groupBox1.Controls.Add(lblOutput);
        groupBox1.Controls.Add(lblSource);
        groupBox1.Controls.Add(btnOutput);
        groupBox1.Controls.Add(btnSource);
        groupBox1.Location = new System.Drawing.Point(400, 32);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(264, 104);
        groupBox1.TabIndex = 4;
        groupBox1.TabStop = false;
        groupBox1.Text = "Image source and output";
        //
        // lblOutput
        //
        lblOutput.Font = new System.Drawing.Font("Courier New", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        lblOutput.Location = new System.Drawing.Point(96, 64);
        lblOutput.Name = "lblOutput";
        lblOutput.Size = new System.Drawing.Size(160, 32);
        lblOutput.TabIndex = 3;
        //
        // lblSource
        //
        lblSource.Font = new System.Drawing.Font("Courier New", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        lblSource.ForeColor = System.Drawing.SystemColors.ControlText;
        lblSource.Location = new System.Drawing.Point(96, 32);
        lblSource.Name = "lblSource";
        lblSource.Size = new System.Drawing.Size(160, 16);
        lblSource.TabIndex = 2;
        //
        // btnOutput
        //
        btnOutput.Location = new System.Drawing.Point(16, 56);
        btnOutput.Name = "btnOutput";
        btnOutput.Size = new System.Drawing.Size(72, 24);
        btnOutput.TabIndex = 1;
        btnOutput.Text = "&Output:";
        btnOutput.Click += new EventHandler(btnOutput_Click);
        //
        // btnSource
        //
        btnSource.Location = new System.Drawing.Point(16, 24);
        btnSource.Name = "btnSource";
        btnSource.Size = new System.Drawing.Size(72, 24);
        btnSource.TabIndex = 0;
        btnSource.Text = "&Source:";
        btnSource.Click += new EventHandler(btnSource_Click);
        //
        // label4
        //
        label4.Location = new System.Drawing.Point(400, 152);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(168, 16);
        label4.TabIndex = 5;
        label4.Text = "Related methods and properties:";
        //
        // label5
        //
        label5.Location = new System.Drawing.Point(24, 432);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(400, 14);
        label5.TabIndex = 7;
        label5.Text = "To select a sample click on the scrollbar at the right of the Sample Description.";
        //
        // label6
        //
        label6.Location = new System.Drawing.Point(24, 448);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(400, 14);
        label6.TabIndex = 8;
        label6.Text = "To run the selected sample click the Run! button.";
        //
        // label7
        //
        label7.Location = new System.Drawing.Point(24, 464);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(400, 14);
        label7.TabIndex = 9;
        label7.Text = "To view the source code of the selected sample click the View... button.";
        //
        // label8
        //
        label8.BorderStyle = BorderStyle.FixedSingle;
        label8.Location = new System.Drawing.Point(24, 488);
        label8.Name = "label8";
        label8.Size = new System.Drawing.Size(640, 2);
        label8.TabIndex = 10;
        //
        // btnRun
        //
        btnRun.Location = new System.Drawing.Point(68, 504);
        btnRun.Name = "btnRun";
        btnRun.Size = new System.Drawing.Size(360, 24);
        btnRun.TabIndex = 11;
        btnRun.Text = "&Run!";
        btnRun.Click += new EventHandler(btnRun_Click);
        //
        // btnView
        //
        btnView.Location = new System.Drawing.Point(436, 504);
        btnView.Name = "btnView";
        btnView.Size = new System.Drawing.Size(72, 24);
        btnView.TabIndex = 12;
        btnView.Text = "&View";
        btnView.Click += new EventHandler(btnView_Click);
        //
        // btnHelp
        //
        btnHelp.Location = new System.Drawing.Point(516, 504);
        btnHelp.Name = "btnHelp";
        btnHelp.Size = new System.Drawing.Size(72, 24);
        btnHelp.TabIndex = 13;
        btnHelp.Text = "&Help";
        btnHelp.Click += new EventHandler(btnHelp_Click);
        //
        // lstFuncList
        //
        lstFuncList.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        lstFuncList.ItemHeight = 14;
        lstFuncList.Location = new System.Drawing.Point(400, 166);
        lstFuncList.Name = "lstFuncList";
        lstFuncList.Size = new System.Drawing.Size(264, 242);
        lstFuncList.TabIndex = 6;
        lstFuncList.DoubleClick += new EventHandler(btnHelp_Click);
        //
        // lstProgress
        //
        lstProgress.DrawMode = DrawMode.OwnerDrawFixed;
        lstProgress.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        lstProgress.HorizontalScrollbar = true;
        lstProgress.Location = new System.Drawing.Point(24, 192);
        lstProgress.Name = "lstProgress";
        lstProgress.Size = new System.Drawing.Size(360, 225);
        lstProgress.TabIndex = 3;
        //
        // Form1
        //
        AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        ClientSize = new System.Drawing.Size(682, 536);
        Controls.Add(lstProgress);
        Controls.Add(lstFuncList);
        Controls.Add(btnHelp);
        Controls.Add(btnView);
        Controls.Add(btnRun);
        Controls.Add(label8);
        Controls.Add(label7);
        Controls.Add(label6);
        Controls.Add(label5);
        Controls.Add(label4);
        Controls.Add(groupBox1);
        Controls.Add(label1);
        Controls.Add(scrlDescr);
        Controls.Add(grpDescr);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Name = "Form1";
        Text = "Galtarix OmniPage Capture SDK - IPRO Sample Viewer Application (C#)";
        Load += new EventHandler(Form1_Load);
        HelpRequested += new HelpEventHandler(OnHelp);
        grpDescr.ResumeLayout(false);
        groupBox1.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    /// The main entry point for the application.
    [STAThread]
    static void Main()
    {
        Application.Run(new Form1());
    }

    /// <summary>
    /// Matches ToProgress so the method can re-invoke itself on the UI thread.
    /// </summary>
    public delegate void ToProgressDelegate(string Message,
        MessageType param);

    /// <summary>
    /// Called by samples from the worker task. Invoke is synchronous, so the worker waits until the
    /// message is added and painted; in run-all mode this only proceeds because the UI thread keeps
    /// pumping messages with DoEvents.
    /// </summary>
    public void ToProgress(string Message, MessageType param)
    {
        //Need invoke as all samples are running in a thread
        if (InvokeRequired)
        {
            ToProgressDelegate dlgt = new ToProgressDelegate(ToProgress);
            Invoke(dlgt, new object[] { Message, param });
            return;
        }

        // Update repaints at once instead of waiting for the next paint message, so progress shows
        // while the sample is still running.
        lstProgress.Add(Message, param);
        //Updates the list box progress
        lstProgress.Update();
        return;
    }

    /// <summary>
    /// After running each sample this function is called
    /// Use to keep controls enabled
    /// </summary>
    delegate void AfterSampleCallbackDelegate();

    /// <summary>
    /// Runs as the task continuation on a pool thread and is marshaled like ToProgress. Re-enabling
    /// btnRun is also the signal the run-all loop waits for.
    /// </summary>
    private void AfterSampleCallback()
    {
        //Need invoke as all samples are running in a thread
        if (InvokeRequired)
        {
            AfterSampleCallbackDelegate dlgt = new AfterSampleCallbackDelegate(AfterSampleCallback);
            Invoke(dlgt, null);
            return;
        }

        //Enable controls when samples finish
        scrlDescr.Enabled = true;
        btnRun.Enabled = true;
        return;
    }

    /// <summary>
    /// Run sample based on passed in index
    /// </summary>
    delegate void RunSampleDelegate(int Index);

    /// <summary>
    /// Runs on a pool thread; Create attaches this form to the shared sample object before Do
    /// starts.
    /// </summary>
    private void RunSample(int Index)
    {
        RecSampleFactory.Instance().Create(this, Index).Do();
    }

    #region Button Event Handlers

    /// <summary>
    /// Run Button Event Handler
    /// Ctrl + R: run all samples
    /// R button: run only one sample
    /// </summary>
    private void btnRun_Click(object sender, EventArgs e)
    {
        // ModifierKeys must be exactly Ctrl for run-all; a plain click, or Ctrl combined with
        // Shift or Alt, runs only the selected sample.
        if ((ModifierKeys != Keys.Control) && (ModifierKeys != Keys.ControlKey))
        {
            //Disable controls until sample completes
            btnRun.Enabled = false;
            scrlDescr.Enabled = false;
            //Clear progress area
            lstProgress.Items.Clear();
            //Create a new task to run sample in a thread
            RunSampleDelegate dlgt = new RunSampleDelegate(RunSample);
            // The scroll bar is disabled first, so the index read when the task body starts is the
            // one shown. The continuation runs whether Do returned or threw, so the controls
            // always come back.
            Task.Run(() => { dlgt(scrlDescr.Value); }).ContinueWith(o => { AfterSampleCallback(); });
        }
        else
        {
            //Run ALL samples
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // FileMode.Create truncates any earlier log. The loop bound SampleCount - 1 is 45
                // for 45 samples, so i runs from the current index to 44, the last one.
                fs = new FileStream(Application.ExecutablePath + ".log", FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs);
                //Loop all samples
                for (int i = scrlDescr.Value; i < RecSampleFactory.Instance().SampleCount - 1; i++)
                {
                    //Set scroll bar value according to the count of samples
                    scrlDescr.Value = i;
                    //Select the new sample
                    vScrollBar1_Scroll(sender, new ScrollEventArgs(ScrollEventType.EndScroll, i));

                    //Execute the sample
                    //Disable controls until sample completes
                    btnRun.Enabled = false;
                    scrlDescr.Enabled = false;
                    //Clear progress area
                    lstProgress.Items.Clear();
                    //Create a new task to run sample in a thread
                    RunSampleDelegate dlgt = new RunSampleDelegate(RunSample);
                    // scrlDescr.Value was just set to i, so the task runs the sample that the
                    // description handler has just shown.
                    Task task = Task.Run(() => { dlgt(scrlDescr.Value); });
                    task.ContinueWith(o => { AfterSampleCallback(); });
                    // DoEvents lets the UI thread service the Invoke calls made by ToProgress;
                    // blocking here with Wait would stall the worker inside Invoke and never
                    // finish.
                    while (task.IsCompleted == false)
                    {
                        Application.DoEvents();
                    }

                    // Task completion does not mean the continuation has run; this waits until
                    // AfterSampleCallback has re-enabled btnRun.
                    while (btnRun.Enabled == false)
                    {
                        Application.DoEvents();
                    }

                    // Keeps Run disabled while the log is written and the next sample is selected;
                    // Refresh repaints the button immediately.
                    btnRun.Enabled = false;
                    btnRun.Refresh();

                    //Extract messages of the sample
                    for (int m = 0; m < lstProgress.Items.Count; m++)
                    {
                        // Each line ends with "\n" rather than Environment.NewLine, and the blank
                        // WriteLine after the loop separates samples.
                        sw.Write(lstProgress.Items[m].ToString() + "\n");
                    }

                    sw.WriteLine();

                    // Flushing after every sample keeps completed samples in the log even if a
                    // later one ends the process.
                    sw.Flush();
                    fs.Flush();
                }
            }
            finally
            {
                // Re-enables Run even if the log file cannot be opened or a sample selection
                // throws.
                btnRun.Enabled = true;
                if (sw is not null)
                    sw.Close();
                if (fs is not null)
                    fs.Close();
            }
        }

        return;
    }

    /// <summary>
    /// Source Button Event Handler
    /// </summary>
    private void btnSource_Click(object sender,
        EventArgs e)
    {
        // The file name comes from lblSource, set by the description handler, and MkInputPath
        // anchors it at ../Samples/Inputs under the startup folder. Off Windows the quoted path
        // becomes the argument to xdg-open. A failed start only shows a message box.
        Process process = new Process();
        process.StartInfo.RedirectStandardOutput = false;
        //Use absolute path
        process.StartInfo.FileName = RecSampleBase.MkInputPath(lblSource.Text);
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) { process.StartInfo.Arguments = "\"" + process.StartInfo.FileName + "\""; process.StartInfo.FileName = "xdg-open"; }
        process.StartInfo.UseShellExecute = true;
        try
        {
            process.Start();
        }
        catch (Exception)
        {
            MessageBox.Show("File not found or there is no default viewer for this file type.");
        }

        return;
    }

    /// <summary>
    /// Output Button Event Handler
    /// </summary>
    private void btnOutput_Click(object sender,
        EventArgs e)
    {
        // Same flow as the Source button, but MkOutputPath also creates the per-user output folder
        // if it is missing.
        Process process = new Process();
        process.StartInfo.RedirectStandardOutput = false;
        //Use absolute path
        process.StartInfo.FileName = RecSampleBase.MkOutputPath(lblOutput.Text);
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) { process.StartInfo.Arguments = "\"" + process.StartInfo.FileName + "\""; process.StartInfo.FileName = "xdg-open"; }
        process.StartInfo.UseShellExecute = true;
        try
        {
            process.Start();
        }
        catch (Exception)
        {
            MessageBox.Show("File not found or there is no default viewer for this file type.");
        }

        return;
    }

    /// <summary>
    /// Source Code Button Event Handler
    /// </summary>
    private void btnView_Click(object sender,
        EventArgs e)
    {
        // Sample files are numbered from one with two digits, e.g. index 0 opens Sample01.cs and
        // index 9 opens Sample10.cs under ../Samples/ISapp.
        int index = scrlDescr.Value + 1;
        string fileToShow = Path.Combine(Application.StartupPath, "..", "Samples", "ISapp", string.Format("Sample{0:d2}.cs", index));
        frmTextViewer sourcecodeview = new frmTextViewer();
        sourcecodeview.FileName = fileToShow;
        sourcecodeview.Show();
    }

    /// <summary>
    /// Scroll Bottom Event Handler. Handle description changes accordingly to the selected item
    /// </summary>
    private void vScrollBar1_Scroll(object sender,
        ScrollEventArgs e)
    {
        // Create returns the shared instance for this index with the form attached. The header is
        // one-based, e.g. index 4 shows "Sample 05 Description".
        IRecSamplex pSample = RecSampleFactory.Instance().Create(this, e.NewValue);
        grpDescr.Text = string.Format("Sample {0:d2} Description", e.NewValue + 1);
        lblDescr.Text = pSample.GetDescription();

        //Get Input Information
        bool bEnable = false;
        string szMsg;
        pSample.GetInput(out bEnable, out szMsg);
        btnSource.Enabled = bEnable;
        // A null name leaves the previous label text in place while the button is still disabled.
        if (szMsg is not null)
            lblSource.Text = szMsg;

        //Get Output Information
        pSample.GetOutput(out bEnable, out szMsg);
        btnOutput.Enabled = bEnable;
        if (szMsg is not null)
            lblOutput.Text = szMsg;

        ArrayList funclist;
        pSample.GetFunctionList(out funclist);
        // Rebinding replaces the whole list with this sample's API names.
        lstFuncList.DataSource = funclist;

        //Clear progress area
        if (lstProgress is not null)
        {
            lstProgress.Items.Clear();
        }

        return;
    }

    #endregion

    public Engine Engine
    {
        get { return engine; }
    }

    private void Form1_Load(object sender, EventArgs e)
    {
        scrlDescr.Minimum = 0;
        engine = null;
        // Maximum is SampleCount, 46 for 45 samples. With LargeChange 3 the user can reach at most
        // Maximum - LargeChange + 1 = 44, the last index.
        scrlDescr.Maximum = RecSampleFactory.Instance().SampleCount;
        // Shows sample 0's details before the engine is created.
        vScrollBar1_Scroll(this, new ScrollEventArgs(ScrollEventType.First, 0));

        /*
        *  Sample Code Start
        */

        try
        {
            string strUser = "";
            string strPwd = "";

            //Create engine object from passed DLL name
            engine = new Engine();
            //Initialize engine under new user isolation
            engine.Init(sCompanyName, sProductName, strUser, strPwd);

            //Set window handle
            engine.WindowHandle = this.Handle;
        }
        catch (System.Runtime.InteropServices.COMException E)
        {
            // If Init throws, engine keeps the constructed but uninitialized object, and samples
            // still read it through Engine. COM error codes are shown in hex.
            MessageBox.Show(string.Format("Error code = {0:x} {1:s}", E.ErrorCode, E.Message));
            return;
        }
        catch (System.Exception E)
        {
            MessageBox.Show(string.Format("Error code = {0:s}", E.Message));
            return;
        }

        /*
        *  Sample Code End
        */
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
        try
        {
            string url = "https://docs.example/OmniPageCaptureSDK/en_US/22.1.0-pm011c3hhx/help/IPROPlus/html/950b6e8d-8ce4-b421-03fe-c16117933897.htm#!";
            // Off Windows, xdg-open receives the address as its argument; any failure to start is
            // ignored.
            Process.Start(RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? url : "xdg-open", RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "" : url);
        }
        catch (Exception)
        {
            // Cannot open the link, just do nothing
        }
    }

    private void OnHelp(object sender, HelpEventArgs e)
    {
        // Routes the form's HelpRequested event (F1) to the same handler as the Help button and a
        // double-click on the function list.
        btnHelp_Click(sender, new EventArgs());
        return;
    }

    /// F1: Mono's forms raise no HelpRequested for it
    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
    {
        // Only off Windows; on Windows F1 falls through to the base class, which raises
        // HelpRequested itself.
        if (keyData == Keys.F1 && !RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            OnHelp(this, null);
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }
}

/// <summary>
/// Base for every sample: message helpers prefix and format text and send it to the form. Console
/// must be set before any helper is called; RecSampleFactory.Create does this.
/// </summary>
public class RecSampleBase
{
    private Form1 oForm;
    protected const string sCompanyName = "OmniPage";
    protected const string sProductName = "CSDK22";

    protected void InfoMsg(string message)
    {
        string szMsg = "INF > " + message;
        oForm.ToProgress(szMsg, MessageType.INFOMSG);
    }

    protected void ErrMsg(string format, params object[] objs)
    {
        // The prefix is added before formatting, so placeholders in format still apply, e.g.
        // ErrMsg("Error code = {0:x}", 31) gives "Err > Error code = 1f".
        string szMsg = "Err > " + format;
        szMsg = string.Format(szMsg, objs);
        oForm.ToProgress(szMsg, MessageType.ERRMSG);
    }

    protected void ApiMsg(string format, params object[] objs)
    {
        string szMsg = "Api > " + format;
        szMsg = string.Format(szMsg, objs);
        oForm.ToProgress(szMsg, MessageType.APIMSG);
    }

    protected void ListMsg(string format, params object[] objs)
    {
        string szMsg = "Lst > " + format;
        szMsg = string.Format(szMsg, objs);
        oForm.ToProgress(szMsg, MessageType.LISTMSG);
    }

    protected void LoopMsg(string format, params object[] objs)
    {
        // "Loop> " has the same five-character width as the other prefixes, so the lines align in
        // the console.
        string szMsg = "Loop> " + format;
        szMsg = string.Format(szMsg, objs);
        oForm.ToProgress(szMsg, MessageType.LOOPMSG);
    }

    public static string MkInputPath(string filename)
    {
        // Anchored at the startup folder, not the current directory the constructor may have
        // changed.
        string path = Path.Combine(Application.StartupPath, "..", "Samples", "Inputs", filename);
        return path;
    }

    public static string MkOutputPath(string filename)
    {
        // Per-user folder under the profile: sCompanyName, sProductName, SamplesOutput, ISApp. It
        // is created on demand, so every call may create directories.
        string path =
            $"{Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)}{Path.DirectorySeparatorChar}{sCompanyName}{Path.DirectorySeparatorChar}{sProductName}{Path.DirectorySeparatorChar}SamplesOutput{Path.DirectorySeparatorChar}ISApp{Path.DirectorySeparatorChar}";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        string output = Path.Combine(path, filename);
        return output;
    }

    public IntPtr GetHWND()
    {
        return oForm.Handle;
    }

    public Form1 Console
    {
        get { return oForm; }
        set { oForm = value; }
    }
}

/// <summary>
/// Holds exactly one instance of each of the 45 samples; the same objects are reused for the whole
/// run, so any state a sample keeps carries over between runs.
/// </summary>
public class RecSampleFactory
{
    IRecSamplex[] SampleArray = new IRecSamplex[]
    {
            new RecSample01(),
            new RecSample02(),
            new RecSample03(),
            new RecSample04(),
            new RecSample05(),
            new RecSample06(),
            new RecSample07(),
            new RecSample08(),
            new RecSample09(),
            new RecSample10(),
            new RecSample11(),
            new RecSample12(),
            new RecSample13(),
            new RecSample14(),
            new RecSample15(),
            new RecSample16(),
            new RecSample17(),
            new RecSample18(),
            new RecSample19(),
            new RecSample20(),
            new RecSample21(),
            new RecSample22(),
            new RecSample23(),
            new RecSample24(),
            new RecSample25(),
            new RecSample26(),
            new RecSample27(),
            new RecSample28(),
            new RecSample29(),
            new RecSample30(),
            new RecSample31(),
            new RecSample32(),
            new RecSample33(),
            new RecSample34(),
            new RecSample35(),
            new RecSample36(),
            new RecSample37(),
            new RecSample38(),
            new RecSample39(),
            new RecSample40(),
            new RecSample41(),
            new RecSample42(),
            new RecSample43(),
            new RecSample44(),
            new RecSample45()
    };

    private RecSampleFactory()
    {
    }

    public int SampleCount
    {
        // One more than the array length, 46 for 45 samples; the form uses it as the scroll
        // Maximum and as the run-all loop bound.
        get { return SampleArray.Length + 1; }
    }

    public IRecSamplex Create(Form1 oForm, int index)
    {
        IRecSamplex oRecSample = null;

        try
        {
            // An index outside the array throws before the assignment and Create returns null. If
            // the cast fails, the sample is still returned, without a form attached.
            oRecSample = SampleArray[index];
            ((RecSampleBase)SampleArray[index]).Console = oForm;
        }
        catch (Exception)
        {
        }

        return oRecSample;
    }

    private static RecSampleFactory instance;

    /// <summary>
    /// Created lazily on the first call; later calls return the same object.
    /// </summary>
    public static RecSampleFactory Instance()
    {
        if (instance is null)
        {
            instance = new RecSampleFactory();
        }

        return instance;
    }
}

public class MyListBox : ListBox
{
    public MyListBox()
    {
        //Make list box owner drawn
        DrawMode = DrawMode.OwnerDrawFixed;
    }

    /// <summary>
    /// Adds a new message to the list box
    /// </summary>
    public void Add(string msg, MessageType t)
    {
        Items.Add(new Message(msg, t));
    }

    /// <summary>
    /// The OnDrawItem Event handler. Now handles Message class types.
    /// </summary>
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        //Base call
        base.OnDrawItem(e);

        //Make sure there's items
        if (Items.Count == 0 || e.Index == -1)
        {
            return;
        }

        // Every item is a Message because items are only added through Add.
        Message msg = (Message)Items[e.Index];

        //Draw 
        Graphics gfx = e.Graphics;
        //Get string width and adjust horizontal scrollbar accordingly
        SizeF sz = gfx.MeasureString(msg.ToString(), e.Font);
        // HorizontalExtent only grows, to the widest line drawn so far; clearing the items does
        // not reset it.
        if (sz.Width > HorizontalExtent)
        {
            HorizontalExtent = (int)sz.Width;
        }

        //Decide on message color
        Brush brush = null;

        // INFO blue, ERR red, API green, LIST brown; LOOP and any other type black.
        switch (msg.Type)
        {
            case MessageType.INFOMSG:
                brush = new SolidBrush(Color.Blue);
                break;
            case MessageType.ERRMSG:
                brush = new SolidBrush(Color.Red);
                break;
            case MessageType.APIMSG:
                brush = new SolidBrush(Color.Green);
                break;
            case MessageType.LISTMSG:
                brush = new SolidBrush(Color.Brown);
                break;
            case MessageType.LOOPMSG:
                brush = new SolidBrush(Color.Black);
                break;
            default:
                brush = new SolidBrush(Color.Black);
                break;
        }

        Brush backbrush = null;

        //The item is selected
        if ((e.State & DrawItemState.Selected) != 0)
        {
            backbrush = new SolidBrush(Color.LightGray);
        }
        else
        {
            backbrush = new SolidBrush(Color.White);
        }

        //Draw this row 
        gfx.FillRectangle(backbrush, e.Bounds);
        gfx.DrawString(msg.ToString(), e.Font, brush, e.Bounds);
        // Draws the focus rectangle over the row after the text, so the focused item stays marked.
        e.DrawFocusRectangle();
    }
}

/// So form knows message type at draw time
public class Message
{
    /// <summary>
    /// ToString returns the text unchanged, which both drawing and the run-all log use.
    /// </summary>
    private string message;
    private readonly MessageType type;

    public Message(string m, MessageType t)
    {
        message = m;
        type = t;
    }

    public MessageType Type
    {
        get { return type; }
    }

    public override string ToString()
    {
        return message;
    }
}
