using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ISAppCSharp71;

namespace Galtarix.OmniPageCSDK.Tests
{
    /// <summary>Runs a sample of ISAppCSharp71 as its Run! button does: a real Form1 (handle created, Form1_Load
    /// initialising the engine), the sample from RecSampleFactory, Do(); returns the lines the sample wrote to the
    /// window's progress list. Output files go to ISAppRunner.Output (the program's own output folder).</summary>
    public static class ISAppRunner
    {
        /// <summary>
        /// Only the folder of MkOutputPath is used. The file name "x" is thrown away.
        /// </summary>
        public static readonly string Output = Path.GetDirectoryName(RecSampleBase.MkOutputPath("x"));

        public static List<string> Run(int number)
        {
            List<string> lines = new List<string>();
            using (Form1 form = new Form1())
            {
                // Reading Handle creates the window without showing it. No Load event fires, so
                // Form1_Load is invoked below.
                IntPtr handle = form.Handle;
                // Form1_Load is private, so it is called by reflection with the same arguments the
                // Load event would pass. It initialises the engine.
                typeof(Form1).GetMethod("Form1_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                ListBox progress = (ListBox)typeof(Form1).GetField("lstProgress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The list is cleared so that only the sample's own lines are returned, not those
                // written by Form1_Load.
                progress.Items.Clear();
                // The factory counts samples from 0 and the tests from 1, so Run(8) creates index
                // 7.
                RecSampleFactory.Instance().Create(form, number - 1).Do();
                // The list items are Message objects, and their text is in the private field
                // message.
                FieldInfo text = typeof(ISAppCSharp71.Message).GetField("message", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (object m in progress.Items)
                    lines.Add((string)text.GetValue(m));
                // Engine is null when Form1_Load created none. It is released here, before the
                // form is disposed.
                form.Engine?.Dispose();
            }
            return lines;
        }

        /// <summary>The sample's output file, removed first so that the test sees what the run writes.</summary>
        public static string Fresh(string name)
        {
            string file = Path.Combine(Output, name);
            if (File.Exists(file))
                File.Delete(file);
            return file;
        }
    }
}
