/*
 * Finds the tables on an image and logs their layout and cell text. Decomposition is limited to
 * table zones, and the zones are copied into user zones so that each table can have its structure
 * located. The page is then recognized and the zones copied again, so their splitters, cells and
 * recognized letters can be read. Cell text is built by matching each letter's zone index and cell
 * number against the current zone and cell. The engine starts without module initialization, a
 * warning result is only logged, and ForceQuit in the finally block runs on every exit.
 */
using System;
using System.Text;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System.IO;

namespace CSObjectsSamples
{
    public class Sample049
    {
        //Sample49 identify tabular zone and get table structure information after decomposition and recognition
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample49 Application **\n");
                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                // Engine.RECERR is read right after Init. Only the module-warning value is
                // handled, and it is only logged; processing continues either way.
                Engine.Init(csdkHOME: logger.csdkHome, moduleInitialization: false);
                //[12]
                if (Engine.RECERR == RECERR.RECERR_MODULE_INIT_WARNINGS)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }
                     
                using (SettingCollection settings = new SettingCollection())
                {
                    // [13] Load image which contain tables

                    logger.InfoMsg("Load image -- Page.Page\n");
                    // The image path is the current directory plus strInput, and index 0 selects
                    // the first image.
                    using (Page page = new Page(Path.Combine(Directory.GetCurrentDirectory(), strInput), 0, settings, false))
                    {
                        //[14]
                        logger.InfoMsg("Ignore all zones during decomposition, but WT_TABLE -- SettingCollection.PageDescription\n");
                        // This is set after the page is loaded and before LocateZones, the call
                        // that decomposes the page.
                        settings.PageDescription = PAGEDESCRIPTION.PD_TABLESONLY;

                        //[15]
                        logger.InfoMsg("Locate zones -- Page.LocateZones\n");
                        page.LocateZones();

                        //[16]
                        logger.InfoMsg("Copy OCR zones to user zones -- OCRZones.CopyToUserZones\n");
                        // LocateZones fills OCRZones, while the loop below walks UserZones, so
                        // this copy has to happen between them.
                        page.OCRZones.CopyToUserZones();

                        foreach(UserZone currZone in page.UserZones)
                        {
                            logger.InfoMsg("Get zone -- UserZone.GetZoneInfo\n");
                            // Every zone read in this method uses IMAGE_SRC coordinates, so all
                            // the positions logged share one frame.
                            ZONE zone = currZone.GetZoneInfo(IMAGEINDEX.IMAGE_SRC);

                            logger.ListMsgLn("Type: " + zone.type.ToString() + ", Position: (l=" + zone.rectBBox.left.ToString() +
                                ", t=" + zone.rectBBox.top.ToString() + ", r=" + zone.rectBBox.right.ToString() +
                                ", b=" + zone.rectBBox.bottom.ToString() + ")");


                            //[17]
                            // if the zone is a table...
                            if (zone.type == ZONETYPE.ZT_TABLE)
                            {
                                logger.ListMsgLn("Analyzing table structure -- InputZone.LocateTable");
                                // Only zones whose type is ZT_TABLE get their structure located,
                                // and this happens before Recognize.
                                currZone.LocateTable(false);
                            }
                        }

                        //[18]
                        logger.InfoMsg("Recognize image -- Page.Recognize\n");
                        // Recognize runs after LocateTable and before any letters are read.
                        page.Recognize();

                        logger.InfoMsg("Copy OCR zones to user zones -- OCRZones.CopyToUserZones\n");
                        // The OCR zones are copied again after recognition, so the second loop
                        // reads the zones as they stand after Recognize.
                        page.OCRZones.CopyToUserZones();

                        foreach (UserZone zone in page.UserZones)
                        {
                            logger.InfoMsg("Get zone -- UserZone.GetZoneInfo\n");
                            ZONE info = zone.GetZoneInfo(IMAGEINDEX.IMAGE_SRC);
                            // The as cast yields null for a zone that is not an InputZone.
                            // zoneBase is used only inside the table branch.
                            InputZone zoneBase = zone as InputZone;
                            logger.InfoMsg("Accessing table cells\n");
                            //[19]
                            if (info.type == ZONETYPE.ZT_TABLE)
                            {
                                logger.InfoMsg("Get horizontal splitters -- InputZone.GetHorizontalTableSplitters\n");
                                // Rows and columns are logged as the splitter count plus one. For
                                // example, 2 horizontal splitters give 3 rows, and 0 vertical
                                // splitters give 1 column.
                                int[] horizontal = zoneBase.GetHorizontalTableSplitters(IMAGEINDEX.IMAGE_SRC);
                                logger.InfoMsg("Get vertical splitters -- InputZone.GetVerticalTableSplitters\n");
                                int[] vertical = zoneBase.GetVerticalTableSplitters(IMAGEINDEX.IMAGE_SRC);

                                logger.ListMsgLn("Type = " + info.type.ToString() + ", Position = (l=" + info.rectBBox.left.ToString() +
                                    ", t=" + info.rectBBox.top.ToString() + ", r=" + info.rectBBox.right.ToString() + ", b=" + info.rectBBox.bottom.ToString() +
                                    "), Rows = " + (horizontal.Length + 1).ToString() + ", Columns = " + (vertical.Length + 1).ToString());

                                //[20]
                                logger.InfoMsg("Get cells -- InputZone.GetTableCells\n");
                                // The loop index j, starting at 0, is compared with each letter's
                                // cellNum, so a cell's number is taken to be its position in this
                                // array.
                                CELL_INFO[] cells = zoneBase.GetTableCells(IMAGEINDEX.IMAGE_SRC);
                                for (int j = 0; j < cells.Length; j++)
                                {
                                    StringBuilder cellText = new StringBuilder();
                                    // get all letters in current image
                                    logger.InfoMsg("Get recognized letters - Image.GetLetters\n");
                                    // GetLetters is called once per cell and returns the letters
                                    // of the whole source image. A table with n cells therefore
                                    // scans the full letter list n times.
                                    LETTER[] letters = page[IMAGEINDEX.IMAGE_SRC].GetLetters();
                                    // fillin letters in a defined zone cell and put into string
                                    for (int i = 0; i < letters.Length; i++)
                                    {
                                        // A letter counts for this cell only when its zone equals
                                        // this zone's Index and its cellNum equals j. The zone
                                        // test keeps out letters from other tables that share the
                                        // same cell number.
                                        if (letters[i].zone == zoneBase.Index && letters[i].cellNum == j)
                                        {
                                            cellText.Append(letters[i].code);
                                        }
                                    }

                                    // Cells are logged numbered from 1 (j + 1), while the matching
                                    // above uses j from 0. A cell with no matching letters logs
                                    // empty text.
                                    logger.ListMsgLn("Cell" + (j + 1).ToString() + ": Position = (l=" + cells[j].rect.left.ToString() + ", t=" +
                                        cells[j].rect.top.ToString() + ", r=" + cells[j].rect.right.ToString() + ", b=" + cells[j].rect.bottom.ToString() +
                                        "), Text = " + cellText);
                                }
                            }
                        }       
                    }
                }
            }
            catch (Exception except)
            {
                logger.ErrMsgLn(except.Message);
                return;
            }
            finally
            {
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample49 application\n");
            }
        }

        public static string strRecDesc = "ACCESSING TABLE STRUCTURE INFORMATION\n" +
                                          "Create an empty document. Load and image containing table. Perform decomposition, look for tables only. " +
                                          "Perform recognition, access OCZZone table information.";
        public static string[] strRelated = { " Engine."+nameof(Engine.Init),
                                              " Engine."+nameof(Engine.ForceQuit),
                                              " Page.Page",
                                              " SettingCollection."+nameof(SettingCollection.PageDescription),
                                              " Page."+nameof(Page.LocateZones),
                                              " OCRZones."+nameof(OCRZones.CopyToUserZones),
                                              " UserZone."+nameof(UserZone.GetZoneInfo),
                                              " "+nameof(InputZone)+"."+nameof(InputZone.LocateTable),
                                              " Page."+nameof(Page.Recognize),
                                              " "+nameof(InputZone)+"."+nameof(InputZone.GetHorizontalTableSplitters),
                                              " "+nameof(InputZone)+"."+nameof(InputZone.GetVerticalTableSplitters),
                                              " "+nameof(InputZone)+"."+nameof(InputZone.GetTableCells),
                                              " Image."+nameof(Image.GetLetters)};
        /// <summary>
        /// RunSample reads this file from the current directory.
        /// </summary>
        public static string strInput = "SAMPLE49.TIF";
        public static string strOutput = "N/A";
    }
}
