/*
 * Defines a workflow job item that converts a document to PDF: its properties hold the conversion
 * options, CacheMetadata checks them, InputXMLContainer writes them into the job's XML input, and
 * Load reads them back from XML of that shape. The constructor sets most option defaults and
 * builds the page-range pattern that CacheMetadata uses. InputXMLContainer writes the Properties
 * block only when an output file is set, and it inserts every node with AddFirst, so nodes appear
 * in the reverse of the order the code builds them. Load finds each option by its propertyname and
 * keeps the current value when the attribute is missing or does not parse, so constructor defaults
 * survive partial XML. Passwords are held in the form PasswordConverter.Encrypt returns, and they
 * are written and reloaded in that same form.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign;

namespace ConvertToPDF.Design
{
    /// <summary>
    /// ConvertToPDFDesigner supplies the design-surface view, and DisplayName supplies the label.
    /// The constructor also assigns the same text to the activity's DisplayName property, so the
    /// label matches on both paths.
    /// </summary>
    [Designer(typeof(ConvertToPDFDesigner))]
    [DisplayName("Convert to PDF")]
    public class ConvertToPDF : JobItem
    {
        /// <summary>
        /// Built once per instance in the constructor and read only by CacheMetadata, which uses it
        /// to check PageRange. The pattern is anchored at both ends, so any character outside the
        /// page-list grammar makes the whole match fail.
        /// </summary>
        private Regex regex;

        /// <summary>
        /// These are the values a new item starts with, and they are also the fallbacks for every
        /// option Load cannot find or parse. Input, Output, PageRange, Watermark, TiledWatermark
        /// and both passwords get no value here and start as null.
        /// </summary>
        public ConvertToPDF()
        {
            // The same fixed identifier and library name go into the base-class fields for every
            // instance, whatever the options are.
            this.clsid = "{6b13341b-3c63-4e14-b0d5-79b8927d44f9}";
            this.codebase = "ConvertToPDF.ServerSide.dll";
            this.XMLOutputRequired = false;

            // A page number is a positive integer and may have leading zeros. "7", "12" and "007"
            // match. "0" and "00" do not, because at least one digit from 1 to 9 must come before
            // any trailing digits.
            var page = @"([1-9][0-9]*|0*[1-9]+[0-9]*)";
            // One entry takes one of four shapes: "a-b", "a-", "-b" or a lone "a". Plain spaces
            // (\x20, not tabs) may sit around the numbers and the dash, so " 3 - 6 " matches the
            // first shape. Only the shape is checked and the two numbers are never compared, so
            // "6-3" is accepted as well.
            var pagerange = @"\x20*(" + page + @"\x20*-\x20*" + page + "|" + page + @"\x20*-" + @"|" + @"-\x20*" + page + "|" + page + @")\x20*";
            // Entries are joined by a comma or a semicolon, and an entry cannot be empty. "3-6;8,
            // 10" matches, but "3-6;;8" and "3-6;" do not. The whole group is optional, so an
            // empty string matches.
            var pageranges = "(" + pagerange + @"([,;]" + pagerange + ")*)?";
            // The anchors make the list cover the entire string, so "3-6x" fails. In .NET, "$"
            // also matches just before a final newline, so "3-6" followed by a newline still
            // passes.
            this.regex = new Regex("^" + pageranges + "$");

            this.DisplayName = "Convert to PDF";

            // TimeOut is measured in seconds, per its description, so this default allows five
            // minutes; no other code here checks its range.
            TimeOut = 300;

            // Image defaults are JPEG at quality 80, inside the inclusive 1-100 range that
            // CacheMetadata enforces, with downsampling on and capped at the 300 DPI member.
            UseLosslessCompression = false;
            Quality = 80;
            ReduceImageResolution = true;
            MaxImageResolution = PDFIMAGERESOLUTION.PDFIMAGERESOLUTION_DPI_300;
            
            IsAddStream = false;

            // Enum defaults like this one are written to XML as the member name, for example
            // PDFVERSION_PDF_15, and read back by Enum.TryParse in Load.
            SelectPdfVersion = PDFVERSION.PDFVERSION_PDF_15;
            UseTaggedPDF = false;

            ExportFormFields = true;
            FormsType = PDFFORMSTYPE.PDFFORMSTYPE_FDF;
            AllowDuplicateFieldNames = false;

            ExportBookmarks = true;
            ExportPlaceholders = false;
            IsSkipEmptyPages = true;
            UseReferenceXObject = false;

            ExportNotes = true;
            ExportNotesPages = false;
            ExportOnlyNotesPages = false;
            SinglePageSheets = false;

            ExportHiddenSlides = false;
            UseTransitionEffects = true;

            ExportBookmarksToPDFDestination = false;
            ConvertOOoTargetToPDFTarget = false;
            ExportLinksRelativeFsys = true;
            PDFViewSelection = PDFVIEWSELECTION.PDFVIEWSELECTION_DEFAULT;

            // Encryption and permission restriction start off, but the printing, changes, copying
            // and accessibility values still get defaults. InputXMLContainer writes all of them
            // regardless of EncryptFile or RestrictPermissions.
            EncryptFile = false;
            Printing = PDFPRINTING.PDFPRINTING_HIGH_RESOLUTION;
            Changes = PDFCHANGES.PDFCHANGES_ANY;
            EnableCopyingOfContent = true;
            EnableTextAccessForAccessibilityTools = true;
            RestrictPermissions=false;

        }

        /// <summary>
        /// The workflow runtime calls this to gather metadata. Each failed check adds a validation
        /// error instead of throwing, so several problems are reported together. The base call runs
        /// first, so errors and metadata from the base class are kept next to these.
        /// </summary>
        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // This check does not return, so when both paths are empty the user sees the Input
            // error and the Output error together.
            if (string.IsNullOrEmpty(Input))
            {
                metadata.AddValidationError("Input file is required.");
            }
            if (string.IsNullOrEmpty(Output))
            {
                metadata.AddValidationError("Output file is required.");
                // Returning here skips the Quality and page-range checks while Output is missing.
                // For example, with Output empty and Quality 0, only the Output error appears,
                // plus the Input error if Input is also empty.
                return;
            }

            // Both bounds are inclusive: 1 and 100 pass, while 0 and 101 fail. Load accepts any
            // integer for Quality, so an out-of-range value from XML first shows up here.
            if (Quality < 1 || Quality > 100)
            {
                metadata.AddValidationError("Valid range for Quality: 1 - 100.");
            }

            // A null or empty PageRange means no restriction and skips the pattern. A string of
            // only spaces is not empty, so it reaches the pattern and fails, because every entry
            // needs at least one page number.
            if (!string.IsNullOrEmpty(PageRange) && !regex.IsMatch(PageRange))
            {
                metadata.AddValidationError("Page range is not valid.");
            }
        }

        /// <summary>
        /// The dialog lists .docx first and offers an all-files fallback, so other formats can
        /// still be picked. The text is stored exactly as entered, and environment variables are
        /// expanded only when InputXMLContainer writes it without a file index.
        /// </summary>
        [FileBrowserEditor(FileBrowserEditorMode.Open, "Word documents (*.docx)|*.docx|All files (*.*)|*.*")]
        [Editor(typeof(FileNamePropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ToolTipText("Enter file name for input")]
        [Category("Input")]
        [Description("Edit input document file name.")]
        [DisplayName("Input Document")]
        public string Input
        {
            get;
            set;
        }

        /// <summary>
        /// Output gates the whole Properties block in InputXMLContainer. While it is empty, none of
        /// the options declared below reach the XML, and CacheMetadata reports only the
        /// missing-path errors.
        /// </summary>
        [FileBrowserEditor(FileBrowserEditorMode.Save, "PDF documents (*.pdf)|*.pdf")]
        [Editor(typeof(FileNamePropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ToolTipText("Enter file name for output")]
        [Category("Result")]
        [Description("Edit output document file name.")]
        [DisplayName("Output PDF")]
        public string Output
        {
            get;
            set;
        }

        /// <summary>
        /// CacheMetadata checks the text against the constructor's pattern. InputXMLContainer
        /// writes null as "", and Load copies the attribute back unchecked, so after a round trip a
        /// null PageRange becomes an empty string; every check here treats the two alike.
        /// </summary>
        [Category("General")]
        [Description("To export a range of pages, use the format e.g.:3-6. To export single pages, use the format e.g.:7;9;11. If you want, you can export a combination of page ranges and single pages, by using a format like e.g.:3-6;8;10;12.")]
        [DisplayName("Pages")]
        public string PageRange
        {
            get;
            set;
        }

        /// <summary>
        /// Written as an integer and reloaded with int.TryParse, so text such as "300s" or "1e3"
        /// leaves the current value. Zero and negative values are accepted without any check.
        /// </summary>
        [Category("General")]
        [Description("Max processing time in sec.")]
        [DisplayName("Timeout (sec)")]
        public int TimeOut
        {
            get;
            set;
        }

        [Category("General")]
        [Description("Specifies that a stream is inserted to the PDF file which contains the original document for archiving purposes.")]
        [DisplayName("Hybrid PDF")]
        public bool IsAddStream
        {
            get;
            set;
        }

        /// <summary>
        /// XAttribute stores an enum through its ToString text, which is the member name for a
        /// defined value. Enum.TryParse in Load accepts that name or plain numeric text.
        /// </summary>
        [Category("General")]
        [Description("Specifies the version of PDF to emit.")]
        [DisplayName("PDF version")]
        public PDFVERSION SelectPdfVersion
        {
            get;
            set;
        }

        [Category("General")]
        [Description("Determines if PDF are created by using special tags also known as Tagged PDF.")]
        [DisplayName("Tagged PDF")]
        public bool UseTaggedPDF
        {
            get;
            set;
        }

        [Category("General")]
        [Description("Specifies whether form fields are exported as widgets or only their fixed print representation is exported.")]
        [DisplayName("Create PDF form")]
        public bool ExportFormFields
        {
            get;
            set;
        }

        [Category("General")]
        [Description("Specifies the submitted format of a PDF form.")]
        [DisplayName("Submit format")]
        public PDFFORMSTYPE FormsType
        {
            get;
            set;
        }

        [Category("General")]
        [Description("Specifies whether multiple form fields exported are allowed to have the same field name.")]
        [DisplayName("Allow duplicate field names")]
        public bool AllowDuplicateFieldNames
        {
            get;
            set;
        }

        [Category("Images")]
        [Description("Specifies if graphics are exported to PDF using a lossless compression eg.PNG or if they are compressed using the JPEG format.")]
        [DisplayName("Lossless compression")]
        public bool UseLosslessCompression
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only option with a range check in CacheMetadata. InputXMLContainer writes it
        /// unchanged, so an invalid value that was never validated still reaches the XML.
        /// </summary>
        [Category("Images")]
        [Description("Specifies quality of the JPG export. A higher value results in higher quality and file size.")]
        [DisplayName("JPEG compression (%)")]
        public int Quality
        {
            get;
            set;
        }

        [Category("Images")]
        [Description("Specifies if the resolution of each image is reduced to the resolution specified by the property \"Max image resolution\".")]
        [DisplayName("Reduce image resolution")]
        public bool ReduceImageResolution
        {
            get;
            set;
        }

        /// <summary>
        /// Written and reloaded on its own, whether or not ReduceImageResolution is set. The two
        /// values are separate Property elements in the XML.
        /// </summary>
        [Category("Images")]
        [Description("If the property \"Reduce image resolution\" is set to true all images will be reduced to the given value in DPI.")]
        [DisplayName("Max image resolution")]
        public PDFIMAGERESOLUTION MaxImageResolution
        {
            get;
            set;
        }

        /// <summary>
        /// Watermark and TiledWatermark are written as two independent Property elements. No code
        /// here applies the precedence the description mentions; a null value is written as "".
        /// </summary>
        [Category("Watermark")]
        [Description("Add a centered, vertical, light green watermark text to the page background.")]
        [DisplayName("Watermark")]
        public string Watermark
        {
            get;
            set;
        }

        [Category("Watermark")]
        [Description("Add tiled watermark text to the page background. Simple \"Watermark\" has higher precedence.")]
        [DisplayName("Tiled watermark")]
        public string TiledWatermark
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies if bookmarks are exported to PDF.")]
        [DisplayName("Export bookmarks")]
        public bool ExportBookmarks
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies if placeholder fields are exported to PDF.")]
        [DisplayName("Export placeholders")]
        public bool ExportPlaceholders
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies that automatically inserted empty pages are suppressed.This option is active only if storing Writer documents.")]
        [DisplayName("Skip automatically inserted blank pages")]
        public bool IsSkipEmptyPages
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies that reference XObject markup is used.")]
        [DisplayName("Use reference XObjects")]
        public bool UseReferenceXObject
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies if notes pages are exported to PDF. (Notes pages are available in Impress documents only).")]
        [DisplayName("Comments as PDF annotations")]
        public bool ExportNotes
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies if comments are exported to PDF as PDF annotations.")]
        [DisplayName("Export notes pages")]
        public bool ExportNotesPages
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies if only notes pages (i.e., not slides) are exported to PDF. (Notes pages are available in Impress documents only).")]
        [DisplayName("Export only notes pages")]
        public bool ExportOnlyNotesPages
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies if each sheet is exported to PDF as a single page. (Available in Calc documents only).")]
        [DisplayName("Single page sheets")]
        public bool SinglePageSheets
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies if hidden slides are exported to PDF. (Hidden slides are available in Impress documents only).")]
        [DisplayName("Export hidden slides")]
        public bool ExportHiddenSlides
        {
            get;
            set;
        }

        [Category("Structure")]
        [Description("Specifies slide transitions are exported to PDF. This option is active only if storing Impress documents.")]
        [DisplayName("Use transition effects")]
        public bool UseTransitionEffects
        {
            get;
            set;
        }

        [Category("Links")]
        [Description("Specifies that the bookmarks contained in the source OpenOffice.org file should be exported to the PDF file as Named Destination.")]
        [DisplayName("Export bookmarks as named destinations")]
        public bool ExportBookmarksToPDFDestination
        {
            get;
            set;
        }

        [Category("Links")]
        [Description("Specifies that the target documents with .od[tpgs] extension, will have that extension changed to.pdf when the link is exported to PDF.")]
        [DisplayName("Convert document references to PDF targets")]
        public bool ConvertOOoTargetToPDFTarget
        {
            get;
            set;
        }

        [Category("Links")]
        [Description("Specifies that the file system related hyperlinks (file:// protocol) present in the document will be exported as relative to the source document location.")]
        [DisplayName("Export URLs relative to file system")]
        public bool ExportLinksRelativeFsys
        {
            get;
            set;
        }

        [Category("Links")]
        [Description("Specifies the way the exported PDF will be viewed (experienced) by the user.")]
        [DisplayName("Cross-document links")]
        public PDFVIEWSELECTION PDFViewSelection
        {
            get;
            set;
        }

        /// <summary>
        /// The property holds whatever the setter, SetDocumentOpenPassword or Load stored. Load
        /// accepts only text that PasswordConverter.Decrypt does not reject with null, and the
        /// value is written unchanged as a securedstring Property.
        /// </summary>
        [Category("Security")]
        [ToolTipText("Enter the Password")]
        [HintText("Enter the Password")]
        [Description("The open password must be entered to open the file.")]
        [DisplayName("Open password")]
        [Editor(typeof(PasswordPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string DocumentOpenPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Stores the result of PasswordConverter.Encrypt, not the text that was passed in, so the
        /// property and the XML carry the same form. If Encrypt returned anything other than a
        /// string, the cast would throw InvalidCastException.
        /// </summary>
        public void SetDocumentOpenPassword(string password)
        {
            this.DocumentOpenPassword = (String)PasswordConverter.Encrypt(password);
        }

        [Category("Security")]
        [ToolTipText("Enter the Password")]
        [HintText("Enter the Password")]
        [Description("The permission password must be entered to edit the document.")]
        [DisplayName("Permission password")]
        [Editor(typeof(PasswordPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string PermissionPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Works the same way as SetDocumentOpenPassword, for the permission password; Load applies
        /// the same Decrypt-based acceptance test to this value.
        /// </summary>
        public void SetPermissionPassword(string password)
        {
            this.PermissionPassword = (String)PasswordConverter.Encrypt(password);
        }

        /// <summary>
        /// Written to the XML whether or not an open password is set; no code here ties the two
        /// together.
        /// </summary>
        [Category("Security")]
        [Description("PDF document will be encrypted if \"Open password\" is set.")]
        [DisplayName("Encrypt file")]
        public bool EncryptFile
        {
            get;
            set;
        }

        [Category("Security")]
        [Description("Specifies what printing is allowed.")]
        [DisplayName("Printing")]
        public PDFPRINTING Printing
        {
            get;
            set;
        }

        [Category("Security")]
        [Description("Specifies the change allowed to the document.")]
        [DisplayName("Changes")]
        public PDFCHANGES Changes
        {
            get;
            set;
        }

        [Category("Security")]
        [Description("Specifies that the pages and the document content can be extracted to be used in other documents(copy and paste).")]
        [DisplayName("Enable copying of content")]
        public bool EnableCopyingOfContent
        {
            get;
            set;
        }

        [Category("Security")]
        [Description("Specifies that the pages and the document content can be extracted to be used in other documents(copy and paste).")]
        [DisplayName("Enable text access for accessibility tools")]
        public bool EnableTextAccessForAccessibilityTools
        {
            get;
            set;
        }

        /// <summary>
        /// No code here links this flag to Printing, Changes or the two enable flags; each one is
        /// written and reloaded as its own Property.
        /// </summary>
        [Category("Security")]
        [Description("Restrict permissions")]
        [DisplayName("Restrict permissions")]
        public bool RestrictPermissions
        {
            get;
            set;
        }

        /// <summary>
        /// The base class builds the container first. The same ref index variables are then passed
        /// on, to ParameterOutputFile first and ParameterInputFile second. Because every node is
        /// prepended, the result reads: optional comment, Input, optional comment, Output with its
        /// Properties, and then whatever the base container already held.
        /// </summary>
        public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XContainer xInput = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
            // Everything in this block depends on Output. Input is handled separately below, so an
            // item that has only an input path produces an Input element but no options.
            if (!string.IsNullOrEmpty(Output))
            {
                var outputNode = new XElement("Output");
                outputNode.Add(new XAttribute("type", "string"));
                // A non-null outputfileindex replaces the literal path with whatever
                // ParameterOutputFile returns. Otherwise the path is written with %NAME% variables
                // expanded: "%TEMP%\a.pdf" becomes the temp folder path plus "\a.pdf", and unknown
                // variables stay as typed.
                if (outputfileindex != null)
                {
                    outputNode.Add(new XAttribute("value", ParameterOutputFile(ref outputfileindex)));
                }
                else
                {
                    outputNode.Add(new XAttribute("value", Environment.ExpandEnvironmentVariables(Output)));
                }

                // Each option becomes one Property element with propertyname, type and value
                // attributes. Every element is inserted with AddFirst, so the last one built,
                // TimeOut, ends up first and EnableTextAccessForAccessibilityTools ends up last.
                // Every propertyname written here has a matching lookup in Load.
                var propertiesNode = new XElement("Properties");

                var enableTextAccessForAccessibilityToolsProperty = new XElement("Property");
                enableTextAccessForAccessibilityToolsProperty.Add(new XAttribute("propertyname", "EnableTextAccessForAccessibilityTools"));
                enableTextAccessForAccessibilityToolsProperty.Add(new XAttribute("type", "boolean"));
                // XAttribute turns a bool into lowercase "true" or "false". bool.TryParse in Load
                // reads that back, ignoring case.
                enableTextAccessForAccessibilityToolsProperty.Add(new XAttribute("value", EnableTextAccessForAccessibilityTools));
                propertiesNode.AddFirst(enableTextAccessForAccessibilityToolsProperty);
                // The comment is prepended after its element, so it lands directly in front of
                // that element. Swapping these two calls would leave each comment after the
                // property it describes.
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Enables text access for accessibility tools."));
                }

                var enableCopyingOfContentProperty = new XElement("Property");
                enableCopyingOfContentProperty.Add(new XAttribute("propertyname", "EnableCopyingOfContent"));
                enableCopyingOfContentProperty.Add(new XAttribute("type", "boolean"));
                enableCopyingOfContentProperty.Add(new XAttribute("value", EnableCopyingOfContent));
                propertiesNode.AddFirst(enableCopyingOfContentProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Enables copying of content to the clipboard."));
                }

                var restrictPermissionsProperty = new XElement("Property");
                restrictPermissionsProperty.Add(new XAttribute("propertyname", "RestrictPermissions"));
                restrictPermissionsProperty.Add(new XAttribute("type", "boolean"));
                restrictPermissionsProperty.Add(new XAttribute("value", RestrictPermissions));
                propertiesNode.AddFirst(restrictPermissionsProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Restricts permissions."));
                }

                var printingProperty = new XElement("Property");
                printingProperty.Add(new XAttribute("propertyname", "Printing"));
                printingProperty.Add(new XAttribute("type", "integer"));
                // The value is the enum's ToString text, PDFPRINTING_HIGH_RESOLUTION for the
                // default, and Load reads it back with Enum.TryParse.
                printingProperty.Add(new XAttribute("value", Printing));
                propertiesNode.AddFirst(printingProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Specifies what printing is allowed."));
                }


                var changesProperty = new XElement("Property");
                changesProperty.Add(new XAttribute("propertyname", "Changes"));
                changesProperty.Add(new XAttribute("type", "integer"));
                changesProperty.Add(new XAttribute("value", Changes));
                propertiesNode.AddFirst(changesProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Specifies the change allowed to the document."));
                }

                var encryptFileProperty = new XElement("Property");
                encryptFileProperty.Add(new XAttribute("propertyname", "EncryptFile"));
                encryptFileProperty.Add(new XAttribute("type", "boolean"));
                encryptFileProperty.Add(new XAttribute("value", EncryptFile));
                // Emitted even when both password values are empty, so the reader of this XML
                // receives the flag unconditionally.
                propertiesNode.AddFirst(encryptFileProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("PDF document will be encrypted."));
                }


                var permissionPasswordProperty = new XElement("Property");
                permissionPasswordProperty.Add(new XAttribute("propertyname", "PermissionPassword"));
                permissionPasswordProperty.Add(new XAttribute("type", "securedstring"));
                // XAttribute throws ArgumentNullException for a null value, so a missing password
                // is written as "". A non-empty value is passed on in the encrypted form that
                // SetPermissionPassword or Load stored.
                permissionPasswordProperty.Add(new XAttribute("value", string.IsNullOrEmpty(PermissionPassword) ? "" : PermissionPassword));
                propertiesNode.AddFirst(permissionPasswordProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Permission password must be entered to edit the document."));
                }


                var documentOpenPasswordProperty = new XElement("Property");
                documentOpenPasswordProperty.Add(new XAttribute("propertyname", "DocumentOpenPassword"));
                documentOpenPasswordProperty.Add(new XAttribute("type", "securedstring"));
                // Uses the same null-to-empty substitution as the permission password, so the
                // value attribute is always present.
                documentOpenPasswordProperty.Add(new XAttribute("value", string.IsNullOrEmpty(DocumentOpenPassword) ? "" : DocumentOpenPassword));
                propertiesNode.AddFirst(documentOpenPasswordProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Open password must be entered to open the file."));
                }

                var pdfViewSelectionProperty = new XElement("Property");
                pdfViewSelectionProperty.Add(new XAttribute("propertyname", "PDFViewSelection"));
                pdfViewSelectionProperty.Add(new XAttribute("type", "integer"));
                // Uses the same enum-to-name conversion as Printing, PDFVIEWSELECTION_DEFAULT for
                // the default, and Load reads it back with Enum.TryParse.
                pdfViewSelectionProperty.Add(new XAttribute("value", PDFViewSelection));
                propertiesNode.AddFirst(pdfViewSelectionProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Specify how to handle hyperlinks from your PDF file to other files."));
                }

                var exportLinksRelativeFsysProperty = new XElement("Property");
                exportLinksRelativeFsysProperty.Add(new XAttribute("propertyname", "ExportLinksRelativeFsys"));
                exportLinksRelativeFsysProperty.Add(new XAttribute("type", "boolean"));
                exportLinksRelativeFsysProperty.Add(new XAttribute("value", ExportLinksRelativeFsys));
                propertiesNode.AddFirst(exportLinksRelativeFsysProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Export URLs to other documents as relative URLs in the file system."));
                }

                var convertOOoTargetToPDFTargetProperty = new XElement("Property");
                convertOOoTargetToPDFTargetProperty.Add(new XAttribute("propertyname", "ConvertOOoTargetToPDFTarget"));
                convertOOoTargetToPDFTargetProperty.Add(new XAttribute("type", "boolean"));
                convertOOoTargetToPDFTargetProperty.Add(new XAttribute("value", ConvertOOoTargetToPDFTarget));
                propertiesNode.AddFirst(convertOOoTargetToPDFTargetProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Convert the URLs referencing other ODF files to PDF files."));
                }

                var exportBookmarksToPDFDestinationProperty = new XElement("Property");
                exportBookmarksToPDFDestinationProperty.Add(new XAttribute("propertyname", "ExportBookmarksToPDFDestination"));
                exportBookmarksToPDFDestinationProperty.Add(new XAttribute("type", "boolean"));
                exportBookmarksToPDFDestinationProperty.Add(new XAttribute("value", ExportBookmarksToPDFDestination));
                propertiesNode.AddFirst(exportBookmarksToPDFDestinationProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Exports bookmarks to PDF."));
                }

                var useTransitionEffectsProperty = new XElement("Property");
                useTransitionEffectsProperty.Add(new XAttribute("propertyname", "UseTransitionEffects"));
                useTransitionEffectsProperty.Add(new XAttribute("type", "boolean"));
                useTransitionEffectsProperty.Add(new XAttribute("value", UseTransitionEffects));
                propertiesNode.AddFirst(useTransitionEffectsProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Slide transitions are exported to PDF"));
                }

                var exportHiddenSlidesProperty = new XElement("Property");
                exportHiddenSlidesProperty.Add(new XAttribute("propertyname", "ExportHiddenSlides"));
                exportHiddenSlidesProperty.Add(new XAttribute("type", "boolean"));
                exportHiddenSlidesProperty.Add(new XAttribute("value", ExportHiddenSlides));
                propertiesNode.AddFirst(exportHiddenSlidesProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Exports hidden slides to PDF."));
                }

                var singlePageSheetsProperty = new XElement("Property");
                singlePageSheetsProperty.Add(new XAttribute("propertyname", "SinglePageSheets"));
                singlePageSheetsProperty.Add(new XAttribute("type", "boolean"));
                singlePageSheetsProperty.Add(new XAttribute("value", SinglePageSheets));
                propertiesNode.AddFirst(singlePageSheetsProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Exports each sheet as a single page to PDF."));
                }

                var exportOnlyNotesPagesProperty = new XElement("Property");
                exportOnlyNotesPagesProperty.Add(new XAttribute("propertyname", "ExportOnlyNotesPages"));
                exportOnlyNotesPagesProperty.Add(new XAttribute("type", "boolean"));
                exportOnlyNotesPagesProperty.Add(new XAttribute("value", ExportOnlyNotesPages));
                propertiesNode.AddFirst(exportOnlyNotesPagesProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Exports only notes pages to PDF."));
                }

                var exportNotesPagesProperty = new XElement("Property");
                exportNotesPagesProperty.Add(new XAttribute("propertyname", "ExportNotesPages"));
                exportNotesPagesProperty.Add(new XAttribute("type", "boolean"));
                exportNotesPagesProperty.Add(new XAttribute("value", ExportNotesPages));
                propertiesNode.AddFirst(exportNotesPagesProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Exports notes pages to PDF."));
                }

                var exportNotes = new XElement("Property");
                exportNotes.Add(new XAttribute("propertyname", "ExportNotes"));
                exportNotes.Add(new XAttribute("type", "boolean"));
                exportNotes.Add(new XAttribute("value", ExportNotes));
                propertiesNode.AddFirst(exportNotes);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Exports comments as PDF annotations."));
                }

                var useReferenceXObject = new XElement("Property");
                useReferenceXObject.Add(new XAttribute("propertyname", "UseReferenceXObject"));
                useReferenceXObject.Add(new XAttribute("type", "boolean"));
                useReferenceXObject.Add(new XAttribute("value", UseReferenceXObject));
                propertiesNode.AddFirst(useReferenceXObject);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Reference XObject markup is used."));
                }

                var isSkipEmptyPages = new XElement("Property");
                isSkipEmptyPages.Add(new XAttribute("propertyname", "IsSkipEmptyPages"));
                isSkipEmptyPages.Add(new XAttribute("type", "boolean"));
                isSkipEmptyPages.Add(new XAttribute("value", IsSkipEmptyPages));
                propertiesNode.AddFirst(isSkipEmptyPages);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Skips automatically inserted empty pages."));
                }

                var exportPlaceholders = new XElement("Property");
                exportPlaceholders.Add(new XAttribute("propertyname", "ExportPlaceholders"));
                exportPlaceholders.Add(new XAttribute("type", "boolean"));
                exportPlaceholders.Add(new XAttribute("value", ExportPlaceholders));
                propertiesNode.AddFirst(exportPlaceholders);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Export the placeholders fields."));
                }

                var exportBookmarksProperty = new XElement("Property");
                exportBookmarksProperty.Add(new XAttribute("propertyname", "ExportBookmarks"));
                exportBookmarksProperty.Add(new XAttribute("type", "boolean"));
                exportBookmarksProperty.Add(new XAttribute("value", ExportBookmarks));
                propertiesNode.AddFirst(exportBookmarksProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Exports bookmarks."));
                }

                var tiledWatermarkProperty = new XElement("Property");
                tiledWatermarkProperty.Add(new XAttribute("propertyname", "TiledWatermark"));
                tiledWatermarkProperty.Add(new XAttribute("type", "string"));
                // The empty-string substitution keeps XAttribute from throwing on a null
                // watermark. Load then reads "" back, not null.
                tiledWatermarkProperty.Add(new XAttribute("value", string.IsNullOrEmpty(TiledWatermark) ? "" : TiledWatermark));
                propertiesNode.AddFirst(tiledWatermarkProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Sign with tiled watermark."));
                }

                var watermarkProperty = new XElement("Property");
                watermarkProperty.Add(new XAttribute("propertyname", "Watermark"));
                watermarkProperty.Add(new XAttribute("type", "string"));
                watermarkProperty.Add(new XAttribute("value", string.IsNullOrEmpty(Watermark) ? "" : Watermark));
                propertiesNode.AddFirst(watermarkProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Sign with watermark."));
                }

                var reduceImageResolutionProperty = new XElement("Property");
                reduceImageResolutionProperty.Add(new XAttribute("propertyname", "MaxImageResolution"));
                reduceImageResolutionProperty.Add(new XAttribute("type", "integer"));
                // Written under the name MaxImageResolution with the enum's member name as its
                // value, PDFIMAGERESOLUTION_DPI_300 by default.
                reduceImageResolutionProperty.Add(new XAttribute("value", MaxImageResolution));
                propertiesNode.AddFirst(reduceImageResolutionProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("The target resolution for the images."));
                }

                var useImageResolutionProperty = new XElement("Property");
                useImageResolutionProperty.Add(new XAttribute("propertyname", "ReduceImageResolution"));
                useImageResolutionProperty.Add(new XAttribute("type", "boolean"));
                useImageResolutionProperty.Add(new XAttribute("value", ReduceImageResolution));
                propertiesNode.AddFirst(useImageResolutionProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Resample or down-size the images to a lower number of pixels per inch."));
                }

                var qualityProperty = new XElement("Property");
                qualityProperty.Add(new XAttribute("propertyname", "Quality"));
                qualityProperty.Add(new XAttribute("type", "integer"));
                // Written as the raw integer with no clamping. A Quality of 0 set through Load
                // would appear here as "0" unless CacheMetadata stopped the job first.
                qualityProperty.Add(new XAttribute("value", Quality));
                propertiesNode.AddFirst(qualityProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("The quality level for JPEG compression."));
                }

                var useLosslessCompressionProperty = new XElement("Property");
                useLosslessCompressionProperty.Add(new XAttribute("propertyname", "UseLosslessCompression"));
                useLosslessCompressionProperty.Add(new XAttribute("type", "boolean"));
                useLosslessCompressionProperty.Add(new XAttribute("value", UseLosslessCompression));
                propertiesNode.AddFirst(useLosslessCompressionProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Lossless compression of images. All pixels are preserved."));
                }

                var isAddStreamProperty = new XElement("Property");
                isAddStreamProperty.Add(new XAttribute("propertyname", "IsAddStream"));
                isAddStreamProperty.Add(new XAttribute("type", "boolean"));
                isAddStreamProperty.Add(new XAttribute("value", IsAddStream));
                propertiesNode.AddFirst(isAddStreamProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Hybrid PDF (embed ODF file)."));
                }

                var pageRangeProperty = new XElement("Property");
                pageRangeProperty.Add(new XAttribute("propertyname", "PageRange"));
                pageRangeProperty.Add(new XAttribute("type", "string"));
                // The page list is copied verbatim, spaces and separators included, so "3 - 6, 8"
                // reaches the reader exactly as typed.
                pageRangeProperty.Add(new XAttribute("value", string.IsNullOrEmpty(PageRange) ? "" : PageRange));
                propertiesNode.AddFirst(pageRangeProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Pages to export. e.g.:3-6;8;10;12."));
                }

                var allowDuplicateFieldNames = new XElement("Property");
                allowDuplicateFieldNames.Add(new XAttribute("propertyname", "AllowDuplicateFieldNames"));
                allowDuplicateFieldNames.Add(new XAttribute("type", "boolean"));
                allowDuplicateFieldNames.Add(new XAttribute("value", AllowDuplicateFieldNames));
                propertiesNode.AddFirst(allowDuplicateFieldNames);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Allows you to use the same field name for multiple fields in the generated PDF file."));
                }

                var formsTypeProperty = new XElement("Property");
                formsTypeProperty.Add(new XAttribute("propertyname", "FormsType"));
                formsTypeProperty.Add(new XAttribute("type", "integer"));
                // Like the other enum options, the value is the member name, PDFFORMSTYPE_FDF by
                // default.
                formsTypeProperty.Add(new XAttribute("value", FormsType));
                propertiesNode.AddFirst(formsTypeProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Submit format."));
                }

                var exportFormFieldsProperty = new XElement("Property");
                exportFormFieldsProperty.Add(new XAttribute("propertyname", "ExportFormFields"));
                exportFormFieldsProperty.Add(new XAttribute("type", "boolean"));
                exportFormFieldsProperty.Add(new XAttribute("value", ExportFormFields));
                propertiesNode.AddFirst(exportFormFieldsProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Creates a PDF form."));
                }

                var useTaggedPDFProperty = new XElement("Property");
                useTaggedPDFProperty.Add(new XAttribute("propertyname", "UseTaggedPDF"));
                useTaggedPDFProperty.Add(new XAttribute("type", "boolean"));
                useTaggedPDFProperty.Add(new XAttribute("value", UseTaggedPDF));
                propertiesNode.AddFirst(useTaggedPDFProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Writes PDF tags."));
                }

                var selectPdfVersionProperty = new XElement("Property");
                selectPdfVersionProperty.Add(new XAttribute("propertyname", "SelectPdfVersion"));
                selectPdfVersionProperty.Add(new XAttribute("type", "integer"));
                selectPdfVersionProperty.Add(new XAttribute("value", SelectPdfVersion));
                propertiesNode.AddFirst(selectPdfVersionProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Specifies the version of PDF to emit."));
                }

                var timeOutProperty = new XElement("Property");
                timeOutProperty.Add(new XAttribute("propertyname", "TimeOut"));
                timeOutProperty.Add(new XAttribute("type", "integer"));
                // TimeOut is the last element prepended, so it becomes the first child of
                // Properties, with its verbose comment placed before it.
                timeOutProperty.Add(new XAttribute("value", TimeOut));
                propertiesNode.AddFirst(timeOutProperty);
                if (VerboseXMLInput)
                {
                    propertiesNode.AddFirst(new XComment("Max processing time in sec."));
                }

                // Properties becomes the first child node of Output. Output's type and value
                // attributes stay where they are, because attributes are not child nodes.
                outputNode.AddFirst(propertiesNode);
                // Output is prepended ahead of anything the base container held, and the Input
                // element added below then goes in front of it.
                xInput.AddFirst(outputNode);
                if (VerboseXMLInput)
                {
                    xInput.AddFirst(new XComment("Definition of the output PDF (.pdf) file."));
                }
            }
            // Written even when Output is empty, so the container can hold an Input element with
            // no Output. CacheMetadata reports that state as an error.
            if (!string.IsNullOrEmpty(Input))
            {
                var inputNode = new XElement("Input");
                inputNode.Add(new XAttribute("type", "string"));
                // This mirrors the output branch: a non-null inputfileindex uses
                // ParameterInputFile, and otherwise the path is written with its environment
                // variables expanded.
                if (inputfileindex != null)
                {
                    inputNode.Add(new XAttribute("value", ParameterInputFile(ref inputfileindex)));
                }
                else
                {
                    inputNode.Add(new XAttribute("value", Environment.ExpandEnvironmentVariables(Input)));
                }
                xInput.AddFirst(inputNode);
                if (VerboseXMLInput)
                {
                    xInput.AddFirst(new XComment("Definition of the input Document file."));
                }
            }

            // Returns the container the base class built, with the new nodes added to it in place.
            return xInput;
        }

        /// <summary>
        /// Hidden from editor browsing. It returns null when VerboseXMLInput is false, so callers
        /// must handle null. Otherwise it returns the base list plus one line naming the runtime
        /// type, for example "ConvertToPDF", or a subclass's name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override List<XComment> Comments()
        {
            List<XComment> xComments = null;
            if (VerboseXMLInput)
            {
                xComments = base.Comments();
                xComments.Add(new XComment(string.Format("\"{0}\" job item converts the spcified document to a PDF (.pdf) file.",
                                                         this.GetType().Name)));
            }
            return xComments;
        }


        /// <summary>
        /// The base class loads its part first, then each option is looked up by XPath. A missing
        /// or unparsable value leaves the property unchanged, so on a fresh instance the
        /// constructor default stays in place.
        /// </summary>
        public override void Load(XElement node)
        {
            base.Load(node);

            // These out variables are shared by every lookup below. A failed TryParse overwrites
            // them, but each assignment is guarded by the TryParse result, so a stale value is
            // never used.
            bool boolvalue;
            int intvalue;

            // ".//" searches all descendants, and FirstOrDefault takes the first match in document
            // order. If nested content also holds an Input element, the first one found wins.
            XAttribute xvalue = node.XPathEvaluate(".//Input/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null)
            {
                // The path is taken as found. XML written without a file index holds the expanded
                // path, so reloading it gives the full temp folder path, not "%TEMP%\a.pdf".
                Input = xvalue.Value;
            }

            xvalue = node.XPathEvaluate(".//Output/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null)
            {
                Output = xvalue.Value;
            }

            // Enum.TryParse accepts the member name or numeric text. Numeric text also succeeds
            // for numbers that match no defined member, and that value is then stored as is.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='MaxImageResolution']/@value").Cast<XAttribute>().FirstOrDefault();
            PDFIMAGERESOLUTION pdfImageResolution;
            if (xvalue != null && Enum.TryParse(xvalue.Value, out pdfImageResolution))
            {
                MaxImageResolution = pdfImageResolution;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ReduceImageResolution']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ReduceImageResolution = boolvalue;
            }

            // Quality is not range-checked here. A value such as "150" loads, and CacheMetadata
            // then reports it as outside 1-100.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='Quality']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && int.TryParse(xvalue.Value, out intvalue))
            {
                Quality = intvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='UseLosslessCompression']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                UseLosslessCompression = boolvalue;
            }

            // PageRange is taken without the pattern check. An invalid list is reported only when
            // CacheMetadata runs.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='PageRange']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null)
            {
                PageRange = xvalue.Value;
            }

            // int.TryParse accepts a leading sign, so "-5" loads as a negative timeout; no check
            // here rejects it.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='TimeOut']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && int.TryParse(xvalue.Value, out intvalue))
            {
                TimeOut = intvalue;
            }

            // The empty string that InputXMLContainer writes for a null watermark comes back as
            // "", not null.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='Watermark']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null)
            {
                Watermark = xvalue.Value;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='TiledWatermark']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null)
            {
                TiledWatermark = xvalue.Value;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='IsAddStream']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                IsAddStream = boolvalue;
            }

            // The PDF version uses the same name-or-number parsing as MaxImageResolution, and
            // unparsable text keeps PDFVERSION_PDF_15 or whatever value was set before.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='SelectPdfVersion']/@value").Cast<XAttribute>().FirstOrDefault();
            PDFVERSION pdfVersion;
            if (xvalue != null && Enum.TryParse(xvalue.Value, out pdfVersion))
            {
                SelectPdfVersion = pdfVersion;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='UseTaggedPDF']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                UseTaggedPDF = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportFormFields']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportFormFields = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='FormsType']/@value").Cast<XAttribute>().FirstOrDefault();
            PDFFORMSTYPE pdfFormsType;
            if (xvalue != null && Enum.TryParse(xvalue.Value, out pdfFormsType))
            {
                FormsType = pdfFormsType;
            }
            xvalue = node.XPathEvaluate(".//Property[@propertyname='AllowDuplicateFieldNames']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                AllowDuplicateFieldNames = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportBookmarks']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportBookmarks = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportPlaceholders']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportPlaceholders = boolvalue;
            }

            // bool.TryParse ignores case and surrounding white space, so "True" and " false "
            // load, while "1" or "yes" leave the current value.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='IsSkipEmptyPages']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                IsSkipEmptyPages = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='UseReferenceXObject']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                UseReferenceXObject = boolvalue;
            }

            // ExportNotes, ExportNotesPages and ExportOnlyNotesPages are loaded independently. No
            // code here checks how the three relate.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportNotes']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportNotes = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportNotesPages']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportNotesPages = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportOnlyNotesPages']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportOnlyNotesPages = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='SinglePageSheets']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                SinglePageSheets = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportHiddenSlides']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportHiddenSlides = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='UseTransitionEffects']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                UseTransitionEffects = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportBookmarksToPDFDestination']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportBookmarksToPDFDestination = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ConvertOOoTargetToPDFTarget']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ConvertOOoTargetToPDFTarget = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='ExportLinksRelativeFsys']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                ExportLinksRelativeFsys = boolvalue;
            }

            // Parsed the same way as the other enums. The default PDFVIEWSELECTION_DEFAULT remains
            // when the attribute is missing.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='PDFViewSelection']/@value").Cast<XAttribute>().FirstOrDefault();
            PDFVIEWSELECTION pdfviewselection;
            if (xvalue != null && Enum.TryParse(xvalue.Value, out pdfviewselection))
            {
                PDFViewSelection = pdfviewselection;
            }

            // Decrypt is used only as an acceptance test. The property keeps the stored text
            // itself, the same form SetDocumentOpenPassword produces. Text that Decrypt rejects
            // with null leaves the previous password in place.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='DocumentOpenPassword']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && PasswordConverter.Decrypt(xvalue.Value, false) != null)
            {
                DocumentOpenPassword = xvalue.Value;
            }
            // Applies the same Decrypt-based acceptance test to the permission password and keeps
            // the stored text, not the decrypted result.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='PermissionPassword']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && PasswordConverter.Decrypt(xvalue.Value, false) != null)
            {
                PermissionPassword = xvalue.Value;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='EncryptFile']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                EncryptFile = boolvalue;
            }

            // Printing and Changes use the same name-or-number parsing as the other enums, so XML
            // written by InputXMLContainer reloads to the same members.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='Printing']/@value").Cast<XAttribute>().FirstOrDefault();
            PDFPRINTING pdfprinting;
            if (xvalue != null && Enum.TryParse(xvalue.Value, out pdfprinting))
            {
                Printing = pdfprinting;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='Changes']/@value").Cast<XAttribute>().FirstOrDefault();
            PDFCHANGES pdfchanges;
            if (xvalue != null && Enum.TryParse(xvalue.Value, out pdfchanges))
            {
                Changes = pdfchanges;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='EnableCopyingOfContent']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                EnableCopyingOfContent = boolvalue;
            }

            xvalue = node.XPathEvaluate(".//Property[@propertyname='EnableTextAccessForAccessibilityTools']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                EnableTextAccessForAccessibilityTools = boolvalue;
            }

            // This is the last lookup. Every Property that InputXMLContainer writes has been read
            // by this point, and anything else in the node is left to the base class's Load.
            xvalue = node.XPathEvaluate(".//Property[@propertyname='RestrictPermissions']/@value").Cast<XAttribute>().FirstOrDefault();
            if (xvalue != null && bool.TryParse(xvalue.Value, out boolvalue))
            {
                RestrictPermissions = boolvalue;
            }
        }
    }
}
