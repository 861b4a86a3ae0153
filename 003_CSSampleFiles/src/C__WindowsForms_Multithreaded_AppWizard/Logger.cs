/*
 * Sends categorized log messages from worker code to a WinForms text display. The base Logger only
 * holds the output folder and CSDK home paths and leaves every message method empty. LoggerFWK
 * overrides each one to add a category prefix and a colour name, then funnels all text through
 * TxtBoxMsg, which hands it to MainForm on the UI thread. Each "Ln" variant appends "\n" and
 * delegates to its non-Ln counterpart.
 */
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System;
using System.Windows.Forms;

namespace CSObjectsSamples
{
  /// <summary>
  /// Every message method here is an empty virtual, so a plain Logger discards all output and
  /// subclasses decide where text goes.
  /// </summary>
  public class Logger
  {
    public string outputfolder;
    public string csdkHome;

    public Logger(string _outputfolder, string _csdkHome)
    {
      outputfolder = _outputfolder;
      csdkHome = _csdkHome;
    }

    public virtual void TxtBoxMsg(string _color, string msg)
    {
    }

    public virtual void ApiMsg(string s)
    {
    }

    public virtual void ApiMsgLn(string s)
    {
    }

    public virtual void ErrMsg(string s)
    {
    }

    public virtual void ErrMsg(string s, RECERR err, string ln = "")
    {
    }

    public virtual void ErrMsgLn(string s)
    {
    }

    public virtual void ErrMsgLn(string s, RECERR err)
    {
    }

    public virtual void InfoMsg(string s)
    {
    }

    public virtual void InfoMsgLn(string s)
    {
    }

    public virtual void ListMsg(string s)
    {
    }

    public virtual void ListMsgLn(string s)
    {
    }

    public virtual void LoopMsg(string s)
    {
    }

    public virtual void LoopMsgLn(string s)
    {
    }
  }

  class LoggerFWK : Logger
  {

    RichTextBox txtInfo;
    MainForm mainForm;

    public LoggerFWK(string _outputfolder, string _csdkHome, RichTextBox _txtInfo, MainForm _mainForm)
        : base(_outputfolder, _csdkHome)
    {
      txtInfo = _txtInfo;
      mainForm = _mainForm;
    }

    public override void TxtBoxMsg(string _color, string msg)
    {
      // Control.Invoke runs the delegate on the thread that owns mainForm's handle and blocks the
      // caller until it finishes, letting worker threads log without touching the control
      // directly.
      mainForm.Invoke(new Action(() => { mainForm.TxtBoxMsg(_color, msg); }));
    }

    public override void ApiMsg(string s)
    {
      TxtBoxMsg("Green", "Api > " + s);
    }

    public override void ApiMsgLn(string s)
    {
      ApiMsg(s + "\n");
    }

    public override void ErrMsg(string s)
    {
      TxtBoxMsg("Red", "ERR > " + s);
    }

    /// <summary>
    /// ln goes after the looked-up error text, so ErrMsg("Load", err, "\n") yields "ERR &gt; Load:
    /// &lt;error text&gt;\n".
    /// </summary>
    public override void ErrMsg(string s, RECERR err, string ln = "")
    {
      string e;
      CSDKException.GetErrorInfo(err, out e);
      ErrMsg(s + ": " + e + ln);
    }

    public override void ErrMsgLn(string s)
    {
      ErrMsg(s + "\n");
    }

    public override void ErrMsgLn(string s, RECERR err)
    {
      // Passing "\n" as ln puts the newline after the error text rather than between s and the
      // text.
      ErrMsg(s, err, "\n");
    }

    public override void InfoMsg(string s)
    {
      TxtBoxMsg("Blue", "INF > " + s);
    }

    public override void InfoMsgLn(string s)
    {
      InfoMsg(s + "\n");
    }

    public override void ListMsg(string s)
    {
      TxtBoxMsg("Orange", "Lst > " + s);
    }

    public override void ListMsgLn(string s)
    {
      ListMsg(s + "\n");
    }

    public override void LoopMsg(string s)
    {
      TxtBoxMsg("Black", "Loop > " + s);
    }

    public override void LoopMsgLn(string s)
    {
      LoopMsg(s + "\n");
    }
  }
}
