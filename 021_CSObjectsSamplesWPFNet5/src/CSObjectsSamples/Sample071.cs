/*
 * Runs two demonstrations that route the recognition engine's file input and output through .NET
 * streams instead of plain file paths. RunSample calls RunSampleSimply and then RunSampleEx. Each
 * of them initializes the engine, installs a stream callback handler, processes SAMPLE1.TIF into
 * output streams, and in its finally block clears the handler and calls Engine.ForceQuit. Because
 * of that, the second run starts again from Engine.Init. myStreamCBEasy ties string IDs to
 * caller-owned streams for the lifetime of a using block. myStreamCB implements the read, write,
 * tell, seek, close, commit and trim callbacks over FileStreams kept in a dictionary keyed by
 * numeric ID.
 */
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CSObjectsSamples
{
    public class Sample071
    {
        public static string strRecDesc = "Stream Input Output.\n" +
        "Demonstrating the usage of stream input/output.\n";
        public static string[] strRelated = { " Engine.Init", " SettingCollection.SetDefaults", " Engine.SetIOStream", " Page.Page", " Page.Convert2DTXT",
                                                   " Page.Recognize", " SettingCollection.Save", " Engine.ForceQuit" };
        /// <summary>
        /// Both runs resolve this name against the current working directory: RunSampleSimply opens
        /// it as given, and RunSampleEx prefixes Environment.CurrentDirectory and a separator.
        /// </summary>
        public static string strInput = "SAMPLE1.TIF";   // input image file name
        /// <summary>
        /// Appended straight to logger.outputfolder with no separator, so outputfolder must end in
        /// a separator for the file to land inside that folder.
        /// </summary>
        public static string strOutput = "Sam71_dtxt.pdf"; // output "container" resource file

        static Logger _l = null;

        /// <summary>
        /// Creating an instance installs it as the engine's stream handler, and Dispose uninstalls
        /// it. The string IDs passed to Register therefore resolve only between construction and
        /// Dispose.
        /// </summary>
        public class myStreamCBEasy : IOStreamCB, IDisposable
        {
            /// <summary>
            /// Remembers every ID given to Register so that Dispose can unregister each one.
            /// </summary>
            readonly Dictionary<string, global::System.IO.Stream> registeredStreams = new Dictionary<string, global::System.IO.Stream>();

            public myStreamCBEasy()
            {
                Engine.SetIOStreamHandler(this);
            }

            /// <summary>
            /// Register IO.Stream to CSDK recognizer.
            /// </summary>
            /// <param name="streamId">Stream ID used by CSDK.</param>
            /// <param name="stream">The actual stream data.</param>
            public void Register(string streamId, global::System.IO.Stream stream)
            {
                // Uses the indexer rather than Add, so registering an ID twice does not throw; the
                // later stream replaces the earlier one in this dictionary.
                registeredStreams[streamId] = stream;
                this.SetStream(streamId, stream);
            }

            /// <summary>
            /// Unregisters by passing null for each known ID and only then clears the engine
            /// handler, so the IDs are released while the handler is still installed. The streams
            /// themselves are not closed here and remain the caller's to dispose.
            /// </summary>
            public void Dispose()
            {
                // Unregister all streams
                this.registeredStreams.ToList().ForEach(kvp => this.SetStream(kvp.Key, null));

                Engine.SetIOStreamHandler(null);
            }
        }

        /// <summary>
        /// Each callback looks up the FileStream for the numeric ID in StreamContainer and returns
        /// 0 on success. Failures return nonzero codes: 1 when an exception is caught, 2 when a
        /// seek is asked of a non-seekable stream, and 22 for failed tell, close or commit. An ID
        /// that is not in the container throws KeyNotFoundException inside the try and takes the
        /// failure path.
        /// </summary>
        public class myStreamCB : IOStreamCB
        {
            /// <summary>
            /// get the file name using Stream Name
            /// </summary>
            /// <param name="streamname"></param>
            /// <param name="path"></param>
            /// <param name="output"></param>
            /// <returns></returns>
            UIntPtr GetFileNameHelper(string streamname, string path, out string output)
            {
                output = path;
                UIntPtr runtimeValue = UIntPtr.Zero;
                if (streamname == "outputstreamTIFF")
                {
                    output += "Sam71_2.tif";
                    runtimeValue = STREAM_1_USRID;
                }
                else if (streamname == "outputstreamTxt")
                {
                    output += "Sam71_dtxt.txt";
                    runtimeValue = STREAM_2_USRID;
                }
                else if (streamname == "outputstreamPDF")
                {
                    output += "Sam71_dtxt.pdf";
                    runtimeValue = STREAM_3_USRID;
                }
                else if (streamname == "outputstreamXML")    //output location
                {
                    output += "Sam71_dtxt.xml";
                    runtimeValue = STREAM_3_USRID;
                }
                else if (streamname == "outputstreamFPDF")
                {
                    output += "Sam71_f.pdf";
                    runtimeValue = STREAM_3_USRID;
                }
                return runtimeValue;
            }

            public myStreamCB()
            {
                // Gives the three IDs distinct values and starts with an empty container; nothing
                // else in the constructor adds entries to it.
                STREAM_1_USRID = (UIntPtr)(0x11000001);
                STREAM_2_USRID = (UIntPtr)(0x11000002);
                STREAM_3_USRID = (UIntPtr)(0x11000003);
                StreamContainer = new Dictionary<UIntPtr, System.IO.FileStream>();
            }

            #region IOStreamCB_EXPLICIT_IMPL

            UIntPtr STREAM_1_USRID;
            UIntPtr STREAM_2_USRID;
            UIntPtr STREAM_3_USRID;
            /// <summary>
            /// Holds the FileStreams that the callbacks operate on; RCloseStream disposes an entry
            /// and removes it.
            /// </summary>
            IDictionary<UIntPtr, System.IO.FileStream> StreamContainer;

            /// <summary>
            /// Reads up to size bytes into the start of buf. red receives the count actually read,
            /// which can be smaller than size and is 0 at end of stream; on any exception red stays
            /// 0 and the result is 1.
            /// </summary>
            public override int RReadStream(UIntPtr streamID, byte[] buf, uint size, out uint red)
            {
                red = 0;

                try
                {
                    // The uint size is cast to int; a value above int.MaxValue becomes negative,
                    // Read throws, and the catch returns 1.
                    int readLen = StreamContainer[streamID].Read(buf, 0, (int)size);

                    red = (uint)readLen;

                    return 0;
                }
                catch (System.Exception)
                {
                    return 1;
                }
            }

            /// <summary>
            /// written is set to size only after Write returns, so a failure reports 0 bytes
            /// written together with code 1.
            /// </summary>
            public override int RWriteStream(UIntPtr stream, byte[] buf, uint size, out uint written)
            {
                written = 0;
                try
                {
                    StreamContainer[stream].Write(buf, 0, (int)size);

                    written = size;

                    return 0;
                }
                catch (System.Exception)
                {
                    return 1;
                }
            }

            /// <summary>
            /// Reports the current position by seeking 0 bytes from Current, which does not move
            /// the stream. If the ID is unknown or the stream cannot seek, _pos stays -1.
            /// </summary>
            public override int RTellStream(UIntPtr stream, out Int64 _pos)
            {
                _pos = -1;

                try
                {
                    System.IO.FileStream theStream = StreamContainer[stream];

                    if (theStream.CanSeek)
                    {
                        _pos = theStream.Seek(0, System.IO.SeekOrigin.Current);                        

                        return 0;
                    }
                }
                catch (System.Exception)
                {
                }

                // Should never return ST_OK (zero), which would suggest the stream is at position zero.
                // Should never return negative, <0, or <UINT32_MAX, which would mean the file system is at the end of the file.
                return 22;
            }

            /// <summary>
            /// Three outcomes: 0 with the new absolute position, 2 when the stream cannot seek, and
            /// 1 when Seek throws (for example, seeking before the start). On both failures _pos
            /// stays -1.
            /// </summary>
            public override int RSeekStream(UIntPtr stream, Int64 offset, global::System.IO.SeekOrigin origin, out Int64 _pos)
            {
                _pos = -1;

                try
                {
                    System.IO.FileStream theStream = StreamContainer[stream];

                    if (theStream.CanSeek)
                    {
                        _pos = theStream.Seek(offset, origin);

                        return 0;
                    }
                    else
                    {
                        return 2;
                    }
                }
                catch (System.Exception)
                {
                    return 1;
                }
            }

            /// <summary>
            /// Closes, disposes and removes the entry, so later callbacks for the same ID fall into
            /// their failure paths. If Close throws, the entry stays in the container and 22 is
            /// returned.
            /// </summary>
            public override int RCloseStream(UIntPtr stream)
            {
                try
                {
                    System.IO.FileStream theStream = StreamContainer[stream];

                    theStream.Close();
                    theStream.Dispose();
                    StreamContainer.Remove(stream);

                    return 0;
                }
                catch (System.Exception)
                {
                }

                // Should never return ST_OK (zero), which suggests the first byte of the file system is available to write.
                return 22;
            }

            /// <summary>
            /// Only checks that the ID is present; a known ID yields 0 without touching the stream,
            /// and an unknown one yields 22.
            /// </summary>
            public override int RCommitStream(UIntPtr stream)
            {
                try
                {
                    System.IO.FileStream theStream = StreamContainer[stream];

                    return 0;
                }
                catch (System.Exception)
                {
                }

                // Should never return ST_OK (zero), which suggests the first byte of the file system is available to write.
                return 22;
            }

            /// <summary>
            /// SetLength cuts the stream to size bytes or extends it to that length. A negative
            /// size or a stream that cannot seek or write throws, and the catch returns 1.
            /// </summary>
            public override int RTrimStream(UIntPtr stream, Int64 size)
            {
                try
                {
                    System.IO.FileStream theStream = StreamContainer[stream];

                    theStream.SetLength(size);

                    return 0;
                }
                catch (System.Exception)
                {
                    return 1;
                }
            }
            #endregion
        }


        /// <summary>
        /// Runs the two samples one after the other. The first ends with Engine.ForceQuit, so the
        /// second re-initializes the engine on its own.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = default(IntPtr))
        {
            RunSampleSimply(logger);

            #region Sample071 Ex

            RunSampleEx(logger);
            #endregion Sample071 Ex
        }

        public static void RunSampleSimply(Logger logger)
        {
            //----------------------------------------------------------------------------------------
            // Sample Explanation:
            // ---------------------------------------------------------------------------------------
            // This sample program loads a bitmap, recognizes it and then converts it to a searchable
            // PDF.
            // The sample uses an Input and an Output Stream to handle the image and result file.
            // For this purpose an IOStreamCB object is created and registered to CSDK before image
            // loading and result saving then unregistered upon cleanup.
            // ---------------------------------------------------------------------------------------

            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample71 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                // A WRN_RMODULES_NOT_INITIALIZED result is only logged; processing continues with
                // whatever modules did start.
                Engine.Init(null, null, true, logger.csdkHome);
                if (Engine.RECERR == ErrorCode.WRN_RMODULES_NOT_INITIALIZED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // The stacked usings dispose globalSet first and cbHandler last, so the stream IDs
                // stay registered until the settings are freed.
                using (var cbHandler = new myStreamCBEasy())
                using (SettingCollection globalSet = new SettingCollection(new SettingCollection()))
                {
                    var instr = global::System.IO.File.OpenRead(strInput);
                    var outstr = new global::System.IO.MemoryStream();

                    // The ":st:" IDs stand in for file paths. They must be registered before
                    // ProcessPages, which receives them in place of the output and input file
                    // names.
                    cbHandler.Register(":st:input", instr);
                    cbHandler.Register(":st:output", outstr);

                    // Selects the PDF converter by name for ProcessPages.
                    globalSet.OutputFormats.Current = "Converters.Text.PDF";
                    globalSet.ProcessPages(":st:output", new string[] { ":st:input" });

                    // ToArray copies the whole written buffer whatever the stream's current
                    // Position is.
                    byte[] pdfresult = outstr.ToArray();

                    global::System.IO.File.WriteAllBytes(logger.outputfolder + strOutput, pdfresult);
                }
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                // Runs on every path, including when Engine.Init throws before any handler exists.
                Engine.SetIOStreamHandler(null);

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                // Frees the engine, so any later use needs a fresh Engine.Init.
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample71 application\n");
            }
        }

        public static void RunSampleEx(Logger logger)
        {
            //----------------------------------------------------------------------------------------
            // Sample Explanation:
            // ---------------------------------------------------------------------------------------
            // This sample program loads a bitmap, recognizes it and then converts it to a searchable
            // PDF.
            // The sample uses an Input and an Output Stream to handle the image and result file.
            // For this purpose an IOStreamCB object is created and registered to CSDK before image
            // loading and result saving then unregistered upon cleanup.
            // ---------------------------------------------------------------------------------------

            try
            {
                _l = logger;

                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample71 Ex Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");
                Engine.Init(null, null, true, logger.csdkHome);
                if (Engine.RECERR == ErrorCode.WRN_RMODULES_NOT_INITIALIZED)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // This handler is installed directly rather than in a using block; only the
                // finally block removes it.
                myStreamCB cbHandler = new myStreamCB();
                Engine.SetIOStreamHandler(cbHandler);

                using (SettingCollection settings = new SettingCollection(new SettingCollection()))
                {
                    logger.InfoMsg("Reset all settings to their default values -- SettingCollection.SetDefaults\n");
                    // Reset to default sample specific settings.
                    settings.SetDefaults();

                    logger.InfoMsg("Set default recognition module -- SettingCollection.DefaultRecognitionModule\n");
                    settings.DefaultRecognitionModule = RECOGNITIONMODULE.OCR1;

                    // Set decomposition method - DIRECT
                    settings.DecompositionMethod = IMG_DECOMP.DIRECT;

                    logger.InfoMsg("Set output format -- SettingCollection.DTXTOutputformat\n");
                    // Set exporting: TXT
                    settings.DTXTOutputformat = DTXTOUTPUTFORMATS.TXT;                            // TXT - plain text

                    // Load image file to memory buffer and register it to CSDK

                    byte[] inputstreamMem = global::System.IO.File.ReadAllBytes(System.Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + strInput);

                    // The whole image is read into memory and handed over under the ID
                    // "inputstreamMem". The Page constructor and the final ProcessPages call both
                    // open it by that ID instead of by a path.
                    cbHandler.SetByteArray("inputstreamMem", inputstreamMem);

                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    // Loads only the first page of the image named by the stream ID.
                    using (Page page = new Page("inputstreamMem", RecAPIConstants.IMGF_FIRSTPAGE, settings, false)) // Load the page
                    {
                        // Save image
                        page[IMAGEINDEX.DISPLAY].Save(logger.outputfolder + "outputstreamTIFF", IMF_FORMAT.TIFF_G4, true, true);

                        // The target name is built from outputfolder plus a stream name, and the
                        // TXT format set above is the one in effect for this call.
                        page.Recognize(logger.outputfolder + "outputstreamTxt");

                        // Export to searchable PDF
                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.PDF;
                        // Each Convert2DTXT uses the format current in settings at the time of the
                        // call, so the assignment must come before the call it is meant for.
                        page.Convert2DTXT(logger.outputfolder + "outputstreamPDF");

                        // Export to xml
                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.XML;
                        page.Convert2DTXT(logger.outputfolder + "outputstreamXML");

                        // FileMode.Create truncates any existing Sam71_dtxt.xml. Unlike the
                        // concatenations above, this path puts a separator between outputfolder
                        // and the name.
                        global::System.IO.FileStream outputstreamXML = global::System.IO.File.Open(
                            string.Format("{0}{1}Sam71_dtxt.xml", logger.outputfolder, System.IO.Path.DirectorySeparatorChar),
                            global::System.IO.FileMode.Create,
                            global::System.IO.FileAccess.ReadWrite,
                            global::System.IO.FileShare.ReadWrite
                            );
                        // The file stream is bound to a string ID for this one conversion. It is
                        // closed first and then unbound by setting the ID to null.
                        cbHandler.SetStream("internalHandleStreamXML", outputstreamXML);
                        page.Convert2DTXT("internalHandleStreamXML"); // To get the output string from CSDK Callback Handler, need to set string type for "outputstream".
                        outputstreamXML.Close();
                        cbHandler.SetStream("internalHandleStreamXML", null);
                    }

                    // The in-memory image is still registered under this ID, so ProcessPages reads
                    // it again after the page has been disposed.
                    string[] strFilesToOpen = { "inputstreamMem" };   // array of PDF files to open as pages to channel for processing
                    settings.OutputFormats.Current = "Converters.Text.PDF";

                    // The searchable PDF is collected in memory and then copied to
                    // Sam71_dtxt_rpp.PDF in the output folder.
                    global::System.IO.MemoryStream outputstreamFPDF = new global::System.IO.MemoryStream();
                    cbHandler.SetStream("outputstreamFPDF", outputstreamFPDF);

                    settings.ProcessPages("outputstreamFPDF", strFilesToOpen);

                    System.IO.File.WriteAllBytes(string.Format("{0}{1}Sam71_dtxt_rpp.PDF", logger.outputfolder, System.IO.Path.DirectorySeparatorChar), outputstreamFPDF.ToArray());

                    // Both IDs are unbound only on the success path; after an exception, clearing
                    // the handler in finally is the only cleanup.
                    cbHandler.SetStream("outputstreamFPDF", null);

                    cbHandler.SetByteArray("inputstreamMem", null);
                }
            }
            catch (Exception e)
            {
                logger.ErrMsgLn(e.Message);
            }
            finally
            {
                // Removes the handler installed without a using block, on both the success and the
                // failure path.
                Engine.SetIOStreamHandler(null);

                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();

                logger.InfoMsg("End of Sample71 Ex application\n");
            }
        }
    }
}
