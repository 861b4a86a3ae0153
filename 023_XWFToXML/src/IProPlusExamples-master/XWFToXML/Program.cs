/*
 * Converts a saved workflow file into XML on disk. Main reads the switches, loads the workflow
 * with Job.LoadXWF and parses the container's InputXMLText into an XDocument, which every later
 * step edits in memory. With /p, the load, export and zone file values become numbered
 * placeholders. With /s, a settings file is loaded into the engine's SettingManager, and
 * FillConverter and FillSettings add to the document those values that differ from their defaults.
 * Both helpers recurse through SDK trees and dispose each node inside a using block; the document
 * is saved only after all edits succeed.
 */
using Galtarix.OmniPageCSDK.IproPlus;
using Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn;
using CSDK = Galtarix.OmniPageCSDK.IproPlus.JobDesign.BuiltIn.CSDK;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;

namespace XWFToXML
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Every failure, including a bad command line, surfaces as an exception whose message
            // the catch below prints; usage errors carry the usage text as that message.
            try
            {
                string input = null;
                string output = null;
                string settings = null;
                bool parametric = false;
                bool context = false;

                // The program name in the usage text is the executable's file name without its
                // extension, inserted at both {0} places.
                string howtouse = String.Format("Usage:\r\n{0} /i[nput]:filename /o[utput]:filename [/s[ts]:filename] [/p[arametric]]\r\nor\r\n{0} /c[ontext]", System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location));
                for (int i = 0; i < args.GetLength(0); i++)
                {
                    // The lowercased copy is used only to match the switch; the value is cut from
                    // the original argument, so its case is kept. For example, "/I:C:\a.xwf" finds
                    // its first colon at index 2, and Substring(3) yields "C:\a.xwf", so the drive
                    // colon stays in the value.
                    string arg = args[i].ToLower();
                    if (arg.StartsWith("/i:") || arg.StartsWith("/input:"))
                    {
                        input = args[i].Substring(arg.IndexOf(':') + 1);
                        input.Trim(new char[] { '\"' });
                        input.Trim();
                    }
                    else if (arg.StartsWith("/o:") || arg.StartsWith("/output:"))
                    {
                        output = args[i].Substring(arg.IndexOf(':') + 1);
                        output.Trim(new char[] { '\"' });
                        output.Trim();
                    }
                    else if (arg.StartsWith("/s:") || arg.StartsWith("/sts:"))
                    {
                        settings = args[i].Substring(arg.IndexOf(':') + 1);
                        settings.Trim(new char[] { '\"' });
                        settings.Trim();
                    }
                    else if (arg == "/p" || arg == "/parametric")
                    {
                        parametric = true;
                    }
                    else if (arg == "/c" || arg == "/context")
                    {
                        context = true;
                    }
                    else
                    {
                        // Any argument that matches no switch stops the run with the usage text.
                        throw new Exception(howtouse);
                    }
                }

                // /c overrides every other switch: after Job.Settings() the program returns
                // without loading or saving anything.
                if (context)
                {
                    Job.Settings();
                    return;
                }

                // Outside context mode, both input and output are required, while the settings
                // file and /p are optional.
                if (String.IsNullOrEmpty(input) || String.IsNullOrEmpty(output))
                {
                    throw new Exception(howtouse);
                }

                XDocument newxml = XDocument.Parse(((JobItemContainer)(Job.LoadXWF(input))).InputXMLText);
                if (parametric)
                {
                    // A single counter runs across all matching job items, so the numbering
                    // follows document order. For example, a first load item with two inputs and a
                    // second with none yield $inputfile1$, $inputfile2$ and $inputfile3$.
                    int count = 1;
                    foreach (XElement jobitems in ((IEnumerable)newxml.XPathEvaluate(".//JobItem[@clsid='{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}']")).Cast<XElement>())
                    {
                        // Only job items with this clsid qualify, and only if their first Type
                        // value contains CWFF_LOADIMG.
                        if (((IEnumerable)jobitems.XPathEvaluate(".//Type/@value")).Cast<XAttribute>().FirstOrDefault().Value.Contains("CWFF_LOADIMG"))
                        {
                            XElement inputs = ((IEnumerable)jobitems.XPathEvaluate(".//Inputs")).Cast<XElement>().FirstOrDefault();
                            // When there is no Inputs element, one of type array is inserted right
                            // after the first Type element, so that a placeholder Input can be
                            // placed in it.
                            if (inputs == null)
                            {
                                inputs = new XElement("Inputs");
                                inputs.Add(new XAttribute("type", "array"));
                                ((IEnumerable)jobitems.XPathEvaluate(".//Type")).Cast<XElement>().FirstOrDefault().AddAfterSelf(inputs);
                            }
                            var inputitems = ((IEnumerable)inputs.XPathEvaluate(".//Input/@value")).Cast<XAttribute>();
                            // An empty Inputs gets exactly one placeholder Input. Existing inputs
                            // are renumbered in place, so their count does not change.
                            if (inputitems.Count() == 0)
                            {
                                XElement input2 = new XElement("Input");
                                input2.Add(new XAttribute("type", "string"));
                                input2.Add(new XAttribute("value", String.Format("$inputfile{0}$", count++)));
                                inputs.Add(input2);
                            }
                            else
                            {
                                foreach (XAttribute inputitem in inputitems)
                                {
                                    inputitem.Value = String.Format("$inputfile{0}$", count++);
                                }
                            }
                        }
                    }

                    // The counter restarts, so output placeholders are numbered from 1 regardless
                    // of how many inputs were numbered.
                    count = 1;
                    foreach (XElement jobitems in ((IEnumerable)newxml.XPathEvaluate(".//JobItem[@clsid='{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}']")).Cast<XElement>())
                    {
                        if (((IEnumerable)jobitems.XPathEvaluate(".//Type/@value")).Cast<XAttribute>().FirstOrDefault().Value.Contains("CWFF_EXPORTDOC"))
                        {
                            XAttribute output2 = ((IEnumerable)jobitems.XPathEvaluate(".//Output/@value")).Cast<XAttribute>().FirstOrDefault();
                            // When the export item has no Output value, a new Output element is
                            // appended as the item's last child.
                            if (output2 == null)
                            {
                                XElement outputelement2 = new XElement("Output");
                                outputelement2.Add(new XAttribute("type", "string"));
                                outputelement2.Add(new XAttribute("value", String.Format("$outputfile{0}$", count++)));
                                jobitems.Add(outputelement2);
                            }
                            else
                            {
                                output2.Value = String.Format("$outputfile{0}$", count++);
                            }
                        }
                    }

                    count = 1;
                    // Every SP_ATM_TEMPFILENAME parameter value anywhere in the document is
                    // replaced with a $zonefileN$ placeholder, numbered from 1 in document order.
                    foreach (XAttribute jobitems in ((IEnumerable)newxml.XPathEvaluate(".//Parameter[@parametername='SP_ATM_TEMPFILENAME']/@value")).Cast<XAttribute>())
                    {
                        jobitems.Value = String.Format("$zonefile{0}$", count++);
                    }
                }

                if (!String.IsNullOrEmpty(settings))
                {
                    // Both the converter pass and the job item pass read values from m, so they
                    // must run inside its using block and after Load.
                    Engine e = CSDK.CSDK.Engine;
                    SettingManager m;
                    e.GetSettingManager(out m);
                    using (m)
                    {
                        m.Load(settings);

                        Converters c = null;
                        e.GetConverters(out c);
                        using (c)
                        {
                            // Each Converter element gets a new Properties child. The SDK
                            // converter named by the element's value attribute is then fetched,
                            // and its root property "." is walked to fill that child.
                            foreach (XElement jobs in ((IEnumerable)newxml.XPathEvaluate(".//Converter")).Cast<XElement>())
                            {
                                XAttribute value2 = ((IEnumerable)jobs.XPathEvaluate("./@value")).Cast<XAttribute>().FirstOrDefault();
                                XElement properties = new XElement("Properties");
                                jobs.Add(properties);
                                Converter a = null;
                                c.GetItem(value2.Value, out a);
                                using (a)
                                {
                                    ConverterProperty p = null;
                                    a.Item(".", out p);
                                    using (p)
                                    {
                                        FillConverter(value2.Value, m, p, properties);
                                    }
                                }
                            }
                        }

                        // Each matching job item gets its own Settings element, filled from the
                        // whole setting tree from its root "", so every such item receives the
                        // same list.
                        foreach (XElement jobitems in ((IEnumerable)newxml.XPathEvaluate(".//JobItem[@clsid='{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}']")).Cast<XElement>())
                        {
                            XElement settingselement = new XElement("Settings");
                            jobitems.Add(settingselement);
                            SettingNode sn = null;
                            m.GetItem("", out sn);
                            using (sn)
                            {
                                FillSettings(sn, settingselement);
                            }
                        }
                    }
                }

                // Reached only when nothing above threw.
                newxml.Save(output);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine("Press any key!");
                // The key wait is skipped when input is redirected, so runs from scripts or pipes
                // do not block.
                if (!Console.IsInputRedirected) Console.ReadKey(true);
            }
        }

        private static void FillSettings(SettingNode settingnode, XElement settingselement)
        {
            // The tree is walked depth first, and descendants are written before the node's own
            // setting. Subtrees whose full name starts with any listed prefix are skipped entirely
            // and not recursed into.
            foreach (SettingNode node in settingnode)
            {
                using (node)
                {
                    string nodepath = node.FullName;
                    if (nodepath.StartsWith("Kernel.Scanner") || nodepath.StartsWith("Converters") || (nodepath.StartsWith("Scanners")) || nodepath.StartsWith("ScannersW") || (nodepath.StartsWith("IProPlus")))
                        continue;

                    FillSettings(node, settingselement);

                    if (node.HasSetting)
                    {
                        string type = "";
                        // Only integer, double, boolean and string kinds, along with their array
                        // variants, are written; any other type is skipped. A value equal to its
                        // default is also skipped, so the output lists only changed settings.
                        // Array kinds are read with the same index -1 and cast as their scalar
                        // counterparts.
                        switch (node.Type)
                        {
                            case STSTYPES.STSTYPE_INTARRAY:
                            case STSTYPES.STSTYPE_INTEGER:
                                if ((int)node.GetValue(-1) == (int)node.DefaultValue(-1))
                                    continue;
                                type = "integer";
                                break;
                            case STSTYPES.STSTYPE_DOUBLE:
                                if ((double)node.GetValue(-1) == (double)node.DefaultValue(-1))
                                    continue;
                                type = "double";
                                break;
                            case STSTYPES.STSTYPE_BOOL:
                                if ((bool)node.GetValue(-1) == (bool)node.DefaultValue(-1))
                                    continue;
                                type = "boolean";
                                break;
                            case STSTYPES.STSTYPE_STR:
                            case STSTYPES.STSTYPE_STRARRAY:
                                if ((string)node.GetValue(-1) == (string)node.DefaultValue(-1))
                                    continue;
                                type = "string";
                                break;
                            default:
                                continue;
                        }

                        XElement setting = new XElement("Setting");
                        setting.Add(new XAttribute("settingname", node.FullName));
                        setting.Add(new XAttribute("type", type));
                        // The value is written with ToString, so a boolean true is stored as
                        // "True".
                        setting.Add(new XAttribute("value", node.GetValue(-1).ToString()));
                        settingselement.Add(setting);
                    }
                }
            }
        }

        private static void FillConverter(string convertername, SettingManager settingmanager, ConverterProperty converterproperty, XElement propertieselement)
        {
            // Only visible properties are considered. Each property's current value and default
            // are read from the setting named convertername + "." + FullName in the loaded
            // manager. Set-type properties are recursed into, and their children are flattened
            // into the same Properties element.
            foreach (ConverterProperty cannode in converterproperty)
            {
                using (cannode)
                {
                    if (cannode.Visible)
                    {
                        SettingNode converternode;
                        string type = "";
                        settingmanager.GetItem(convertername + "." + cannode.FullName, out converternode);
                        using (converternode)
                        {
                            // The type switch mirrors FillSettings: a value equal to its default
                            // is skipped, enums are written as integers, and unknown types are
                            // dropped.
                            switch (cannode.Type)
                            {
                                case PROPERTYTYPE.PROPERTYTYPE_BOOLEAN:
                                    if ((bool)converternode.GetValue(-1) == (bool)converternode.DefaultValue(-1))
                                        continue;
                                    type = "boolean";
                                    break;
                                case PROPERTYTYPE.PROPERTYTYPE_STRING:
                                    if ((string)converternode.GetValue(-1) == (string)converternode.DefaultValue(-1))
                                        continue;
                                    type = "string";
                                    break;
                                case PROPERTYTYPE.PROPERTYTYPE_INTEGER:
                                case PROPERTYTYPE.PROPERTYTYPE_ENUM:
                                    if ((int)converternode.GetValue(-1) == (int)converternode.DefaultValue(-1))
                                        continue;
                                    type = "integer";
                                    break;
                                case PROPERTYTYPE.PROPERTYTYPE_DOUBLE:
                                    if ((double)converternode.GetValue(-1) == (double)converternode.DefaultValue(-1))
                                        continue;
                                    type = "double";
                                    break;
                                case PROPERTYTYPE.PROPERTYTYPE_SET:
                                    // A set adds no Property of its own; only its qualifying
                                    // children do.
                                    FillConverter(convertername, settingmanager, cannode, propertieselement);
                                    continue;
                                default:
                                    continue;
                            }
                        }

                        XElement property = new XElement("Property");
                        property.Add(new XAttribute("propertyname", cannode.FullName));
                        property.Add(new XAttribute("type", type));
                        // The written value comes from the converter property itself, while the
                        // default comparison above used the setting node.
                        property.Add(new XAttribute("value", cannode.Value.ToString()));
                        propertieselement.Add(property);
                    }
                }
            }
        }
    }
}
