/*
 * Declares the contract that each sample gives to the viewer form (description, function list,
 * input and output with their enabled flags, and a Do action), the kinds of progress messages, and
 * a read-only monospaced viewer that loads a text file when its form is shown.
 */
namespace ISAppCSharp71;

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// What every sample offers to the viewer form
public interface IRecSamplex
{
    string GetDescription();

    void GetFunctionList(out ArrayList FuncList);

    void GetInput(out bool bEnabled,
        out string input);

    void GetOutput(out bool bEnabled,
        out string output);

    void Do();
}

/// Kind of a progress message, decides its color in the list box
public enum MessageType
{
    INFOMSG,
    ERRMSG,
    APIMSG,
    LISTMSG,
    LOOPMSG
}

/// Read-only view of a text file
public class frmTextViewer : Form
{
    private TextBox txtView;

    /// <summary>
    /// Only read in OnLoad, so FileName must be set before the form is shown.
    /// </summary>
    private string fileName;

    public frmTextViewer()
    {
        txtView = new TextBox();
        txtView.Dock = DockStyle.Fill;
        txtView.Multiline = true;
        txtView.ReadOnly = true;
        txtView.WordWrap = false;
        txtView.ScrollBars = ScrollBars.Both;
        txtView.Font = new Font(FontFamily.GenericMonospace, 9F);
        ClientSize = new Size(640, 480);
        Controls.Add(txtView);
    }

    public string FileName
    {
        set
        {
            fileName = value;
            Text = Path.GetFileName(value);
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        try
        {
            // A null or missing path, and any other failure, ends in the same message and closes
            // the form.
            txtView.Text = File.ReadAllText(fileName);
            // Clears any selection and puts the caret at the start of the text.
            txtView.Select(0, 0);
        }
        catch (Exception)
        {
            MessageBox.Show("File not found.");
            Close();
        }
    }
}
