using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Markup;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign;

namespace CustomJobItemCS.JobDesign
{
  public class CustomJobItemDesignerCS : JobItemDesigner, IComponentConnector
  {
    private bool _contentLoaded;

    public CustomJobItemDesignerCS()
    {
      InitializeComponent();
    }

    /// <summary>
    ///   InitializeComponent
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (_contentLoaded)
        return;
      _contentLoaded = true;
      Application.LoadComponent(this, new System.Uri("/CustomJobItemCS;component/customjobitemdesigner.xaml", System.UriKind.Relative));
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      _contentLoaded = true;
    }
  }
}
