/*
 * A Windows Forms main window that drives a document recognition engine. It creates the engine
 * when constructed and keeps one current document at a time, attached to four view controls. Menu
 * items and toolbar buttons route to handlers that call the engine: open, create, save, load or
 * scan page images, delete pages, locate zones, recognize, proof and export text. Shared state is
 * the engine, its documents collection, the current document and a set of public bool flags. Each
 * handler sets those flags around its work, and UpdateMenuItems turns them into the Enabled state
 * of most commands. Teardown always disposes the document, then the collection, then the engine,
 * either before InitEngine re-creates them or from the form's Closing event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace Galtarix.CaptureCSDK.SAppCSharp
{
    public class SAppCSharp : System.Windows.Forms.Form
    {
        #region Members

        //interface elements
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuAction;
        private System.Windows.Forms.MenuItem menuActionLoadImage;
        private System.Windows.Forms.MenuItem menuActionScanImage;
        private System.Windows.Forms.MenuItem menuActionDelete;
        private System.Windows.Forms.MenuItem menuActionLocate;
        private System.Windows.Forms.MenuItem menuActionRecognize;
        private System.Windows.Forms.MenuItem menuActionProofing;
        private System.Windows.Forms.MenuItem menuActionSaveText;
        //file menu
        private System.Windows.Forms.MenuItem menuFileNew;
        private System.Windows.Forms.MenuItem menuFileOpen;
        private System.Windows.Forms.MenuItem menuFileSave;
        private System.Windows.Forms.MenuItem menuFileClose;
        private System.Windows.Forms.MenuItem menuFileSep;
        private System.Windows.Forms.MenuItem menuFileExit;

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        //program members
        public bool IsEngineInitialized;//tracks whether the IPRO engine is initialized
        /// <summary>
        /// Set when a document has been added and attached to the views; UpdateMenuItems requires
        /// it for every document command.
        /// </summary>
        public bool IsDocOpen;          //tracks whether docement is ready to do actions
        public bool IsImagePresence;    //tracks whether there are any pages
        public bool IsImageRecognized;  //tracks whether there are pages to do recognition actions with
        /// <summary>
        /// True only while OnActionScanImage runs; on top of IsActionProcess it also disables New
        /// and Open, which otherwise stay enabled.
        /// </summary>
        public bool IsScanProcess;
        /// <summary>
        /// Raised by each long-running handler before its work and cleared after, so
        /// UpdateMenuItems greys out every flag-driven command in between.
        /// </summary>
        public bool IsActionProcess;

        //Enhanced Structure members
        public Galtarix.OmniPageCSDK.IproPlus.Engine engine;
        /// <summary>
        /// Collection the current document is added to; obtained once per engine in InitEngine and
        /// disposed with it.
        /// </summary>
        public Galtarix.OmniPageCSDK.IproPlus.Documents documents;
        /// <summary>
        /// The single current document, or null; CloseDocument detaches it from all four views
        /// before disposing it.
        /// </summary>
        public Galtarix.OmniPageCSDK.IproPlus.Document document;

        //dialogs
        private System.Windows.Forms.OpenFileDialog _openFileDialog;
        private System.Windows.Forms.SaveFileDialog _saveFileDialog;

        //toolbar
        private System.Windows.Forms.ToolBar toolBar;
        private System.Windows.Forms.ToolBarButton ButtonSep0;
        private System.Windows.Forms.ToolBarButton ButtonNew;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolBarButton ButtonOpen;
        private System.Windows.Forms.ToolBarButton ButtonSave;
        private System.Windows.Forms.ToolBarButton ButtonSep1;
        private System.Windows.Forms.ToolBarButton ButtonActionLoad;
        private System.Windows.Forms.ToolBarButton ButtonActionScan;
        private System.Windows.Forms.ToolBarButton ButtonSep2;
        private System.Windows.Forms.ToolBarButton ButtonActionDelete;
        private System.Windows.Forms.ToolBarButton ButtonActionRecognize;
        private System.Windows.Forms.ToolBarButton ButtonActionLocate;
        private System.Windows.Forms.ToolBarButton ButtonSep3;
        private System.Windows.Forms.ToolBarButton ButtonActionProof;
        private System.Windows.Forms.ToolBarButton ButtonActionSaveText;
        private System.Windows.Forms.ToolBarButton ButtonSep4;

        //help menu
        private System.Windows.Forms.MenuItem menuHelp;
        private System.Windows.Forms.MenuItem menuAbout;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mnuScanWiz;
        private System.Windows.Forms.ToolBarButton ButtonAbout;

        //COM object
        private Galtarix.OmniPageCSDK.ToolBoxes.ThumbnailView axTvc;
        private Galtarix.OmniPageCSDK.ToolBoxes.DetailView axDmc;
        private Galtarix.OmniPageCSDK.ToolBoxes.ImageView axIvc;
        private Galtarix.OmniPageCSDK.ToolBoxes.EditorView axTec;

        /// <summary>
        /// Used both as the user dictionary name that open and create look for or make, and as the
        /// Proof button's tooltip.
        /// </summary>
        private const string STR_UDPROOFING = "Proofing";
        #endregion


        /// <summary>
        /// The engine is set up before InitializeComponent, so the view fields are still null here;
        /// that is why CloseDocument null-checks each view.
        /// </summary>
        public SAppCSharp()
        {
            //Initialize Engine
            InitEngine();

            //
            // Required for Windows Form Designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the engine, collection and document are
            // released by OnClose through ReleaseEngine.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// Do not modify its contents using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SAppCSharp));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuFileNew = new System.Windows.Forms.MenuItem();
            this.menuFileOpen = new System.Windows.Forms.MenuItem();
            this.menuFileSave = new System.Windows.Forms.MenuItem();
            this.menuFileClose = new System.Windows.Forms.MenuItem();
            this.menuFileSep = new System.Windows.Forms.MenuItem();
            this.mnuScanWiz = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuFileExit = new System.Windows.Forms.MenuItem();
            this.menuAction = new System.Windows.Forms.MenuItem();
            this.menuActionLoadImage = new System.Windows.Forms.MenuItem();
            this.menuActionScanImage = new System.Windows.Forms.MenuItem();
            this.menuActionDelete = new System.Windows.Forms.MenuItem();
            this.menuActionLocate = new System.Windows.Forms.MenuItem();
            this.menuActionRecognize = new System.Windows.Forms.MenuItem();
            this.menuActionProofing = new System.Windows.Forms.MenuItem();
            this.menuActionSaveText = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.ButtonSep0 = new System.Windows.Forms.ToolBarButton();
            this.ButtonNew = new System.Windows.Forms.ToolBarButton();
            this.ButtonOpen = new System.Windows.Forms.ToolBarButton();
            this.ButtonSave = new System.Windows.Forms.ToolBarButton();
            this.ButtonSep1 = new System.Windows.Forms.ToolBarButton();
            this.ButtonActionLoad = new System.Windows.Forms.ToolBarButton();
            this.ButtonActionScan = new System.Windows.Forms.ToolBarButton();
            this.ButtonSep2 = new System.Windows.Forms.ToolBarButton();
            this.ButtonActionDelete = new System.Windows.Forms.ToolBarButton();
            this.ButtonActionRecognize = new System.Windows.Forms.ToolBarButton();
            this.ButtonActionLocate = new System.Windows.Forms.ToolBarButton();
            this.ButtonSep3 = new System.Windows.Forms.ToolBarButton();
            this.ButtonActionProof = new System.Windows.Forms.ToolBarButton();
            this.ButtonActionSaveText = new System.Windows.Forms.ToolBarButton();
            this.ButtonSep4 = new System.Windows.Forms.ToolBarButton();
            this.ButtonAbout = new System.Windows.Forms.ToolBarButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.axTvc = new Galtarix.OmniPageCSDK.ToolBoxes.ThumbnailView();
            this.axDmc = new Galtarix.OmniPageCSDK.ToolBoxes.DetailView();
            this.axIvc = new Galtarix.OmniPageCSDK.ToolBoxes.ImageView();
            this.axTec = new Galtarix.OmniPageCSDK.ToolBoxes.EditorView();
            ((System.ComponentModel.ISupportInitialize)(this.axTvc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axDmc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axIvc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTec)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuAction,
            this.menuHelp});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileClose,
            this.menuFileSep,
            this.mnuScanWiz,
            this.menuItem1,
            this.menuFileExit});
            this.menuFile.Text = "&File";
            // 
            // menuFileNew
            // 
            this.menuFileNew.Index = 0;
            this.menuFileNew.Text = "&New";
            this.menuFileNew.Click += new System.EventHandler(this.OnCreate);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Index = 1;
            this.menuFileOpen.Text = "&Open";
            this.menuFileOpen.Click += new System.EventHandler(this.OnFileOpen);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Enabled = false;
            this.menuFileSave.Index = 2;
            this.menuFileSave.Text = "&Save";
            this.menuFileSave.Click += new System.EventHandler(this.OnFileSave);
            // 
            // menuFileClose
            // 
            this.menuFileClose.Enabled = false;
            this.menuFileClose.Index = 3;
            this.menuFileClose.Text = "&Close";
            this.menuFileClose.Click += new System.EventHandler(this.OnFileClose);
            // 
            // menuFileSep
            // 
            this.menuFileSep.Index = 4;
            this.menuFileSep.Text = "-";
            // 
            // mnuScanWiz
            // 
            this.mnuScanWiz.Index = 5;
            this.mnuScanWiz.Text = "Scanner &Wizard";
            this.mnuScanWiz.Click += new System.EventHandler(this.mnuScanWiz_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 6;
            this.menuItem1.Text = "-";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Index = 7;
            this.menuFileExit.Text = "E&xit";
            this.menuFileExit.Click += new System.EventHandler(this.OnExit);
            // 
            // menuAction
            // 
            this.menuAction.Index = 1;
            this.menuAction.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuActionLoadImage,
            this.menuActionScanImage,
            this.menuActionDelete,
            this.menuActionLocate,
            this.menuActionRecognize,
            this.menuActionProofing,
            this.menuActionSaveText});
            this.menuAction.Text = "&Action";
            //
            // menuActionLoadImage
            //
            this.menuActionLoadImage.Index = 0;
            this.menuActionLoadImage.Text = "&Load Image";
            this.menuActionLoadImage.Click += new System.EventHandler(this.OnActionLoadImage);
            //
            // menuActionScanImage
            //
            this.menuActionScanImage.Index = 1;
            this.menuActionScanImage.Text = "S&can Image";
            this.menuActionScanImage.Click += new System.EventHandler(this.OnActionScanImage);
            //
            // menuActionDelete
            //
            this.menuActionDelete.Enabled = false;
            this.menuActionDelete.Index = 2;
            this.menuActionDelete.Text = "&Delete";
            this.menuActionDelete.Click += new System.EventHandler(this.OnActionDelete);
            //
            // menuActionLocate
            //
            this.menuActionLocate.Enabled = false;
            this.menuActionLocate.Index = 3;
            this.menuActionLocate.Text = "Loca&te";
            this.menuActionLocate.Click += new System.EventHandler(this.OnActionLocate);
            //
            // menuActionRecognize
            //
            this.menuActionRecognize.Enabled = false;
            this.menuActionRecognize.Index = 4;
            this.menuActionRecognize.Text = "&Recognize";
            this.menuActionRecognize.Click += new System.EventHandler(this.OnActionRecognize);
            //
            // menuActionProofing
            //
            this.menuActionProofing.Enabled = false;
            this.menuActionProofing.Index = 5;
            this.menuActionProofing.Text = "&Proofing";
            this.menuActionProofing.Click += new System.EventHandler(this.OnActionProof);
            //
            // menuActionSaveText
            //
            this.menuActionSaveText.Enabled = false;
            this.menuActionSaveText.Index = 6;
            this.menuActionSaveText.Text = "Sa&ve Text";
            this.menuActionSaveText.Click += new System.EventHandler(this.OnActionSaveText);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 2;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuAbout});
            this.menuHelp.Text = "&Help";
            // 
            // menuAbout
            // 
            this.menuAbout.Index = 0;
            this.menuAbout.Text = "A&bout SAppCSharp";
            this.menuAbout.Click += new System.EventHandler(this.OnHelpAbout);
            // 
            // toolBar
            // 
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.ButtonSep0,
            this.ButtonNew,
            this.ButtonOpen,
            this.ButtonSave,
            this.ButtonSep1,
            this.ButtonActionLoad,
            this.ButtonActionScan,
            this.ButtonSep2,
            this.ButtonActionDelete,
            this.ButtonActionRecognize,
            this.ButtonActionLocate,
            this.ButtonSep3,
            this.ButtonActionProof,
            this.ButtonActionSaveText,
            this.ButtonSep4,
            this.ButtonAbout});
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.imageList;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(752, 28);
            this.toolBar.TabIndex = 4;
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // ButtonSep0
            // 
            this.ButtonSep0.Name = "ButtonSep0";
            this.ButtonSep0.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // ButtonNew
            // 
            this.ButtonNew.ImageIndex = 0;
            this.ButtonNew.Name = "ButtonNew";
            this.ButtonNew.ToolTipText = "New";
            // 
            // ButtonOpen
            // 
            this.ButtonOpen.ImageIndex = 1;
            this.ButtonOpen.Name = "ButtonOpen";
            this.ButtonOpen.ToolTipText = "Open";
            // 
            // ButtonSave
            // 
            this.ButtonSave.Enabled = false;
            this.ButtonSave.ImageIndex = 2;
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.ToolTipText = "Save";
            // 
            // ButtonSep1
            // 
            this.ButtonSep1.Name = "ButtonSep1";
            this.ButtonSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // ButtonActionLoad
            // 
            this.ButtonActionLoad.ImageIndex = 3;
            this.ButtonActionLoad.Name = "ButtonActionLoad";
            this.ButtonActionLoad.ToolTipText = "Load Image";
            // 
            // ButtonActionScan
            // 
            this.ButtonActionScan.ImageIndex = 4;
            this.ButtonActionScan.Name = "ButtonActionScan";
            this.ButtonActionScan.ToolTipText = "Scan";
            // 
            // ButtonSep2
            // 
            this.ButtonSep2.Name = "ButtonSep2";
            this.ButtonSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.ButtonActionDelete.Enabled = false;
            this.ButtonActionDelete.ImageIndex = 5;
            this.ButtonActionDelete.Name = "ButtonActionDelete";
            this.ButtonActionDelete.ToolTipText = "Delete page";
            this.ButtonActionRecognize.Enabled = false;
            this.ButtonActionRecognize.ImageIndex = 6;
            this.ButtonActionRecognize.Name = "ButtonActionRecognize";
            this.ButtonActionRecognize.ToolTipText = "Recognize";
            this.ButtonActionLocate.Enabled = false;
            this.ButtonActionLocate.ImageIndex = 7;
            this.ButtonActionLocate.Name = "ButtonActionLocate";
            this.ButtonActionLocate.ToolTipText = "Locate";
            // 
            // ButtonSep3
            // 
            this.ButtonSep3.Name = "ButtonSep3";
            this.ButtonSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // ButtonActionProof
            // 
            this.ButtonActionProof.Enabled = false;
            this.ButtonActionProof.ImageIndex = 8;
            this.ButtonActionProof.Name = "ButtonActionProof";
            this.ButtonActionProof.ToolTipText = STR_UDPROOFING;
            // 
            // ButtonActionSaveText
            // 
            this.ButtonActionSaveText.Enabled = false;
            this.ButtonActionSaveText.ImageIndex = 9;
            this.ButtonActionSaveText.Name = "ButtonActionSaveText";
            this.ButtonActionSaveText.ToolTipText = "Save text";
            // 
            // ButtonSep4
            // 
            this.ButtonSep4.Name = "ButtonSep4";
            this.ButtonSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // ButtonAbout
            // 
            this.ButtonAbout.ImageIndex = 10;
            this.ButtonAbout.Name = "ButtonAbout";
            this.ButtonAbout.ToolTipText = "About";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            // 
            // axTvc
            // 
            this.axTvc.Enabled = true;
            this.axTvc.Location = new System.Drawing.Point(11, 29);
            this.axTvc.Name = "axTvc";
            this.axTvc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTvc.OcxState")));
            this.axTvc.Size = new System.Drawing.Size(255, 351);
            this.axTvc.TabIndex = 5;
            // 
            // axDmc
            // 
            this.axDmc.Enabled = true;
            this.axDmc.Location = new System.Drawing.Point(17, 333);
            this.axDmc.Name = "axDmc";
            this.axDmc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDmc.OcxState")));
            this.axDmc.Size = new System.Drawing.Size(707, 79);
            this.axDmc.TabIndex = 6;
            // 
            // axIvc
            // 
            this.axIvc.Enabled = true;
            this.axIvc.Location = new System.Drawing.Point(280, 36);
            this.axIvc.Name = "axIvc";
            this.axIvc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axIvc.OcxState")));
            this.axIvc.Size = new System.Drawing.Size(215, 287);
            this.axIvc.TabIndex = 7;
            // 
            // axTec
            // 
            this.axTec.Enabled = true;
            this.axTec.Location = new System.Drawing.Point(510, 36);
            this.axTec.Name = "axTec";
            this.axTec.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTec.OcxState")));
            this.axTec.Size = new System.Drawing.Size(241, 286);
            this.axTec.TabIndex = 8;
            // 
            // SAppCSharp
            // 
            this.ClientSize = new System.Drawing.Size(752, 425);
            this.Controls.Add(this.axTec);
            this.Controls.Add(this.axIvc);
            this.Controls.Add(this.axDmc);
            this.Controls.Add(this.axTvc);
            this.Controls.Add(this.toolBar);
            this.Menu = this.mainMenu;
            this.Name = "SAppCSharp";
            this.Text = "Galtarix OmniPage Capture SDK - Visual Controls Sample Application (C#)";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClose);
            this.Load += new System.EventHandler(this.SAppCSharp_Load);
            this.Resize += new System.EventHandler(this.OnResize);
            ((System.ComponentModel.ISupportInitialize)(this.axTvc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axDmc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axIvc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axTec)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// 
        [STAThread]
        static void Main()
        {
            // Any exception from construction, engine setup or the message loop is shown in a
            // message box and ends the program.
            try
            {
                SAppCSharp form = new SAppCSharp();
                // The constructor has already set IsEngineInitialized, so this call does nothing
                // unless that setup was undone.
                form.Init();

                // Lays out the views once before the window is shown; OnResize ignores both
                // arguments, so nulls are accepted.
                form.OnResize(null, null);
                Application.Run(form);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Init engine
        /// </summary>
        public void Init()
        {
            // Guards against re-creating a live engine; InitEngine itself always tears down the
            // old one first.
            if (!IsEngineInitialized)
                InitEngine();
        }
        /// <summary>
        /// Builds a fresh engine, its documents collection and the flag that marks both as ready,
        /// discarding any previous ones.
        /// </summary>
        public void InitEngine()
        {
            //set macro and pdm 
            string macroDirPath = "";
            string pdmDirPath = "";

            //Release engine first
            ReleaseEngine();

            // The macro and pdm paths above are passed to Init exactly as held.
            engine = new Galtarix.OmniPageCSDK.IproPlus.Engine();
            //Init engine
            engine.Init("", "", macroDirPath, pdmDirPath);

            //Get handle to main window to provide error boxes
            engine.WindowHandle = this.Handle;

            // The collection must exist before any handler calls documents.Add.
            engine.GetDocuments(out documents);

            // Set only after every step above succeeded; if one throws, the flag stays false and
            // the next Init or handler retries.
            IsEngineInitialized = true;
        }
        /// <summary>
        /// Disposes in reverse order of creation: document first, then collection, then engine,
        /// clearing each reference so a repeat call is harmless.
        /// </summary>
        private void ReleaseEngine()
        {
            //Close document
            CloseDocument();

            //UnInit Engine
            if (documents != null)
            {
                documents.Dispose();
                documents = null;
            }
            if (engine != null)
            {
                engine.Dispose();
                engine = null;
            }
        }
        /// <summary>
        /// Detaches every view before disposing, so no view keeps a disposed document; the null
        /// checks let this run from the constructor before the views exist.
        /// </summary>
        private void CloseDocument()
        {
            //Detach document from containers
            if (axDmc != null)
                axDmc.Detach();
            if (axTvc != null)
                axTvc.Detach();
            if (axIvc != null)
                axIvc.Detach();
            if (axTec != null)
                axTec.Detach();

            // A null document means nothing is open, so closing twice or with no document does
            // nothing further.
            if (document != null)
            {
                document.Dispose();
                document = null;
            }
        }
        /// <summary>
        /// Replaces the current document with one read from a chosen file, gives it a user
        /// dictionary, and sets the flags from its page count.
        /// </summary>
        private void OnFileOpen(object sender, System.EventArgs e)
        {
            if (!IsEngineInitialized)
            {
                InitEngine();
            }

            // Raised before the dialog, so all flag-driven commands stay disabled while the user
            // picks a file.
            IsActionProcess = true;
            UpdateMenuItems();

            try
            {
                //Release document first
                CloseDocument();
                // Flags are cleared as soon as the old document closes; if the dialog is cancelled
                // or a later step throws, they stay false.
                IsDocOpen = false;
                IsImagePresence = false;
                IsImageRecognized = false;

                //Prompt user for a file name
                _openFileDialog = new OpenFileDialog();
                // The trailing empty pair ends the filter string; FilterIndex is one-based, so 1
                // selects the first pattern.
                _openFileDialog.Filter = "IPRO Document Files(*.opd)|*.opd|" +
                                            "SDD Document Files(*.sdd)|*.sdd|" +
                                            "|";
                _openFileDialog.FilterIndex = 1;
                //Open IPRO document
                if (DialogResult.OK == _openFileDialog.ShowDialog())
                {
                    string FileName = _openFileDialog.FileName;

                    // An empty name returns at once, before the flags are restored below.
                    if (FileName.Length <= 0)
                        return;

                    //Create document
                    documents.Add(out document);

                    //Attach document to Controls
                    axDmc.Attach(document);
                    // The views are attached before Open, so they are already bound when the
                    // file's pages arrive.
                    axTvc.Attach(document);
                    axIvc.Attach(document);
                    axTec.Attach(document);

                    //Open IPRO document
                    document.Open(FileName);

                    //Set available user dictionary to document
                    string defaultUd = "";
                    // Scans user dictionaries from the last index down to 0 and stops on the first
                    // one named Proofing. For example, with 3 dictionaries it checks indexes 2, 1,
                    // 0; if none match, defaultUd keeps the name at index 0.
                    int userDictCount = document.CDCount(Galtarix.OmniPageCSDK.IproPlus.CD_TYPE.CD_UD);
                    // The post-decrement makes the loop body see count-1 down to 0 and skips the
                    // loop entirely when the count is 0.
                    while (userDictCount-- > 0)
                    {
                        defaultUd = document.CDName(Galtarix.OmniPageCSDK.IproPlus.CD_TYPE.CD_UD, userDictCount);
                        if (defaultUd.CompareTo(STR_UDPROOFING) == 0)
                            break;
                    }
                    // Reached with an empty name when the document has no user dictionaries; a
                    // Proofing dictionary is then created, saved into the document, and used.
                    if (defaultUd == "")
                    {
                        // No dictionary has been found. Create new one and load
                        Galtarix.OmniPageCSDK.IproPlus.UDManager udManager = null;
                        engine.GetUDManager(ref udManager);

                        udManager.Create();
                        udManager.SaveAs(STR_UDPROOFING, document);
                        udManager.Close();
                        defaultUd = STR_UDPROOFING;
                        udManager.Dispose();
                    }
                    // Sets whichever name the search or creation settled on as the document's
                    // active dictionary.
                    if (defaultUd != "")
                        document.SetUserDictionary(defaultUd, true);

                    // Marks the document open only after opening and dictionary setup succeeded;
                    // an exception before this leaves it attached but flagged closed.
                    IsDocOpen = true;

                    //Check whether the document has pages
                    Galtarix.OmniPageCSDK.IproPlus.Pages pages = null;
                    document.GetPages(ref pages);

                    // Page presence decides whether Delete, Locate and Recognize become available.
                    if (pages.Count > 0)
                        this.IsImagePresence = true;
                    else
                        this.IsImagePresence = false;

                    pages.Dispose();
                }
            }
            catch
            {
            }

            // Any exception above is swallowed, and the menu state is rebuilt from whatever flags
            // were set before it.
            IsActionProcess = false;
            UpdateMenuItems();

        }
        /// <summary>
        /// Starts an empty document. Unlike OnFileOpen it never searches: it always creates and
        /// activates a new Proofing dictionary.
        /// </summary>
        private void OnCreate(object sender, System.EventArgs e)
        {
            IsActionProcess = true;
            UpdateMenuItems();

            try
            {
                if (!IsEngineInitialized)
                {
                    InitEngine();
                }

                //Release document first
                CloseDocument();

                // Create new document
                documents.Add(out document);

                //Attach document to Controls
                axDmc.Attach(document);
                axTvc.Attach(document);
                axIvc.Attach(document);
                axTec.Attach(document);
                // Each new document gets its own dictionary saved under the fixed name, then the
                // manager is closed and disposed.
                Galtarix.OmniPageCSDK.IproPlus.UDManager udManager = null;
                engine.GetUDManager(ref udManager);

                udManager.Create();
                udManager.SaveAs(STR_UDPROOFING, document);
                udManager.Close();
                document.SetUserDictionary(STR_UDPROOFING, true);
                udManager.Dispose();

                // Left false if any step above throws, so the document commands stay off.
                IsDocOpen = true;
            }
            catch
            {
                //Do not care since this is quite rare - no licences available for example
            }
            // The page flags are not touched here, so they keep their values from before the new
            // document.
            IsActionProcess = false;

            UpdateMenuItems();
        }
        /// <summary>
        /// Closes the current document and clears the three document flags, leaving the engine
        /// alive.
        /// </summary>
        private void OnFileClose(object sender, System.EventArgs e)
        {
            CloseDocument();
            IsDocOpen = false;
            IsImagePresence = false;
            IsImageRecognized = false;

            UpdateMenuItems();
        }
        /// <summary>
        /// Derives each command's Enabled state from the flags. For example, with a document open,
        /// pages present, nothing recognized and no action running, Save, Load, Scan, Delete,
        /// Locate and Recognize are on while Proof and Save Text are off.
        /// </summary>
        private void UpdateMenuItems()
        {
            // Several ToolBar items are diabled during scanning process because the scanning processes A/S message
            // and CSDK user interface is constantly in the process o scanning (see exception reaction in OnActionScanImage()
            this.ButtonNew.Enabled = !this.IsScanProcess;
            this.ButtonOpen.Enabled = !this.IsScanProcess;
            this.menuFileNew.Enabled = !this.IsScanProcess;
            this.menuFileOpen.Enabled = !this.IsScanProcess;

            //file menu
            this.ButtonSave.Enabled = IsDocOpen && !IsActionProcess;
            // File-level commands need only an open document and no running action.
            this.ButtonActionLoad.Enabled = IsDocOpen && !IsActionProcess;
            this.ButtonActionScan.Enabled = IsDocOpen && !IsActionProcess;
            this.menuFileSave.Enabled = IsDocOpen && !IsActionProcess;
            this.menuFileClose.Enabled = IsDocOpen && !IsActionProcess;
            this.menuActionLoadImage.Enabled = IsDocOpen && !IsActionProcess;
            this.menuActionScanImage.Enabled = IsDocOpen && !IsActionProcess;

            //document menu
            this.ButtonActionDelete.Enabled = IsDocOpen && IsImagePresence && !IsActionProcess;
            // Page commands also need at least one page.
            this.ButtonActionLocate.Enabled = IsDocOpen && IsImagePresence && !IsActionProcess;
            this.ButtonActionRecognize.Enabled = IsDocOpen && IsImagePresence && !IsActionProcess;
            this.menuActionDelete.Enabled = IsDocOpen && IsImagePresence && !IsActionProcess;
            this.menuActionLocate.Enabled = IsDocOpen && IsImagePresence && !IsActionProcess;
            this.menuActionRecognize.Enabled = IsDocOpen && IsImagePresence && !IsActionProcess;

            // Proofing and text export also need recognized results.
            this.ButtonActionProof.Enabled = IsDocOpen && IsImagePresence && IsImageRecognized && !IsActionProcess;
            this.ButtonActionSaveText.Enabled = IsDocOpen && IsImagePresence && IsImageRecognized && !IsActionProcess;
            this.menuActionProofing.Enabled = IsDocOpen && IsImagePresence && IsImageRecognized && !IsActionProcess;
            this.menuActionSaveText.Enabled = IsDocOpen && IsImagePresence && IsImageRecognized && !IsActionProcess;
        }
        /// <summary>
        /// Writes the current document to a chosen file; a cancelled dialog, an empty name or any
        /// save error leaves it unsaved and silent.
        /// </summary>
        private void OnFileSave(object sender, System.EventArgs e)
        {
            IsActionProcess = true;
            UpdateMenuItems();

            try
            {
                _saveFileDialog = new SaveFileDialog();
                // Only the first filter entry is offered; the trailing empty pair closes the
                // string.
                _saveFileDialog.Filter = "IPRO Document Files(*.opd)|*.opd|" +
                    "|";
                _saveFileDialog.FilterIndex = 1;

                if (_saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string FileName = _saveFileDialog.FileName;

                    if (FileName.Length > 0)
                    {
                        document.Save(FileName);
                    }
                }
            }
            catch
            {
            }

            IsActionProcess = false;

            UpdateMenuItems();
        }
        /// <summary>
        /// Adds an image file as a page. If no document is open it first creates and attaches one,
        /// without the Proofing dictionary that OnCreate adds.
        /// </summary>
        private void OnActionLoadImage(object sender, System.EventArgs e)
        {
            if (!IsEngineInitialized)
            {
                InitEngine();
            }

            // This implicit creation runs before IsActionProcess is raised, so it is not covered
            // by the disabled state.
            if (!IsDocOpen)
            {
                //Release document first
                CloseDocument();

                //Create document
                documents.Add(out document);

                //Attach document to Controls
                axDmc.Attach(document);
                axTvc.Attach(document);
                axIvc.Attach(document);
                axTec.Attach(document);
                IsDocOpen = true;
            }

            // From here until the end, the flag-driven commands are disabled while the dialog is
            // shown and the image loads.
            IsActionProcess = true;
            UpdateMenuItems();

            _openFileDialog = new OpenFileDialog();
            // The first entry combines the extensions listed after it, and the final entry matches
            // any file.
            _openFileDialog.Filter = "All images (tif; jpg; pcx; dcx; bmp; sim; png; tfx; max; pdf; pgx)|*.tif;*.jpg;*.pcx;*.dcx;*.bmp;*.sim;*.awd;*.png;*.tfx;*.max;*.pdf|" +
                "Tif images (*.tif)|*.tif|" +
                "JPG images (*.jpg)|*.jpg|" +
                "PCX images (*.pcx)|*.pcx|" +
                "DCX images (*.dcx)|*.dcx|" +
                "BMP images (*.bmp)|*.bmp|" +
                "SIM images (*.sim)|*.sim|" +
                "PNG images (*.png)|*.png|" +
                "TFX images (*.tfx)|*.tfx|" +
                "MAX images (*.max)|*.max|" +
                "PDF images (*.pdf)|*.pdf|" +
                "PGX images|*.pgx|" +
                "All files (*.*)|*.*|" +
                "|";
            // One-based, so 2 preselects the Tif entry rather than the combined image filter.
            _openFileDialog.FilterIndex = 2;
            if (DialogResult.OK == _openFileDialog.ShowDialog())
            {
                string FileName = _openFileDialog.FileName;

                if (FileName.Length <= 0)
                    return;

                Galtarix.OmniPageCSDK.IproPlus.Page page = null;
                try
                {
                    // The returned page object is released right after loading; the page itself
                    // stays in the document.
                    document.LoadImage(FileName, -1, -1, ref page);
                    if (page != null)
                    {
                        page.Dispose();
                    }

                    // Reached only when LoadImage did not throw, so a failed load leaves the page
                    // flag as it was.
                    this.IsImagePresence = true;
                }
                catch
                {
                }
            }

            IsActionProcess = false;

            UpdateMenuItems();
        }
        /// <summary>
        /// Scans one page from the first scanner into the current document and updates page
        /// presence.
        /// </summary>
        private void OnActionScanImage(object sender, System.EventArgs e)
        {
            // IsScanProcess additionally disables New and Open for the whole scan.
            IsScanProcess = true;
            IsActionProcess = true;
            UpdateMenuItems();

            Galtarix.OmniPageCSDK.IproPlus.Scanners scanners = null;
            Galtarix.OmniPageCSDK.IproPlus.Scanner scanner = null;
            try
            {
                // With no scanners configured, the branch below only shows a message pointing to
                // the Scanner Wizard.
                engine.GetScanners(ref scanners);

                if (scanners.Count > 0)
                {
                    // get first available scanner, the scanner already set
                    scanners.GetItem(0, ref scanner);

                    // The first scanner is initialized only if it is not already initialized, so
                    // repeated scans reuse its state.
                    if (!scanner.Initialized)
                    {
                        scanner.Init(false, "");
                    }

                    Galtarix.OmniPageCSDK.IproPlus.Page page = null;
                    // Scans into the document; the returned page reference is released right away.
                    document.ScanImage(scanner, -1, ref page);
                    if (page != null)
                    {
                        page.Dispose();
                    }

                    //Check whether the document has pages
                    Galtarix.OmniPageCSDK.IproPlus.Pages pages = null;
                    // Re-reads the page count so presence reflects the document after the scan;
                    // this only sets the flag, never clears it.
                    document.GetPages(ref pages);

                    if (pages.Count > 0)
                    {
                        this.IsImagePresence = true;
                    }

                    pages.Dispose();
                }
                else
                {
                    MessageBox.Show("At least one scanner must be configured!\nThis can be done with File\\Scanner Wizard menu.",
                        "Scanning Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even when scanning throws, so both scanner objects are always released
                // before the flags are cleared.
                if (scanner != null)
                    scanner.Dispose();
                if (scanners != null)
                    scanners.Dispose();
            }

            // Both flags are cleared after the try, so the buttons return on success, on error and
            // when no scanner exists.
            IsScanProcess = false;
            IsActionProcess = false;
            UpdateMenuItems();
        }
        /// <summary>
        /// Removes the selected pages and recomputes both page flags from the pages that remain.
        /// </summary>
        private void OnActionDelete(object sender, System.EventArgs e)
        {
            Galtarix.OmniPageCSDK.IproPlus.Pages pages = null;
            document.GetPages(ref pages);

            // With no pages there is nothing to delete; the collection is released and the flags
            // stay as they were.
            if (pages.Count < 1)
            {
                pages.Dispose();
                return;
            }

            IsActionProcess = true;
            UpdateMenuItems();

            // Both flags start false and are set again only by the scan below.
            this.IsImagePresence = false;
            this.IsImageRecognized = false;

            // After this, pages.Count reflects only the remaining pages.
            pages.RemoveSelectedPages();

            // Walks the remaining pages from last to first. For example, if 2 of 3 remain and one
            // is recognized, both flags end true; if none remain, the loop is skipped and both
            // stay false.
            for (int i = pages.Count - 1; i >= 0; i--)
            {
                this.IsImagePresence = true;
                Galtarix.OmniPageCSDK.IproPlus.Page page = null;
                pages.GetItem(i, ref page);
                if (!this.IsImageRecognized && page.Recognized)
                    this.IsImageRecognized = true;
                page.Dispose();
            }
            IsActionProcess = false;

            UpdateMenuItems();
            pages.Dispose();
        }
        /// <summary>
        /// Locates zones on the active page only.
        /// </summary>
        private void OnActionLocate(object sender, System.EventArgs e)
        {
            IsActionProcess = true;
            UpdateMenuItems();

            // After new zones, earlier recognition results no longer count.
            document.LocateZones(0, Galtarix.OmniPageCSDK.IproPlus.RUNPAGE.RUNONLYACTIVEPAGE);

            IsActionProcess = false;
            // Cleared so Proof and Save Text stay off until Recognize runs again.
            this.IsImageRecognized = false;
            UpdateMenuItems();
        }
        /// <summary>
        /// Recognizes the active page, then marks results as present.
        /// </summary>
        private void OnActionRecognize(object sender, System.EventArgs e)
        {
            IsActionProcess = true;
            UpdateMenuItems();

            document.Recognize(Galtarix.OmniPageCSDK.IproPlus.RUNPAGE.RUNONLYACTIVEPAGE);

            Galtarix.OmniPageCSDK.IproPlus.Pages pages = null;
            document.GetPages(ref pages);

            // Set whenever the document has any page, not by checking which page was recognized.
            if (pages.Count > 0)
                this.IsImageRecognized = true;

            IsActionProcess = false;
            UpdateMenuItems();
            pages.Dispose();
        }
        /// <summary>
        /// Hands proofing to the text editor view for the attached document; flags and menu state
        /// are not changed.
        /// </summary>
        private void OnActionProof(object sender, System.EventArgs e)
        {
            axTec.StartProofing(true);
        }
        /// <summary>
        /// Exports the active page's recognized text through a named converter to a chosen file.
        /// </summary>
        private void OnActionSaveText(object sender, System.EventArgs e)
        {
            if (!IsDocOpen)
                return;

            Galtarix.OmniPageCSDK.IproPlus.Page page = null;
            document.GetActivePage(ref page);

            // Returns without a dialog when the active page has not been recognized; the page
            // reference is released on both paths.
            if (!page.Recognized)
            {
                page.Dispose();
                return;
            }
            page.Dispose();

            IsActionProcess = true;
            UpdateMenuItems();
            try
            {
                _saveFileDialog = new SaveFileDialog();
                _saveFileDialog.Filter = "Microsoft Word documents (*.doc)|*.DOC|"
                + "|";
                if ((_saveFileDialog.ShowDialog() == DialogResult.OK)
                    && (_saveFileDialog.FileName.Length > 0))
                {
                    // The converter is looked up by this name in the engine's converter
                    // collection; the dialog filter offers .doc names for its output.
                    string _ConverterName = "Converters.Text.RTF2000";

                    Galtarix.OmniPageCSDK.IproPlus.Converters converters = null;
                    engine.GetConverters(out converters);
                    Galtarix.OmniPageCSDK.IproPlus.Converter converter = null;

                    converters.GetItem(_ConverterName, out converter);
                    // Only the active page is converted; converter objects are disposed
                    // afterwards, or skipped if an exception was swallowed.
                    document.ConvertResults(_saveFileDialog.FileName, converter, Galtarix.OmniPageCSDK.IproPlus.RUNPAGE.RUNONLYACTIVEPAGE);
                    converters.Dispose();
                    converter.Dispose();
                }
            }
            catch
            {
            }

            IsActionProcess = false;

            UpdateMenuItems();
        }
        /// <summary>
        /// Shows a fixed text box with no engine calls.
        /// </summary>
        private void OnHelpAbout(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Galtarix OmniPage Capture SDK 21\r\nCopyright © 1995-2019, Galtarix Inc.\r\nVisual Controls Sample Application (C#)");
        }
        /// <summary>
        /// Runs when the window closes, including after Exit, and releases the document, collection
        /// and engine.
        /// </summary>
        private void OnClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //UnInit Engine
            if (IsEngineInitialized)
                ReleaseEngine();

            // Cleared so a later Init would build a new engine.
            IsEngineInitialized = false;
        }
        /// <summary>
        /// Lays out the four views below the toolbar. For example, with a 752x425 client area, a
        /// 28-pixel toolbar and a 79-pixel detail view: height 397, DetailHeight 313, ViewWidth
        /// 208.
        /// </summary>
        private void OnResize(object sender, System.EventArgs e)
        {
            //Calculate ClientSize of the main window
            Size ClientSize = this.ClientSize;
            // The toolbar sits at the top, so every view starts at this y offset.
            int ToolBarHeight = this.toolBar.Size.Height;
            ClientSize.Height -= ToolBarHeight;

            int Margin = 5; //Size of margin
            int DetailHeight = ClientSize.Height - axDmc.Height - Margin;
            // A fixed 128 pixels goes to the thumbnails; the rest is split into thirds, one for
            // the image and two for the text. For example, (752-128)/3 = 208.
            int ViewWidth = (ClientSize.Width - 128) / 3;

            //Size and position the Thumbnail Browser (by default it's on the left side)
            axTvc.Location = new System.Drawing.Point(Margin, ToolBarHeight);
            // In the example: at (5,28), sized 128x308.
            axTvc.Size = new System.Drawing.Size(128, DetailHeight - Margin);

            //Size and position the Detail List (by default along the bottom)
            axDmc.Location = new System.Drawing.Point(Margin, DetailHeight + ToolBarHeight);
            // Keeps its own height and spans the width minus both margins; in the example: at
            // (5,341), 742 wide.
            axDmc.Size = new System.Drawing.Size(ClientSize.Width - 2 * Margin, axDmc.Height);

            //Size and position the Image (by default on the center)
            axIvc.Location = new System.Drawing.Point(axTvc.Location.X + axTvc.Size.Width, ToolBarHeight);
            // Starts right after the thumbnails; in the example: at (133,28), sized 203x308.
            axIvc.Size = new System.Drawing.Size(ViewWidth - Margin, DetailHeight - Margin);

            //Size and position the Text (by default on the right)
            axTec.Location = new System.Drawing.Point(axIvc.Location.X + axIvc.Size.Width + Margin, ToolBarHeight);
            // In the example: at (341,28), sized 411x308.
            axTec.Size = new System.Drawing.Size(ViewWidth * 2 - Margin, DetailHeight - Margin);
        }

        /// <summary>
        /// Dispatches on the clicked button's ImageIndex, so changing a button's icon index changes
        /// which handler it runs.
        /// </summary>
        private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Separators keep the default index and match no case; indexes 0 to 10 map to the same
            // handlers the menu items use.
            switch (e.Button.ImageIndex)
            {
                case 0:
                    {
                        OnCreate(null, null);
                        break;
                    }
                case 1:
                    {
                        OnFileOpen(null, null);
                        break;
                    }
                case 2:
                    {
                        OnFileSave(null, null);
                        break;
                    }
                case 3:
                    {
                        OnActionLoadImage(null, null);
                        break;
                    }
                case 4:
                    {
                        OnActionScanImage(null, null);
                        break;
                    }
                case 5:
                    {
                        OnActionDelete(null, null);
                        break;
                    }
                case 6:
                    {
                        OnActionRecognize(null, null);
                        break;
                    }
                case 7:
                    {
                        OnActionLocate(null, null);
                        break;
                    }
                case 8:
                    {
                        OnActionProof(null, null);
                        break;
                    }
                case 9:
                    {
                        OnActionSaveText(null, null);
                        break;
                    }
                case 10:
                    {
                        OnHelpAbout(null, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the scanner setup wizard through the engine's scanner collection; any exception is
        /// caught and ignored.
        /// </summary>
        private void mnuScanWiz_Click(object sender, System.EventArgs e)
        {
            Galtarix.OmniPageCSDK.IproPlus.Scanners scanners = null;
            try
            {
                engine.GetScanners(ref scanners);
                // A zero IntPtr is passed where a window handle is expected, unlike the engine,
                // which was given this form's Handle.
                scanners.ScannerWizard("C# Sample Application for OmniPage CSDK", new IntPtr(0), false);
            }
            catch (Exception)
            {
                if (scanners != null)
                {
                    scanners.Dispose();
                }
            }

        }

        /// <summary>
        /// Applies the initial flag state to the commands once the form loads.
        /// </summary>
        private void SAppCSharp_Load(object sender, System.EventArgs e)
        {
            UpdateMenuItems();
        }

        /// <summary>
        /// Closing the form raises Closing, so OnClose releases the engine on this path too.
        /// </summary>
        private void OnExit(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
