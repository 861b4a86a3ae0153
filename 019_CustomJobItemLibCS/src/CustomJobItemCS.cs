using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.XPath;
using Galtarix.OmniPageCSDK.IproPlus;
using Microsoft.Win32;

#region Implementation

// Custom JobItem implementation (deployment related)
namespace CustomJobItemCS
{
  #region CustomJobItem class

  [ComVisible(true)]
  [Guid("2AA4EC70-ECA7-4B24-B55A-A5991E650BC6")]
  [ClassInterface(ClassInterfaceType.None)]
  public class CustomJobItem : JobItem
  {
    #region Implementation of ICOMRegistrable

    [ComRegisterFunction]
    static void Register(Type type)
    {
      // A null type is skipped. Otherwise this sets ThreadingModel=Apartment under
      // CLSID\{guid}\InprocServer32 for this class.
      if (type != null)
        using (RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey("CLSID"))
        using (RegistryKey classKey = clsidKey.OpenSubKey(type.GUID.ToString("B"), true))
        using (RegistryKey inprocKey = classKey.OpenSubKey("InprocServer32", true))
          inprocKey.SetValue("ThreadingModel", "Apartment", RegistryValueKind.String);
    }

    #endregion Implementation of ICOMRegistrable

    #region Implementation (JobItem)

    /// <summary>
    /// Set to true only in Run's finally block, so Ping fires Done only after Run has finished,
    /// whether it succeeded or failed.
    /// </summary>
    private bool HasResult { get; set; }

    public Exception Exception { get; set; }
    public string XMLOutput { get; set; }

    #region Events (JobItem)

    public override event NewObjectDelegate NewObject;
    public override event DoneDelegate Done;
    public override event ProgressDelegate Progress;

    /// <summary>
    /// Handlers added to this event and the two below are discarded, so these events are never
    /// raised.
    /// </summary>
    public override event NeedResultDelegate NeedResult
    {
      add { }
      remove { }
    }

    public override event NeedParentDelegate NeedParent
    {
      add { }
      remove { }
    }

    public override event NeedDelegateDelegate NeedDelegate
    {
      add { }
      remove { }
    }

    #endregion

    #region Methods (JobItem)

    /// <summary>
    ///   Returns the OmniPage exception code and additional error data of the job item after processing.
    /// </summary>
    /// <param name="Error">The OmniPage exception code of the job item.</param>
    /// <param name="HRESULTs">Multiple HRESULT values which, for example, occurred while writing objects.</param>
    /// <param name="Errors">
    ///   The error messages (array contains pairs of error name and error description) attached to an
    ///   exception.
    /// </param>
    /// <param name="ResponseFile">The path of the XML file containing the job results.</param>
    public override void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile)
    {
      // Error is 0 after success; otherwise it is the HResult of the exception recorded by Run.
      if (Exception == null)
        Error = 0;
      else
        Error = Exception.HResult;

      // Per-object HRESULTs and error pairs are never reported; all failure detail is in Error and
      // the response file.
      HRESULTs = null;
      Errors = null;
      ResponseFile = XMLOutput;
    }

    /// <summary>
    ///   Check if processing is done.
    /// </summary>
    /// <param name="KickIdle">
    ///   A Boolean variable specifying how to wait until the job item is
    ///   done.
    /// </param>
    /// <param name="TimeOutMilSec">The timeout in milliseconds before the job item should be automatically cancelled.</param>
    public override void Ping(bool KickIdle, int TimeOutMilSec)
    {
      // Done can fire again here, but only once Run has completed and KickIdle is true.
      if (HasResult && KickIdle)
      {
        // Fire Done() even if no progress has been encountered
        if (Done != null)
          Done();
      }
    }

    /// <summary>
    ///   Start processing the job item.
    /// </summary>
    public override void Run()
    {
      // Clears state from a previous run so a repeated Run cannot report stale results.
      HasResult = false;
      Exception = null;
      XMLOutput = null;
      string path = null;
      // Maps search word to page index to the values "count", "origin" and "originindex".
      Dictionary<string, Dictionary<int, Dictionary<string, object>>> words = new Dictionary<string, Dictionary<int, Dictionary<string, object>>>();

      try
      {
        // If no output path is given, the exception is recorded but no response file is written,
        // because the second block needs a path.
        path = GetValue<string>(".//OutputXML", false, null);
        if (string.IsNullOrEmpty(path))
          throw new ParameterNotOptionalException();

        Pages pages = null;
        Document.GetPages(ref pages);
        using (pages)
        {
          var searchWords = this.XElement.XPathEvaluate(".//Word/@value") as IEnumerable;
          foreach (XAttribute attribute in searchWords)
          {
            if (NewObject != null)
              NewObject();

            Dictionary<int, Dictionary<string, object>> indexes = new Dictionary<int, Dictionary<string, object>>();
            // A duplicate word value makes Add throw. The whole search then fails and is reported
            // as a fatal error.
            words.Add(attribute.Value, indexes);

            SearchText searchText = null;
            Document.GetFindText(0, 0, attribute.Value, FINDTEXTFLAG.FIND_TEXT_CASE_INSENSITIVE, 0, ref searchText);
            if (searchText != null)
              using (searchText)
              {
                FINDTEXTCONTEXT ctx = new FINDTEXTCONTEXT();
                while (true)
                {
                  searchText.Text(ref ctx);
                  // A zero-length match ends the search for this word.
                  if (ctx.TextLen == 0)
                    break;

                  Dictionary<string, object> values = null;
                  // The image origin is read only on a page's first hit. Later hits on that page
                  // only increment count. Example: three hits of a word on page 2 give count=3.
                  if (indexes.TryGetValue(ctx.Page, out values))
                  {
                    // This page has been already visited, just increase the count
                    values["count"] = (int)values["count"] + 1;
                  }
                  else
                  {
                    // This page hasn't been visited before, create new values
                    Page page = null;
                    pages.GetItem(ctx.Page, ref page);
                    using (page)
                    {
                      Image image = null;
                      page.GetImage(ref image);
                      using (image)
                      {
                        string origin = null;
                        int originindex = 0;
                        image.GetOrigin(ref origin, ref originindex);

                        values = new Dictionary<string, object>();
                        values["count"] = 1;
                        values["origin"] = origin;
                        values["originindex"] = originindex;
                        indexes[ctx.Page] = values;
                      }
                    }
                  }

                  searchText.Next();

                  if (Progress != null)
                    Progress();
                }
              }
          }
        }
      }
      catch (Exception e)
      {
        Exception = e;
      }

      // Runs even if the search failed, so the failure still goes into the response file.
      try
      {
        if (!string.IsNullOrEmpty(path))
        {
          XDocument doc = CreateJobResponseDocument(GetType().Name, true);
          XElement jobResult = CreateJobResultElement(doc, GetType().Name, true);
          // After a failure no partial Words are written, only the fatal error.
          if (Exception == null)
          {
            XElement wordsElement = new XElement("Words");
            jobResult.Add(wordsElement);

            // A word with no hits has no page entries, so no Word element is written for it.
            foreach (KeyValuePair<string, Dictionary<int, Dictionary<string, object>>> wordItem in words)
            {
              foreach (KeyValuePair<int, Dictionary<string, object>> indexItem in wordItem.Value)
              {
                XElement wordElement = new XElement("Word");
                wordElement.Add(new XAttribute("value", wordItem.Key));
                wordElement.Add(new XAttribute("pageindex", indexItem.Key));
                wordElement.Add(new XAttribute("count", indexItem.Value["count"]));
                wordElement.Add(new XAttribute("origin", indexItem.Value["origin"]));
                wordElement.Add(new XAttribute("originindex", indexItem.Value["originindex"]));
                wordsElement.Add(wordElement);
              }
            }
          }
          else
            AddFatalErrorToResult(jobResult, Exception, true);

          WriteResult(doc, path);
          // Set only after WriteResult succeeds. If writing fails, GetResult returns a null
          // ResponseFile.
          XMLOutput = path;
        }
      }
      catch (Exception e)
      {
        Exception = e;
      }
      finally
      {
        // The finally block guarantees that HasResult is set and Done fires even when writing the
        // response throws.
        HasResult = true;
        if (Done != null)
          Done();
      }
    }

    #endregion

    #endregion Implementation (JobItem)
  }

  #endregion CustomJobItem class
}

#endregion Implementation
