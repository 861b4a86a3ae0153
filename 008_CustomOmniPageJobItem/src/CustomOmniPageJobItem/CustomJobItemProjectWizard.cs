/*
 * Template wizard that fills the replacement tokens for a project or item template when Visual
 * Studio runs it. RunStarted always supplies a fresh GUID and the host version. When run as a new
 * project, it checks the single selected project's file for an OmniPageOCRExtension element and
 * records whether the item may be added. Otherwise it reads the OCR server location from both
 * registry views and fills the path and platform tokens. ShouldAddProjectItem later reports the
 * flag and names the required project.
 */
namespace CustomOmniPageJobItem
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.VisualStudio.TemplateWizard;
    using EnvDTE;
    using System.IO;
    using Microsoft.Win32;

    class CustomJobItemProjectWizard : IWizard
    {
        /// <summary>
        /// Stays true unless the check in RunStarted finds a mismatch, so every path that skips the
        /// check allows the item.
        /// </summary>
        private bool shouldaddprojectitem = true;
        /// <summary>
        /// The first name from the required-project list, kept only for the refusal message.
        /// </summary>
        private string requiredproject = "";

        public void BeforeOpeningFile(EnvDTE.ProjectItem projectitem)
        {
        }

        public void ProjectFinishedGenerating(EnvDTE.Project project)
        {
        }

        public void ProjectItemFinishedGenerating(EnvDTE.ProjectItem projectitem)
        {
        }

        public void RunFinished()
        {
        }

        public void RunStarted(object automationobject, Dictionary<string, string> replacementsdictionary, WizardRunKind runkind, object[] customparams)
        {
            DTE dte = (DTE)automationobject;
            string version = dte.Version;
            // Dictionary.Add throws if the key is already present, so these tokens must not also
            // be supplied by the template.
            replacementsdictionary.Add("$jobitemguid$", Guid.NewGuid().ToString());
            replacementsdictionary.Add("$toolversion$", version);

            if (runkind == WizardRunKind.AsNewProject)
            {
                string requiredOCRProject = "";
                if (replacementsdictionary.TryGetValue("$requiredocrproject$", out requiredOCRProject))
                {
                    // The token holds '|'-separated accepted names. The first one is shown to the
                    // user, and any of them may match.
                    string[] ocrProjects = requiredOCRProject.Split('|');
                    if (ocrProjects != null && ocrProjects.Length != 0)
                    {
                        if (!string.IsNullOrEmpty(ocrProjects[0]))
                        {
                            requiredproject = ocrProjects[0];
                            Array projectsArray = (Array)dte.ActiveSolutionProjects;
                            // The check runs only when exactly one project is selected. With none
                            // or several, the flag stays true.
                            if (projectsArray != null && projectsArray.Length == 1)
                            {
                                Project activeProj = (Project)projectsArray.GetValue(0);
                                using (var reader = System.Xml.XmlReader.Create(activeProj.FullName))
                                {
                                    var doc = System.Xml.Linq.XDocument.Load(reader);

                                    // The project file's elements sit in its default namespace.
                                    // XPath cannot match them unprefixed, so that namespace is
                                    // bound to the prefix "ns".
                                    var ns = new System.Xml.XmlNamespaceManager(reader.NameTable);
                                    var schemaNamespace = doc.Root.GetDefaultNamespace();
                                    ns.AddNamespace("ns", schemaNamespace.NamespaceName);

                                    var ocrExtension = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(doc, ".//ns:OmniPageOCRExtension", ns)).Cast<System.Xml.Linq.XElement>().FirstOrDefault();
                                    // Allowed only if the first matching element exists and its
                                    // text equals one of the split names.
                                    shouldaddprojectitem = ocrExtension != null && ocrProjects.Contains(ocrExtension.Value);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                string x86OCRServerLocation = null;
                string x64OCRServerLocation = null;
                string platformstring = null;
                string regKeyToSearch = @"CLSID\{31852591-5F02-474C-84AB-403DB21EAE3A}\LocalServer32";
                try
                {
                    using (var localMachine86BaseRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32))
                    using (var localMachine86SubKey = localMachine86BaseRegistryKey.OpenSubKey(regKeyToSearch))
                    {
                        // A missing key gives a null subkey or value. The resulting exception is
                        // swallowed and leaves the location null. For a quoted executable path,
                        // the quotes are trimmed and only its directory is kept.
                        x86OCRServerLocation = Path.GetDirectoryName(((string)localMachine86SubKey.GetValue(null)).Trim('\"'));
                    }
                }
                catch { }

                try
                {
                    using (var localMachine64BaseRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64))
                    using (var localMachine64SubKey = localMachine64BaseRegistryKey.OpenSubKey(regKeyToSearch))
                    {
                        x64OCRServerLocation = Path.GetDirectoryName(((string)localMachine64SubKey.GetValue(null)).Trim('\"'));
                    }
                }
                catch { }

                if (string.IsNullOrEmpty(x86OCRServerLocation) && string.IsNullOrEmpty(x64OCRServerLocation))
                {
                    // At least one registered view is required; otherwise the wizard run fails
                    // here.
                    throw new Exception("OCRServer is not registered!");
                }

                if (!string.IsNullOrEmpty(x86OCRServerLocation))
                {
                    replacementsdictionary.Add("$path86$", x86OCRServerLocation);
                    replacementsdictionary.Add("$x86installed$", "true");
                    platformstring = "x86";
                }
                else
                {
                    replacementsdictionary.Add("$x86installed$", "false");
                }
                if (!string.IsNullOrEmpty(x64OCRServerLocation))
                {
                    replacementsdictionary.Add("$path64$", x64OCRServerLocation);
                    replacementsdictionary.Add("$x64installed$", "true");
                    // x86 wins when both are installed; x64 becomes the default only when x86 is
                    // absent.
                    if (string.IsNullOrEmpty(platformstring))
                    {
                        platformstring = "x64";
                    }
                }
                else
                {
                    replacementsdictionary.Add("$x64installed$", "false");
                }
                replacementsdictionary.Add("$defaultplatform$", platformstring);
            }
        }

        /// <summary>
        /// Called per item by the template engine. A refusal also shows a message box naming the
        /// required project.
        /// </summary>
        public bool ShouldAddProjectItem(string filePath)
        {
            if (!shouldaddprojectitem)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("This item requires '{0}' project!", requiredproject));
            }
            return shouldaddprojectitem;
        }


    }
}
