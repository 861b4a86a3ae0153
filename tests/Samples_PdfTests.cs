/*
 * Runs the PDF, image-compression and RecPDF samples and checks their output with external tools
 * and byte searches. Tool starts a process and captures its standard output. PdfText and PdfPages
 * use that to ask pdftotext for text and qpdf for page counts, so both programs must be on the
 * path. TiffColour reads colour tags from a TIFF's first directory. The last two tests call the
 * engine and the RecPDF library directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Xunit;
using PdfDocument = Galtarix.OmniPageCSDK.RecPDF.Document;
using PdfManager = Galtarix.OmniPageCSDK.RecPDF.Manager;
using PdfOperation = Galtarix.OmniPageCSDK.RecPDF.Operation;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Samples 051-053, 056-063, 066-069, 072 and 077-079 of CSObjectsSamplesFWK (PDF input pages, the RecPDF
    /// library, searchable, JPEG 2000 and MRC PDF output, text search and redaction, DataMatrix codes, annotations), each
    /// run as its Run! button runs it, output checked with poppler's pdftotext and qpdf; and the rules of PDF input and
    /// of RecPDF operations that no sample shows.</summary>
    public class Samples_PdfTests
    {
        private static string Text(string file) => File.ReadAllText(file);

        private static string Tool(string tool, string args)
        {
            // Shell execution is turned off because redirecting standard output requires it.
            ProcessStartInfo start = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            {
                // All output is read before WaitForExit so the child cannot block on a full pipe
                // while the test waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>The text of a PDF file (one page: 1, 2...), as pdftotext finds it.</summary>
        private static string PdfText(string file, int page = 0) =>
            Tool("pdftotext", (page > 0 ? "-f " + page + " -l " + page + " " : "") + "\"" + file + "\" -");

        /// <summary>
        /// qpdf prints only the number followed by a newline, so trimming before parsing is
        /// required.
        /// </summary>
        private static int PdfPages(string file) => int.Parse(Tool("qpdf", "--show-npages \"" + file + "\"").Trim());

        private static bool Holds(string file, string text) => Encoding.ASCII.GetString(File.ReadAllBytes(file)).Contains(text);

        /// <summary>Samples per pixel and photometric interpretation of the first page of a TIFF file.</summary>
        private static int[] TiffColour(string file)
        {
            // Reads a little-endian TIFF only: u16 takes the low byte first, and the directory
            // offset is read from bytes 4 to 7.
            byte[] b = File.ReadAllBytes(file);
            Func<int, int> u16 = o => b[o] | b[o + 1] << 8;
            // If a tag is missing, spp stays at its default of 1 and photometric stays at -1, so a
            // missing tag never reads as a colour result.
            int ifd = BitConverter.ToInt32(b, 4), spp = 1, photometric = -1;
            for (int i = 0; i < u16(ifd); i++)
            {
                // Directory entries are 12 bytes long and start after the 2-byte entry count.
                int e = ifd + 2 + 12 * i;
                // Tag 262 is the photometric interpretation and tag 277 is samples per pixel. Both
                // are read as a short stored inline at offset 8 of the entry.
                if (u16(e) == 262) photometric = u16(e + 8);
                if (u16(e) == 277) spp = u16(e + 8);
            }
            return new[] { spp, photometric };
        }

        [Fact]
        public void Sample051RecognisesTheNextPageOfTheJpegToRtf()
        {
            SampleRunner.Run(51, out string output);
            string rtf = Text(output + "SAMPLE51.RTF");
            Assert.StartsWith("{\\rtf", rtf);
            Assert.Contains("next page of a JPEG file", rtf);
        }

        [Fact]
        public void Sample052StraightensTheCameraImageAndRecognisesIt()
        {
            SampleRunner.Run(52, out string output);
            Assert.Equal(1, SampleRunner.TiffInfo(output + "SAMPLE52.TIF")[0]);
            Assert.Contains("deskew straightens", Text(output + "SAMPLE52.TXT"));
        }

        [Fact]
        public void Sample053RedactsTheFoundWordsInTheRtf()
        {
            RecordingLogger log = SampleRunner.Run(53, out string output);
            // Exactly three lines must start with "Found at", counted over the API log split into
            // lines.
            Assert.Equal(3, log.Api.ToString().Split('\n').Count(l => l.StartsWith("Found at")));
            string rtf = Text(output + "SAMPLE53.RTF");
            Assert.Contains("quick brown fox", rtf);
            // The redacted words must be gone from the RTF while the surrounding text remains.
            Assert.DoesNotContain("STRAIGHT", rtf);
            Assert.DoesNotContain("turtle", rtf);
        }

        [Fact]
        public void Sample056ReadsTheDataMatrixCode()
        {
            RecordingLogger log = SampleRunner.Run(56, out string output);
            Assert.Equal("OMNIPAGE-SAMPLE56", Text(output + "SAMPLE56.TXT").Trim());
            Assert.Contains("\"DMATRIX\"", log.Api.ToString());
            Assert.Contains("-- Left  : 11", log.Api.ToString());
        }

        [Fact]
        public void Sample057AppendsTheTextOfEveryPage()
        {
            SampleRunner.Run(57, out string output);
            string text = Text(output + "SAMPLE57.TXT");
            // IndexOf returns -1 for a missing phrase, which fails the ordering comparison. All
            // three phrases must therefore be present and appear in order.
            Assert.True(text.IndexOf("Page one") >= 0 && text.IndexOf("Page one") < text.IndexOf("Page two") && text.IndexOf("Page two") < text.IndexOf("Page three"));
        }

        [Fact]
        public void Sample058CountsThePagesOfThePdf()
        {
            RecordingLogger log = SampleRunner.Run(58, out _);
            Assert.Contains("Number of pages in the pdf = 2", log.Api.ToString());
        }

        [Fact]
        public void Sample059DeletesThePageOfTheFirstImage()
        {
            RecordingLogger log = SampleRunner.Run(59, out string output);
            // The exact log shows the count before and after the deletion: two pages, then one.
            Assert.Equal("Number of pages in the pdf = 2\nNumber of pages in the pdf = 1\n", log.Api.ToString());
            Assert.Equal(1, PdfPages(output + "sample59.pdf"));
        }

        [Fact]
        public void Sample060ListsTheDocumentsOfTheOperation()
        {
            RecordingLogger log = SampleRunner.Run(60, out _);
            // The sample reports full paths built from the process's current directory, so the
            // expected text is built the same way.
            string inputs = Environment.CurrentDirectory;
            Assert.Equal("Count of documents in operation: 2\nFound PDF file: " + Path.Combine(inputs, "formtxiC.pdf") +
                "\nFound PDF file: " + Path.Combine(inputs, "1col.pdf") + "\n", log.Api.ToString());
        }

        [Fact]
        public void Sample061AppendsAPageOfEachSource()
        {
            SampleRunner.Run(61, out string output);
            string pdf = output + "Sample61.pdf";
            // Only pages 2 to 4, which were appended, are checked for their text; page 1 is
            // counted but not read.
            Assert.Equal(4, PdfPages(pdf));
            Assert.Contains("Contrat de location", PdfText(pdf, 2));
            Assert.Contains("Magazine issue 255", PdfText(pdf, 3));
            Assert.Contains("Red text page", PdfText(pdf, 4));
        }

        [Fact]
        public void Sample062AppendsPageImagesAndMergesTheText()
        {
            SampleRunner.Run(62, out string output);
            string pdf = output + "Sample62.pdf";
            Assert.Equal(3, PdfPages(pdf));
            Assert.Contains("Invoice 1001", PdfText(pdf, 2));
            Assert.Contains("Receipt 2002", PdfText(pdf, 3));
        }

        [Fact]
        public void Sample063MakesTheImageOnlyPdfSearchable()
        {
            SampleRunner.Run(63, out string output);
            // The input's text is checked first so the test shows the searchable text came from
            // the sample and was not already in the input.
            Assert.Equal("", PdfText(Path.Combine(SampleRunner.Inputs, "sample_to_searchable_test.pdf")).Trim());
            Assert.Contains("its words can be found", PdfText(output + "sample63.pdf"));
        }

        [Fact]
        public void Sample066MakesBothCopiesSearchable()
        {
            SampleRunner.Run(66, out string output);
            Assert.Contains("searchable copy", PdfText(output + "SAMPLE66_ROT_PAGE.PDF"));
            Assert.Contains("searchable copy", PdfText(output + "SAMPLE66_ROT_TEXT.PDF"));
        }

        [Fact]
        public void Sample067WritesTheJpegPageWithItsText()
        {
            SampleRunner.Run(67, out string output);
            foreach (string pdf in new[] { "SAMPLE67_ROT_PAGE.PDF", "SAMPLE67_ROT_TEXT.PDF" })
            {
                // /DCTDecode shows the page image is stored as JPEG in both rotation variants.
                Assert.True(Holds(output + pdf, "/DCTDecode"));
                Assert.Contains("magazine page", PdfText(output + pdf));
            }
        }

        [Fact]
        public void Sample068CompressesMoreAtTheHigherLevel()
        {
            SampleRunner.Run(68, out string output);
            foreach (string tradeoff in new[] { "Fast", "Advanced" })
            {
                string two = output + "Sample68_" + tradeoff + "_Level_2", four = output + "Sample68_" + tradeoff + "_Level_4";
                // For each tradeoff, level 4 must give smaller JPEG and JPEG 2000 files than level
                // 2.
                Assert.True(new FileInfo(four + ".jpg").Length < new FileInfo(two + ".jpg").Length);
                Assert.True(new FileInfo(four + ".jp2").Length < new FileInfo(two + ".jp2").Length);
                // At level 2 the PDF holds a JPEG 2000 image with no mask. The level 4 MRC PDF
                // also has a /Mask, which separates its layers.
                Assert.True(Holds(two + ".pdf", "/JPXDecode") && !Holds(two + ".pdf", "/Mask"));
                Assert.True(Holds(four + "_mrc.pdf", "/JPXDecode") && Holds(four + "_mrc.pdf", "/Mask"));
                Assert.Contains("compression sample", PdfText(four + "_mrc.pdf"));
            }
            // At the same level, Advanced must produce a larger JPEG than Fast.
            Assert.True(new FileInfo(output + "Sample68_Advanced_Level_2.jpg").Length > new FileInfo(output + "Sample68_Fast_Level_2.jpg").Length);
        }

        [Fact]
        public void Sample069BurnsTheAnnotationIntoTheTiff()
        {
            SampleRunner.Run(69, out string output);
            int[] colour = TiffColour(output + "SAMPLE69.TIF");
            // Three samples per pixel or photometric value 3, meaning RGB or palette colour, both
            // show the output is no longer bilevel.
            Assert.True(colour[0] == 3 || colour[1] == 3);
        }

        [Fact]
        public void Sample072LinearizesThePdf()
        {
            SampleRunner.Run(72, out string output);
            // The check needs /Linearized within the first 1024 bytes, where a linearized PDF's
            // first object appears.
            string head = Encoding.ASCII.GetString(File.ReadAllBytes(output + "Sam72.pdf").Take(1024).ToArray());
            Assert.Contains("/Linearized", head);
            Assert.Equal(3, PdfPages(output + "Sam72.pdf"));
        }

        [Fact]
        public void Sample077ArchivesElevenPagesInTwoPacks()
        {
            SampleRunner.Run(77, out string output);
            string pdf = output + "sample77.pdf";
            Assert.Equal(11, PdfPages(pdf));
            Assert.Contains("Archive page number 11", PdfText(pdf, 11));
            // /Mask shows the archived pages were written with MRC layers.
            Assert.True(Holds(pdf, "/Mask"));
        }

        [Fact]
        public void Sample078MakesEveryPageOfTheCopySearchable()
        {
            SampleRunner.Run(78, out string output);
            string pdf = output + "sample78_out.pdf";
            Assert.Equal(2, PdfPages(pdf));
            Assert.Contains("First page of the sample 78", PdfText(pdf, 1));
            Assert.Contains("Second page of the sample 78", PdfText(pdf, 2));
        }

        [Fact]
        public void Sample079ExtractsBothPagesToOneText()
        {
            SampleRunner.Run(79, out string output);
            string text = Text(output + "sample79.txt");
            Assert.True(text.IndexOf("first page") >= 0 && text.IndexOf("first page") < text.IndexOf("Both end up"));
        }

        [Fact]
        public void APdfPageIsDrawnAtTheSettingsResolutionWithoutItsAnnotations()
        {
            Engine.Init();
            try
            {
                using (SettingCollection settings = new SettingCollection())
                {
                    string file = Path.Combine(SampleRunner.Inputs, "sample_to_annots.pdf");
                    // A PDF opened as an ImageFile reports its page count without a page being
                    // loaded.
                    using (ImageFile pdf = new ImageFile(Path.Combine(SampleRunner.Inputs, "formtxiC.pdf"), FILEOPENMODE.FILE_READONLY, IMF_FORMAT.IMF_PDF, settings))
                        Assert.Equal(2, pdf.PageCount);
                    using (Page page = new Page(file, 0, settings))
                    {
                        IMG_INFO info = page[IMAGEINDEX.IIDX_ORIGINAL].ImageInfo;
                        // With default settings the page is drawn at 300 DPI as 1700 x 1100 pixels
                        // with at most 8 bits per pixel.
                        Assert.Equal(new[] { 1700, 1100, 300 }, new[] { info.Size.cx, info.Size.cy, info.DPI.cx });
                        Assert.True(info.BitsPerPixel <= 8);
                    }
                    settings["Kernel.Imf.PDF.Resolution"].IntValue = 150;
                    // The settings are changed on the same collection, so only the second Page
                    // sees the new resolution and the 0x10 load flags.
                    settings.ImfLoadFlags = 0x10;
                    using (Page page = new Page(file, 0, settings))
                    {
                        IMG_INFO info = page[IMAGEINDEX.IIDX_ORIGINAL].ImageInfo;
                        // Halving the resolution halves each side, so 1700 x 1100 at 300 DPI
                        // becomes 850 x 550 at 150 DPI; the load flags change the result to 24
                        // bits per pixel.
                        Assert.Equal(new[] { 850, 550, 24 }, new[] { info.Size.cx, info.Size.cy, (int)info.BitsPerPixel });
                    }
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void AnOperationChangesOnlyItsDocumentsAndCopiesBeforeThePosition()
        {
            // The input is copied to a temporary file first so the test can change and save it
            // without touching the shared input.
            string target = Path.Combine(Path.GetTempPath(), "csobjects-tests", "recpdf-rules.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(SampleRunner.Inputs, "172.pdf"), target, true);
            using (PdfManager manager = RecPDF.RecPDF.Initialize())
            using (PdfDocument doc = manager.OpenDocument(target))
            using (PdfDocument source = manager.OpenDocument(Path.Combine(SampleRunner.Inputs, "redtext.pdf")))
            {
                // A document has no operation until one is created for it, and afterwards
                // doc.Operation returns that same object.
                Assert.Null(doc.Operation);
                using (PdfOperation op = manager.CreateOperation(doc))
                {
                    Assert.Same(op, doc.Operation);
                    // Deleting from source throws because source is not the operation's document.
                    Assert.Throws<RecPDF.RecAPIError>(() => op.DeletePage(source, new[] { 0 }));
                    op.CopyPage(doc, 0, source, new[] { 0 });
                    // The copy is only queued: the page count stays at 3 until Execute applies it
                    // and brings it to 4.
                    Assert.Equal(3, doc.PageCount);
                    op.Execute();
                    Assert.Equal(4, doc.PageCount);
                }
                // Disposing the operation detaches it from the document again.
                Assert.Null(doc.Operation);
            }
            // The text is read after the documents and manager are disposed. The copied page
            // appears first because it was inserted at position 0, and the original first page
            // follows.
            Assert.StartsWith("Red text page", PdfText(target, 1));
            Assert.StartsWith("Page 1 of", PdfText(target, 2));
        }
    }
}
