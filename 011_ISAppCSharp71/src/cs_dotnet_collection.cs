/*
 * Four sample classes share one pattern: GetDescription and GetFunctionList return display text,
 * GetInput and GetOutput report file names, and Do runs the sample against Console.Engine.
 * RecSample42 loads an image, locates zones, analyses table structure, recognizes the page and
 * prints each table cell's rectangle and text. RecSample43 creates settings, saves them to a file,
 * resets them, reloads them, then clones the session and copies one setting into the clone.
 * RecSample44 marks, exports and saves an OPD file, and RecSample45 loads that file by name, so
 * RecSample45 needs RecSample44 to have run first. Every Do logs through InfoMsg, ApiMsg or
 * ListMsg, catches COMException before Exception, and disposes each acquired object in its finally
 * block.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Collections;
using Galtarix.OmniPageCSDK.IproPlus;
using ChoiceList = System.Collections.SortedList;

namespace ISAppCSharp71
{ /// <summary>
/// This application demonstrates the accessing table structure information functionality
/// </summary>
    public class RecSample42 : ISAppCSharp71.RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        /// <summary>
        /// Returns a title line, a platform newline, then the steps joined into one line; Do never
        /// reads this text.
        /// </summary>
        public string GetDescription()
        {
            return
                "ACCESSING TABLE STRUCTURE INFORMATION" + System.Environment.NewLine +
                "Create an empty document. " +
                "Load and image containing table. " +
                "Perform decomposition, look for tables only. " +
                "Perform recognition, access OCRZone table information.";
        }

        /// <summary>
        /// Builds a new list on every call holding API names as plain strings; Do does not consult
        /// it, so editing Do does not update this list.
        /// </summary>
        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Engine.Documents");
            FuncList.Add("Documents.Add");
            FuncList.Add("Document.WFHandler");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddPagesByState");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.AutoZoning_Table");
            FuncList.Add("Document.ActivePage");
            FuncList.Add("Document.Close");
            FuncList.Add("Page.LocateZones");
            FuncList.Add("Page.UserZones");
            FuncList.Add("Page.OCRZones");
            FuncList.Add("Page.CharacterArray");
            FuncList.Add("UserZone.BoundingRect");
            FuncList.Add("OCRZone.Type");
            FuncList.Add("OCRZone.TableCells");
            FuncList.Add("OCRZone.BoundingRect");
            FuncList.Add("TableCells.LocateCells");
            FuncList.Add("TableCells.RowCount");
            FuncList.Add("TableCells.ColumnCount");
            FuncList.Add("TableCells.TableBorder");
        }

        /// <summary>
        /// The flag is false in this class; the reported name is the same strInput that Do resolves
        /// with MkInputPath.
        /// </summary>
        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = false;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = false;
            output = "N/A";
        }

        /// <summary>
        /// Two workflows run on one WFHandler and one WFProcInfo variable: the first loads the
        /// image, then decomposition and table-cell analysis run directly on the active page, then
        /// a second workflow recognizes the page, and finally the OCR zones are read. The page
        /// object is kept for the whole method because both the zone loop and GetCellText need it.
        /// </summary>
        public void Do()
        {
            // All handles start as null so the finally block can dispose only those actually
            // obtained before an exception.
            Documents oDocs = null;
            Document oDoc = null;
            Page oPage = null;
            OCRZones oOCRZones = null;
            UserZones oUserZones = null;
            WFHandler oWFHandler = null;
            WFProcInfo oProcInfo = null;
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample42 **");
                InfoMsg("Creating an empty document -- Documents.Add");
                Console.Engine.GetDocuments(out oDocs);
                oDocs.Add(out oDoc);
                InfoMsg("Loading an image containing table");
                oDoc.GetWFHandler(out oWFHandler);
                // Temporary parameters are cleared before each CreateWF; the recognition workflow
                // below does the same.
                oWFHandler.ClearTempParams();
                oWFHandler.CreateWF((int)IWFTYPE.CWFT_LOADIMG, null, null);
                // MkInputPath turns the bare file name into a path; the cast to object matches the
                // parameter type of AddWFInput.
                oWFHandler.AddWFInput((object)MkInputPath(strInput), null);
                // The process info comes back through ref into oProcInfo; it must be disposed
                // before the next StartWorkflow reuses the variable.
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFXM_NONE, ref oProcInfo);
                InfoMsg("Ignore all zones during decomposition, but WT_TABLE -- Document.AutoZoning_Table");
                // Set before LocateZones runs below, so the decomposition sees this value; the log
                // message above states its intent.
                oDoc.AutoZoning_Table = 1024;
                InfoMsg("Perform decomposition -- Page.LocateZones");
                // The active page exists only after the load workflow has finished, so this call
                // must follow StartWorkflow.
                oDoc.GetActivePage(ref oPage);
                oPage.LocateZones(0);
                oPage.GetUserZones(ref oUserZones);
                ApiMsg("{0:d} Zones found:", oUserZones.Count);
                // Each enumerated zone is disposed in its own finally; oTableCells is acquired
                // only for table zones, so it is null-checked before disposal.
                foreach (UserZone oUserZone in oUserZones)
                {
                    TableCells oTableCells=null;
                    try
                    {
                        IPRORECT oRect = oUserZone.BoundingRect;
                        ListMsg("Type: {0:s}, Position: (l={1:d}, t={2:d}, w={3:d}, h={4:d})",
                            (oUserZone.Type).ToString(),
                            oRect.left, oRect.top, oRect.Width, oRect.Height);
                        // Only table zones get cell analysis; every other zone type is logged and
                        // then skipped.
                        if (oUserZone.Type == ZONETYPE.WT_TABLE)
                        {
                            ListMsg("Analyzing table structure -- TableCells.LocateCells");
                            oUserZone.GetTableCells(ref oTableCells);
                            oTableCells.LocateCells();
                        }
                    }
                    finally
                    {
                        // Both objects are released even when LocateCells throws; the exception
                        // still leaves the loop and reaches the outer catch.
                        if (null != oUserZone) oUserZone.Dispose();
                        if (null != oTableCells) oTableCells.Dispose();
                    }
                }
                InfoMsg("Recognizing page");
                // Clearing again keeps parameters of the load workflow out of the recognition
                // workflow, and auto-proofreading is then switched off for it.
                oWFHandler.ClearTempParams();
                oWFHandler.SetTempParam(WFStepParameters.SP_PRO_AUTOPROOFREAD, (object)false, false);
                oWFHandler.CreateWF((int)IWFTYPE.CWFT_RECOGNIZE, null, null);
                // Pages are taken from the document by state rather than through an input file,
                // because the image is already loaded into oDoc.
                oWFHandler.AddPagesByState((int)PAGESTATE.PS_DETECTED, (int)PAGESTATE.PS_NONE);
                // The first workflow's process info is released here because StartWorkflow
                // overwrites the reference through ref.
                oProcInfo.Dispose();
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFXM_NONE, ref oProcInfo);
                InfoMsg("Accessing Table Cells through OCRZones -- Page.OCRZones");
                oPage.GetOCRZones(ref oOCRZones);
                // An index loop is used instead of foreach because i doubles as the OCR zone index
                // that GetCellText passes to Page.CharacterArray.
                for (int i = 0; i < oOCRZones.Count; i++)
                {
                    OCRZone oOCRZone=null;
                    TableCells oTableCells=null;
                    try
                    {
                        oOCRZones.GetItem(i, ref oOCRZone);
                        // Non-table zones fall through, but the finally below still disposes them.
                        if (oOCRZone.Type == ZONETYPE.WT_TABLE)
                        {
                            IPRORECT oRect = oOCRZone.BoundingRect;
                            oOCRZone.GetTableCells(ref oTableCells);
                            ListMsg("Type = {0:s}, Position = (l={1:d}, t={2:d}, w={3:d}, h={4:d}), Rows = {5:d}, Columns = {6:d}, Border = {7:s}",
                                oOCRZone.Type.ToString(),
                                oRect.left, oRect.top, oRect.Width, oRect.Height,
                                oTableCells.RowCount, oTableCells.ColumnCount,
                                oTableCells.TableBorder.ToString());
                            InfoMsg("Accessing table cells -- OCRZone.TableCells");
                            // j serves both as the index into oTableCells and as the cell index
                            // for GetCellText; the printed number is j + 1, so j = 0 appears as
                            // Cell01 under the d2 format.
                            for (int j = 0; j < oTableCells.Count; j++)
                            {
                                TableCell oTableCell=null;
                                try
                                {
                                    oTableCells.GetItem(j, ref oTableCell);
                                    string strText = GetCellText(oPage, i, j);
                                    IPRORECT oCellRect = oTableCell.Rect(CELLMAPPING.CM_TABLE);
                                    ListMsg("Cell{0:d2}: Position = (l={1:d}, t={2:d}, w={3:d}, h={4:d}), Text = {5:s}",
                                        j + 1,
                                        oCellRect.left, oCellRect.top, oCellRect.Width, oCellRect.Height,
                                        strText);
                                }
                                finally
                                {
                                    if (null != oTableCell) oTableCell.Dispose();
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Zone and cell collection are released on every iteration, whether or not
                        // the zone was a table.
                        if (null != oOCRZone) oOCRZone.Dispose();
                        if (null != oTableCells) oTableCells.Dispose();
                    }
                }
                InfoMsg("End of Sample42 program");
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COMException must be caught before System.Exception, which it derives from; the
                // HRESULT is printed in hex.
                ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
            }
            catch (System.Exception e)
            {
                ErrMsg("Error code = {0:s}", e.Message);
            }
            finally
            {
                // Every object that was obtained is disposed, including when the method ended
                // through one of the catch blocks.
                if (null != oDocs) oDocs.Dispose();
                if (null != oDoc) oDoc.Dispose();
                if (null != oWFHandler) oWFHandler.Dispose();
                if (null != oProcInfo) oProcInfo.Dispose();
                if (null != oPage) oPage.Dispose();
                if (null != oOCRZones) oOCRZones.Dispose();
                if (null != oUserZones) oUserZones.Dispose();
            }
        }

        /// <summary>
        /// Concatenates the Code of each character that the page returns for the given OCR zone and
        /// cell, converted to char; a cell with no characters yields an empty string.
        /// </summary>
        private string GetCellText(Page oPage, int nOcrZoneIndex, int nCellIndex)
        {
            string ret = "";
            foreach (IPROCHARACTER ch in oPage.CharacterArray(nOcrZoneIndex, nCellIndex))
            {
                ret += Convert.ToChar(ch.Code);
            }
            return ret;
        }

        /// <summary>
        /// Bare file name, turned into a path by MkInputPath in Do and reported unchanged by
        /// GetInput.
        /// </summary>
        private readonly string strInput = "Sample49.tif";
    }
}

namespace ISAppCSharp71
{ /// <summary>
/// This example demonstrates how to store all types of application specific
/// settings with setting manager.
/// </summary>
    public class RecSample43 : ISAppCSharp71.RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        public string GetDescription()
        {
            return
                "STORING APPLICATION SETTINGS WITH SETTING MANAGER" + System.Environment.NewLine +
                "Create some new application specific settings. " +
                "Preset setting values and save the settings to a setting file. " +
                "Reload setting values from the created setting file.";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Engine.SettingManager");
            FuncList.Add("SettingManager.AddBasicSetting");
            FuncList.Add("SettingManager.AddArraySetting");
            FuncList.Add("SettingManager.AddEnumSetting");
            FuncList.Add("SettingManager.Item");
            FuncList.Add("SettingManager.Load");
            FuncList.Add("SettingManager.Save");
            FuncList.Add("SettingManager.Clone");
            FuncList.Add("SettingManager.CopySetting");
            FuncList.Add("SettingManager.get_DefaultSettingValue");
            FuncList.Add("SettingNode.Value");
            FuncList.Add("SettingNode.SymbolicValue");
            FuncList.Add("SettingNode.SetToDefault");
        }

        /// <summary>
        /// Reports "N/A" as input because this sample reads no input file; GetOutput reports the
        /// settings file instead.
        /// </summary>
        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = false;
            input = "N/A";
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = false;
            output = strOutput;
        }

        /// <summary>
        /// Four settings are created: the string and integer settings directly on oManSession, the
        /// array and enum settings through helper methods that obtain their own managers. Values
        /// are changed, saved, reset to defaults and reloaded, then the session is cloned. A fifth
        /// setting is created only on the original session and copied into the clone. The order
        /// Save, SetToDefault, Load is what makes the reload visibly restore the changed values.
        /// </summary>
        public void Do()
        {
            SettingManager oManSession = null;
            SettingManager oManCloneSession = null;
            SettingNode oNodeString1 = null;
            SettingNode oNodeLong1 = null;
            SettingNode oNodeArray1 = null;
            SettingNode oNodeEnum1 = null;
            SettingNode oNodeString2 = null;
            // These hold the boxed values returned by GetValue and are used only for logging.
            object oVal = null;
            object oValLong1 = null;
            object oValEnum1 = null;
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample43 **");
                Console.Engine.GetSettingManager(out oManSession);
                // The dotted paths are the keys used at creation and again in the GetItem and
                // DefaultSettingValue calls, so each literal must stay identical in every place it
                // is used.
                string strStringStsPath = "SampleApp.MyStrSettings.String1";
                string strLongStsPath = "SampleApp.MyIntSettings.Long1";
                string strArrayStsPath = "SampleApp.MyArrSettings.Array1";
                string strEnumStsPath = "SampleApp.MyEnuSettings.Enum1";
                InfoMsg("Creating String setting -- SettingManager.AddBasicSetting");
                // The second argument is the default value, and the node comes back through ref
                // for later SetValue, SymbolicValue and SetToDefault calls.
                oManSession.AddBasicSetting(strStringStsPath, "Default Value for StrSetting", STSAPICONSTANTS.CRITICAL_NONE, ref oNodeString1);
                oVal = oNodeString1.GetValue(-1);
                ApiMsg("New setting has created, its current value = '{0:s}'", oVal.ToString());
                InfoMsg("Creating Integer setting -- SettingManager.AddBasicSetting");
                // The literal 0 supplies the default; SetToDefault later returns this setting to
                // 0.
                oManSession.AddBasicSetting(strLongStsPath, 0, STSAPICONSTANTS.CRITICAL_NONE, ref oNodeLong1);
                oValLong1 = oNodeLong1.GetValue(-1);
                ApiMsg("New setting has created, its current value = {0:d}", oValLong1.ToString());
                InfoMsg("Creating Array (of doubles) setting -- SettingManager.AddArraySetting");
                // The helper registers the setting under "SampleApp.MyArrSettings.Array1" and
                // hands back a node that this method owns and disposes in finally.
                oNodeArray1 = CreateArraySetting(Console.Engine);
                ApiMsg("New setting has created, its current (symbolic) value = {0:s}", oNodeArray1.SymbolicValue);
                InfoMsg("Creating Enum (of days) setting -- SettingManager.AddEnumSetting");
                oNodeEnum1 = CreateEnumSetting(Console.Engine);
                oValEnum1 = oNodeEnum1.GetValue(-1);
                ApiMsg("New setting has created, its current value = {0:d} ('{1:s}')", oValEnum1.ToString(), oNodeEnum1.SymbolicValue);
                InfoMsg("Changing (String, Integer and Enum) setting values -- SettingNode.Value");
                oNodeString1.SetValue(-1, "Changed Value");
                oNodeLong1.SetValue(-1, 15);
                // Enum value 3 is paired with arrStr[3] in CreateEnumSetting, since values and
                // names are matched by index there.
                oNodeEnum1.SetValue(-1, 3);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strStringStsPath, oNodeString1.SymbolicValue);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strLongStsPath, oNodeLong1.SymbolicValue);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strEnumStsPath, oNodeEnum1.SymbolicValue);
                InfoMsg("Saving settings to external file -- SettingManager.Save");
                // Saved after the changes, so the file holds "Changed Value", 15 and 3 for the
                // three settings.
                oManSession.Save(MkOutputPath(strOutput), false, false);
                InfoMsg("Changing (String, Integer and Enum) setting values to default -- SettingNode.SetToDefault");
                // Resets each node to the default given at creation: "Default Value for
                // StrSetting", 0, and the default 0 passed to AddEnumSetting.
                oNodeString1.SetToDefault(true);
                oNodeLong1.SetToDefault(true);
                oNodeEnum1.SetToDefault(true);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strStringStsPath, oNodeString1.SymbolicValue);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strLongStsPath, oNodeLong1.SymbolicValue);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strEnumStsPath, oNodeEnum1.SymbolicValue);
                InfoMsg("Reloading settings from external file -- SettingManager.Load");
                // Reads back the file written by Save from the same MkOutputPath(strOutput) path,
                // so the three nodes, logged again below, reflect the saved values.
                oManSession.Load(MkOutputPath(strOutput));
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strStringStsPath, oNodeString1.SymbolicValue);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strLongStsPath, oNodeLong1.SymbolicValue);
                ApiMsg("'{0:s}' symbolic value = '{1:s}'", strEnumStsPath, oNodeEnum1.SymbolicValue);
                InfoMsg("Copying values of all settings to a new session -- SettingManager.Clone");
                // The clone is a second SettingManager held in oManCloneSession and disposed in
                // finally.
                oManSession.Clone(ref oManCloneSession);
                InfoMsg("Previewing some of cloned Settings");
                // The original session's nodes are released before the variables are reused for
                // the clone's nodes through out; otherwise those references would be lost without
                // disposal.
                oNodeString1.Dispose();
                oNodeLong1.Dispose();
                oNodeEnum1.Dispose();
                oManCloneSession.GetItem(strStringStsPath, out oNodeString1);
                oManCloneSession.GetItem(strLongStsPath, out oNodeLong1);
                oManCloneSession.GetItem(strEnumStsPath, out oNodeEnum1);
                ApiMsg("'{0:s}' has value = '{1:s}'", strStringStsPath, oNodeString1.SymbolicValue);
                ApiMsg("'{0:s}' has value = '{1:s}'", strLongStsPath, oNodeLong1.SymbolicValue);
                ApiMsg("'{0:s}' has value = '{1:s}'", strEnumStsPath, oNodeEnum1.SymbolicValue);
                InfoMsg("Creating String setting for CopySetting -- SettingManager.AddBasicSetting");

                // Added to the original session after the clone was made, so in this code it
                // reaches the clone only through the CopySetting call below.
                oManSession.AddBasicSetting("SampleApp.MyStrSettings.String2", "Default Value", STSAPICONSTANTS.CRITICAL_NONE, ref oNodeString2);
                oNodeString2.SetValue(-1, "Value for copying");
                ApiMsg("Created setting '{0:s}' has current value = '{1:s}'", "SampleApp.MyStrSettings.String2", oNodeString2.GetValue(-1).ToString());
                InfoMsg("Copying values of specified setting to specified session from current session -- SettingManager.CopySetting");
                oManSession.CopySetting("SampleApp.MyStrSettings.String2", oManCloneSession, true);
                // Released before oNodeString1 is reused for the copied setting read from the
                // clone.
                oNodeString1.Dispose();
                oManCloneSession.GetItem("SampleApp.MyStrSettings.String2", out oNodeString1);
                ApiMsg("Copied setting '{0:s}' has value = '{1:s}'", "SampleApp.MyStrSettings.String2", oNodeString1.SymbolicValue);
                InfoMsg("Getting the default value of a setting -- SettingManager.DefaultSettingValue");
                // These defaults are read from the clone session, including the default of the
                // copied setting.
                ApiMsg("'{0:s}' default value = '{1:s}'", strStringStsPath, oManCloneSession.DefaultSettingValue(strStringStsPath,-1));
                ApiMsg("'{0:s}' default value = '{1:s}'", "SampleApp.MyStrSettings.String2", oManCloneSession.DefaultSettingValue("SampleApp.MyStrSettings.String2",-1));
                ApiMsg("'{0:s}' default value = '{1:d}'", strLongStsPath, oManCloneSession.DefaultSettingValue(strLongStsPath,-1));
                ApiMsg("'{0:s}' default value = '{1:d}'", strEnumStsPath, oManCloneSession.DefaultSettingValue(strEnumStsPath,-1));
                InfoMsg("End of Sample43 program");
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
            }
            catch (System.Exception e)
            {
                ErrMsg("Error code = {0:s}", e.Message);
            }
            finally
            {
                // Releases both managers and any nodes still held; nodes already disposed and then
                // reassigned above are disposed here only in their newest form.
                if (null != oManSession) oManSession.Dispose();
                if (null != oManCloneSession) oManCloneSession.Dispose();
                if (null != oNodeString1) oNodeString1.Dispose();
                if (null != oNodeLong1) oNodeLong1.Dispose();
                if (null != oNodeArray1) oNodeArray1.Dispose();
                if (null != oNodeEnum1) oNodeEnum1.Dispose();
                if (null != oNodeString2) oNodeString2.Dispose();
            }
        }

        /// <summary>
        /// Fills the array with i / 5.0, giving {0, 0.2, 0.4, 0.6, 0.8}; the double literal
        /// matters, since integer i / 5 would make every element 0. The manager is disposed here,
        /// but the returned node is owned and disposed by the caller.
        /// </summary>
        private SettingNode CreateArraySetting(Engine oEngine)
        {
            double[] arrVal = new double[5];
            for (int i = 0; i < 5; i++)
                arrVal[i] = i / 5.0;
            SettingManager oMan = null;
            oEngine.GetSettingManager(out oMan);
            SettingNode oNode = null;
            oMan.AddArraySetting("SampleApp.MyArrSettings.Array1", arrVal, STSAPICONSTANTS.CRITICAL_NONE, ref oNode);
            oMan.Dispose();
            return oNode;
        }

        /// <summary>
        /// Values 0 to 6 are paired with names by index, so the default 0 maps to arrStr[0]. As in
        /// CreateArraySetting, the local manager is disposed here and the node is returned to the
        /// caller.
        /// </summary>
        private SettingNode CreateEnumSetting(Engine oEngine)
        {
            int[] arrVal = new int[7];
            string[] arrStr = new string[7];
            //Enum values can be anything.
            //Here they are created from 0 to 6.
            for (int i = 0; i < 7; i++)
                arrVal[i] = i;
            arrStr[0] = "Sunday";
            arrStr[1] = "Monday";
            arrStr[2] = "Tuesday";
            arrStr[3] = "Wednesday";
            arrStr[4] = "Thursday";
            arrStr[5] = "Friday";
            arrStr[6] = "Saturday";
            SettingManager oMan = null;
            oEngine.GetSettingManager(out oMan);
            SettingNode oNode = null;
            oMan.AddEnumSetting("SampleApp.MyEnuSettings.Enum1", 0, arrVal, arrStr, STSAPICONSTANTS.CRITICAL_NONE, ref oNode);
            oMan.Dispose();
            return oNode;
        }

        /// <summary>
        /// Settings file name, turned into a path by MkOutputPath for both Save and Load.
        /// </summary>
        private readonly string strOutput = "SAMPLE43.STS";
    }
}

namespace ISAppCSharp71
{ /// <summary>
/// This sample demonstrates how to mark text for bookmarking, exporting and saving to OPD
/// </summary>
    public class RecSample44 : ISAppCSharp71.RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        public string GetDescription()
        {
            return
                "TEXT MARKING, EXPORTING AND SAVING TO OPD." + System.Environment.NewLine +
                "Loading B/W images from single-page image files. " +
                "Text marking (mark for redact, highlight, strikeout). " +
                "Bookmarking marked pages. " +
                "Exporting to RTF and saving the document also to and OPD file " +
                    "(latter used in Sample45).";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Engine.Documents");
            FuncList.Add("Documents.Add");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddWFOutput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("WFHandler.SetTempParam");
            FuncList.Add("Document.Close");
        }

        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = false;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = false;
            output = strOutput;
        }

        /// <summary>
        /// One workflow combines loading, recognition, text marking and RTF export under a single
        /// set of temporary parameters. A second workflow on the same handler then saves the marked
        /// document as an OPD, which RecSample45 reads.
        /// </summary>
        public void Do()
        {
            Documents oDocs = null;
            Document oDoc = null;
            WFHandler oWFHandler = null;
            WFProcInfo oProcInfo = null;
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample44 **");
                Console.Engine.GetDocuments(out oDocs);
                oDocs.Add(out oDoc);
                InfoMsg("Processing the specified images");
                oDoc.GetWFHandler(out oWFHandler);
                // These locals hold single file names; strOutput here hides the static field of
                // the same name, which only lists both outputs for GetOutput.
                string strInput1 = "SAMPLE1.TIF";
                string strInput2 = "SAMPLE2.TIF";
                string strExport = "SAMPLE44.RTF";
                string strOutput = "SAMPLE44.OPD";
                oWFHandler.ClearTempParams();
                InfoMsg("Set that pages with marked text will be bookmarked");
                // The marking parameters are set after ClearTempParams so they apply to the
                // workflow created below.
                oWFHandler.SetTempParam(WFStepParameters.SP_TM_BOOKMARKPAGE, (object)true, true);
                // Word lists are passed as string arrays boxed to object; the redact, highlight
                // and strikeout lists are the static arrays at the end of the class.
                oWFHandler.SetTempParam(WFStepParameters.SP_TM_HIGHLIGHTLIST, (object)strHighlight, true);
                oWFHandler.SetTempParam(WFStepParameters.SP_TM_REDACTLIST, (object)strRedact, true);
                oWFHandler.SetTempParam(WFStepParameters.SP_TM_STRIKEOUTLIST, (object)strStrikeout, true);
                InfoMsg("Set no redaction, i.e. words in strRedact will only be marked for redaction");
                // Words in the redact list are only marked here; RecSample45 performs the actual
                // redaction with SP_TM_REDACTDOCUMENT.
                oWFHandler.SetTempParam(WFStepParameters.SP_TM_REDACTTEXT, (object)false, true);
                oWFHandler.SetTempParam(WFStepParameters.SP_EXP_OVERWRITEPROMPT, (object)false, true);
                // Step flags are OR-ed into one workflow, so loading, recognition, marking and
                // export run in a single StartWorkflow call.
                oWFHandler.CreateWF(WFStepFlag.CWFF_LOADIMG | WFStepFlag.CWFF_RECOGNIZE | WFStepFlag.CWFF_MARKTEXT
                                    | WFStepFlag.CWFF_EXPORTDOC | WFStepFlag.IWFT_WFS_DIRECT, null, null);
                // Both images are added as inputs of the same workflow, so they end up in one
                // document.
                oWFHandler.AddWFInput(MkInputPath(strInput1), null);
                oWFHandler.AddWFInput(MkInputPath(strInput2), null);
                // The converter name selects the RTF export format for this output path.
                oWFHandler.AddWFOutput(MkOutputPath(strExport), "Converters.Text.RTF2000");
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFXM_NONE, ref oProcInfo);
                InfoMsg("Save the document to an OPD file to be used in sample45");
                oWFHandler.ClearTempParams();
                // No input is added to this workflow; it saves the document already held by oDoc.
                oWFHandler.CreateWF((int)IWFTYPE.CWFT_SAVEOPD, null, null);
                oWFHandler.SetTempParam(WFStepParameters.SP_SOP_PROMPTFORINPUT, (object)false, true);
                // This path must match the one RecSample45 builds with
                // MkOutputPath("SAMPLE44.OPD"), otherwise that sample cannot find the file.
                oWFHandler.AddWFOutput(MkOutputPath(strOutput),null);
                // The export workflow's process info is released before StartWorkflow overwrites
                // the reference.
                oProcInfo.Dispose();
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFXM_NONE, ref oProcInfo);
                InfoMsg("End of Sample44 program");
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
            }
            catch (System.Exception e)
            {
                ErrMsg("Error code = {0:s}", e.Message);
            }
            finally
            {
                if (null != oDocs) oDocs.Dispose();
                if (null != oDoc) oDoc.Dispose();
                if (null != oWFHandler) oWFHandler.Dispose();
                if (null != oProcInfo) oProcInfo.Dispose();
            }
        }
        /// <summary>
        /// Comma-joined names used only by GetInput and GetOutput; Do uses its own local file
        /// names.
        /// </summary>
        private static readonly string strInput = "SAMPLE1.TIF, SAMPLE2.TIF";
        private static readonly string strOutput = "SAMPLE44.RTF, SAMPLE44.OPD";
        /// <summary>
        /// Words marked for redaction in RecSample44 and blacked out later by RecSample45.
        /// </summary>
        private static readonly string [] strRedact = { "town", "tourist" };
        private static readonly string [] strHighlight = { "turtle", "hurtle" };
        private static readonly string [] strStrikeout = { "mother", "father" };
     }
}

namespace ISAppCSharp71
{ /// <summary>
/// This sample demonstrates how to redact words marked for redaction, export to PDF and save to OPD
/// </summary>
    public class RecSample45 : ISAppCSharp71.RecSampleBase, ISAppCSharp71.IRecSamplex
    {
        public string GetDescription()
        {
            return
                "TEXT MARKING - REDACTING WORDS MARKED FOR REDACTION, EXPORTING AND SAVING TO OPD." + System.Environment.NewLine +
                "Loading the OPD saved in sample44. " +
                "Redacting (blacking out) words marked for redaction. " +
                "Exporting to PDF and saving the document also to an OPD file.";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Engine.Documents");
            FuncList.Add("Documents.Add");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.AddWFOutput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("WFHandler.SetTempParam");
            FuncList.Add("Document.Close");
        }

        /// <summary>
        /// Unlike the other samples here, this one reports the input flag as true.
        /// </summary>
        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            bEnabled = false;
            output = strOutput;
        }

        /// <summary>
        /// Three workflows run in order on one handler: load the OPD written by RecSample44, redact
        /// the marked words while exporting to PDF, then save the result to a new OPD. The process
        /// info from each run is disposed before the next StartWorkflow.
        /// </summary>
        public void Do()
        {
            Documents oDocs = null;
            Document oDoc = null;
            WFHandler oWFHandler = null;
            WFProcInfo oProcInfo = null;
            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample44 **");
                Console.Engine.GetDocuments(out oDocs);
                oDocs.Add(out oDoc);
                InfoMsg("Opening the OPD file created in sample44");
                oDoc.GetWFHandler(out oWFHandler);
                string strOutput = "SAMPLE45.OPD";
                string strExport = "SAMPLE45.PDF";
                InfoMsg("Load sample44.OPD, created by sample44");
                InfoMsg("The loaded document contains words marked for redaction");
                oWFHandler.ClearTempParams();
                oWFHandler.CreateWF((int)IWFTYPE.CWFT_LOADOPD, null, null);
                // MkOutputPath is used rather than MkInputPath because the OPD is RecSample44's
                // output; if that file is absent, the exception ends up in the catch blocks.
                oWFHandler.AddWFInput(MkOutputPath(strInput), null);
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFXM_NONE, ref oProcInfo);
                InfoMsg("Redact the words marked for redaction");
                oWFHandler.ClearTempParams();
                // No load or recognition step is included; the workflow works on the document
                // loaded by the previous workflow.
                oWFHandler.CreateWF(WFStepFlag.CWFF_MARKTEXT | WFStepFlag.CWFF_EXPORTDOC | WFStepFlag.IWFT_WFS_DIRECT, null, null);
                InfoMsg("Add all pages in document to the redacting workflow");
                // PS_ANY selects every page of the loaded document regardless of its state.
                oWFHandler.AddPagesByState((int)PAGESTATE.PS_ANY, (int)PAGESTATE.PS_NONE);
                InfoMsg("Set parameter to make the step redact the words marked for redaction");
                // This is the step that blacks out the words RecSample44 only marked.
                oWFHandler.SetTempParam(WFStepParameters.SP_TM_REDACTDOCUMENT, (object)true, true);
                // The converter name selects PDF output for the export step.
                oWFHandler.AddWFOutput(MkOutputPath(strExport), "Converters.Text.PDFEdited");
                oProcInfo.Dispose();
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFXM_NONE, ref oProcInfo);
                InfoMsg("Save the redacted document to a different OPD file");
                oWFHandler.ClearTempParams();
                oWFHandler.SetTempParam(WFStepParameters.SP_SOP_SAVETOSOURCE, (object)false, true);
                oWFHandler.CreateWF((int)IWFTYPE.CWFT_SAVEOPD, null, null);
                oWFHandler.AddWFOutput(MkOutputPath(strOutput),null);
                // The redaction workflow's process info is released before the final StartWorkflow
                // reuses the variable.
                oProcInfo.Dispose();
                oWFHandler.StartWorkflow(true, WFPROCMODE.WFXM_NONE, ref oProcInfo);
                InfoMsg("End of Sample45 program");
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                ErrMsg("Error code = {0:x} {1:s}", e.ErrorCode, e.Message);
            }
            catch (System.Exception e)
            {
                ErrMsg("Error code = {0:s}", e.Message);
            }
            finally
            {
                if (null != oDocs) oDocs.Dispose();
                if (null != oDoc) oDoc.Dispose();
                if (null != oWFHandler) oWFHandler.Dispose();
                if (null != oProcInfo) oProcInfo.Dispose();
            }
        }

        /// <summary>
        /// Read by both GetInput and Do; it names RecSample44's OPD output, while strOutput only
        /// lists the two result files for GetOutput.
        /// </summary>
        private static readonly string strInput = "SAMPLE44.OPD";
        private static readonly string strOutput = "SAMPLE45.PDF, SAMPLE45.OPD";
     }
}
