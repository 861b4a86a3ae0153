namespace ConvertToPDF.Design
{
    using System.Windows;
    using System.Windows.Controls;
    using Galtarix.OmniPageCSDK.IproPlus.JobDesign;

    /// <summary>
    /// The designer of the "Convert to PDF" job item on the workflow canvas: it shows what the conversion needs.
    /// </summary>
    public class ConvertToPDFDesigner : JobItemDesigner
    {
        public ConvertToPDFDesigner()
        {
            this.Content = new TextBlock { Text = new OfficeLibreWarning().Warning, TextWrapping = TextWrapping.Wrap };
        }
    }
}
