/*
 * Runs the recognition samples through ISAppRunner and checks their log lines and the text, RTF
 * and zone files they write, clearing each output file first with Fresh. Value pulls a number out
 * of a log line so that counts can be compared as integers. The last two tests call the API
 * directly. One sets a text converter's CodePage, recognises German text and inspects the raw
 * output bytes. The other checks that enumerating a collection yields exactly Count items.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Galtarix.OmniPageCSDK.IproPlus;
using ISAppCSharp71;
using Xunit;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>ISAppCSharp71's recognition samples (08-16, 22-24, 28) through RecSampleFactory and Do() with the real
    /// Form1, output checked; and the rules under them: a converter's CodePage decides the text output's code page, a
    /// collection's enumeration ends.</summary>
    public class ISAppRecognitionTests
    {
        private static string Input(string name) => RecSampleBase.MkInputPath(name);

        /// <summary>
        /// Finds the one line that contains the label and parses the digits at its end, so "Api
        /// &gt; Recognized words: 18" gives 18. Single throws when no line or several lines match,
        /// and int.Parse throws when the line does not end in digits.
        /// </summary>
        private static int Value(System.Collections.Generic.List<string> lines, string label) =>
            int.Parse(Regex.Match(lines.Single(l => l.Contains(label)), @"(\d+)\s*$").Groups[1].Value);

        [Fact]
        public void Sample08_RecognisesIntoTextWithTheRejectionSymbolSet()
        {
            string output = ISAppRunner.Fresh("SAMPLE08.TXT");
            var lines = ISAppRunner.Run(8);
            // An "Err >" line is how a run reports a failure in the progress list, as sample 2's
            // last line shows, so none may appear.
            Assert.DoesNotContain(lines, l => l.StartsWith("Err >"));
            Assert.Contains(lines, l => l.Contains("Converter: Text (Converters.Text.Text)"));
            string text = File.ReadAllText(output);
            Assert.Contains("quick brown fox jumps over the lazy dog", text);
            Assert.Contains("right column answers", text);
        }

        [Fact]
        public void Sample09_RecognisesEnglishAndGermanIntoRtf()
        {
            string output = ISAppRunner.Fresh("SAMPLE09.DOC");
            ISAppRunner.Run(9);
            string rtf = File.ReadAllText(output);
            // An RTF document begins with the {\rtf1 group.
            Assert.StartsWith("{\\rtf1", rtf);
            Assert.Contains("The weather is fine today", rtf);
            Assert.Contains("Stra\\u223?e", rtf);
            Assert.Contains("Br\\u252?cke zum Rathaus", rtf);
        }

        [Fact]
        public void Sample10_RecognisesTheTemplateZonesWithTheDocumentFilter()
        {
            string output = ISAppRunner.Fresh("SAMPLE10.TXT");
            ISAppRunner.Run(10);
            string text = File.ReadAllText(output);
            // Zones are separated by a blank line; RemoveEmptyEntries drops the empty pieces that
            // extra line breaks would leave.
            string[] zones = text.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, zones.Length);                              // SAMPLE4.ZON's two zones, one a line
            Assert.Contains("form.", zones[0]);
            Assert.StartsWith("250", zones[1]);
            Assert.Contains("2024", zones[1]);
            Assert.DoesNotContain(text, c => c >= 'A' && c <= 'Z');   // the filter: digits, lower case, "e.,"
        }

        [Fact]
        public void Sample11_ReportsTheStatisticsOfTheRecognisedPage()
        {
            ISAppRunner.Fresh("SAMPLE11.DOC");
            var lines = ISAppRunner.Run(11);
            // "Statistics page. Reading speed and accuracy are counted for every character and word on this page of text."
            Assert.Equal(18, Value(lines, "Recognized words:"));
            // 89 is the characters of the quoted sentence without its spaces: its 18 words hold 89
            // letters and punctuation marks, and "page." and "text." each count as one word.
            Assert.Equal(89, Value(lines, "Recognized characters:"));
            Assert.Equal(1, Value(lines, "Total zone count:"));
            // The path from Fresh was not kept, so the same file is found again through
            // MkOutputPath.
            Assert.Contains("counted", File.ReadAllText(RecSampleBase.MkOutputPath("SAMPLE11.DOC")));
        }

        [Fact]
        public void Sample12_ReadsTheRecognisedTextFromMemory()
        {
            var lines = ISAppRunner.Run(12);
            Assert.Contains("Api > The beginning of the recognized text is: The quick brown fox ...", lines);
            // Only a lower bound is checked, since the exact length depends on the recognised
            // text.
            Assert.True(Value(lines, "Length of the text buffer:") > 300);
        }

        [Fact]
        public void Sample13_RecognisesThreeFilesIntoOneRtf()
        {
            string output = ISAppRunner.Fresh("SAMPLE13.DOC");
            ISAppRunner.Run(13);
            string rtf = File.ReadAllText(output);
            Assert.Contains("quick brown fox", rtf);
            Assert.Contains("Invoice number 4711", rtf);
            Assert.Contains("Chapter three", rtf);
            // Three input files give three pages and so two \page breaks; \b stops a longer
            // control word that begins with \page from matching.
            Assert.Equal(2, Regex.Matches(rtf, @"\\page\b").Count);
        }

        [Fact]
        public void Sample14_RecognisesEveryPageOfAMultiPageFile()
        {
            string output = ISAppRunner.Fresh("SAMPLE14.TXT");
            var lines = ISAppRunner.Run(14);
            Assert.Equal(3, Value(lines, "Number of pages in the image file"));
            string text = File.ReadAllText(output);
            Assert.Contains("Page one of three", text);
            Assert.Contains("Page two of three", text);
            Assert.Contains("Page three of three", text);
        }

        [Theory]
        [InlineData(15, "SAMPLE15.TXT")]
        [InlineData(16, "SAMPLE16.TXT")]
        public void Sample15And16_RecogniseAGrayPage(int sample, string name)
        {
            string output = ISAppRunner.Fresh(name);
            ISAppRunner.Run(sample);
            // Both samples run with their own output file and must recognise the same gray-page
            // phrase.
            Assert.Contains("stands on a light gray background", File.ReadAllText(output));
        }

        [Fact]
        public void Sample22_SavesTheLocatedZonesAndRecognisesTheTemplateZones()
        {
            string zones = ISAppRunner.Fresh("SAMPLE1.ZON");
            string output = ISAppRunner.Fresh("SAMPLE22.TXT");
            ISAppRunner.Run(22);
            // The saved zone file must list at least two flow zones found by locating the page's
            // layout.
            Assert.True(File.ReadAllLines(zones).Count(l => l.Contains("WT_FLOW")) >= 2);
            string text = File.ReadAllText(output);
            Assert.Contains("quick brown fox", text);
            Assert.Contains("right column answers", text);
            Assert.DoesNotContain("left column holds", text);   // TEST1.ZON has no zone there
        }

        [Fact]
        public void Sample23_ReportsTheFirstLocatedZone()
        {
            var lines = ISAppRunner.Run(23);
            Assert.DoesNotContain(lines, l => l.StartsWith("Err >"));
            Assert.True(Value(lines, "Number of zones") >= 2);
            Assert.Contains("Api > Zone Type               = WT_FLOW", lines);
            // The first zone must span more than 1000 pixels in width.
            Assert.True(Value(lines, "Zone width") > 1000);
        }

        [Fact]
        public void Sample24_InsertsUpdatesAndRemovesZones()
        {
            var lines = ISAppRunner.Run(24);
            Assert.DoesNotContain(lines, l => l.StartsWith("Err >"));
            Assert.Contains("INF > End of Sample24 program", lines);
        }

        [Fact]
        public void Sample28_WritesTheCharactersWithTheirSpacesAndLineBreaks()
        {
            string output = ISAppRunner.Fresh("SAMPLE28.TXT");
            ISAppRunner.Run(28);
            string text = File.ReadAllText(output);
            Assert.Contains("The quick brown fox jumps over the lazy dog. Optical\r\ncharacter recognition", text);
            // Lines end in \r\n, and breaks fall where the page's lines end rather than where
            // sentences end.
            Assert.Contains("so that the layout analysis finds it as a zone of its own.\r\n", text);
        }

        [Fact]
        public void ATextConvertersCodePageDecidesTheOutputsCodePage()
        {
            string output = Path.Combine(ISAppRunner.Output, "CODEPAGE437.TXT");
            using (Engine engine = new Engine())
            {
                engine.Init("OmniPage", "CSDK22", "", "");
                engine.GetDocuments(out Documents docs);
                engine.GetConverters(out Converters convs);
                convs.GetItem("Converters.Text.Text", out Converter conv);
                docs.Add(out Document doc);
                try
                {
                    conv["CodePage"] = 437;
                    conv.Item(".", out ConverterProperty root);
                    // The property tree is read from its root "." and searched by full name, so
                    // the setting is checked along a path other than the indexer that wrote it.
                    ConverterProperty codePage = root.Cast<ConverterProperty>().Single(p => p.FullName == "CodePage");
                    Assert.Equal(PROPERTYTYPE.PROPERTYTYPE_INTEGER, codePage.Type);
                    Assert.Equal(437, codePage.Value);
                    RecognitionLanguages langs = null;
                    RecognitionLanguage german = null;
                    doc.GetRecognitionLanguages(ref langs);
                    langs.GetItem((int)LANGUAGES.LANG_GER, ref german);
                    // German is switched on so that the text holds letters such as ü, whose byte
                    // differs between code pages.
                    german.Enabled = true;
                    Page page = null;
                    doc.LoadImage(Input("SAMULLNG.TIF"), -1, -1, ref page);
                    doc.Recognize();
                    doc.ConvertResults(output, conv);
                    byte[] bytes = File.ReadAllBytes(output);
                    Assert.Contains((byte)0x81, bytes);          // ü in code page 437
                    Assert.DoesNotContain((byte)0xFC, bytes);    // ü in Windows ANSI
                }
                finally
                {
                    // The finally block puts CodePage back to 0 whether or not an assertion fails,
                    // so the value set here is not left on the converter.
                    conv["CodePage"] = 0;
                }
            }
        }

        [Fact]
        public void ACollectionsEnumerationEndsAfterItsLastItem()
        {
            using (Engine engine = new Engine())
            {
                engine.Init("OmniPage", "CSDK22", "", "");
                engine.GetDocuments(out Documents docs);
                docs.Add(out Document doc);
                RecognitionLanguages langs = null;
                doc.GetRecognitionLanguages(ref langs);
                // Cast enumerates to the end, so a matching Count shows that the enumeration stops
                // after the last item instead of ending early or repeating.
                Assert.Equal(langs.Count, langs.Cast<RecognitionLanguage>().Count());
                Page page = null;
                doc.LoadImage(Input("SAMPLE1.TIF"), -1, -1, ref page);
                // LocateZones fills the user zones, which gives at least two to enumerate.
                page.LocateZones(0);
                UserZones zones = null;
                page.GetUserZones(ref zones);
                Assert.True(zones.Count >= 2);
                Assert.Equal(zones.Count, zones.Cast<UserZone>().Count());
                doc.Recognize();
                Characters chars = null;
                // Characters is called after Recognize, which produces the characters enumerated
                // here.
                page.Characters(0, null, ref chars);
                Assert.Equal(chars.Count, chars.Cast<Character>().Count());
            }
        }
    }
}
