/*
 * Formats the sample's messages by kind, each with its own tag and colour name, and passes them to
 * the main window's text box on its UI thread. Each "Ln" variant appends a newline and calls its
 * base method. The error variants that take a RECERR add the SDK's error text first. All methods
 * are virtual, so a subclass can send output elsewhere.
 */
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.Objects;
using System;

namespace CSObjectsSamples
{
    public class Logger {
        public string outputfolder;
        public string csdkHome;
        MainWindow window;

        /// <summary>
        /// Leave out _window only when TxtBoxMsg is overridden, because the base version uses the
        /// window.
        /// </summary>
        public Logger(string _outputfolder, string _csdkHome, MainWindow _window=null)
        {
            this.outputfolder = _outputfolder;
            this.window = _window;
            this.csdkHome = _csdkHome;
        }

        public virtual void TxtBoxMsg(string _color, string msg) {
            // WPF controls must be updated on their owning thread, and Invoke blocks worker
            // callers until the text is appended.
            window.Dispatcher.Invoke(() => {
                window.TxtBoxMsg(_color, msg);
            });
        }

        public virtual void TerminalPrint(ConsoleColor color, string msg)
        {

        }
        public virtual void ApiMsg(string s)
        {
            TxtBoxMsg("Green", "Api > " + s);
        }
        public virtual void ApiMsgLn(string s)
        {
            ApiMsg(s + "\n");
        }
        public virtual void ErrMsg(string s)
        {
            TxtBoxMsg("Red", "ERR > " + s);
        }
        /// <summary>
        /// ln is placed after the error info, so ErrMsgLn("Load", err) yields "ERR &gt; Load:
        /// info\n".
        /// </summary>
        public virtual void ErrMsg(string s, RECERR err, string ln = "")
        {
            string info;
            CSDKException.GetErrorInfo(err, out info);
            ErrMsg(s + ": " + info + ln);
        }
        public virtual void ErrMsgLn(string s)
        {
            ErrMsg(s + "\n");
        }
        
        public virtual void ErrMsgLn(string s, RECERR err)
        {
            ErrMsg(s, err, "\n");
        }
        public virtual void InfoMsg(string s)
        {
            TxtBoxMsg("Blue", "INF > " + s);
        }
        public virtual void InfoMsgLn(string s)
        {
            InfoMsg(s + "\n");
        }
        public virtual void ListMsg(string s)
        {
            TxtBoxMsg("Orange", "Lst > " + s);
        }
        public virtual void ListMsgLn(string s)
        {
            ListMsg(s + "\n");
        }
        public virtual void LoopMsg(string s)
        {
            TxtBoxMsg("Black", "Loop > " + s);
        }
        public virtual void LoopMsgLn(string s)
        {
            LoopMsg(s + "\n");
        }
    }
}
