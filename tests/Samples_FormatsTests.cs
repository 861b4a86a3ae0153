/*
 * Runs the form, classification, stream and document-formatter samples and inspects their output
 * files. DOCX and XLSX results are zip files, so Part reads one named entry straight out of the
 * archive bytes. PDF results are searched as raw ASCII through Holds. The last two tests use the
 * engine directly and do not run a sample. Each of those calls Engine.Init first and
 * Engine.ForceQuit in a finally block, so a failed assertion still shuts the engine down.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Samples 054, 055, 064, 065, 070, 071, 073-076 and 080-085 of CSObjectsSamplesFWK (form template libraries
    /// and data rules, classification projects, I/O streams, clean handwriting, the document formatter's modes and
    /// profiles: DOCX, XLSX, RTF, HTML and fillable PDF output), each run as its Run! button runs it, output checked;
    /// and the rules of profiles and classification that no sample shows.</summary>
    public class Samples_FormatsTests
    {
        private static string Text(string file) => File.ReadAllText(file);

        /// <summary>A part of a DOCX or XLSX file (a zip file: stored or deflated entries), as text; null if it has none.</summary>
        private static string Part(string file, string name)
        {
            // Parses the zip layout by hand. It finds the end-of-central-directory record, walks
            // the central directory entries, and then jumps to the matching local header to reach
            // the data.
            byte[] b = File.ReadAllBytes(file);
            // 22 bytes is the size of the end record when it has no comment, so the backward
            // search starts at the last place the record can begin.
            int end = b.Length - 22;
            // 0x06054b50 is the end-of-central-directory signature. Scanning backwards also finds
            // the record when an archive comment follows it.
            while (BitConverter.ToUInt32(b, end) != 0x06054b50)
                end--;
            // Offset 16 of the end record holds the central directory's start and offset 10 holds
            // the total entry count. The loop visits each entry once.
            for (int c = BitConverter.ToInt32(b, end + 16), n = BitConverter.ToUInt16(b, end + 10); n > 0; n--)
            {
                // These central header fields are the compression method (offset 10), the
                // compressed size (offset 20) and the name length (offset 28).
                int method = BitConverter.ToUInt16(b, c + 10), size = BitConverter.ToInt32(b, c + 20), nameLen = BitConverter.ToUInt16(b, c + 28);
                // Offset 42 points to the entry's local header, where the real data offset is
                // computed.
                int local = BitConverter.ToInt32(b, c + 42);
                if (Encoding.UTF8.GetString(b, c + 46, nameLen) == name)
                {
                    // The local header is 30 fixed bytes followed by its own name and extra field
                    // (lengths at offsets 26 and 28). These can differ from the central copies, so
                    // they are read again here.
                    int data = local + 30 + BitConverter.ToUInt16(b, local + 26) + BitConverter.ToUInt16(b, local + 28);
                    Stream content = new MemoryStream(b, data, size);
                    // Method 8 is deflate; any other method is read as stored bytes.
                    if (method == 8)
                        content = new DeflateStream(content, CompressionMode.Decompress);
                    using (StreamReader reader = new StreamReader(content))
                        return reader.ReadToEnd();
                }
                // The next central entry starts after 46 fixed bytes plus the name, extra field
                // and comment. For example, "word/document.xml" with no extra field or comment
                // advances c by 46 + 17 = 63.
                c += 46 + nameLen + BitConverter.ToUInt16(b, c + 30) + BitConverter.ToUInt16(b, c + 32);
            }
            // Returning null lets tests assert that a part is absent, as for the Style document's
            // header.
            return null;
        }

        /// <summary>
        /// Decodes the whole file as ASCII, where non-ASCII bytes become '?'. The search therefore
        /// only finds text stored uncompressed, such as PDF dictionary keys and literal strings.
        /// </summary>
        private static bool Holds(string file, string text) => Encoding.ASCII.GetString(File.ReadAllBytes(file)).Contains(text);

        [Fact]
        public void Samples054055065ReturnEarlyOffWindowsAnd085InitialisesAndQuits()
        {
            // These three samples print a message and return on non-Windows systems, and the test
            // checks only that message.
            Assert.Contains("XPS input is not supported on non-Windows OS", SampleRunner.Run(54, out _).All.ToString());
            Assert.Contains("ProcessPDFFormPages -- not supported on non-Windows OS", SampleRunner.Run(55, out _).All.ToString());
            Assert.Contains("Sample 65 is only available on windows", SampleRunner.Run(65, out _).All.ToString());
            RecordingLogger log = SampleRunner.Run(85, out string output);
            Assert.Contains("End of Sample85 application", log.All.ToString());
            // Sample 85 must write nothing to the error channel and create no files.
            Assert.Equal("", log.Err.ToString());
            Assert.Empty(Directory.GetFiles(output));
        }

        [Fact]
        public void Sample064FindsTheDependentTemplateAndReadsBothForms()
        {
            string log = SampleRunner.Run(64, out _).All.ToString();
            // The template must be chosen twice, once for each of the two forms read.
            Assert.Equal(2, Regex.Matches(log, "Best matching template: AAG_Dependent").Count);
            Assert.Contains("LastName: Garcia", log);
            Assert.Contains("Relationship: Son", log);
            Assert.Contains("LastName: Miller", log);
            Assert.Contains("DateOfBirth: 03/12/2010", log);
        }

        [Fact]
        public void Sample070ClassifiesTheThreeDocuments()
        {
            string log = SampleRunner.Run(70, out _).Api.ToString();
            Assert.Contains("Class 3: Receipt", log);
            // The alternation accepts confidences from 50 to 100. The trailing newline stops a
            // longer number from matching.
            Assert.Matches("Predicted class: OrderingForm, confidence: ([5-9][0-9]|100)\n", log);
            Assert.Matches("Predicted class: Businessletter, confidence: ([5-9][0-9]|100)\n", log);
            Assert.Matches("Predicted class: Receipt, confidence: ([5-9][0-9]|100)\n", log);
        }

        [Fact]
        public void Sample071ReadsAndWritesThroughTheStreamCallbacks()
        {
            RecordingLogger log = SampleRunner.Run(71, out string output);
            Assert.Equal("", log.Err.ToString());
            Assert.Contains("quick brown fox", Text(output + "Sam71_dtxt.txt"));
            Assert.Equal(1, SampleRunner.TiffInfo(output + "Sam71_2.tif")[0]);
            Assert.Contains("<word", Text(output + "Sam71_dtxt.xml"));
            Assert.StartsWith("%PDF", Text(output + "Sam71_dtxt.pdf"));
            Assert.StartsWith("%PDF", Text(output + "Sam71_dtxt_rpp.PDF"));
            Assert.Empty(Directory.GetFiles(SampleRunner.Inputs, "outputstream*"));
        }

        [Fact]
        public void Sample073ChecksTheFieldsAgainstTheirDataRules()
        {
            string log = SampleRunner.Run(73, out _).All.ToString();
            Assert.Contains("Rule: Upper & lower case, recognized: Gordon, state: FFS_OK", log);
            Assert.Contains("Rule: Upper case, recognized: Gecco, state: FFS_INVALID", log);
            Assert.Contains("Rule: List: Manchester, Pomáz, recognized: Manchaster, state: FFS_INVALID", log);
            Assert.Contains("Rule: Digits, -, recognized: 498-09-8906, state: FFS_OK", log);
            Assert.Contains("Rule: / not allowed, recognized: 11/29/2013, state: FFS_INVALID", log);
            Assert.Contains("Rule: Space not allowed, recognized: California La, state: FFS_INVALID", log);
            // Exactly fourteen rule lines must appear, so fields that are added or dropped fail
            // the test even when the six lines above still match.
            Assert.Equal(14, Regex.Matches(log, "Rule: ").Count);
        }

        [Fact]
        public void Sample074WritesTheEssayAndFormatterModes()
        {
            SampleRunner.Run(74, out string output);
            string essay = Part(output + "Sample74_Essay.docx", "word/document.xml");
            // In the Essay mode the title is a Heading1 paragraph, the header text sits in
            // header1.xml, the footer holds a PAGE field, and the body contains no explicit page
            // breaks.
            Assert.Contains("<w:pStyle w:val=\"Heading1\"/></w:pPr><w:r><w:t xml:space=\"preserve\">Annual Review", essay);
            Assert.Contains("and it finds the page numbers of every document", essay);
            Assert.DoesNotContain("w:type=\"page\"", essay);
            Assert.Contains("Galtarix Quarterly Report", Part(output + "Sample74_Essay.docx", "word/header1.xml"));
            Assert.Contains("w:instr=\"PAGE\"", Part(output + "Sample74_Essay.docx", "word/footer1.xml"));
            Assert.Contains("<h2>Results</h2>", Text(output + "Sample74_Essay.htm"));
            Assert.Contains("\\s1\\outlinelevel0\\b\\fs42 Annual Review", Text(output + "Sample74_Essay.rtf"));

            // The Style mode puts the header text into the body, uses no Heading1 style, has no
            // header part, and breaks pages explicitly.
            string style = Part(output + "Sample74_Style.docx", "word/document.xml");
            Assert.Contains("Galtarix Quarterly Report", style);
            Assert.DoesNotContain("Heading1", style);
            Assert.Null(Part(output + "Sample74_Style.docx", "word/header1.xml"));
            Assert.Contains("w:type=\"page\"", style);
            Assert.Contains("<w:pStyle w:val=\"Heading2\"/>", Part(output + "Sample74_Heading.docx", "word/document.xml"));
            // The HeadersFooters mode positions text in frames and leaves the report title out of
            // the body.
            string hf = Part(output + "Sample74_HeadersFooters.docx", "word/document.xml");
            Assert.Contains("<w:framePr", hf);
            Assert.DoesNotContain("Galtarix Quarterly Report", hf);
        }

        [Fact]
        public void Sample075KeepsTheHandwritingAndDropsTheRedForm()
        {
            RecordingLogger log = SampleRunner.Run(75, out string output);
            // Each zone line gives left, top, right and bottom. Group 2 is top, group 4 is bottom
            // and group 1 is left.
            MatchCollection zones = Regex.Matches(log.All.ToString(), @"l: (\d+) t: (\d+) r: (\d+) b: (\d+)");
            Assert.Equal(3, zones.Count);
            int[] tops = { 280, 500, 720 };
            for (int i = 0; i < 3; i++)
            {
                int top = int.Parse(zones[i].Groups[2].Value), bottom = int.Parse(zones[i].Groups[4].Value);
                // Each top must lie within 40 pixels below its expected value; for example, the
                // second zone's top must be between 500 and 540.
                Assert.InRange(top, tops[i], tops[i] + 40);
                // Zone height, bottom minus top, must be between 30 and 80 pixels.
                Assert.InRange(bottom - top, 30, 80);
                Assert.InRange(int.Parse(zones[i].Groups[1].Value), 520, 700);
            }
            // Index 3 of TiffInfo must be 1 for the cleaned image.
            Assert.Equal(1, SampleRunner.TiffInfo(output + "newposa_red_006.Cleaned.tif")[3]);
        }

        [Fact]
        public void Sample076FindsTheTwoFootnotes()
        {
            SampleRunner.Run(76, out string output);
            string notes = Part(output + "sample76.docx", "word/footnotes.xml");
            Assert.Contains("The first machines sorted letters by their postal codes.", notes);
            Assert.Contains("Searching needs the text of every page.", notes);
            string body = Part(output + "sample76.docx", "word/document.xml");
            // The footnote reference must follow the anchor words directly as a superscript run
            // with id 1, and the next reference must carry id 2.
            Assert.Contains("sort the mail</w:t></w:r><w:r><w:rPr><w:vertAlign w:val=\"superscript\"/></w:rPr><w:footnoteReference w:id=\"1\"/>", body);
            Assert.Contains("searched</w:t></w:r><w:r><w:rPr><w:vertAlign w:val=\"superscript\"/></w:rPr><w:footnoteReference w:id=\"2\"/>", body);
            // The footnote text may appear only in footnotes.xml and not in the body.
            Assert.DoesNotContain("postal codes", body);
        }

        [Fact]
        public void Samples080To082WriteTheDocumentProfiles()
        {
            SampleRunner.Run(80, out string output80);
            Assert.Contains("Galtarix Quarterly Report", Part(output80 + "Sample80_Essay.docx", "word/header1.xml"));
            Assert.Contains("finds the page numbers", Part(output80 + "Sample80_Essay.docx", "word/document.xml"));
            SampleRunner.Run(81, out string output81);
            string trueCopy = Part(output81 + "Sample81_TrueCopy.docx", "word/document.xml");
            // The true-copy profile lays out text in exactly four frames.
            Assert.Equal(4, Regex.Matches(trueCopy, "<w:framePr").Count);
            Assert.Contains("Alice was beginning to get very tired", trueCopy);
            SampleRunner.Run(82, out string output82);
            string editable = Part(output82 + "Sample82_Editable.docx", "word/document.xml");
            // The editable profile uses no frames and expresses layout through paragraph indents
            // instead.
            Assert.DoesNotContain("<w:framePr", editable);
            Assert.Contains("<w:ind w:left=", editable);
            Assert.Contains("White Rabbit with pink eyes", editable);
        }

        [Fact]
        public void Sample083PutsTheTableIntoSpreadsheetCells()
        {
            SampleRunner.Run(83, out string output);
            string sheet = Part(output + "Sample83_Excel.xlsx", "xl/worksheets/sheet1.xml");
            // Text cells are written as inline strings, while numbers such as 11.25 and 20 are
            // written as plain values.
            Assert.Contains("<c r=\"A4\" t=\"inlineStr\"><is><t xml:space=\"preserve\">Notebooks</t></is></c>", sheet);
            Assert.Contains("<c r=\"D4\"><v>11.25</v></c>", sheet);
            Assert.Contains("<c r=\"B6\"><v>20</v></c>", sheet);
            // The workbook relationships must point at the sheet read above.
            Assert.Contains("sheet1.xml", Part(output + "Sample83_Excel.xlsx", "xl/_rels/workbook.xml.rels"));
        }

        [Fact]
        public void Sample084MakesTheFormFramesFillableFields()
        {
            SampleRunner.Run(84, out string output);
            string pdf = output + "Sample84_output.pdf";
            // The PDF must contain an AcroForm with fields named Name and City, plus one field
            // whose value is the prompt text.
            Assert.True(Holds(pdf, "/AcroForm"));
            Assert.True(Holds(pdf, "/T (Name)"));
            Assert.True(Holds(pdf, "/T (City)"));
            Assert.True(Holds(pdf, "/V (Write the amount here)"));
        }

        [Fact]
        public void AProfileSetsItsOutputAndAnUnknownOneIsRefused()
        {
            Engine.Init(null, null, true);
            try
            {
                using (SettingCollection settings = new SettingCollection())
                {
                    // Setting a profile also changes the current output format, so ExtractTables
                    // selects the XlsX converter.
                    settings.Profile = "ExtractTables";
                    Assert.Equal("Converters.Text.XlsX", settings.OutputFormats.Current);
                    // An unknown profile name throws CSDKException with the settings-not-found
                    // code.
                    CSDKException error = Assert.Throws<CSDKException>(() => settings.Profile = "NoSuchProfile");
                    Assert.Equal(RECERR.STSMN_NOTFOUND_ERR, error.Code);
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }

        [Fact]
        public void APageWithoutTheWordsOfAnyClassIsUnclassified()
        {
            Engine.Init(null, null, true);
            try
            {
                using (DCProject project = DCProject.Open(Path.Combine(SampleRunner.Inputs, "Sample70.dcp"), 0))
                {
                    // The stored threshold of 50 is the same lower bound the Sample 70 confidence
                    // regex accepts.
                    Assert.Equal(50, project.ConfidenceThreshold);
                    // SAMPLE3.TIF contains none of the classes' words. All three classes are still
                    // returned as matches, each with confidence 0, and no best class is set.
                    var matches = project.ClassifyDocument(Path.Combine(SampleRunner.Inputs, "SAMPLE3.TIF"), 0, out DCClass best, out uint confidence,
                        out bool confident);
                    Assert.Null(best);
                    Assert.False(confident);
                    Assert.Equal(3, matches.Count);
                    Assert.All(matches, m => Assert.Equal(0u, m.Confidence));
                }
            }
            finally
            {
                Engine.ForceQuit();
            }
        }
    }
}
