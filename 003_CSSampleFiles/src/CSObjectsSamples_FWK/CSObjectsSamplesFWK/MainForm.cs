/*
 * A Windows Forms viewer finds the sample classes in its own assembly by reflection, shows one at
 * a time through a scroll bar, and runs either the selected sample or all of them on a background
 * worker. The constructor works out the input and output folders from saved settings, creates the
 * logger, builds the sorted samples and sampleNumbers lists and then shows the first sample. The
 * scroll bar's Value is the shared index into both lists. A run locks the interface through
 * LockUnlockInterface, executes in worker_DoWork, which reaches controls only through Invoke, and
 * unlocks in worker_RunWorkerCompleted. The input folder is held as the process current directory,
 * while outputfolder is a static string kept with a trailing separator that display and comparison
 * code strips off.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace CSObjectsSamples
{
   /// <summary>
   /// Summary description for MainForm.
   /// </summary>
   public class MainForm : System.Windows.Forms.Form
   {
      /// <summary>
      /// Holds what is read by reflection from one numbered sample class; run is its static
      /// RunSample method, which is invoked with a Logger and the form's window handle.
      /// </summary>
      private struct Sample
      {
         public MethodInfo run;
         public string strRecDesc;
         public string[] strRelated;
         public string strInput;
         public string strOutput;
      }

      /// <summary>
      /// Parallel lists filled in ascending sample-number order by FillSampleArrays, so position i
      /// in samples belongs to the number at position i in sampleNumbers, and i is also a scroll
      /// bar value.
      /// </summary>
      private ArrayList samples = new ArrayList();
      private ArrayList sampleNumbers = new ArrayList();

      private BackgroundWorker worker;
      private Button cancelButton;
      private Button runButton;
      private Button gotoSampleButton;
      private Button setInputFolderButton;
      private Button setOutputFolderButton;
      private Button viewHelpButton;
      private Button viewSourceButton;
      private CheckBox runAllCheckBox;
      private CheckBox skipUICheckBox;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private GroupBox grpSample;
      private Label lblDescription;
      private ListBox lstFunctions;
      private Label inputfileLabel;
      private Label outputfileLabel;
      private Label inputfolderLabel;
      private Label outputfolderLabel;
      private Logger logger;
      private RichTextBox infoBox;
      private TextBox inputfileTextBox;
      private TextBox inputfolderTextBox;
      private TextBox outputfileTextBox;
      private TextBox outputfolderTextBox;
      private TextBox gotoSampleTextBox;
      private VScrollBar scrlSamples;
      /// <summary>
      /// Set by the Cancel button on the UI thread and read by the worker through Invoke before
      /// each sample of a Run All pass; cleared when the run completes.
      /// </summary>
      private bool cancelled = false;
      /// <summary>
      /// Kept with a trailing directory separator; ShowFolders and the folder handlers drop the
      /// last character to get the bare folder.
      /// </summary>
      public static string outputfolder = "";
      public static string csdkHome = @"..\..\..\..\bin\";
      /// <summary>
      /// May be replaced by a FindSamplesFolder search result, which is then saved back to
      /// settings.
      /// </summary>
      private string source_location = (string)Properties.Settings.Default["Sourcelocation"];

      // SAMPLES THAT REQUIRE USER INTERACTION OR ARE PARTLY MANUAL
      private List<int> ui_samples = new List<int>() { 17, 18, 19, 20, 21, 33, 48, 65 };

      [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
      private static extern ushort GetKeyState(short nVirtKey);

      /// <summary>
      /// Order matters here: the current directory is first set to the executable folder and then
      /// replaced by the input folder if one exists, and outputfolder must be set before the
      /// logger, which receives it.
      /// </summary>
      public MainForm()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // Set current directory
         string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
         // The relative default is discarded, so the logger is always given an empty string here.
         csdkHome = string.Empty;
         Environment.CurrentDirectory = path;

         string inputpath = (string)Properties.Settings.Default["Inputfolder"];
         if (inputpath == "")
         {
            // Builds <exe folder>\..\Samples\Inputs; for an executable in C:\x\bin, GetFullPath
            // normalizes this to C:\x\Samples\Inputs, which is used only if TEST1.TIF is present
            // there.
            string samplespath = string.Format(@"{0}{1}..{1}Samples{1}Inputs",
               Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Path.DirectorySeparatorChar);
            samplespath = Path.GetFullPath(samplespath);
            if (File.Exists(samplespath + Path.DirectorySeparatorChar + "TEST1.TIF"))
               inputpath = samplespath;
         }
         // If inputpath is still empty or does not exist, the current directory stays the
         // executable folder.
         if (Directory.Exists(inputpath))
            Environment.CurrentDirectory = inputpath;

         string outpath = (string)Properties.Settings.Default["Outputfolder"];
         if (outpath == "")
            outpath = GetLocalAppOut();
         // The fallback appends a separator so the trailing-separator convention of outputfolder
         // holds here too.
         outputfolder = (Directory.Exists(outpath)) ? outpath : Environment.CurrentDirectory + Path.DirectorySeparatorChar;

         logger = new LoggerFWK(outputfolder, csdkHome, infoBox, this);

         FillSampleArrays();
         // A scroll bar's highest reachable Value is Maximum - LargeChange + 1, so this makes it
         // Count - 1, the last sample index; with 70 samples and LargeChange 10, Maximum is 78 and
         // the top Value is 69.
         this.scrlSamples.Maximum = samples.Count + this.scrlSamples.LargeChange - 2;

         ShowSample();
         ShowFolders();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
         this.runButton = new System.Windows.Forms.Button();
         this.infoBox = new System.Windows.Forms.RichTextBox();
         this.lstFunctions = new System.Windows.Forms.ListBox();
         this.inputfileTextBox = new System.Windows.Forms.TextBox();
         this.outputfileTextBox = new System.Windows.Forms.TextBox();
         this.lblDescription = new System.Windows.Forms.Label();
         this.scrlSamples = new System.Windows.Forms.VScrollBar();
         this.grpSample = new System.Windows.Forms.GroupBox();
         this.inputfileLabel = new System.Windows.Forms.Label();
         this.outputfileLabel = new System.Windows.Forms.Label();
         this.viewSourceButton = new System.Windows.Forms.Button();
         this.viewHelpButton = new System.Windows.Forms.Button();
         this.setInputFolderButton = new System.Windows.Forms.Button();
         this.setOutputFolderButton = new System.Windows.Forms.Button();
         this.inputfolderLabel = new System.Windows.Forms.Label();
         this.inputfolderTextBox = new System.Windows.Forms.TextBox();
         this.outputfolderLabel = new System.Windows.Forms.Label();
         this.outputfolderTextBox = new System.Windows.Forms.TextBox();
         this.gotoSampleButton = new System.Windows.Forms.Button();
         this.gotoSampleTextBox = new System.Windows.Forms.TextBox();
         this.worker = new System.ComponentModel.BackgroundWorker();
         this.runAllCheckBox = new System.Windows.Forms.CheckBox();
         this.skipUICheckBox = new System.Windows.Forms.CheckBox();
         this.cancelButton = new System.Windows.Forms.Button();
         this.grpSample.SuspendLayout();
         this.SuspendLayout();
         // 
         // runButton
         // 
         this.runButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.runButton.Location = new System.Drawing.Point(187, 623);
         this.runButton.Name = "runButton";
         this.runButton.Size = new System.Drawing.Size(229, 23);
         this.runButton.TabIndex = 0;
         this.runButton.Text = "Run!";
         this.runButton.Click += new System.EventHandler(this.runSample_Click);
         // 
         // infoBox
         // 
         this.infoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.infoBox.Location = new System.Drawing.Point(8, 193);
         this.infoBox.Name = "infoBox";
         this.infoBox.Size = new System.Drawing.Size(489, 420);
         this.infoBox.TabIndex = 1;
         this.infoBox.Text = "";
         this.infoBox.WordWrap = false;
         // 
         // lstFunctions
         // 
         this.lstFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.lstFunctions.Location = new System.Drawing.Point(503, 193);
         this.lstFunctions.Name = "lstFunctions";
         this.lstFunctions.Size = new System.Drawing.Size(224, 420);
         this.lstFunctions.TabIndex = 2;
         // 
         // inputfileTextBox
         // 
         this.inputfileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.inputfileTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.inputfileTextBox.Location = new System.Drawing.Point(503, 130);
         this.inputfileTextBox.Name = "inputfileTextBox";
         this.inputfileTextBox.ReadOnly = true;
         this.inputfileTextBox.Size = new System.Drawing.Size(224, 20);
         this.inputfileTextBox.TabIndex = 3;
         // 
         // outputfileTextBox
         // 
         this.outputfileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.outputfileTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.outputfileTextBox.Location = new System.Drawing.Point(503, 164);
         this.outputfileTextBox.Name = "outputfileTextBox";
         this.outputfileTextBox.ReadOnly = true;
         this.outputfileTextBox.Size = new System.Drawing.Size(224, 20);
         this.outputfileTextBox.TabIndex = 4;
         // 
         // lblDescription
         // 
         this.lblDescription.Location = new System.Drawing.Point(21, 16);
         this.lblDescription.Name = "lblDescription";
         this.lblDescription.Size = new System.Drawing.Size(360, 126);
         this.lblDescription.TabIndex = 5;
         // 
         // scrlSamples
         // 
         this.scrlSamples.Location = new System.Drawing.Point(384, 16);
         this.scrlSamples.Name = "scrlSamples";
         this.scrlSamples.Size = new System.Drawing.Size(17, 126);
         this.scrlSamples.TabIndex = 6;
         this.scrlSamples.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrlSamples_Scroll);
         // 
         // grpSample
         // 
         this.grpSample.Controls.Add(this.scrlSamples);
         this.grpSample.Controls.Add(this.lblDescription);
         this.grpSample.Location = new System.Drawing.Point(8, 8);
         this.grpSample.Name = "grpSample";
         this.grpSample.Size = new System.Drawing.Size(408, 145);
         this.grpSample.TabIndex = 7;
         this.grpSample.TabStop = false;
         // 
         // inputfileLabel
         // 
         this.inputfileLabel.Location = new System.Drawing.Point(423, 133);
         this.inputfileLabel.Name = "inputfileLabel";
         this.inputfileLabel.Size = new System.Drawing.Size(56, 23);
         this.inputfileLabel.TabIndex = 8;
         this.inputfileLabel.Text = "Inputfile:";
         // 
         // outputfileLabel
         // 
         this.outputfileLabel.Location = new System.Drawing.Point(423, 165);
         this.outputfileLabel.Name = "outputfileLabel";
         this.outputfileLabel.Size = new System.Drawing.Size(56, 23);
         this.outputfileLabel.TabIndex = 9;
         this.outputfileLabel.Text = "Outputfile:";
         // 
         // viewSourceButton
         // 
         this.viewSourceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.viewSourceButton.Location = new System.Drawing.Point(503, 623);
         this.viewSourceButton.Name = "viewSourceButton";
         this.viewSourceButton.Size = new System.Drawing.Size(164, 23);
         this.viewSourceButton.TabIndex = 10;
         this.viewSourceButton.Text = "View Source...";
         this.viewSourceButton.UseVisualStyleBackColor = true;
         this.viewSourceButton.Click += new System.EventHandler(this.ViewSource_Click);
         // 
         // viewHelpButton
         // 
         this.viewHelpButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
         this.viewHelpButton.Location = new System.Drawing.Point(673, 623);
         this.viewHelpButton.Name = "viewHelpButton";
         this.viewHelpButton.Size = new System.Drawing.Size(54, 23);
         this.viewHelpButton.TabIndex = 11;
         this.viewHelpButton.Text = "Help";
         this.viewHelpButton.UseVisualStyleBackColor = true;
         this.viewHelpButton.Click += new System.EventHandler(this.ViewHelp_Click);
         // 
         // setInputFolderButton
         // 
         this.setInputFolderButton.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                     | AnchorStyles.Right)));
         this.setInputFolderButton.Location = new System.Drawing.Point(426, 12);
         this.setInputFolderButton.Name = "setInputFolderButton";
         this.setInputFolderButton.Size = new System.Drawing.Size(301, 23);
         this.setInputFolderButton.TabIndex = 12;
         this.setInputFolderButton.Text = "Set new inputfolder";
         this.setInputFolderButton.UseVisualStyleBackColor = true;
         this.setInputFolderButton.Click += new System.EventHandler(this.inputfolderButton_Click);
         // 
         // setOutputFolderButton
         // 
         this.setOutputFolderButton.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                     | AnchorStyles.Right)));
         this.setOutputFolderButton.Location = new System.Drawing.Point(426, 61);
         this.setOutputFolderButton.Name = "setOutputFolderButton";
         this.setOutputFolderButton.Size = new System.Drawing.Size(301, 23);
         this.setOutputFolderButton.TabIndex = 13;
         this.setOutputFolderButton.Text = "Set new outputfolder";
         this.setOutputFolderButton.UseVisualStyleBackColor = true;
         this.setOutputFolderButton.Click += new System.EventHandler(this.outputfolderButton_Click);
         // 
         // inputfolderLabel
         // 
         this.inputfolderLabel.AutoSize = true;
         this.inputfolderLabel.Location = new System.Drawing.Point(423, 41);
         this.inputfolderLabel.Name = "inputfolderLabel";
         this.inputfolderLabel.Size = new System.Drawing.Size(60, 13);
         this.inputfolderLabel.TabIndex = 14;
         this.inputfolderLabel.Text = "Inputfolder:";
         // 
         // inputfolderTextBox
         // 
         this.inputfolderTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                     | AnchorStyles.Right)));
         this.inputfolderTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.inputfolderTextBox.Location = new System.Drawing.Point(503, 38);
         this.inputfolderTextBox.Name = "inputfolderTextBox";
         this.inputfolderTextBox.ReadOnly = true;
         this.inputfolderTextBox.Size = new System.Drawing.Size(224, 20);
         this.inputfolderTextBox.TabIndex = 15;
         // 
         // outputfolderLabel
         // 
         this.outputfolderLabel.AutoSize = true;
         this.outputfolderLabel.Location = new System.Drawing.Point(423, 94);
         this.outputfolderLabel.Name = "outputfolderLabel";
         this.outputfolderLabel.Size = new System.Drawing.Size(68, 13);
         this.outputfolderLabel.TabIndex = 16;
         this.outputfolderLabel.Text = "Outputfolder:";
         // 
         // outputfolderTextBox
         // 
         this.outputfolderTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                     | AnchorStyles.Right)));
         this.outputfolderTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.outputfolderTextBox.Location = new System.Drawing.Point(503, 91);
         this.outputfolderTextBox.Name = "outputfolderTextBox";
         this.outputfolderTextBox.ReadOnly = true;
         this.outputfolderTextBox.Size = new System.Drawing.Size(224, 20);
         this.outputfolderTextBox.TabIndex = 17;
         // 
         // gotoSampleButton
         // 
         this.gotoSampleButton.Location = new System.Drawing.Point(8, 160);
         this.gotoSampleButton.Name = "gotoSampleButton";
         this.gotoSampleButton.Size = new System.Drawing.Size(292, 23);
         this.gotoSampleButton.TabIndex = 18;
         this.gotoSampleButton.Text = "Go to sample#:";
         this.gotoSampleButton.UseVisualStyleBackColor = true;
         this.gotoSampleButton.Click += new System.EventHandler(this.gotoSampleButton_Click);
         // 
         // gotoSampleTextBox
         // 
         this.gotoSampleTextBox.Location = new System.Drawing.Point(307, 162);
         this.gotoSampleTextBox.Name = "gotoSampleTextBox";
         this.gotoSampleTextBox.Size = new System.Drawing.Size(109, 20);
         this.gotoSampleTextBox.TabIndex = 19;
         this.gotoSampleTextBox.Text = "1";
         this.gotoSampleTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // worker
         // 
         this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
         this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
         // 
         // runAllCheckBox
         // 
         this.runAllCheckBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
         this.runAllCheckBox.AutoSize = true;
         this.runAllCheckBox.Location = new System.Drawing.Point(13, 627);
         this.runAllCheckBox.Name = "runAllCheckBox";
         this.runAllCheckBox.Size = new System.Drawing.Size(60, 17);
         this.runAllCheckBox.TabIndex = 20;
         this.runAllCheckBox.Text = "Run All";
         this.runAllCheckBox.UseVisualStyleBackColor = true;
         this.runAllCheckBox.CheckedChanged += new System.EventHandler(this.runAllCheckChange);
         // 
         // skipUICheckBox
         // 
         this.skipUICheckBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
         this.skipUICheckBox.AutoSize = true;
         this.skipUICheckBox.Location = new System.Drawing.Point(79, 627);
         this.skipUICheckBox.Name = "skipUICheckBox";
         this.skipUICheckBox.Size = new System.Drawing.Size(102, 17);
         this.skipUICheckBox.TabIndex = 21;
         this.skipUICheckBox.Text = "Skip UI samples";
         this.skipUICheckBox.UseVisualStyleBackColor = true;
         // 
         // cancelButton
         // 
         this.cancelButton.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right)
                     | AnchorStyles.Right)));
         this.cancelButton.Enabled = false;
         this.cancelButton.Location = new System.Drawing.Point(417, 623);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Size = new System.Drawing.Size(80, 23);
         this.cancelButton.TabIndex = 22;
         this.cancelButton.Text = "Cancel";
         this.cancelButton.UseVisualStyleBackColor = true;
         this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
         // 
         // MainForm
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(739, 656);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.skipUICheckBox);
         this.Controls.Add(this.runAllCheckBox);
         this.Controls.Add(this.gotoSampleTextBox);
         this.Controls.Add(this.gotoSampleButton);
         this.Controls.Add(this.outputfolderTextBox);
         this.Controls.Add(this.outputfolderLabel);
         this.Controls.Add(this.inputfolderTextBox);
         this.Controls.Add(this.inputfolderLabel);
         this.Controls.Add(this.setOutputFolderButton);
         this.Controls.Add(this.setInputFolderButton);
         this.Controls.Add(this.viewHelpButton);
         this.Controls.Add(this.viewSourceButton);
         this.Controls.Add(this.outputfileLabel);
         this.Controls.Add(this.inputfileLabel);
         this.Controls.Add(this.grpSample);
         this.Controls.Add(this.outputfileTextBox);
         this.Controls.Add(this.inputfileTextBox);
         this.Controls.Add(this.lstFunctions);
         this.Controls.Add(this.infoBox);
         this.Controls.Add(this.runButton);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimumSize = new System.Drawing.Size(755, 500);
         this.Name = "MainForm";
         this.Text = "CSDK Objects Sample Viewer Application for OmniPage Capture Development System";
         this.grpSample.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion

      #region UI EVENT HANDLERS
      /// <summary>
      /// The main entry point for the application.
      /// </summary>
      [STAThread]
      static void Main()
      {
         Application.Run(new MainForm());
      }

      /// <summary>
      /// Only sets the flag; the worker checks it before each sample, so the sample already running
      /// is allowed to finish.
      /// </summary>
      private void cancelButton_Click(object sender, EventArgs e)
      {
         this.cancelled = true;
         logger.InfoMsgLn("CANCELLATION QUEUED. Run will stop after current sample finishes.");
      }

      /// <summary>
      /// The Run button is disabled before the worker starts, so a second click cannot reach
      /// RunWorkerAsync while the worker is busy.
      /// </summary>
      private void runSample_Click(object sender, EventArgs e)
      {
         this.infoBox.Clear();
         LockUnlockInterface();
         worker.RunWorkerAsync();
      }

      private void gotoSampleButton_Click(object sender, System.EventArgs e)
      {
         int samplenum;
         // The text is a sample number, not a position; IndexOf maps it to its position, so with
         // numbers [1, 2, 5] entering 5 selects index 2.
         if (int.TryParse(this.gotoSampleTextBox.Text, out samplenum))
         {
            int index = this.sampleNumbers.IndexOf(samplenum);
            if (index != -1)
            {
               // Setting Value in code does not raise the Scroll event, so the display is
               // refreshed explicitly.
               this.scrlSamples.Value = index;
               this.ShowSample();
            }
            else
            {
               this.logger.ErrMsgLn(string.Format("Sample number {0} not found in collection", samplenum));
               // Non-numeric or unknown numbers reset the box to 1 without moving the scroll bar.
               this.gotoSampleTextBox.Text = "1";
               return;
            }
         }
         else
            this.gotoSampleTextBox.Text = "1";
      }

      /// <summary>
      /// GetFolder returns the current path unchanged when the dialog is cancelled, so nothing
      /// happens then. A new input folder equal to the output folder (compared without its trailing
      /// separator) first moves the output to the per-user folder.
      /// </summary>
      private void inputfolderButton_Click(object sender, EventArgs e)
      {
         string path = Environment.CurrentDirectory;
         string newpath = GetFolder(path);
         if (!newpath.Equals(path))
         {
            if (newpath.Equals(outputfolder.Substring(0, outputfolder.Length - 1)))
            {
               logger.ErrMsgLn("Input and outputfolder can't be identical. Setting output to localapp.");
               SetOutputFolder(GetLocalAppOut());
            }
            Environment.CurrentDirectory = newpath;
            logger.ApiMsgLn("Inputfolder set to: " + newpath);
            SaveSetting("Inputfolder", newpath);
            this.ShowFolders();
         }
      }

      /// <summary>
      /// Mirrors the input handler: the chosen folder is compared against the current directory,
      /// and a clash redirects output to the per-user folder before it is stored.
      /// </summary>
      private void outputfolderButton_Click(object sender, EventArgs e)
      {
         string path = outputfolder.Substring(0, outputfolder.Length - 1);
         string newpath = GetFolder(path);
         if (!newpath.Equals(path))
         {
            if (Environment.CurrentDirectory.Equals(newpath))
            {
               logger.ErrMsgLn("Input and outputfolder can't be identical. Setting output to localapp.");
               newpath = GetLocalAppOut();
            }
            SetOutputFolder(newpath);
         }
      }

      /// <summary>
      /// Checking shows a placeholder and disables per-sample navigation and source viewing;
      /// unchecking re-enables them and redisplays the sample at the current scroll position.
      /// </summary>
      private void runAllCheckChange(object sender, EventArgs e)
      {
         bool ischecked = this.runAllCheckBox.Checked;
         if (ischecked)
         {
            this.grpSample.Text = "ALL SAMPLES";
            this.lblDescription.Text = "'Run all' checkbox has been checked.\nAll samples will run in order.";
            this.inputfileTextBox.Text = "N/A";
            this.outputfileTextBox.Text = "N/A";
            this.lstFunctions.Items.Clear();
            this.gotoSampleButton.Enabled = false;
            this.scrlSamples.Enabled = false;
            this.viewSourceButton.Enabled = false;
            this.infoBox.Clear();
         }
         else
         {
            this.gotoSampleButton.Enabled = true;
            this.scrlSamples.Enabled = true;
            this.viewSourceButton.Enabled = true;
            this.ShowSample();
         }
      }

      private void scrlSamples_Scroll(object sender, ScrollEventArgs e)
      {
         this.ShowSample();
      }

      private void ViewSource_Click(object sender, EventArgs e)
      {
         // Zero-pads the number to three digits, so sample 7 maps to Sample007.cs and sample 123
         // to Sample123.cs.
         string filename = @"Sample" + this.sampleNumbers[this.scrlSamples.Value].ToString().PadLeft(3, '0') + ".cs";
         string path = string.Format("{0}{1}{2}", this.source_location, Path.DirectorySeparatorChar, filename);

         try
         {
            if (!File.Exists(filename))
            {
               // When the saved source location is missing, the search starts one level above the
               // executable folder, and whatever FindSamplesFolder returns, including its
               // "NotFound" marker, is saved.
               if (!Directory.Exists(source_location))
               {
                  logger.InfoMsgLn("Searching for source code folder location");
                  string maincs = System.Reflection.Assembly.GetAssembly(typeof(MainForm)).Location;
                  string mainpath = Path.GetDirectoryName(maincs);
                  // Drops the last path component, so C:\a\bin\Debug becomes C:\a\bin\.
                  string upper = mainpath.Substring(0, mainpath.LastIndexOf(Path.DirectorySeparatorChar));
                  upper += Path.DirectorySeparatorChar;
                  upper = System.IO.Path.GetFullPath(upper);
                  this.source_location = FindSamplesFolder(upper);
                  SaveSetting("Sourcelocation", this.source_location);
               }
               path = string.Format("{0}{1}{2}", source_location, Path.DirectorySeparatorChar, filename);
               if (!File.Exists(path))
               {
                  logger.ErrMsgLn("Unable to open file " + filename + " - A proper path wasn't found.");
                  return;
               }
            }
            // On Windows the file is opened in Notepad; on other platforms the quoted path is
            // handed to xdg-open.
            Process.Start(RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "notepad.exe " : "xdg-open", RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? path : "\"" + path + "\"");
         }
         catch (Exception exc)
         {
            logger.ErrMsgLn(string.Format("Error while trying to open file {0}: \n{1}", path, exc));
         }
      }

      private void ViewHelp_Click(object sender, EventArgs e)
      {
         try
         {
            string url = "https://docshield.galtarix.com/OmniPageCaptureSDK/en_US/22.1.0-pm011c3hhx/help/Objects/html/N_Galtarix_OmniPageCSDK_Objects.htm";
            // On Windows the URL itself is started through the shell; elsewhere it is passed as
            // the argument to xdg-open.
            Process.Start(RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? url : "xdg-open", RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "" : url);
         }
         catch (Exception exc)
         {
            MessageBox.Show(exc.ToString());
         }
      }
      #endregion

      /// <summary>
      /// Accepts only types whose full name is the form's namespace plus ".Sample" followed by a
      /// positive integer, so Sample12 and Sample012 both give 12, while SampleHelper fails
      /// TryParse. Each match must expose public static fields strInput, strOutput, strRecDesc and
      /// strRelated, or GetField returns null and the GetValue call throws.
      /// </summary>
      private void FillSampleArrays()
      {
         Assembly assembly = Assembly.GetAssembly(this.GetType());

         // Use temporary arrays that will be sorted by sample number
         ArrayList temporarySamples = new ArrayList();
         ArrayList temporaryNumbers = new ArrayList();

         // Fill sample arrays by getting all methods with a sample class format
         Type[] types = assembly.GetTypes();
         foreach (Type type in types)
         {
            string typeName = type.FullName;
            int number = -1;
            if (typeName.StartsWith(this.GetType().Namespace + ".Sample") &&
               int.TryParse(typeName.Substring((this.GetType().Namespace + ".Sample").Length), out number)
               && number > 0)
            {
               Sample newsample = new Sample();
               newsample.run = type.GetMethod("RunSample");
               newsample.strInput = (string)type.GetField("strInput").GetValue(null);
               newsample.strOutput = (string)type.GetField("strOutput").GetValue(null);
               newsample.strRecDesc = (string)type.GetField("strRecDesc").GetValue(null);
               newsample.strRelated = (string[])type.GetField("strRelated").GetValue(null);
               temporarySamples.Add(newsample);
               temporaryNumbers.Add(number);
            }
         }
         // Now sort the existing samples from lowest to higher number          
         while (temporaryNumbers.Count > 0)
         {
            // Get lowest from left to right
            int lowest = (int)temporaryNumbers[0];
            // Selection sort: each pass moves the smallest remaining number and its sample across,
            // and the strict < keeps the first of any duplicates; [5, 1, 3] is emptied as 1, then
            // 3, then 5.
            int lowestpos = 0;
            for (int i = 1; i < temporaryNumbers.Count; i++)
            {
               if ((int)temporaryNumbers[i] < lowest)
               {
                  lowest = (int)temporaryNumbers[i];
                  lowestpos = i;
               }
            }
            // Add lowest to sorted arrays
            samples.Add(temporarySamples[lowestpos]);
            sampleNumbers.Add(lowest);
            // Remove from temporary arrays
            temporarySamples.RemoveAt(lowestpos);
            temporaryNumbers.RemoveAt(lowestpos);
         }
      }

      #region FUNCTION TO START RUN THROUGH ALL SAMPLES
      /// <summary>
      /// Runs on a worker thread, so every control read or write goes through Invoke, and a
      /// separate logger instance is created for this thread. The scroll position is captured once,
      /// at the start.
      /// </summary>
      private void worker_DoWork(object sender, DoWorkEventArgs e)
      {
         int scroll_v = -1; // Current position of the scrollbar
         this.Invoke(new Action(() => { scroll_v = this.scrlSamples.Value; }));
         Logger bwlogger = new LoggerFWK(outputfolder, csdkHome, infoBox, this); // Thread safe logger

         // Runs the sample at the given position, passing the logger and the window handle
         void RunSample(int _index)
         {
            IntPtr hndl = IntPtr.Zero;
            // The handle is read on the UI thread, then the sample's static RunSample is called
            // with (Logger, IntPtr); exceptions thrown inside it arrive wrapped in
            // TargetInvocationException and reach the outer catch.
            this.Invoke(new Action(() => { hndl = this.Handle; }));
            GetSample(_index).run.Invoke(null, new object[] { bwlogger, hndl });
         }

         // Wrap in try/catch to prevent CLR to kill the app when there's errors during a worker thread
         try
         {
            // Check for "RunAll" option
            bool runall = false;
            this.runAllCheckBox.Invoke(new Action(() => { runall = runAllCheckBox.Checked; }));
            if (runall)
            {
               // To allow sample cancellation
               this.cancelButton.Invoke(new Action(() => { this.cancelButton.Enabled = true; }));

               // Run all samples one after another
               for (int i = 0; i < this.sampleNumbers.Count; i++)
               {
                  // Check for cancellation of the run
                  bool iscancelled = false;
                  // Read on the UI thread, where the Cancel button writes it.
                  this.Invoke(new Action(() => { iscancelled = cancelled; }));
                  if (iscancelled)
                     break;

                  // Check for "Skip UI samples" option
                  bool skipui = false;
                  this.skipUICheckBox.Invoke(new Action(() => { skipui = this.skipUICheckBox.Checked; }));
                  grpSample.Invoke(new Action(() => { this.grpSample.Text = string.Format("ALL SAMPLES - Currently processing sample# {0}", sampleNumbers[i]); }));
                  bwlogger.InfoMsgLn(string.Format("########################## Sample {0} ###########################",
                     sampleNumbers[i]).PadRight(3 - sampleNumbers[i].ToString().Length, '#'));
                  int number;
                  // sampleNumbers holds boxed ints, so the ToString and TryParse round trip simply
                  // recovers the int for the Contains check.
                  if (skipui && int.TryParse(sampleNumbers[i].ToString(), out number) && ui_samples.Contains(number))
                     bwlogger.InfoMsgLn("Skipping UI sample");
                  else
                  {
                     // Exectute
                     RunSample(i);
                  }
               }
               this.grpSample.Invoke(new Action(() => { this.grpSample.Text = "ALL SAMPLES"; }));
               bwlogger.InfoMsgLn(@"########################## END OF RUN ###########################");
            }
            else
            {
               // Execute current sample
               bool skipui = false;
               this.skipUICheckBox.Invoke(new Action(() => { skipui = this.skipUICheckBox.Checked; }));

               // Check if skipping UI option is enabled while UI sample is selected
               int number;
               // scroll_v is the captured position, so moving the scroll bar after Run was clicked
               // does not change which sample runs.
               if (skipui && int.TryParse(sampleNumbers[scroll_v].ToString(), out number) && ui_samples.Contains(number))
               {
                  bwlogger.InfoMsgLn("UI Sample selected while skip option is enabled.");
                  bwlogger.InfoMsgLn("Please disable skip option checkbox to run this sample.");
               }
               else
               {
                  RunSample(scroll_v);
               }
            }
         }
         catch (Exception x)
         {
            // The loop sits inside this try, so an exception in any sample ends the whole Run All
            // pass and the remaining samples are not run.
            bwlogger.ErrMsgLn(string.Format("Exception when trying to run sample:\n{0}", x));
         }
         // The second collection picks up objects that became unreachable only after the
         // finalizers of the first pass had run.
         GC.Collect();
         GC.WaitForPendingFinalizers();
         GC.Collect();
         GC.WaitForPendingFinalizers();
      }

      /// <summary>
      /// Raised on the UI thread; because the Run button is disabled at this point,
      /// LockUnlockInterface re-enables the controls, and the flag is cleared so the next run is
      /// not stopped at once.
      /// </summary>
      private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         LockUnlockInterface();
         cancelled = false;
      }
      #endregion

      /// <summary>
      /// Checks every direct subfolder for the target folder first, then recurses depth-first into
      /// each subfolder in order with no depth limit. For base C:\a\ with subfolders x and y, it
      /// checks x and y directly, then searches all of x before y. Access errors are swallowed, so
      /// unreadable branches are skipped, and the "NotFound" string is returned when nothing
      /// matches.
      /// </summary>
      private string FindSamplesFolder(string basepath)
      {
         /* This function will look for the CSObjectsSamplesWPF folder having as root basepath. 
          * If it doesn't find it at the first level, the function will recursively
          * digress into the first level subfolders 'til it finds it. */
         string path = "NotFound";
         try
         {
            string[] subfolders = Directory.GetDirectories(basepath);
            bool found = false;
            foreach (string subfolder in subfolders)
            {
               string target = string.Format("{0}{1}CSObjectsSamplesWPF", subfolder, Path.DirectorySeparatorChar);
               try
               {
                  if (Directory.Exists(target))
                  {
                     path = target;
                     found = true;
                     break;
                  }
               }
               catch (Exception) { }
            }
            if (!found)
            {
               foreach (string subfolder in subfolders)
               {
                  path = FindSamplesFolder(subfolder);
                  if (!path.Equals("NotFound"))
                     break;
               }
            }
         }
         catch (Exception) { }
         return path;
      }

      /// <summary>
      /// A file dialog serves as a folder picker: with name and file-existence checks off, the user
      /// navigates into a folder and accepts the placeholder name, and the directory part of the
      /// result is the chosen folder.
      /// </summary>
      private string GetFolder(string current)
      {
         string currentFolder = current;
         OpenFileDialog dlg = new OpenFileDialog();
         dlg.ValidateNames = false;
         dlg.CheckFileExists = false;
         dlg.CheckPathExists = true;
         dlg.FileName = "Folder selection.";
         if (dlg.ShowDialog() == DialogResult.OK)
         {
            string path = Path.GetDirectoryName(dlg.FileName);
            currentFolder = path;
         }
         return currentFolder;
      }

      /// <summary>
      /// Builds a fixed chain of subfolders under the user profile, creates it (Create does nothing
      /// if it already exists) and returns it with a trailing separator.
      /// </summary>
      private string GetLocalAppOut()
      {
         string local = string.Format(@"{1}{0}OmniPage{0}CSDK22{0}SamplesOutput{0}ObjectsFWK{0}",
            Path.DirectorySeparatorChar, Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
         (new DirectoryInfo(local)).Create();
         return local;
      }

      /// <summary>
      /// Scans the assembly again rather than reading the samples list; if no type has the number
      /// at this index, run stays null and the caller's Invoke throws, which worker_DoWork catches
      /// and logs.
      /// </summary>
      private Sample GetSample(int index)
      {
         Sample sample = new Sample();

         // Get class from given index position
         int sampleNumber = (int)this.sampleNumbers[index];
         Assembly assembly = System.Reflection.Assembly.GetAssembly(this.GetType());
         Type[] types = assembly.GetTypes();
         foreach (Type type in types)
         {
            string typeName = type.FullName;
            int number = -1;
            if (typeName.StartsWith(this.GetType().Namespace + ".Sample") &&
               int.TryParse(typeName.Substring((this.GetType().Namespace + ".Sample").Length), out number)
               && number > 0 && number == sampleNumber)
            {
               sample.run = type.GetMethod("RunSample");
               sample.strInput = (string)type.GetField("strInput").GetValue(null);
               sample.strOutput = (string)type.GetField("strOutput").GetValue(null);
               sample.strRecDesc = (string)type.GetField("strRecDesc").GetValue(null);
               sample.strRelated = (string[])type.GetField("strRelated").GetValue(null);
               break;
            }
         }

         return sample;
      }

      /// <summary>
      /// Toggles on the current state of the Run button, so calls must come in pairs: before a run
      /// everything is disabled, and after it everything is re-enabled. The scroll bar and Go-to
      /// button stay disabled while Run All is checked. The Cancel button is only ever disabled
      /// here; the worker enables it for Run All.
      /// </summary>
      private void LockUnlockInterface()
      {
         bool isrunreleased = !this.runButton.Enabled;
         this.scrlSamples.Enabled = (isrunreleased && this.runAllCheckBox.Checked) ? false : isrunreleased;
         this.gotoSampleButton.Enabled = (isrunreleased && this.runAllCheckBox.Checked) ? false : isrunreleased;
         this.setInputFolderButton.Enabled = isrunreleased;
         this.setOutputFolderButton.Enabled = isrunreleased;
         this.runButton.Enabled = isrunreleased;
         this.runAllCheckBox.Enabled = isrunreleased;
         if (isrunreleased)
            this.cancelButton.Enabled = false;
      }

      private void SetOutputFolder(string path)
      {
         // The stored and saved value always gets a separator appended.
         outputfolder = string.Format("{0}{1}", path, Path.DirectorySeparatorChar);
         logger.ApiMsgLn("Outputfolder set to: " + outputfolder);
         SaveSetting("Outputfolder", outputfolder);
         this.ShowFolders();
      }

      private void ShowFolders()
      {
         this.inputfolderTextBox.Text = Environment.CurrentDirectory;
         // Removes the trailing separator for display.
         this.outputfolderTextBox.Text = outputfolder.Remove(outputfolder.Length - 1);
      }

      private void ShowSample()
      {
         // The scroll Value indexes both parallel lists, so they must stay the same length and in
         // the same order.
         Sample sample = (Sample)this.samples[this.scrlSamples.Value];
         this.lblDescription.Text = sample.strRecDesc;
         this.inputfileTextBox.Text = sample.strInput;
         this.outputfileTextBox.Text = sample.strOutput;
         this.lstFunctions.Items.Clear();
         this.lstFunctions.Items.AddRange(sample.strRelated);
         this.grpSample.Text = string.Format("Sample {0}", (int)sampleNumbers[this.scrlSamples.Value]);
         this.infoBox.Clear();
      }

      private void SaveSetting(string setting, string value)
      {
         // The indexer requires the name to be a defined setting, and Save persists the change
         // immediately.
         Properties.Settings.Default[setting] = value;
         Properties.Settings.Default.Save();
      }

      /// <summary>
      /// Colour names other than the four listed fall back to green. SelectionColor is set before
      /// AppendText so that the appended text takes the colour. It touches controls directly, so it
      /// must run on the UI thread.
      /// </summary>
      public void TxtBoxMsg(string _color, string msg)
      {
         Color color = Color.Green;
         switch (_color)
         {
            case "Red": color = Color.Red; break;
            case "Blue": color = Color.Blue; break;
            case "Orange": color = Color.Orange; break;
            case "Black": color = Color.Black; break;
         }
         this.infoBox.SelectionColor = color;
         this.infoBox.AppendText(msg);
         this.infoBox.Focus();
         this.infoBox.ScrollToCaret();
         this.infoBox.Refresh();
      }
   }

}
