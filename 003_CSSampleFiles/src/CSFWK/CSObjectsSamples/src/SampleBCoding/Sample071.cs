/*
 * Runs two demonstrations, one after the other, of feeding the recognition engine through named
 * streams instead of file paths. Each demonstration starts and shuts down the engine on its own.
 * RunSampleSimply maps names to .NET streams through myStreamCBEasy, converts the input image to
 * PDF into a memory stream and writes those bytes to the output folder. RunSampleEx installs
 * myStreamCB, whose callbacks turn a fixed set of output stream names into files in the output
 * folder, then loads the page from an in-memory byte array and writes TIFF, text, PDF and XML
 * results through those names. The static _l field carries the logger into myStreamCB, so
 * RunSampleEx sets it before any stream opens, and both methods clear the stream handler before
 * Engine.ForceQuit.
 */
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CSObjectsSamples
{
    public class Sample071
    {
        public static string strRecDesc = "Stream Input Output.\nDemonstrating the usage of stream input/output.\n";
        public static string[] strRelated = {
            " Engine.Init",
            " SettingCollection.SetDefaults",
            " Engine.SetIOStream",
            " Page.Page",
            " Page.Convert2DTXT",
            " Page.Recognize",
            " SettingCollection.Save",
            " Engine.ForceQuit"
        };
        /// <summary>
        /// Read by File.OpenRead and File.ReadAllBytes, so it resolves against the current working
        /// directory.
        /// </summary>
        public static string strInput = "SAMPLE1.TIF";
        /// <summary>
        /// Concatenated straight onto logger.outputfolder with no separator added.
        /// </summary>
        public static string strOutput = "Sam71_dtxt.pdf";

        /// <summary>
        /// Runs the simple variant first and the extended one second; each initializes and
        /// force-quits the engine itself, so the second starts from a fresh engine.
        /// </summary>
        public static void RunSample(Logger logger, IntPtr windowhndl = default)
        {
            RunSampleSimply(logger);

            RunSampleEx(logger);
        }

        /// <summary>
        /// Easy to use streaming interface
        /// </summary>
        public class myStreamCBEasy : IOStreamCB, IDisposable
        {
            /// <summary>
            /// Installs this instance as the engine's stream handler as soon as it is built, so
            /// names registered later are resolved through it; Dispose undoes this.
            /// </summary>
            public myStreamCBEasy()
            {
                Engine.SetIOStreamHandler(this);
            }

            /// <summary>
            /// Register a stream by name
            /// </summary>
            /// <param name="streamId">Name of id</param>
            /// <param name="stream">Stream</param>
            public void Register(string streamId, Stream stream)
            {
                // Assignment by indexer, so registering the same name twice replaces the earlier
                // entry instead of throwing; Dispose only needs the names.
                registeredStreams[streamId] = stream;

                // SetStream is inherited from IOStreamCB and binds the name for the engine; the
                // dictionary just remembers which names to reset later.
                SetStream(streamId, stream);
            }

            /// <summary>
            /// Unregister all streams
            /// </summary>
            public void Dispose()
            {
                // ToList snapshots the entries before iterating; each registered name is passed to
                // SetStream with null, the same call RunSampleEx uses to reset a name, before the
                // handler itself is removed.
                registeredStreams.ToList().ForEach(r => SetStream(r.Key, null));

                Engine.SetIOStreamHandler(null);
            }

            /// <summary>
            /// Names bound through Register, kept so Dispose knows which ones to reset.
            /// </summary>
            private readonly Dictionary<string, Stream> registeredStreams = new Dictionary<string, Stream>();
        }


        public static void RunSampleSimply(Logger logger)
        {
            try
            {
                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample71 Application **\n");

                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");

                Engine.Init(null, null, true, logger.csdkHome);
                // When the last engine result equals this code, only a warning is logged and the
                // sample goes on.
                if ((int)Engine.RECERR == 312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // Disposal at the end of this block resets the registered names and removes the
                // handler; the finally block clears the handler again however the method exits.
                using (var ms = new myStreamCBEasy())
                {
                    // Nested inside the handler block, so the settings are disposed before the
                    // names are reset.
                    using (var settings = new SettingCollection(new SettingCollection()))
                    {
                        //Open streams
                        var instm = File.OpenRead(strInput);
                        var outstm = new MemoryStream();

                        //Register streams
                        ms.Register(":st:input", instm);
                        // The MemoryStream grows as the engine writes, so the output size need not
                        // be known beforehand.
                        ms.Register(":st:output", outstm);

                        // Selects the PDF converter by its full module name for ProcessPages.
                        settings.OutputFormats.Current = "Converters.Text.PDF";

                        // Both arguments are registered names, not paths: the engine reads the
                        // image from instm and writes the PDF into outstm through myStreamCBEasy.
                        settings.ProcessPages(":st:output", new string[] { ":st:input" });

                        //Output stream
                        var arr = outstm.ToArray();

                        // ToArray copies the whole MemoryStream content regardless of its current
                        // position, so no rewind is needed before writing the file.
                        File.WriteAllBytes(logger.outputfolder + strOutput, arr);
                    }

                }

            }
            catch (Exception err)
            {
                // Any failure, including a missing input file, is only logged; the finally block
                // still shuts the engine down.
                logger.ErrMsgLn(err.Message);
            }
            finally
            {
                // Clearing here covers exits where the using block never ran, such as a failing
                // Engine.Init, and happens before ForceQuit.
                Engine.SetIOStreamHandler(null);
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample71 application\n");
            }
        }

        // --------------------------------------------------------------------------------------

        static Logger _l = null;

        #region streaming implementation

        /// <summary>
        /// Handler whose callbacks serve the fixed stream names known to GetFileNameHelper as
        /// files, keyed by numeric ids it hands to the engine; for any other name ROpenStream
        /// reports result 0 with the all-ones id.
        /// </summary>
        public class myStreamCB : IOStreamCB
        {

            /// <summary>
            /// Appends a fixed file name to path and returns the id for it; an unknown name,
            /// compared case-sensitively, leaves output equal to path and returns zero, which every
            /// caller treats as not handled. Example: "outputstreamTxt" with path "out/" gives
            /// "out/Sam71_dtxt.txt" and 285212674.
            /// </summary>
            private nuint GetFileNameHelper(string streamname, string path, out string output)
            {
                output = path;
                nuint usrID = System.UIntPtr.Zero;
                if (streamname == "outputstreamTIFF")
                {
                    output = output + "Sam71_2.tif";
                    usrID = STREAM_1_USRID;
                }
                else
                    if (streamname == "outputstreamTxt")
                {
                    output = output + "Sam71_dtxt.txt";
                    usrID = STREAM_2_USRID;
                }
                else
                        if (streamname == "outputstreamPDF")
                {
                    output = output + "Sam71_dtxt.pdf";
                    usrID = STREAM_3_USRID;
                }
                else if (streamname == "outputstreamXML")
                {
                    output = output + "Sam71_dtxt.xml";
                    // The XML and FPDF names share STREAM_3_USRID with the PDF name, which is why
                    // ROpenStream shifts ids that are already open.
                    usrID = STREAM_3_USRID;
                }
                else if (streamname == "outputstreamFPDF")
                {
                    output = output + "Sam71_f.pdf";
                    usrID = STREAM_3_USRID;
                }
                return usrID;
            }

            /// <summary>
            /// Base ids; ROpenStream may add 1000 or 2000 to them.
            /// </summary>
            nuint STREAM_1_USRID = 285212673;
            nuint STREAM_2_USRID = 285212674;
            nuint STREAM_3_USRID = 285212675;


            /// <summary>
            /// Open files by the id given to the engine; ROpenStream adds entries, RCloseStream
            /// removes them, and every other callback looks up here and returns its error code on
            /// an unknown id.
            /// </summary>
            IDictionary<nuint, FileStream> StreamContainer = new Dictionary<nuint, FileStream>();

            #region streaming callbacks
            public override int ROpenStream(string streamname, FileMode fm, System.IO.FileAccess fa, System.IO.FileShare fs, out nuint stream)
            {
                // 0 minus 1 wraps to UInt32.MaxValue, so the id handed back for unmapped names is
                // 4294967295.
                UInt32 fnf = 0; fnf -= 1;
                stream = (nuint)fnf;//file not found
                string assemblypath = Assembly.GetExecutingAssembly().Location; // current executable path
                // Reads the static logger, so _l must be set before the engine opens any mapped
                // stream.
                string filename = Sample071._l.outputfolder; // hack for simplicity
                nuint usrID = GetFileNameHelper(streamname, filename, out filename);
                if (usrID == System.UIntPtr.Zero)
                {
                    // Unmapped name: result 0 with the all-ones id set above.
                    return 0;
                }

                try
                {
                    //open target file
                    System.IO.FileStream f = System.IO.File.Open(filename, fm, fa, fs);
                    // find free usrID for our sTRUCT
                    if (StreamContainer.ContainsKey(usrID))
                    {
                        // If the base id is taken, +1000 is tried, then +2000 without a further
                        // check: with PDF open as 285212675, XML gets 285213675 and a third name
                        // gets 285214675; if that one is also taken, Add throws and the open
                        // returns 5.
                        usrID = usrID + 1000;
                        if (StreamContainer.ContainsKey(usrID))
                        {
                            usrID = usrID + 1000;
                        }
                    }
                    StreamContainer.Add(usrID, f);
                    stream = usrID;
                    return 0;
                }
                catch (Exception)
                {
                    // Covers both a failing File.Open and a duplicate id in Add.
                    return 5;
                }
            }

            public override int RReadStream(nuint streamID, byte[] buf, uint size, out uint red)
            {
                red = 0;
                try
                {
                    FileStream f = StreamContainer[streamID];
                    // May return fewer bytes than size; red reports the actual count, and 0 means
                    // end of file.
                    int re = f.Read(buf, 0, (int)size);
                    red = (uint)re;
                    return 0;
                }
                catch (Exception)
                {
                    // Returned for an unknown id (KeyNotFoundException) or a read error.
                    return 1;
                }
            }

            public override int RWriteStream(nuint stream, byte[] buf, uint size, out uint written)
            {
                written = 0;
                try
                {
                    FileStream f = StreamContainer[stream];
                    f.Write(buf, 0, (int)size);
                    // FileStream.Write either writes all bytes or throws, so the full size is
                    // reported.
                    written = size;
                    return 0;
                }
                catch (Exception)
                {
                    return 1;
                }
            }

            public override int RTellStream(nuint stream, out long _pos)
            {
                _pos = -1;
                try
                {
                    FileStream f = StreamContainer[stream];
                    if (f.CanSeek)
                    {
                        // Seeking 0 from Current returns the position without moving it.
                        _pos = f.Seek(0, SeekOrigin.Current);
                        return 0;
                    }
                }
                catch (Exception)
                {
                }
                // Reached for non-seekable files and for any exception, including an unknown id.
                return 22;  // illegal seek
            }

            public override int RSeekStream(nuint stream, long offset, SeekOrigin origin, out long _pos)
            {
                _pos = -1;
                try
                {
                    FileStream f = StreamContainer[stream];
                    if (f.CanSeek)
                    {
                        _pos = f.Seek(offset, origin);
                        return 0;
                    }
                    // Kept apart from 1, which the catch returns for an unknown id or a failed
                    // seek.
                    return 2; //OperationNotSupported
                }
                catch (Exception)
                {
                    return 1;
                }
            }

            public override int RCloseStream(nuint stream)
            {
                try
                {
                    FileStream f = StreamContainer[stream];
                    // Removing the entry frees the id, so a later open of the same name can take
                    // the base id again.
                    f.Close();
                    f.Dispose();
                    StreamContainer.Remove(stream);
                    return 0;
                }
                catch (Exception)
                {
                }
                // Only reached when the id is unknown or closing throws.
                return 22;  // invalid stream
            }

            public override int RAccessStream(string streamname, int acc)
            {
                string filename = "";
                // The path is empty, so the check is against the bare file name in the current
                // directory: "outputstreamPDF" checks "Sam71_dtxt.pdf" there, not in the output
                // folder. Returns 1 if it exists, -1 if mapped but missing, 0 if unmapped.
                nuint usrID = GetFileNameHelper(streamname, filename, out filename);
                if (usrID != System.UIntPtr.Zero)
                {
                    //checking for filesystem
                    if (System.IO.File.Exists(filename))
                    {
                        return 1;//access is possible
                    }
                    else
                    {
                        return -1;//file not found
                    }
                }
                else
                    return 0;//not like file
            }

            public override int RCommitStream(nuint stream)
            {
                try
                {
                    // Only checks that the id is open; nothing is flushed here, and buffered data
                    // is written when RCloseStream closes the file.
                    FileStream f = StreamContainer[stream];

                    return 0;
                }
                catch (Exception)
                {
                }
                return 22;  // invalid stream
            }
            #endregion

            

            // could be used for onli check purposes
            public int RIsStream(string streamname, Logger logger)
            {
                string filename = logger.outputfolder; // hack for simplicity
                // Uses only the name mapping: 1 for names GetFileNameHelper knows, 0 otherwise; no
                // file is opened.
                nuint usrID = GetFileNameHelper(streamname, filename, out filename);
                if (usrID == System.UIntPtr.Zero)
                {
                    return 0;
                }
                return 1;
            }


            public override int RTrimStream(nuint stream, long size)
            {
                try
                {
                    FileStream f = StreamContainer[stream];
                    // SetLength truncates the file or extends it to size.
                    f.SetLength(size);
                    return 0;
                }
                catch (Exception)
                {
                    return 1; // eg. 1 for UnexpectedError
                }
            }


        };

        #endregion

        /// <summary>
        /// The engine drives myStreamCB here: the page is loaded from bytes in memory, then saved
        /// and converted several times to named outputs, each format chosen by changing settings
        /// between calls.
        /// </summary>
        public static void RunSampleEx(Logger logger)
        {
            try
            {
                // pass logger help
                _l = logger;

                logger.InfoMsg("** Title: OmniPage Capture Development System CSharp Sample71 Ex Application **\n");


                logger.InfoMsg("Initializing the Engine -- Engine.Init\n");

                Engine.Init(null, null, true, logger.csdkHome);
                if ((int)Engine.RECERR == 312324)
                {
                    logger.InfoMsg("Module initialization warning. One or more\n");
                    logger.InfoMsg("recognition modules haven't been initialized properly.\n");
                    logger.InfoMsg("For more information, see Engine.ModulesInfo\n");
                }

                // override internal engine settings for files
                myStreamCB myilocstream = new myStreamCB();
                // Installed before the Page is created, because loading the page already goes
                // through the handler for "inputstreamMem".
                Engine.SetIOStreamHandler(myilocstream);

                using (var settings = new SettingCollection(new SettingCollection()))
                {
                    // every setting is reset to its initial values with setdefaults
                    logger.InfoMsg("Reset all settings to their default values -- SettingCollection.SetDefaults\n");
                    // Resets every setting, so the values assigned below are the only changes from
                    // defaults.
                    settings.SetDefaults();

                    logger.InfoMsg("Set default recognition module -- SettingCollection.DefaultRecognitionModule\n");
                    settings.DefaultRecognitionModule = RECOGNITIONMODULE.OCRSIM;

                    settings.DecompositionMethod = IMG_DECOMP.ZONE;

                    // the default value is TEXT
                    logger.InfoMsg("Set output format -- SettingCollection.DTXTOutputformat\n");
                    settings.DTXTOutputformat = DTXTOUTPUTFORMATS.TEXT;

                    // using files as streams this can be done easily through the fwk-api
                    string path = System.Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar;
                    // The input comes from the current working directory, while outputs go to
                    // logger.outputfolder.
                    string fpinput = path + strInput;
                    var imgbytes = System.IO.File.ReadAllBytes(fpinput);
                    // Binds the name to the image bytes on the handler; the Page below is given
                    // this name instead of a path.
                    myilocstream.SetByteArray("inputstreamMem", imgbytes);

                    logger.InfoMsg("Loading the specified image -- Page.Page\n");
                    // load the image page only for streaming-samples
                    using (Page page = new Page("inputstreamMem", RecAPIConstants.IMGF_FIRSTPAGE, settings, false))
                    {
                        // "outputstreamTIFF" is mapped by GetFileNameHelper, so this save opens
                        // Sam71_2.tif in the output folder through ROpenStream.
                        page[IMAGEINDEX.SOURCE_IMAGE].Save("outputstreamTIFF", IMF_FORMAT.TIFF_LZW, true, true);

                        // recognition stream
                        page.Recognize("outputstreamTxt");

                        // The format is switched before each Convert2DTXT call, giving a PDF and
                        // then an XML from the same recognized page; the Recognize output above
                        // used the TEXT value set earlier.
                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.PDF;
                        page.Convert2DTXT("outputstreamPDF");

                        settings.DTXTOutputformat = DTXTOUTPUTFORMATS.XML;

                        page.Convert2DTXT("outputstreamXML");

                        // Built with an explicit separator between the folder and the file name.
                        string fpout = string.Format("{0}{1}Sam71_dtxt.xml", logger.outputfolder, System.IO.Path.DirectorySeparatorChar);

                        // Opened by the sample itself and bound below to a name that
                        // GetFileNameHelper does not map.
                        System.IO.FileStream myXMLstream = System.IO.File.Open(fpout, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);

                        myilocstream.SetStream("internalHandleStreamXML", myXMLstream);

                        page.Convert2DTXT("internalHandleStreamXML");

                        // Closed once the conversion returns so the XML is complete on disk; the
                        // name is then reset to null so it no longer refers to the closed stream.
                        myXMLstream.Close();

                        // reset to default
                        myilocstream.SetStream("internalHandleStreamXML", null);
                    }


                    // produce the PDF output
                    string[] reslist = { "inputstreamMem" };

                    // *******************
                    // CSDK SPECIFIC: Set the file format with full name of module
                    // *******************
                    settings.OutputFormats.Current = "Converters.Text.PDF";

                    // *******************
                    // EXECUTE - Convert with stream lists
                    // *******************

                    System.IO.MemoryStream myPDFstream = new System.IO.MemoryStream();


                    // register stream method using string/type mapping
                    myilocstream.SetStream("outputstreamFPDF", myPDFstream);

                    // Processes the in-memory input again, writing to the name bound to
                    // myPDFstream.
                    settings.ProcessPages("outputstreamFPDF", reslist);

                    string fppdf = string.Format("{0}{1}Sam71_dtxt_rpp.PDF", logger.outputfolder, System.IO.Path.DirectorySeparatorChar);

                    // The PDF bytes are taken from myPDFstream only after ProcessPages has
                    // returned.
                    System.IO.File.WriteAllBytes(fppdf, myPDFstream.ToArray());

                    // Both bindings are reset before the settings are disposed and before finally
                    // removes the handler.
                    myilocstream.SetStream("outputstreamFPDF", null);

                    myilocstream.SetByteArray("inputstreamMem", null);

                }
            }
            catch (Exception err)
            {
                logger.ErrMsgLn(err.Message);
            }
            finally
            {
                // Runs even after an exception, so the handler is removed before ForceQuit on
                // every exit.
                Engine.SetIOStreamHandler(null);
                logger.InfoMsg("Free all resources allocated by the Engine -- Engine.ForceQuit\n");
                Engine.ForceQuit();
                logger.InfoMsg("End of Sample71 Ex application\n");
            }
        }
    }
}
