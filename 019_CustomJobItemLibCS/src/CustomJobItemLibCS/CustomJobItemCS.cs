using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign;

namespace CustomJobItemCS.JobDesign
{
  // This JobItem searches the document for the specified words and writes the pages
  // they occur on, with their counts, to the XML job response
  [Designer(typeof(CustomJobItemDesignerCS))]
  [DisplayName("Custom JobItem Sample")]
  public class CustomJobItemCS : Galtarix.OmniPageCSDK.IproPlus.JobDesign.JobItem
  {
    #region Constructor

    // Constructor initializing the default values
    public CustomJobItemCS()
    {
      // Ensure the implementation class is used instead of the default JobItem class
      clsid = "{2AA4EC70-ECA7-4B24-B55A-A5991E650BC6}";

      // This name also has to be specified when the assembly has been registered on the system
      classname = "CustomJobItemCS.CustomJobItem";

      // Ensure path to the assembly gets written to job script to support non global COM registration
      codebase = GetType().Assembly.Location;

      DisplayName = "Custom JobItem Sample";
      // XMLOutputRequired is set to true; Run writes its results only to the OutputXML path.
      XMLOutputRequired = true;
    }

    #endregion Constructor

    #region CacheMetadata

    protected override void CacheMetadata(CodeActivityMetadata metadata)
    {
      base.CacheMetadata(metadata);
    }

    #endregion

    #region InputXMLContainer

    /// <summary>
    ///   Creates an xml container containing all job item parameters and their
    ///   respective xml settings.
    /// </summary>
    /// <param name="inputfileindex">
    ///   Index of the argument containing the
    ///   filename of an input file.
    /// </param>
    /// <param name="outputfileindex">
    ///   Index of the argument containing the
    ///   filename of an output file.
    /// </param>
    /// <param name="xmlfileindex">Index of the argument containing the filename of an xml job response.</param>
    /// <returns>Xml container.</returns>
    public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
    {
      XContainer container = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
      // A null or empty Words list adds nothing. Run then writes an empty Words element.
      if ((Words != null) && (Words.Count > 0))
      {
        XElement wordsElement = new XElement("Words");
        foreach (string word in Words)
        {
          XElement wordElement = new XElement("Word");
          wordElement.Add(new XAttribute("value", word));
          wordsElement.Add(wordElement);
        }

        // The position of Words does not matter to Run, which finds Word elements by the
        // descendant path .//Word.
        container.AddFirst(wordsElement);
      }

      return container;
    }

    #endregion

    // Define properties

    #region Custom Properties

    /// <summary>
    ///   Specify the words to search for.
    /// </summary>
    [Editor(typeof(CollectionPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
    [Category("Input")]
    public List<string> Words { get; set; }

    #endregion

    public override void Load(XElement node)
    {
      base.Load(node);

      // Words is always replaced, so it becomes an empty list when the node has no Word elements.
      // Duplicates are kept as loaded.
      Words = new List<string>();
      foreach (XAttribute attribute in node.XPathEvaluate(".//Word/@value").Cast<XAttribute>())
        Words.Add(attribute.Value);
    }
  }
}
