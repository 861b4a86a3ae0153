namespace ISAppCSharp71
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Galtarix.OmniPageCSDK.IproPlus;

    /// <summary>
    /// Sample that loads a single-page image with a load-image workflow, then copies the first
    /// page's image into memory as a Windows bitmap and reports its size. It writes no output file.
    /// </summary>
    public class RecSample07: RecSampleBase, IRecSamplex
    {
        #region IRecSamplex impl.

        public string GetDescription()
        {
            return "DISPLAYING AN IMAGE ON THE SCREEN.\r\n"
                +"Loading B/W images from single-page image files. Exporting a portion of it for displaying purposes.";
        }

        public void GetFunctionList(out ArrayList FuncList)
        {
            FuncList = new ArrayList();
            FuncList.Add("Documents.Add");
            FuncList.Add("Document.WFHandler");
            FuncList.Add("WFHandler.ClearTempParams");
            FuncList.Add("WFHandler.CreateWF");
            FuncList.Add("WFHandler.AddWFInput");
            FuncList.Add("WFHandler.StartWorkflow");
            FuncList.Add("Document.Pages");
            FuncList.Add("Pages.Item");
            FuncList.Add("Page.Image");
            FuncList.Add("Image.GetToMemory");
            FuncList.Add("MemoryBitmap.GetBitmap");
            FuncList.Add("Document.Close");
        }

        public void GetInput(out bool bEnabled, out string input)
        {
            bEnabled = true;
            input = strInput;
        }

        public void GetOutput(out bool bEnabled, out string output)
        {
            // Output is disabled because this sample writes no file. "N/A" is only the text shown
            // in its place.
            bEnabled = false;
            output = "N/A";
        }

        public void Do()
        {
            Documents pDocs = null;
            Document pDoc = null;
            Page pPage = null;
            Pages pPages = null;
            Image pImage = null;
            MemoryBitmap pBitmap = null;
            WFHandler pHandler = null;
            WFProcInfo pProcInfo = null;
            ImageInfo pInfo = null;

            object pData = null;
            object pPalette = null;

            try
            {
                InfoMsg("** Title: Galtarix OmniPage Capture SDK IPRO Sample Viewer App - sample07 **");

                // Let's get started by adding a new document to the Console's internal documents container
                // then processing a specified image in it
                Console.Engine.GetDocuments(out pDocs);
                pDocs.Add(out pDoc);

                InfoMsg("Loading the specified image -- Document.LoadImage");
                pDoc.GetWFHandler(out pHandler);
                // Clearing the temporary parameters comes before CreateWF, so that only settings
                // made for this run reach the workflow.
                pHandler.ClearTempParams();
                // CreateWF takes an int here, so the workflow type enum is converted first.
                pHandler.CreateWF(Convert.ToInt32(IWFTYPE.WFT_LOADIMAGE), null, null);
                pHandler.AddWFInput(MkInputPath(strInput), null);
                // pProcInfo is received by ref and released in the finally block with the other
                // wrappers.
                pHandler.StartWorkflow(true, WFPROCMODE.WFM_ALL, ref pProcInfo);


                InfoMsg("Accessing loaded page -- Page.Image");
                // Now access the Image object of the active Page to access the bitmap data
                pDoc.GetPages(ref pPages);

                // Index 0 is the only page a single-page file yields. If loading failed, this call
                // or the next throws, and the catch blocks report it.
                pPages.GetItem(0, ref pPage);
                pPage.GetImage(ref pImage);

                InfoMsg("Note: Ipro images are always provided as bottom to top, DWORD aligned, BGR byte order bitmaps");

                InfoMsg("Accessing image -- Image.GetToMemory");
                // Get the data from the second memory frame that holds the image
                // in Windows bitmap (top to bottom and interleaved) mode
                IPRORECT rect = new IPRORECT();
                // All four fields are zeroed before the call. The rect is passed by ref, so
                // GetToMemory may write back into it.
                rect.left = rect.top = rect.Width = rect.Height = 0;
                pImage.GetToMemory(IMAGEINDEX.IG_WINMEMIMG, ref rect, ref pBitmap);

                InfoMsg("Copy image data and palette information into a buffer -- MemoryBitmap.GetBitmap");
                // Retrieve image data from the MemoryBitmap object to be able to display it
                pBitmap.GetBitmap(ref pData, ref pInfo, ref pPalette);

                InfoMsg("Here your application can create a Windows bitmap or do something else!");

                // We've just obtained the image from the examined image file
                //**// In this sample we only indicate this fact, but in a real life situation the application should
                //**// do something with them e.g. paint them on-screen, store them in a file or database
                ApiMsg("Image size is {0} bytes", ((byte[])pData).Length);


                // Well, that's all for this time!
                InfoMsg("End of Sample07 program");
            }
            catch (COMException exc)
            {
                // {0:x} prints the HRESULT in hex, e.g. ErrorCode -2147467259 is shown as
                // 80004005.
                ErrMsg("Error code = {0:x} {1:s}", exc.ErrorCode, exc.Message);
            }
            catch (Exception ex)
            {
                ErrMsg("Error code = {0:s}", ex.Message);
            }
            finally // release unmanaged objects
            {
                // Every wrapper is null-checked because an exception can occur before it is
                // assigned. Only the objects actually obtained are disposed.
                if (pHandler != null)
                {
                    pHandler.Dispose();
                }
                if (pProcInfo != null)
                {
                    pProcInfo.Dispose();
                }
                if (pDocs != null)
                {
                    pDocs.Dispose();
                }
                if (pDoc != null)
                {
                    pDoc.Dispose();
                }
                if (pPages != null)
                {
                    pPages.Dispose();
                }
                if (pPage != null)
                {
                    pPage.Dispose();
                }
                if (pInfo != null)
                {
                    pInfo.Dispose();
                }
                if (pBitmap != null)
                {
                    pBitmap.Dispose();
                }
                if (pImage != null)
                {
                    pImage.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// A bare file name. MkInputPath turns it into the full path, and GetInput shows it to the
        /// user.
        /// </summary>
        private static string strInput = "SAMPLE1.TIF";
    }
}
