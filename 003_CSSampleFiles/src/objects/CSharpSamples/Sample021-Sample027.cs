using System;
using System.Text;
using Galtarix.OmniPageCSDK.Objects;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.IO;

namespace CSObjectsSamples
{
    // ****Sample021****
    //
    // FILE:		Sample21.cs
    //
    // SUMMARY:		The following stages are performed in using the OPCSDK
    //				API in the sample:
    // 1. Initialize the engine.
    // 2. Initialize the scanner.
    // 3. Get the status of the ADF.
    // 4. Set the defaults for the scanner.
    // 5. Get the scanner's paper source.
    // 6. Set the paper source of the scanner.
    // 7. Read the images being fed into the scanner one by one in a loop with 
    //      rudimentary error handling.
    // 8. Save all the pages in one file.
    // 9. At the end close the engine.
    //
    // SAMPLE INPUT:scanner device available at the install location
    //				to create a single file Scanner21.tif
    //
    // SAMPLE RELATED: Engine.Init
    //		Scanner.ADFStatus
    //		Scanner.PaperSources
    //		Scanner.PaperSource
    //		Scanner.SetDefaults
    //		Page.Page
    //		Image.Save
    //		Scanners.Init
    //		Scanner.Selected
    //		Engine.ForceQuit
    //
    // RECOGNITION PHASES: Not applicable.

	public class Sample021
	{
        //Sample details
        public static string strRecDesc = "SCANNING WITH ADF (Automatic Document Feeder).\n" +
                                          "Getting B/W pages from the scanner's ADF one after another with default " +
                                          "scanner settings. Handling missing or empty ADF situations. Saving the " +
                                          "pages into a multiple-page image file.";
        public static string[] strRelated = { " Engine.Init", " Scanner.ADFStatus", " Scanner.PaperSources",
                                              " Scanner.PaperSource", " Scanner.SetDefaults", " Page.Page",
                                              " Image.Save", " Scanners.Init", " Scanner.Selected",
                                              " Engine.ForceQuit" };

        public static string strInput = "SCANNER with an ADF";
        public static string strOutput = "SCANNED21.TIF";

        /// <summary>
        /// Scans pages from the first scanner until the feeder stops reporting a ready state, then
        /// leaves them in one TIF. Every path, including early returns and exceptions, ends in
        /// Engine.ForceQuit.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample21 Application **\n");

                //Initialize the Recognition Engine
                Engine.Init(null, null, false, logger.csdkHome);

                // This code is only a warning. Execution continues with whichever modules did
                // initialize.
                if (Engine.RECERR == (RECERR)RecAPIConstants.REC_WARNING_MODULES_NOT_INITIALIZED)
                {
                    //print error message
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                //create
                using (SettingCollection scColl = new SettingCollection())
                {
                    // This stays null when no scanner is enumerated. The whole scanning block is
                    // then skipped, and only the finally block runs.
                    Scanner scanner = null;

                    //select the first installed scanner
                    logger.InfoMsg("Initializing the scanning subsystem -- Scanners.Init\n");
                    // Scanners.Init runs before the Scanners collection is created on the next
                    // line.
                    Scanners.Init(windowhndl, "SCANNER.INI", SCAN_INI.INI_RESET, null);
                    Scanners scs = new Scanners();
                    // Only the first enumerated scanner is used. The break stops after its
                    // Settings are bound to scColl, so those settings live only as long as the
                    // using block.
                    foreach (Scanner s in scs)
                    {
                        scanner = s;
                        scanner.Settings = scColl;
                        break;
                    }

                    if (scanner != null)
                    {
                        // The scanner is selected before its status, defaults and paper sources
                        // are queried.
                        scanner.Selected = true;

                        // ask if the scanner is available
                        logger.InfoMsg("Ask whether the scanner is available. For this use -- Scanner.ADFStatus\n");
                        RSDAS nStatus = scanner.ADFStatus;

                        // set scanner defaults
                        logger.InfoMsg("Set scanner default settings -- Scanner.SetDefaults\n");
                        // Defaults are applied before the paper source capabilities are read and
                        // the paper source is set.
                        scanner.SetDefaults();

                        // get scanner paper source capabilities
                        logger.InfoMsg("Get PaperSource capabilities -- Scanner.PaperSources\n");
                        // PaperSources is a bit mask of capabilities. The RSD_DETECTADF bit tested
                        // inside the loop comes from this same value.
                        RSDPS PaperSource = scanner.PaperSources;

                        // The sample returns only when neither ADF nor flatbed is reported. The
                        // finally block still calls Engine.ForceQuit on this early return.
                        if ((PaperSource & RSDPS.RSD_PAPERSOURCE_ADF) == 0 &&
                            (PaperSource & RSDPS.RSD_PAPERSOURCE_FLATBED) == 0)
                        {
                            logger.ApiMsg("Scanner's ADF is not connected or missing!\n");
                            return;
                        }

                        // set our paper source
                        logger.InfoMsg("Set the paper source of the scanner -- Scanner.PaperSource\n");
                        // When both bits are set, the ADF wins. The flatbed is chosen only when
                        // the ADF bit is clear.
                        if ((PaperSource & RSDPS.RSD_PAPERSOURCE_ADF) != 0)
                            scanner.PaperSource = RSDPS.RSD_PAPERSOURCE_ADF;
                        else
                            scanner.PaperSource = RSDPS.RSD_PAPERSOURCE_FLATBED;
                        // loop for scanning while ADF not empty
                        logger.LoopMsg("Loop for reading from the scanner's ADF\n");

                        int n_pages = 0;
                        // As a do-while, the body runs at least once, so a scanner without ADF
                        // detection always attempts one page.
                        do
                        {
                            // This check before scanning runs only when PaperSources carries
                            // RSD_DETECTADF. Without that bit the first page is scanned unchecked,
                            // and the status read after each page is the only thing that stops the
                            // loop.
                            if ((PaperSource & RSDPS.RSD_DETECTADF) != 0)
                            {
                                logger.InfoMsg("Get the status of the ADF -- Scanner.ADFStatus\n");
                                nStatus = scanner.ADFStatus;
                                // Only OK_READY and OK_BACKSIDE let a pass scan. Any other status
                                // ends the loop before a Page is built, so an empty or jammed
                                // feeder on the first pass saves nothing.
                                if (nStatus != RSDAS.RSD_ADFSTATUS_OK_READY && nStatus != RSDAS.RSD_ADFSTATUS_OK_BACKSIDE)
                                {
                                    logger.ApiMsg("ADF is empty for the first time.\n");
                                    break;
                                }
                            }

                            //load the page specified by the index
                            logger.InfoMsg("Loading the specified image (scanning) -- Page.Page\n");
                            // Building a Page from the scanner acquires one image per pass. The
                            // using block disposes it before the next page is requested.
                            using (Page page = new Page(scanner))
                            {
                                //save the page as a page of a multipage image file
                                logger.InfoMsg("Save the image -- Image.Save\n");
                                // Every pass writes to the same path. The log line below says each
                                // page goes into one multi-page TIF. No existing file is deleted
                                // first, unlike the text samples.
                                page[IMAGEINDEX.IDX_INPUTIMAGE].Save(
                                             logger.outputfolder + strOutput,
                                             IMF_FORMAT.IMF_TIF,
                                             true, false);
                                logger.ApiMsg("Image saved as a page of a TIF multi-page image file\n");
                            }


                            // Pre-increment, so the first logged count is 1 and equals the pages
                            // saved so far.
                            logger.LoopMsg("  Processed pages: " + (++n_pages).ToString());

                            logger.InfoMsg("Check the status of the ADF -- Scanner.ADFStatus\n");
                            // The status is read again after the page is saved. This value, not
                            // the earlier one, drives the loop condition.
                            nStatus = scanner.ADFStatus;
                            // This switch only logs. Whether the loop goes on is decided by the
                            // while condition, which accepts only OK_READY and OK_BACKSIDE. A
                            // blank job separator sheet (OK_BLANK) therefore ends the loop just
                            // like EMPTY or PAPER_JAM.
                            switch (nStatus)
                            {
                                case RSDAS.RSD_ADFSTATUS_EMPTY:
                                    logger.ApiMsg("ADF: Automatic Document Feeder is empty.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_OK_READY:
                                    logger.ApiMsg("ADF: Ready to scan the next page.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_OK_BLANK:
                                    logger.ApiMsg("ADF: Job separator sheet is detected in ADF.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_OK_BACKSIDE:
                                    logger.ApiMsg("ADF: Ready to process the 2nd side of the page.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_NOT_READY:
                                    logger.ApiMsg("ADF: Transparency adapter is not ready.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_READY:
                                    logger.ApiMsg("ADF: Transparency adapter is ready.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_DISCONNECT:
                                    logger.ApiMsg("ADF: ADF or transparency adapter is not connected.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_COVER:
                                    logger.ApiMsg("ADF: ADF or transparency adapter cover is open.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_PAPER_JAM:
                                    logger.ApiMsg("ADF: Paper jam.\n");
                                    break;
                                case RSDAS.RSD_ADFSTATUS_DOUBLEFEED:
                                    logger.ApiMsg("ADF: Double feed.\n");
                                    break;
                                default:
                                    logger.ApiMsg("ADF: Unknown status error.\n");
                                    break;
                            }
                        } while (nStatus == RSDAS.RSD_ADFSTATUS_OK_READY ||
                                 nStatus == RSDAS.RSD_ADFSTATUS_OK_BACKSIDE);
                    }
                }

            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);

                // Only a CSDKException carries a Code. Other exceptions get just the message
                // logged above.
                if ((e as CSDKException) != null)
                {
                    CSDKException ex2 = e as CSDKException;
                    if ((int)ex2.Code == (int)ERROR_CODES.ERR_SCANNER_AVAILABLE)
                    {
                        logger.ErrMsgLn("Connect and turn on the scanner and select it by the Scanner Setup Wizard\n");
                    }
                    else if ((int)ex2.Code == (int)ERROR_CODES.ERR_CSDK_SCANNER_NOT_AVAILABLE)
                    {
                        logger.ApiMsg("The scanner is not available.\n");
                    }
                }
                // Returning from the catch still runs the finally block, so the engine is released
                // here as well.
                return;
            }
            finally
            {
                // Releasing all recognition resources
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // This is the single release point for the engine in this sample. It runs after
                // success, after the early return and after any caught exception.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample21 application\n");
            }
        }
    }

    // ****Sample022****
    //
    // FILE:		Sample22.cs
    //
    // SUMMARY:		This sample is not used.
    //
    // SAMPLE INPUT: Scanner device available at the install directory
    //
    // SAMPLE RELATED: N/A
    //
    // RECOGNITION PHASES: Not applicable.

    public class Sample022
    {
        //Sample details
        public static string strRecDesc = "Not used";
        /// <summary>
        /// The array holds one empty string rather than being empty.
        /// </summary>
        public static string[] strRelated = { "" };

        public static string strInput = "N/A";
        public static string strOutput = "N/A";

        /// <summary>
        /// Does no engine work, so there is no Engine.Init and Engine.ForceQuit pair here.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            logger.InfoMsg("Not used sample\n");
        }
    }

    // ****Sample023****
    //
    // FILE:		Sample23.cs
    //
    // SUMMARY:		The following stages are performed in using the OPCSDK
    //				API in the sample:
    // 1. Initialize the engine.
    // 2. Load an image.
    // 3. Perform page layout analysis.
    // 4. Get the zones created during auto-zoning.
    // 5. Copy the zones to user zones.
    // 6. Save the zones for future usage.
    // 7. Load the zones again and recognize the image.
    // 8. Deallocate the resources.
    //
    // SAMPLE INPUT: SAMPLE1.TIF
    //
    // SAMPLE RELATED: Engine.Init
    //		Page.Page
    //		Page.LocateZones
    //		OCRZones.CopyToUserZones
    //		Page.SaveZones
    //		Page.LoadZones
    //		CodePages.Current
    //		Page.Recognize
    //		SettingCollection.DTXTOutputformat
    //		Page.Convert2DTXT
    //		Engine.ForceQuit
    //
    // RECOGNITION PHASES: The following phases of recognition
    //		were used in this sample:
    // 
    //		Page Layout analysis
    //
    //		Character Recognition

	public class Sample023
	{
        //Sample details
        public static string strRecDesc = "HANDLING ZONES. PAGE-LAYOUT ANALYSIS (AUTO-ZONING).\n" +
                                          "Loading a B/W image, auto-zoning. Saving the zones to a zone " +
                                          "file, loading another zone file, then recognizing the image.";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " Page.LocateZones",
                                              " OCRZones.CopyToUserZones", " Page.SaveZones", " Page.LoadZones",
                                              " CodePages.Current", " Page.Recognize",
                                              " SettingCollection.DTXTOutputformat", " Page.Convert2DTXT",
                                              " Engine.ForceQuit" };

        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "SAMPLE23.TXT";

    	/// <summary>
    	/// Auto-zones the first page and saves those zones. It then loads a zone file from a
    	/// different path, recognizes, and writes plain text.
    	/// </summary>
    	public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
    	{

		    try
		    {
			    logger.InfoMsg(
	               "** Title: OmniPage Capture Development System CSharp Sample23 Application **\n");

                //**** Initialize the Recognition Engine ****
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                // This code is only a warning. Execution continues with whichever modules did
                // initialize.
                if (Engine.RECERR == (RECERR)RecAPIConstants.REC_WARNING_MODULES_NOT_INITIALIZED)
                {
                    //recognition warning
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                //create
                using (SettingCollection scColl = new SettingCollection())
                {
                    //load the page specified by the index
                    logger.InfoMsg("Loading the specified image -- Page.Page\n");

                    // IMGF_FIRSTPAGE loads only the first page of the input. strInput is passed as
                    // is, without logger.outputfolder.
                    using (Page page = new Page(strInput,
                                                        RecAPIConstants.IMGF_FIRSTPAGE,
                                                        scColl, false))
                    {
                        //** Layout Analysis Phase  **
                        logger.InfoMsg("Layout analysis, auto-zoning -- Page.LocateZones\n");
                        page.LocateZones();

                        //copy OCR zone for user zones
                        logger.InfoMsg("Copy OCR zones to user zones -- OCRZones.CopyToUserZones\n");
                        // Copying happens after LocateZones, because auto-zoning fills OCRZones
                        // and the copy takes its content from them.
                        page.OCRZones.CopyToUserZones();

                        //save zones
                        logger.InfoMsg("Save zones into a file -- Page.SaveZones\n");
                        // The zones are written to the output folder under the input's base name.
                        page.SaveZones(logger.outputfolder + "SAMPLE1.ZON");

                        //load zones
                        logger.InfoMsg("Load zones from a file -- Page.LoadZones\n");
                        // "TEST1.ZON" has no output folder prefix, so it is not the file just
                        // saved. An exception here skips recognition and conversion and goes
                        // straight to the catch.
                        page.LoadZones("TEST1.ZON");

                        //**** Character Recognition Phase ****
                        logger.InfoMsg("Set code page -- CodePages.Current\n");
                        // The code page is set on the same scColl the page was built with, before
                        // Recognize and the conversion.
                        scColl.CodePages.Current = "Windows ANSI";

                        //Recognize the image
                        logger.InfoMsg("Recognize SAMPLE1.TIF file -- Page.Recognize\n");
                        page.Recognize();

                        //set output type (plain text)
                        logger.InfoMsg("Set direct text settings -- SettingCollection.DTXTOutputformat\n");
                        // The output format is set on scColl before Convert2DTXT, which is the
                        // call that writes the text.
                        scColl.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_PLAINTEXT;

                        //delete any existing output file
                        System.IO.File.Delete(logger.outputfolder + strOutput);

                        //Conversion into output text file
                        logger.InfoMsg("Conversion to output text file -- Page.Convert2DTXT\n");
                        // The existing output file is deleted just before this call, so nothing
                        // from an earlier run remains. File.Delete does not throw when the file is
                        // absent.
                        page.Convert2DTXT(logger.outputfolder + strOutput);
                    }
                }
		    }
		    catch (Exception e)
		    {
			    // Exception handling
			    logger.ErrMsgLn(e.Message);
		    }
		    finally
		    {
			    // Releasing all recognition resources
			    // This step is important to release
			    // engine resources.

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Engine.ForceQuit runs whether or not an exception was caught above.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample23 application\n");
            }
        }
	}

    // ****Sample024****
    //
    // FILE:		Sample24.cs
    //
    // SUMMARY:		The following stages are performed in using the OPCSDK
    //				API in the sample:
    // 1. Initialize the engine.
    // 2. Load an image.
    // 3. Perform page layout analysis.
    // 4. Get the zones created during auto-zoning, print the coordinates and
    //      type of the first zone.
    // 5. Delete all zones from the zone list.
    // 6. Deallocate the resources.
    //
    // SAMPLE INPUT: SAMPLE1.TIF
    //
    // SAMPLE RELATED: Engine.Init
    //		Page.Page
    //		Page.LocateZones
    //		OCRZone.GetZoneInfo
    //		OCRZones.Count
    //		UserZones.DeleteAll
    //		Engine.ForceQuit
    //
    // RECOGNITION PHASES: The following phases of recognition
    //		were used in this sample:
    // 
    //		Page Layout analysis

    public class Sample024
    {
        //Sample details
        public static string strRecDesc = "AUTO-ZONING, ZONE PROPERTY DISPLAY.\n" +
                                          "Loading a B/W image, auto-zoning. " +
                                          "Inquiry and display of zone properties.";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " Page.LocateZones",
                                              " OCRZone.GetZoneInfo", " OCRZones.Count",
                                              " UserZones.DeleteAll", " Engine.ForceQuit" };

        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "N/A";

        /// <summary>
        /// Auto-zones the first page and logs the zone count and the properties of the first zone.
        /// No output file is written.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            // 512 is only the starting capacity. Longer text still grows the builder.
            StringBuilder sb = new StringBuilder(512);
            
            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample24 Application **\n");


                //**** Initialize the Recognition Engine ****
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                // This code is only a warning. Execution continues with whichever modules did
                // initialize.
                if (Engine.RECERR == (RECERR)RecAPIConstants.REC_WARNING_MODULES_NOT_INITIALIZED)
                {
                    //recognition warning
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                //create
                using (SettingCollection scColl = new SettingCollection())
                {
                    //load the page specified by the index
                    logger.InfoMsg("Load the specified image -- Page.Page\n");

                    using (Page page = new Page(strInput,
                                                        RecAPIConstants.IMGF_FIRSTPAGE,
                                                        scColl, false))
                    {
                        //**** Layout Analysis Phase  ****
                        logger.InfoMsg("Auto-zoning -- Page.LocateZones\n");
                        page.LocateZones();

                        //Enumerate the zones attached to the image
                        logger.InfoMsg("Enumerate the zones attached to the image -- OCRZones.Count\n");
                        logger.ApiMsgLn("Number of zones = " +
                                                  page.OCRZones.Count.ToString());

                        //get info about a given zone of the image
                        logger.InfoMsg("Get info about a given zone of the image -- OCRZone.GetZoneInfo\n");
                        // The info is taken for IDX_INPUTIMAGE, the image the page was loaded
                        // from. Index 0 is the first zone produced by LocateZones.
                        ZONE zoneinfo = page.OCRZones[0].GetZoneInfo(IMAGEINDEX.IDX_INPUTIMAGE);

                        //print zone info
                        logger.ApiMsgLn("Zone coordinate left    = " +
                                                  zoneinfo.rectBBox.left.ToString());
                        logger.ApiMsgLn("Zone coordinate top     = " +
                                                  zoneinfo.rectBBox.top.ToString());
                        logger.ApiMsgLn("Zone coordinate right   = " +
                                                  zoneinfo.rectBBox.right.ToString());
                        logger.ApiMsgLn("Zone coordinate bottom  = " +
                                                  zoneinfo.rectBBox.bottom.ToString());
                        logger.ApiMsgLn("Zone recognition module = " +
                                                  zoneinfo.rm.ToString());
                        logger.ApiMsgLn("Zone filling method     = " +
                                                  zoneinfo.fm.ToString());
                        logger.ApiMsgLn("Zone type               = " +
                                                  zoneinfo.type.ToString());
                        // The builder is cleared before reuse, so no text from an earlier append
                        // remains.
                        sb.Length = 0;
                        sb.Append("Zone filter             = ");
                        // FILTER_DEFAULT is matched by equality first. Only otherwise is each flag
                        // decoded separately, and each name is appended with a leading space. For
                        // example, FILTER_DIGIT | FILTER_UPPERCASE prints "Zone filter
                        // =  FILTER_DIGIT FILTER_UPPERCASE".
                        if (zoneinfo.filter == CHR_FILTER.FILTER_DEFAULT)
                            sb.Append("FILTER_DEFAULT");
                        else
                        {
                            //check filter flags
                            if ((zoneinfo.filter & CHR_FILTER.FILTER_DIGIT) != 0)
                                sb.Append(" FILTER_DIGIT");
                            if ((zoneinfo.filter & CHR_FILTER.FILTER_UPPERCASE) != 0)
                                sb.Append(" FILTER_UPPERCASE");
                            if ((zoneinfo.filter & CHR_FILTER.FILTER_LOWERCASE) != 0)
                                sb.Append(" FILTER_LOWERCASE");
                            if ((zoneinfo.filter & CHR_FILTER.FILTER_PUNCTUATION) != 0)
                                sb.Append(" FILTER_PUNCTUATION");
                            if ((zoneinfo.filter & CHR_FILTER.FILTER_MISCELLANEOUS) != 0)
                                sb.Append(" FILTER_MISCELLANEOUS");
                            if ((zoneinfo.filter & CHR_FILTER.FILTER_PLUS) != 0)
                                sb.Append(" FILTER_PLUS");
                        }

                        logger.ApiMsgLn(sb.ToString());

                        //delete all zones
                        logger.InfoMsg("Delete all zones from the zone list -- UserZones.DeleteAll\n");
                        // DeleteAll acts on UserZones, not on the OCRZones read above.
                        page.UserZones.DeleteAll();
                    }
                }
            }
            catch (Exception e)
            {
                // Exception handling
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                // Releasing all recognition resources
                // This step is important to release
                // engine resources.

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Engine.ForceQuit runs whether or not an exception was caught above.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample24 application\n");
            }
        }
    }

    // ****Sample025****
    //
    // FILE:		Sample25.cs
    //
    // SUMMARY:		The following stages are performed in using the OPCSDK
    //				API in the sample:
    // 1. Initialize the engine.
    // 2. Load an image.
    // 3. Performs page layout analysis.
    // 4. Get the zones created during auto-zoning.
    // 5. Copy the zones to user zones.
    // 6. Create a new zone.
    // 7. Get the properties of the second user zone.
    // 8. Update the properties of the second user zone. Handle exceptions.
    // 9. Delete the fourth user zone. Handle exceptions.
    // 10. Deallocate the resources.
    //
    // SAMPLE INPUT: SAMPLE1.TIF
    //
    // SAMPLE RELATED: Engine.Init
    //		Page.Page
    //		Page.LocateZones
    //		OCRZones.CopyToUserZones
    //		UserZones.InsertInputZone
    //		InputZone.Update
    //		UserZone.Delete
    //		UserZone.GetZoneInfo
    //		Engine.ForceQuit
    //
    // RECOGNITION PHASES: The following phases of recognition
    //		were used in this sample:
    // 
    //		Page Layout analysis

	public class Sample025
	{
        //Sample details
        public static string strRecDesc = "INSERTING, UPDATING AND DELETING ZONES.\n" +
                                          "Loading a B/W image, auto-zoning. Inserting a new zone, " +
                                          "updating (modifying) an existing one and " +
                                          "deleting a zone.";
        public static string[] strRelated = { " Engine.Init", " Page.Page", " Page.LocateZones",
                                              " OCRZones.CopyToUserZones", " UserZones.InsertInputZone",
                                              " InputZone.Update", " UserZone.Delete", " UserZone.GetZoneInfo",
                                              " Engine.ForceQuit" };

        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "N/A";

        /// <summary>
        /// Auto-zones a page, then inserts, updates and deletes user zones. All of this happens in
        /// memory, and no output file is written.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample25 Application **\n");

                //****  Initialize the Recognition Engine ****
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                // This code is only a warning. Execution continues with whichever modules did
                // initialize.
                if (Engine.RECERR == (RECERR)RecAPIConstants.REC_WARNING_MODULES_NOT_INITIALIZED)
                {
                    //recognition warning
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                //create
                using (SettingCollection scColl = new SettingCollection())
                {
                    //load the page specified by the index
                    logger.InfoMsg("Load the specified image -- Page.Page\n");
                    using (Page page = new Page(strInput,
                                                        RecAPIConstants.IMGF_FIRSTPAGE,
                                                        scColl, false))
                    {
                        //**** Layout Analysis Phase  ****
                        logger.InfoMsg("Layout analysis, auto-zoning -- Page.LocateZones\n");
                        page.LocateZones();

                        //copy OCR zone for user zones
                        logger.InfoMsg("Copy OCR zones to User zones -- OCRZones.CopyToUserZones\n");
                        // The user zones hold the auto-zoning result before the new zone is
                        // inserted, so the indices below count from that list.
                        page.OCRZones.CopyToUserZones();

                        //Creating a zone
                        logger.InfoMsg("Inserting a new zone -- UserZones.InsertInputZone\n");
                        ZONE zoneinfo = new ZONE();


                        //initialize the zone
                        zoneinfo.rectBBox.left = 10;
                        zoneinfo.rectBBox.top = 10;
                        zoneinfo.rectBBox.right = 300;
                        zoneinfo.rectBBox.bottom = 150;
                        zoneinfo.type = ZONETYPE.ZT_RECOGN;
                        zoneinfo.fm = FILLINGMETHOD.FILL_AUTO;
                        zoneinfo.rm = RECOGNITIONMODULE.RM_DEFAULT;
                        // Every character class shown in the Sample024 filter decoding is included
                        // here except FILTER_PLUS.
                        zoneinfo.filter = CHR_FILTER.FILTER_DIGIT | CHR_FILTER.FILTER_UPPERCASE |
                                          CHR_FILTER.FILTER_LOWERCASE | CHR_FILTER.FILTER_PUNCTUATION |
                                          CHR_FILTER.FILTER_MISCELLANEOUS;
                        zoneinfo.chk_sect = "";
                        zoneinfo.chk_fn = null;
                        zoneinfo.chk_control = CHKCONTROL.CHK_ALL;
                        zoneinfo.userdata = 0;

                        // The indices 1 and 3 used below refer to the user zone list as it stands
                        // after this insertion, on top of the zones copied from auto-zoning.
                        page.UserZones.InsertInputZone(
                             zoneinfo,  0,
                             IMAGEINDEX.IDX_INPUTIMAGE);

                        //Getting input zone info
                        logger.InfoMsg("Getting zone info -- UserZone.GetZoneInfo\n");
                        // The info read here is edited and written back through Update. Update is
                        // reached through the InputZone cast, not through the UserZones element
                        // type.
                        zoneinfo = page.UserZones[1].GetZoneInfo(IMAGEINDEX.IDX_INPUTIMAGE);

                        //Update a zone
                        logger.InfoMsg("Updating a zone --InputZone.Update\n");
                        // Only the filter is narrowed, to uppercase letters. Every other field
                        // read back above is passed to Update unchanged.
                        zoneinfo.filter = CHR_FILTER.FILTER_UPPERCASE;
                        ((InputZone)page.UserZones[1]).Update(zoneinfo,
                                            IMAGEINDEX.IDX_INPUTIMAGE);

                        //Deleting a zone
                        logger.InfoMsg("Delete a zone from the zone list -- UserZone.Delete\n");
                        // Index 3 counts in the list after the insertion above, so at least four
                        // user zones must exist at this point. Any exception here goes to the
                        // catch, and the page is still disposed.
                        page.UserZones[3].Delete();
                    }
                }
            }
            catch (Exception e)
            {
                // Exception handling
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                // Releasing all recognition resources
                // This step is important to release
                // engine resources.

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Engine.ForceQuit runs whether or not an exception was caught above.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample25 application\n");
            }
        }
	}

    // ****Sample026****
    //
    // FILE:		Sample26.cs
    //
    // SUMMARY:		The following stages are performed in using the OPCSDK
    //				API in the sample:
    // 1. Initialize the engine.
    // 2. Load an image.
    // 3. Sets the configuration for the recognition module and the spell checker
    // 		to operate in mixed mode (non-interleaved).
    // 4. Performs image preprocessing.
    // 5. Perform recognition.
    // 6. Save the result as direct text.
    // 7. Deallocate the resources.
    //
    // SAMPLE INPUT: SAMPLE1.TIF
    //
    // SAMPLE RELATED: Engine.Init
    //		Languages.Current
    //		SpellLanguages.Spell
    //		SpellLanguages.Current
    //		CodePages.Current
    //		Page.Page
    //		Page.Preprocess
    //		Page.Recognize
    //		SettingCollection.DTXTOutputformat
    //		Page.Convert2DTXT
    //		Engine.ForceQuit
    //
    // RECOGNITION PHASES: The following phases of recognition
    //		were used in this sample:
    // 
    //		Image Preprocessing
    //
    //		Character Recognition
    //
    //		Check Listing

	public class Sample026
	{
        //Sample details
        public static string strRecDesc =
            "RECOGNIZING WITH CHECKING. SPELL CHECKING ENGLISH TEXT.\n" +
            "Setting the parameters of the checker to recognize and " +
            "check English text. Quick-recognizing a B/W image from " +
            "a single-page image file and saving it.";

        public static string[] strRelated = {" Engine.Init", " Languages.Current",
                                                " SpellLanguages.Spell", " SpellLanguages.Current",
                                                " CodePages.Current", " Page.Page", " Page.Preprocess",
                                                " Page.Recognize", " SettingCollection.DTXTOutputformat",
                                                " Page.Convert2DTXT", " Engine.ForceQuit" };

        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "SAMPLE26.TXT";

        /// <summary>
        /// Recognizes the first page as English with spell checking on, then writes plain text to
        /// the output folder.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
		{
		    try
		    {
			    logger.InfoMsg(
	               "** Title: OmniPage Capture Development System CSharp Sample26 Application **\n");
                
                //**** Initialize the Recognition Engine ****
                logger.InfoMsg("Initializing the Engine -- RecInit()\n");
                Engine.Init(null, null, false, logger.csdkHome);

                // This code is only a warning. Execution continues with whichever modules did
                // initialize.
                if (Engine.RECERR == (RECERR)RecAPIConstants.REC_WARNING_MODULES_NOT_INITIALIZED)
                {
                    //recognition warning
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                //create
                using (SettingCollection scColl = new SettingCollection())
                {
                    /* Set languages for recognition and spell check. Below we switch
                     * spell check on and set the language(s count is always 1).
                     * The arrays may be replaced with any language from LANGUAGES list
                     * in ArgTypes.cs */
                    logger.InfoMsg("Set current languages -- Languages.Current\n");
                    // A one-element array, so English is the only recognition language, matching
                    // the spell checking language set below.
                    scColl.Languages.Current = new LANGUAGES[1] { LANGUAGES.ENGLISH };
                    logger.InfoMsg("Enable/disable spell checking -- SpellLanguages.Spell\n");
                    // Spell checking is switched on and its language set before the Page is built
                    // with scColl.
                    scColl.SpellLanguages.Spell = true;
                    logger.InfoMsg("Specify language for spell checking -- SpellLanguages.Current\n");
                    scColl.SpellLanguages.Current = LANGUAGES.ENGLISH;
                    logger.InfoMsg("Set code page -- CodePages.Current\n");
                    scColl.CodePages.Current = "Windows ANSI";

                    //load the page specified by the index
                    logger.InfoMsg("Loading specified image -- Page.Page\n");
                    using (Page page = new Page(strInput,
                                                        RecAPIConstants.IMGF_FIRSTPAGE,
                                                        scColl, false))
                    {
                        //**** Image Preprocessing Phase  ****
                        logger.InfoMsg("Perform image pre-processing -- Page.Preprocess\n");
                        // Preprocess comes before Recognize, so recognition works on the
                        // preprocessed image.
                        page.Preprocess();

                        //**** Character Recognition Phase ****
                        logger.InfoMsg("Recognize SAMPLE1.TIF file -- Page.Recognize\n");
                        page.Recognize();

                        //set output type (plain text)
                        logger.InfoMsg("Set direct text settings -- SettingCollection.DTXTOutputformat\n");
                        scColl.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_PLAINTEXT;

                        //delete any existing output file
                        System.IO.File.Delete(logger.outputfolder + strOutput);

                        //Conversion into output text file
                        logger.InfoMsg("Conversion to output text file -- Page.Convert2DTXT\n");
                        // The previous output file is deleted just before this call. File.Delete
                        // does not throw when the file is absent.
                        page.Convert2DTXT(logger.outputfolder + strOutput);
                    }
                }
            }
		    catch (Exception e)
		    {
			    // Exception handling
			    logger.ErrMsgLn(e.Message);
            }
            finally
            {
                // Releasing all recognition resources
                // This step is important to release
                // engine resources.

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Engine.ForceQuit runs whether or not an exception was caught above.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample26 application\n");
            }
        }          
	}

    // ****Sample027****
    //
    // FILE:		Sample27.cs
    //
    // SUMMARY:		The following stages are performed in using the OPCSDK
    //				API in the sample:
    // 1. Initialize the engine.
    // 2. Load an image.
    // 3. Sets the configuration for the recognition module and the spell checker
    //		to operate in mixed mode (non-interleaved).
    // 4. Performs image preprocessing.
    // 5. Recognize a single page (false = recognize single page).
    // 6. Save the result as direct text.
    // 7. Deallocate the resources.
    //
    // SAMPLE INPUT: SAMPLE1.TIF
    //
    // SAMPLE RELATED: Engine.Init
    //		Languages.Current
    //		SpellLanguages.Spell
    //		SpellLanguages.Current
    //		SettingCollection.RMTradeoff
    //		CodePages.Current
    //		Page.Page
    //		Page.Preprocess
    //		Page.Recognize
    //		SettingCollection.DTXTOutputformat
    //		Page.Convert2DTXT
    //		Engine.ForceQuit
    //
    // RECOGNITION PHASES: The following phases of recognition
    //		were used in this sample:
    // 
    //		Image Preprocessing
    //
    //		Character Recognition
    //
    //		Check Listing

    public class Sample027
    {
        //Sample details
        public static string strRecDesc = 
            "SETTING TRADE-OFF. RECOGNIZING WITH CHECKING. SPELL CHECKING GERMAN TEXT.\n" +
            "Setting the parameters of the checker to recognize and check German text. " +
            "Specifying recognition trade-off. Quick-recognizing a B/W image from a single-page image file.";
        public static string[] strRelated = { " Engine.Init", " Languages.Current",
                                                " SpellLanguages.Spell", " SpellLanguages.Current",
                                                " SettingCollection.RMTradeoff", " CodePages.Current",
                                                " Page.Page", " Page.Preprocess", " Page.Recognize",
                                                " SettingCollection.DTXTOutputformat",
                                                " Engine.ForceQuit" };

        public static string strInput = "SAMPLE1.TIF";
        public static string strOutput = "SAMPLE27.TXT";

        public static void RunSample(Logger logger, IntPtr windowhndl = new IntPtr())
        {
            try
            {
                logger.InfoMsg(
                    "** Title: OmniPage Capture Development System CSharp Sample27 Application **\n");

                //**** Initialize the Recognition Engine ****
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, false, logger.csdkHome);

                // This code is only a warning. Execution continues with whichever modules did
                // initialize.
                if (Engine.RECERR == (RECERR)RecAPIConstants.REC_WARNING_MODULES_NOT_INITIALIZED)
                {
                    //recognition warning
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                //create
                using (SettingCollection scColl = new SettingCollection())
                {
                    /* Set languages for recognition and spell check. Below we switch
                     * spell check on and set the language(s count is always 1).
                     * The arrays may be replaced with any language from LANGUAGES list
                     * in ArgTypes.cs */
                    logger.InfoMsg("Set current languages -- Languages.Current\n");
                    // A one-element array, so German is the only recognition language, matching
                    // the spell checking language set below.
                    scColl.Languages.Current = new LANGUAGES[1] { LANGUAGES.GERMAN };
                    logger.InfoMsg("Enables/disable spell checking -- SpellLanguages.Spell\n");
                    scColl.SpellLanguages.Spell = true;
                    logger.InfoMsg("Select language for spell checking -- SpellLanguages.Current\n");
                    scColl.SpellLanguages.Current = LANGUAGES.GERMAN;
                    logger.InfoMsg("Set the recognition trade-off -- SettingCollection.RMTradeoff\n");
                    // The trade-off is set on scColl before the Page is built with it, so
                    // Preprocess and Recognize run with RMT_BEST_QUALITY.
                    scColl.RMTradeoff = RMTRADEOFF.RMT_BEST_QUALITY;
                    logger.InfoMsg("Set code page -- CodePages.Current\n");
                    scColl.CodePages.Current = "Windows ANSI";

                    //load the page specified by the index
                    logger.InfoMsg("Loading specified image -- Page.Page\n");

                    // The page is built after all language, spell, trade-off and code page
                    // settings are on scColl.
                    using (Page page = new Page((string)strInput,
                                                        RecAPIConstants.IMGF_FIRSTPAGE,
                                                        scColl, false))
                    {
                        //**** Image Preprocessing Phase  ****
                        logger.InfoMsg("Perform image pre-processing -- Page.Preprocess\n");
                        // Preprocess comes before Recognize, so recognition works on the
                        // preprocessed image.
                        page.Preprocess();

                        //**** Character Recognition Phase ****
                        logger.InfoMsg("Recognize SAMPLE1.TIF file -- Page.Recognize\n");
                        page.Recognize();

                        //set output type (plain text)
                        logger.InfoMsg("Set direct text settings -- SettingCollection.DTXTOutputformat\n");
                        scColl.DTXTOutputformat = DTXTOUTPUTFORMATS.DTXT_PLAINTEXT;

                        //delete any existing output file
                        System.IO.File.Delete(logger.outputfolder + strOutput);

                        //Conversion into output text file
                        logger.InfoMsg("Conversion to output text file -- Page.Convert2DTXT\n");
                        // The previous output file is deleted just before this call, so nothing
                        // from an earlier run remains.
                        page.Convert2DTXT(logger.outputfolder + strOutput);

                        // The trade-off goes back to default only after the conversion succeeds.
                        // If any earlier step throws, this line is skipped.
                        scColl.RMTradeoff = RMTRADEOFF.RMT_DEFAULT;
                    }
                }
            }
            catch (Exception e)
            {
                // Exception handling
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                // Releasing all recognition resources
                // This step is important to release
                // engine resources.

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Engine.ForceQuit runs whether or not an exception was caught above, including
                // when the trade-off reset was skipped.
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample27 application\n");
            }
        }          
    }

} ;
