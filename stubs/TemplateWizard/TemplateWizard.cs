/*
 * TemplateWizard.cs -- stand-in for Visual Studio's template wizard interface (Microsoft.VisualStudio.TemplateWizard in
 * Microsoft.VisualStudio.TemplateWizardInterface.dll), which ships with Visual Studio and no package registry serves.
 * NOT Microsoft's assembly: the two types that a project template's wizard (008) implements, as Visual Studio declares
 * them. Visual Studio is the host that calls them; there is none here.
 */
namespace Microsoft.VisualStudio.TemplateWizard
{
    using System.Collections.Generic;
    using EnvDTE;

    /// <summary>How Visual Studio runs a template.</summary>
    public enum WizardRunKind
    {
        AsNewProject = 2
    }

    /// <summary>A template wizard: Visual Studio calls it while it creates a project or an item from a template.</summary>
    public interface IWizard
    {
        void BeforeOpeningFile(ProjectItem projectItem);

        void ProjectFinishedGenerating(Project project);

        void ProjectItemFinishedGenerating(ProjectItem projectItem);

        void RunFinished();

        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);

        bool ShouldAddProjectItem(string filePath);
    }
}
