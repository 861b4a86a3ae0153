using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;

namespace Galtarix.OmniPageCSDK.Objects
{
    /// <summary>
    /// Represents a node in the SettingCollection
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "No alias")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "No style")]
    public class SettingNode : IEnumerable
    {
        /// <summary>
        /// The setting ID
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Int32 settingID;

        /// <summary>
        /// The name
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        [SecuritySafeCritical]
        internal SettingNode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="hsetting">The setting.</param>
        /// <param name="sid">The Setting identifier.</param>
        [SecuritySafeCritical]
        internal SettingNode(IntPtr hsetting, Int32 sid)
        {
            // The handle is used only to read the name. The node keeps just the name and the
            // collection ID, and every later member finds the handle again from that name.
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = sid;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalue">The defvalue.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, Int32 defvalue)
        {
            IntPtr hsetting = IntPtr.Zero;
            // A plain integer setting has no enum table, so null is passed for it.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateInt(out hsetting, STSTYPES.STS_INT, parent.SettingHandle, name, flags, defvalue, null));
            // The name is read back from the new handle instead of being kept from the argument,
            // because SettingHandle looks the setting up by this stored name. The local handle is
            // not kept after this.
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            // A new child belongs to the same collection as its parent, so it takes the parent's
            // ID.
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalue">if set to <c>true</c> [defvalue].</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, bool defvalue)
        {
            IntPtr hsetting = IntPtr.Zero;
            // true is stored as 1 and false as 0. BoolValue and the bool arrays read any nonzero
            // value back as true.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateInt(out hsetting, STSTYPES.STS_BOOL, parent.SettingHandle, name, flags, defvalue == true ? 1 : 0, null));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalue">The defvalue.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, double defvalue)
        {
            this.name = string.Empty;

            IntPtr hsetting = IntPtr.Zero;
            // Double settings use their own create call, which takes no type argument and no enum
            // table.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateDouble(ref hsetting, parent.SettingHandle, name, flags, defvalue));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalue">The defvalue.</param>
        /// <param name="unicode">if set to <c>true</c> [unicode].</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, string defvalue, bool unicode = true)
        {
            this.name = string.Empty;

            IntPtr hsetting = IntPtr.Zero;
            // This flag only picks the create call. StringValue and DefaultStringValue later pick
            // the narrow API only when Type reports STS_STRING, and the Unicode API for every
            // other type.
            if (unicode)
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingCreateUString(ref hsetting, parent.SettingHandle, name, flags, defvalue));
            }
            else
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingCreateString(ref hsetting, parent.SettingHandle, name, flags, defvalue));
            }

            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalue">The defvalue.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, Enum defvalue)
        {
            IntPtr hsetting = IntPtr.Zero;
            // The enum table lists every defined value of the default's enum type, each with its
            // numeric value and its ToString name. Convert.ToInt32 throws OverflowException for a
            // value that does not fit in Int32.
            System.Array values = Enum.GetValues(defvalue.GetType());
            SEnumTypeElement[] selement = new SEnumTypeElement[values.Length];
            for (Int32 i = 0; i < values.Length; i++)
            {
                object eval = values.GetValue(i);
                selement[i].val = Convert.ToInt32(eval);
                selement[i].id = eval.ToString();
            }

            // The default is passed as its numeric value. Nothing here checks that it is one of
            // the listed values.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateInt(out hsetting, STSTYPES.STS_ENUM, parent.SettingHandle, name, flags, Convert.ToInt32(defvalue), selement));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalues">The defvalues.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, Int32[] defvalues)
        {
            IntPtr hsetting = IntPtr.Zero;
            // A plain integer array has no enum table, so null is passed.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateIntArray(out hsetting, STSTYPES.STS_INT_ARRAY, parent.SettingHandle, name, flags, defvalues, null));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalues">The defvalues.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, bool[] defvalues)
        {
            IntPtr hsetting = IntPtr.Zero;
            // Each bool is sent as 1 or 0. For example, {true, false, true} is sent as {1, 0, 1}.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateIntArray(out hsetting, STSTYPES.STS_BOOL_ARRAY, parent.SettingHandle, name, flags, defvalues.Select(element => element == false ? 0 : 1).ToArray(), null));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalues">The defvalues.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, double[] defvalues)
        {
            this.name = string.Empty;
            IntPtr hsetting = IntPtr.Zero;
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateDoubleArray(ref hsetting, parent.SettingHandle, name, flags, defvalues));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="defvalues">The defvalues.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, Enum[] defvalues)
        {
            IntPtr hsetting = IntPtr.Zero;
            // The enum type comes from the first default, so defvalues must not be empty; an empty
            // array throws IndexOutOfRangeException. Every element is expected to share that first
            // element's type, because only its values go into the table.
            System.Array values = Enum.GetValues(defvalues[0].GetType());
            SEnumTypeElement[] selement = new SEnumTypeElement[values.Length];
            for (Int32 i = 0; i < values.Length; i++)
            {
                object eval = values.GetValue(i);
                selement[i].val = Convert.ToInt32(eval);
                selement[i].id = eval.ToString();
            }

            // The cast unboxes each element straight to Int32. That succeeds only for enums whose
            // underlying type is int; any other underlying type throws InvalidCastException.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateIntArray(out hsetting, STSTYPES.STS_ENUM_ARRAY, parent.SettingHandle, name, flags, defvalues.Select(element => (Int32)(Object)element).ToArray(), selement));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingNode" /> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="type">The type.</param>
        /// <param name="defvalues">The defvalues.</param>
        [SecuritySafeCritical]
        public SettingNode(SettingNode parent, string name, STSFLAGS flags, Type type, bool[] defvalues)
        {
            IntPtr hsetting = IntPtr.Zero;
            // type must be an enum type, or Enum.GetValues throws ArgumentException. The enum only
            // supplies the element table, while the stored values are the bools converted to 1 and
            // 0.
            System.Array values = Enum.GetValues(type);
            SEnumTypeElement[] selement = new SEnumTypeElement[values.Length];
            for (Int32 i = 0; i < values.Length; i++)
            {
                object eval = values.GetValue(i);
                selement[i].val = Convert.ToInt32(eval);
                selement[i].id = eval.ToString();
            }

            CSDKException.Check(CAPI.RecAPI.kRecSettingCreateIntArray(out hsetting, STSTYPES.STS_ENUM_BOOL_ARRAY, parent.SettingHandle, name, flags, defvalues.Select(element => element == false ? 0 : 1).ToArray(), selement));
            CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(hsetting, out this.name));
            this.settingID = parent.settingID;
        }

        /// <summary>
        /// Gets the setting handle.
        /// </summary>
        internal IntPtr SettingHandle
        {
            [SecuritySafeCritical]
            get
            {
                IntPtr handle = IntPtr.Zero;
                // The handle is looked up by the stored name every time this property is read, so
                // each value, flag or type access costs a lookup. Any failure of that lookup comes
                // out through CSDKException.Check.
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetHandle(this.name, ref handle));
                return handle;
            }
        }

        /// <summary>
        /// Gets the setting flags.
        /// </summary>
        /// <returns>The flags.</returns>
        public STSFLAGS Flags
        {
            [SecuritySafeCritical]
            get
            {
                STSFLAGS flags = (STSFLAGS)0;
                // The handle is looked up once and reused for every flag query, instead of once
                // per flag.
                IntPtr hsetting = SettingHandle;
                // Each defined flag is tested on its own, and the ones that are set are OR-ed
                // together. If no flag is set, the result is 0.
                foreach (STSFLAGS flag in Enum.GetValues(typeof(STSFLAGS)))
                {
                    bool set = false;
                    CSDKException.Check(CAPI.RecAPI.kRecSettingIsFlagSet(hsetting, flag, ref set));
                    if (set == true)
                    {
                        flags = flags | flag;
                    }
                }

                return flags;
            }
        }

        /// <summary>
        /// Gets a value indicating whether node has setting.
        /// </summary>
        public bool HasSetting
        {
            [SecuritySafeCritical]
            get
            {
                bool value = false;
                CSDKException.Check(CAPI.RecAPI.kRecSettingHasSetting(this.SettingHandle, out value));
                return value;
            }
        }

        /// <summary>
        /// Gets the type of setting.
        /// </summary>
        public STSTYPES Type
        {
            [SecuritySafeCritical]
            get
            {
                STSTYPES type = (STSTYPES)0;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetType(SettingHandle, ref type));
                return type;
            }
        }

        /// <summary>
        /// Gets the name of setting.
        /// </summary>
        public string Name
        {
            [SecuritySafeCritical]
            get
            {
                string name = null;
                // This reads the name from the engine each time instead of returning the stored
                // field.
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetName(SettingHandle, out name));
                return name;
            }
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="saveall">if set to <c>true</c> [save all].</param>
        /// <param name="append">if set to <c>true</c> [append].</param>
        [SecuritySafeCritical]
        public void Save(string filename, bool saveall, bool append)
        {
            // The collection ID and the handle together say which setting, in which collection, is
            // saved.
            CSDKException.Check(CAPI.RecAPI.kRecSettingSave(this.settingID, this.SettingHandle, filename, saveall, append));
        }

        /// <summary>
        /// Gets the nodes.
        /// </summary>
        internal List<SettingNode> Nodes
        {
            [SecuritySafeCritical]
            get
            {
                List<SettingNode> list = new List<SettingNode>();

                IntPtr hchild = IntPtr.Zero;
                // The parent handle is looked up once, so all the child iteration calls use the
                // same handle.
                IntPtr parent = SettingHandle;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetFirstChild(parent, ref hchild));
                IntPtr nextchild;
                // A zero handle marks the end of the children. With no children the list stays
                // empty.
                while (hchild != IntPtr.Zero)
                {
                    nextchild = IntPtr.Zero;
                    // Each child is wrapped with this node's collection ID. The wrapper keeps only
                    // the child's name.
                    list.Add(new SettingNode(hchild, this.settingID));
                    // The next child is found relative to the current one, so hchild must not
                    // change before this call.
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetNextChild(parent, hchild, ref nextchild));
                    hchild = nextchild;
                }

                // This is a snapshot: children added or removed later do not show up in it.
                return list;
            }
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>The enumerator.</returns>
        [SecuritySafeCritical]
        public IEnumerator GetEnumerator()
        {
            // Every enumeration takes a fresh snapshot from Nodes.
            return this.Nodes.GetEnumerator();
        }

        /// <summary>
        /// Gets the <see cref="SettingNode" /> with the specified name.
        /// </summary>
        /// <value>
        /// The <see cref="SettingNode" />.
        /// </value>
        /// <param name="name">The name.</param>
        /// <returns>The SettingNode.</returns>
        public SettingNode this[string name]
        {
            [SecuritySafeCritical]
            get
            {
                IntPtr hsetting = IntPtr.Zero;
                // The name is looked up under this node's handle, so it is relative to this node.
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetHandle(this.SettingHandle, name, ref hsetting));
                return new SettingNode(hsetting, this.settingID);
            }
        }

        /// <summary>
        /// Gets the origin node.
        /// </summary>
        /// <returns>The origin node.</returns>
        public SettingNode CloneOrigin
        {
            [SecuritySafeCritical]
            get
            {
                IntPtr hsetting = IntPtr.Zero;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetCloneOrigin(this.SettingHandle, ref hsetting));
                // The origin node is given this node's collection ID.
                return new SettingNode(hsetting, this.settingID);
            }
        }

        /// <summary>
        /// Clones the specified node.
        /// </summary>
        /// <param name="name">The name of new node.</param>
        [SecuritySafeCritical]
        public void Clone(string name)
        {
            // Only the engine call is made; no node is returned for the clone.
            CSDKException.Check(CAPI.RecAPI.kRecSettingClone(SettingHandle, name));
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        /// <param name="wholesubtree">if set to <c>true</c> [wholesubtree].</param>
        [SecuritySafeCritical]
        public void Delete(bool wholesubtree)
        {
            // wholesubtree picks between deleting the whole subtree and deleting this one setting.
            if (wholesubtree)
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingDeleteSubtree(this.SettingHandle));
            }
            else
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingDelete(this.SettingHandle));
            }
        }

        /// <summary>
        /// Copies the specified node.
        /// </summary>
        /// <param name="collectionto">The collection to.</param>
        /// <param name="wholesubtree">if set to <c>true</c> [wholesubtree].</param>
        [SecuritySafeCritical]
        public void Copy(SettingCollection collectionto, bool wholesubtree)
        {
            // Values are copied from this node's collection to the target collection, both named
            // by ID, while the handle says which setting is copied.
            CSDKException.Check(CAPI.RecAPI.kRecSettingCopyValues(this.SettingHandle, this.settingID, collectionto.settingID, wholesubtree));
        }

        /// <summary>
        /// Gets a value indicating whether node is default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this node is default; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefault
        {
            [SecuritySafeCritical]
            get
            {
                bool isdefault = true;
                CSDKException.Check(CAPI.RecAPI.kRecSettingIsDefault(this.settingID, this.SettingHandle, ref isdefault));
                return isdefault;
            }
        }

        /// <summary>
        /// Sets to default.
        /// </summary>
        /// <param name="recursive">if set to <c>true</c> [recursive].</param>
        /// <param name="alsoinclones">if set to <c>true</c> [alsoinclones].</param>
        [SecuritySafeCritical]
        public void SetToDefault(bool recursive, bool alsoinclones = false)
        {
            if (alsoinclones)
            {
                // alsoinclones picks the PlusC call. recursive is passed through the same way to
                // both calls.
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetToDefaultPlusC(this.settingID, this.SettingHandle, recursive));
            }
            else
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetToDefault(this.settingID, this.SettingHandle, recursive));
            }
        }

        /// <summary>
        /// Gets a String value representing the symbolic name that was previously associated with the setting. 
        /// </summary>
        /// <returns>The string value.</returns>
        public string SymbolicValue
        {
            [SecuritySafeCritical]
            get
            {
                string originvalue = null;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetSymbolic(this.settingID, this.SettingHandle, ref originvalue));
                return originvalue;
            }
        }

        /// <summary>
        /// Gets or sets the Int32 value.
        /// </summary>
        /// <returns>The Int32 value.</returns>
        public Int32 IntValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value = 0;
                // Current values are read with the collection ID, because each collection holds
                // its own value for a setting.
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetInt(this.settingID, this.SettingHandle, out value));
                return value;
            }

            [SecuritySafeCritical]
            set
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetInt(this.settingID, this.SettingHandle, value));
            }
        }

        /// <summary>
        /// Gets the default Int32 value.
        /// </summary>
        /// <returns>The Int32 value.</returns>
        public Int32 DefaultIntValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value = 0;
                // Defaults are read from the handle alone, with no collection ID, unlike current
                // values.
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntDefault(SettingHandle, out value));
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the bool value.
        /// </summary>
        /// <returns> The bool value.</returns>
        public bool BoolValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value = 0;
                // Bool settings are read through the integer call, and any nonzero value counts as
                // true.
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetInt(this.settingID, this.SettingHandle, out value));
                if (value != 0)
                {
                    return true;
                }

                return false;
            }

            [SecuritySafeCritical]
            set
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetInt(this.settingID, this.SettingHandle, value == true ? 1 : 0));
            }
        }

        /// <summary>
        /// Gets the default bool value.
        /// </summary>
        /// <returns> The bool value.</returns>
        public bool DefaultBoolValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32 value = 0;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntDefault(SettingHandle, out value));
                if (value != 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the double value.
        /// </summary>
        /// <returns>The double value.</returns>
        public double DoubleValue
        {
            [SecuritySafeCritical]
            get
            {
                double value = 0;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetDouble(this.settingID, this.SettingHandle, ref value));
                return value;
            }

            [SecuritySafeCritical]
            set
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetDouble(this.settingID, this.SettingHandle, value));
            }
        }

        /// <summary>
        /// Gets the default double value.
        /// </summary>
        /// <returns>The double value.</returns>
        public double DefaultDoubleValue
        {
            [SecuritySafeCritical]
            get
            {
                double value = 0;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetDoubleDefault(SettingHandle, ref value));
                return value;
            }
        }

        /// <summary>
        /// Gets or sets the string value.
        /// </summary>
        /// <returns>The string value.</returns>
        public string StringValue
        {
            [SecuritySafeCritical]
            get
            {
                string value = null;
                // Type is asked for on every access, which looks the handle up once more. Only
                // STS_STRING uses the narrow call; every other type uses the Unicode one.
                if (this.Type == STSTYPES.STS_STRING)
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetString(this.settingID, this.SettingHandle, ref value));
                }
                else
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetUString(this.settingID, this.SettingHandle, ref value));
                }

                return value;
            }

            [SecuritySafeCritical]
            set
            {
                // Writing follows the same rule as reading, so a value is always written through
                // the same API it is read with.
                if (this.Type == STSTYPES.STS_STRING)
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingSetString(this.settingID, this.SettingHandle, value));
                }
                else
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingSetUString(this.settingID, this.SettingHandle, value));
                }
            }
        }

        /// <summary>
        /// Gets the default string value.
        /// </summary>
        /// <returns>The string value.</returns>
        public string DefaultStringValue
        {
            [SecuritySafeCritical]
            get
            {
                string value = null;
                // Defaults follow the same STS_STRING test as the current value.
                if (this.Type == STSTYPES.STS_STRING)
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetStringDefault(SettingHandle, ref value));
                }
                else
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetUStringDefault(SettingHandle, ref value));
                }

                return value;
            }
        }

        /// <summary>
        /// Sets the enum value.
        /// </summary>
        /// <returns>The enum value.</returns>
        public Enum EnumValue
        {
            [SecuritySafeCritical]
            set
            {
                // This property can only be set; the value can be read back through IntValue,
                // which uses the same integer call. Convert.ToInt32 accepts any integral
                // underlying type but throws OverflowException outside the Int32 range.
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetInt(this.settingID, SettingHandle, Convert.ToInt32(value)));
            }
        }

        /// <summary>
        /// Gets or sets the value of Int32[] type.
        /// </summary>
        /// <returns>The int array.</returns>
        public Int32 [] IntArrayValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32[] values = null;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArray(this.settingID, this.SettingHandle, out values));
                return values;
            }

            [SecuritySafeCritical]
            set
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetIntArray(this.settingID, this.SettingHandle, value));
            }
        }

        /// <summary>
        /// Gets the default Int32 array.
        /// </summary>
        /// <returns>The int array.</returns>
        public Int32[] DefaultIntArrayValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32[] values = null;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayDefault(SettingHandle, out values));
                return values;
            }
        }

        /// <summary>
        /// Gets or sets the value of bool[] type.
        /// </summary>
        /// <returns>The bool array.</returns>
        public bool[] BoolArrayValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32[] values = null;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArray(this.settingID, this.SettingHandle, out values));
                // Every nonzero element maps to true. For example, {0, 2, 1} reads as {false,
                // true, true}.
                return values.Select(element =>
                {
                    if (element == 0)
                    {
                        return false;
                    }

                    return true;
                }).ToArray();
            }

            [SecuritySafeCritical]
            set
            {
                // value must not be null, because Select throws ArgumentNullException on a null
                // source.
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetIntArray(this.settingID, this.SettingHandle, value.Select(element => element == false ? 0 : 1).ToArray()));
            }
        }

        /// <summary>
        /// Gets the default value of bool[] type.
        /// </summary>
        /// <returns>The bool array.</returns>
        public bool[] DefaultBoolArrayValue
        {
            [SecuritySafeCritical]
            get
            {
                Int32[] values = null;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayDefault(SettingHandle, out values));
                return values.Select(element =>
                {
                    if (element == 0)
                    {
                        return false;
                    }

                    return true;
                }).ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the double array value.
        /// </summary>
        /// <returns>The double array.</returns>
        public double[] DoubleArrayValue
        {
            [SecuritySafeCritical]
            get
            {
                double[] values = null;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetDoubleArray(this.settingID, this.SettingHandle, ref values));
                return values;
            }

            [SecuritySafeCritical]
            set
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetDoubleArray(this.settingID, this.SettingHandle, value));
            }
        }

        /// <summary>
        /// Gets the double array default value.
        /// </summary>
        /// <returns>The double array.</returns>
        public double[] DefaultDoubleArrayValue
        {
            [SecuritySafeCritical]
            get
            {
                double[] values = null;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetDoubleArrayDefault(SettingHandle, ref values));
                return values;
            }
        }

        /// <summary>
        /// Sets the Enum[] array.
        /// </summary>
        /// <returns>The Enum array.</returns>
        public System.Enum[] EnumArrayValue
        {
            [SecuritySafeCritical]
            set
            {
                // Each element is unboxed straight to Int32, so only enums with an int underlying
                // type work here. The ArrayOfEnum indexer uses Convert.ToInt32 instead.
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetIntArray(this.settingID, this.SettingHandle, value.Select(element => (Int32)(Object)element).ToArray()));
            }
        }

        /// <summary>
        /// Gets array of Int32 value.
        /// </summary>
        /// <returns>The int array.</returns>
        public ArrayOfInt IntArray
        {
            [SecuritySafeCritical]
            get
            {
                // Each access builds a new wrapper bound to this node. The wrapper holds no values
                // of its own.
                return new ArrayOfInt(this);
            }
        }

        /// <summary>
        /// Gets array of bool.
        /// </summary>
        /// <returns>The bool array.</returns>
        public ArrayOfBool BoolArray
        {
            [SecuritySafeCritical]
            get
            {
                return new ArrayOfBool(this);
            }
        }

        /// <summary>
        /// Gets array of double.
        /// </summary>
        /// <returns>The Double array.</returns>
        public ArrayOfDouble DoubleArray
        {
            [SecuritySafeCritical]
            get
            {
                return new ArrayOfDouble(this);
            }
        }

        /// <summary>
        /// Gets array of Enum.
        /// </summary>
        /// <returns>The Enum array.</returns>
        public ArrayOfEnum EnumArray
        {
            [SecuritySafeCritical]
            get
            {
                return new ArrayOfEnum(this);
            }
        }

        /// <summary>
        /// Gets array of bool.
        /// </summary>
        /// <returns>The bool array.</returns>
        public SetOfBool BoolSet
        {
            [SecuritySafeCritical]
            get
            {
                return new SetOfBool(this);
            }
        }

        /// <summary>
        /// Gets the Enum descriptor.
        /// </summary>
        /// <returns>The Enum array.</returns>
        public EnumDescriptor Enums
        {
            [SecuritySafeCritical]
            get
            {
                // Each access builds a new descriptor bound to this node; its elements are read
                // only when asked for.
                return new EnumDescriptor(this);
            }
        }

        /// <summary>
        /// Defines array of elements.
        /// </summary>
        public class Array
        {
            /// <summary>
            /// The parent
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SettingNode parent;

            /// <summary>
            /// Initializes a new instance of the <see cref="Array" /> class.
            /// </summary>
            /// <param name="node">The node.</param>
            [SecuritySafeCritical]
            internal Array(SettingNode node)
            {
                // Only the node is kept, so every element access looks the handle up again through
                // the node's name.
                parent = node;
            }

            /// <summary>
            /// Size of the array
            /// </summary>
            /// <returns> The Size.</returns>
            public Int32 Size
            {
                [SecuritySafeCritical]
                get
                {
                    Int32 size = 0;
                    // The size comes from the engine on every read and is not cached.
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetSizeOfArray(this.parent.SettingHandle, out size));
                    return size;
                }
            }

            /// <summary>
            /// Sets the to default.
            /// </summary>
            /// <param name="index">The index.</param>
            [SecuritySafeCritical]
            private void SetToDefaultAt(Int32 index)
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetArrayToDefaultAt(this.parent.settingID, this.parent.SettingHandle, index));
            }
        }

        /// <summary>
        /// Defines array of Int32.
        /// </summary>
        public class ArrayOfInt : Array
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ArrayOfInt" /> class.
            /// </summary>
            /// <param name="node">The node.</param>
            [SecuritySafeCritical]
            internal ArrayOfInt(SettingNode node)
                : base(node)
            {
            }

            /// <summary>
            /// Gets the <see cref="Int32" /> element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns> The Int32 element.</returns>
            public Int32 this[Int32 index]
            {
                [SecuritySafeCritical]
                get
                {
                    Int32 value = 0;
                    // The index goes to the engine without any range check here.
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayAt(this.parent.settingID, this.parent.SettingHandle, index, out value));
                    return value;
                }

                [SecuritySafeCritical]
                set
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingSetIntArrayAt(this.parent.settingID, this.parent.SettingHandle, index, value));
                }
            }

            /// <summary>
            /// Gets the default element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns> The Int32 element.</returns>
            [SecuritySafeCritical]
            public Int32 DefaultAt(Int32 index)
            {
                Int32 value = 0;
                // Element defaults are read from the handle alone, with no collection ID.
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayDefaultAt(this.parent.SettingHandle, index, out value));
                return value;
            }
        }

        /// <summary>
        /// Defines array of bool.
        /// </summary>
        public class ArrayOfBool : Array
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ArrayOfBool" /> class.
            /// </summary>
            /// <param name="node">The node.</param>
            [SecuritySafeCritical]
            internal ArrayOfBool(SettingNode node)
                : base(node)
            {
            }

            /// <summary>
            /// Gets the <see cref="bool" /> element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns> The bool element.</returns>
            public bool this[Int32 index]
            {
                [SecuritySafeCritical]
                get
                {
                    Int32 value = 0;
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayAt(this.parent.settingID, this.parent.SettingHandle, index, out value));
                    // Any nonzero element counts as true.
                    if (value != 0)
                    {
                        return true;
                    }

                    return false;
                }

                [SecuritySafeCritical]
                set
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingSetIntArrayAt(this.parent.settingID, this.parent.SettingHandle, index, value == true ? 1 : 0));
                }
            }

            /// <summary>
            /// Gets the default element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns> The bool element.</returns>
            [SecuritySafeCritical]
            public bool DefaultAt(Int32 index)
            {
                Int32 value = 0;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayDefaultAt(this.parent.SettingHandle, index, out value));
                if (value != 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Array of Double elements.
        /// </summary>
        public class ArrayOfDouble : Array
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ArrayOfDouble" /> class.
            /// </summary>
            /// <param name="node">The node.</param>
            [SecuritySafeCritical]
            internal ArrayOfDouble(SettingNode node)
                : base(node)
            {
            }

            /// <summary>
            /// Gets the <see cref="double" /> element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>The double element.</returns>
            public double this[Int32 index]
            {
                [SecuritySafeCritical]
                get
                {
                    double value = 0;
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetDoubleArrayAt(this.parent.settingID, this.parent.SettingHandle, index, ref value));
                    return value;
                }

                [SecuritySafeCritical]
                set
                {
                    CSDKException.Check(CAPI.RecAPI.kRecSettingSetDoubleArrayAt(this.parent.settingID, this.parent.SettingHandle, index, value));
                }
            }

            /// <summary>
            /// Gets the default element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns> The double element.</returns>
            [SecuritySafeCritical]
            public double DefaultAt(Int32 index)
            {
                double value = 0;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetDoubleArrayDefaultAt(this.parent.SettingHandle, index, ref value));
                return value;
            }
        }

        /// <summary>
        /// Array of Enum elements.
        /// </summary>
        public class ArrayOfEnum : Array
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ArrayOfEnum" /> class.
            /// </summary>
            /// <param name="node">The node.</param>
            [SecuritySafeCritical]
            internal ArrayOfEnum(SettingNode node)
                : base(node)
            {
            }

            /// <summary>
            /// Sets the <see cref="Enum" /> element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns> The Enum element.</returns>
            public System.Enum this[Int32 index]
            {
                [SecuritySafeCritical]
                set
                {
                   // Convert.ToInt32 works for any integral underlying type that fits in Int32,
                   // unlike the unboxing cast used by EnumArrayValue.
                   CSDKException.Check(CAPI.RecAPI.kRecSettingSetIntArrayAt(this.parent.settingID, this.parent.SettingHandle, index, Convert.ToInt32(value)));
                }
            }
        }

        /// <summary>
        /// Defines array of flags.
        /// </summary>
        public class SetOfBool : Array
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SetOfBool"/> class.
            /// </summary>
            /// <param name="node">The node.</param>
            [SecuritySafeCritical]
            internal SetOfBool(SettingNode node)
                : base(node)
            {
            }

            /// <summary>
            /// Gets the <see cref="bool" /> element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>The bool element.</returns>
            public bool this[System.Enum index]
            {
                [SecuritySafeCritical]
                get
                {
                    Int32 value = 0;
                    // The enum's numeric value is used as the array index; for example, a member
                    // with value 3 reads element 3.
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayAt(this.parent.settingID, this.parent.SettingHandle, Convert.ToInt32(index), out value));
                    if (value != 0)
                    {
                        return true;
                    }

                    return false;
                }

                [SecuritySafeCritical]
                set
                {
                    // The position again comes from the enum's numeric value, and the bool is
                    // stored as 1 or 0.
                    CSDKException.Check(CAPI.RecAPI.kRecSettingSetIntArrayAt(this.parent.settingID, this.parent.SettingHandle, Convert.ToInt32(index), value == true ? 1 : 0));
                }
            }

            /// <summary>
            /// Gets the default element with the specified index.
            /// </summary>
            /// <param name="index">The index.</param>
            /// <returns>The bool element.</returns>
            [SecuritySafeCritical]
            public bool DefaultAt(System.Enum index)
            {
                Int32 value = 0;
                CSDKException.Check(CAPI.RecAPI.kRecSettingGetIntArrayDefaultAt(this.parent.SettingHandle, Convert.ToInt32(index), out value));
                if (value != 0)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Sets the element at the specified index to its default.
            /// </summary>
            /// <param name="index">The index.</param>
            [SecuritySafeCritical]
            private void SetToDefaultAt(System.Enum index)
            {
                CSDKException.Check(CAPI.RecAPI.kRecSettingSetArrayToDefaultAt(this.parent.settingID, this.parent.SettingHandle, Convert.ToInt32(index)));
            }
        }

        /// <summary>
        /// Array of enum elements.
        /// </summary>
        public class EnumDescriptor : IEnumerable
        {
            /// <summary>
            /// The parent
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SettingNode parent;

            /// <summary>
            /// Initializes a new instance of the <see cref="EnumDescriptor" /> class.
            /// </summary>
            /// <param name="node">The node.</param>
            [SecuritySafeCritical]
            internal EnumDescriptor(SettingNode node)
            {
                parent = node;
            }

            /// <summary>
            /// Gets the count.
            /// </summary>
            /// <returns> The Size.</returns>
            public Int32 Count
            {
                [SecuritySafeCritical]
                get
                {
                    Int32 size = 0;
                    // The count is read from the engine every time and is not cached.
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetNumberOfEnumElements(this.parent.SettingHandle, ref size));
                    return size;
                }
            }

            /// <summary>
            /// Gets the <see cref="SEnumTypeElement" /> with the specified index.
            /// </summary>
            /// <value>
            /// The <see cref="SEnumTypeElement" />.
            /// </value>
            /// <param name="index">The index.</param>
            /// <returns> The element.</returns>
            public SEnumTypeElement this[Int32 index]
            {
                [SecuritySafeCritical]
                get
                {
                    SEnumTypeElement value = default(SEnumTypeElement);
                    // id and val are filled in place on a default struct, which is then returned
                    // by value.
                    CSDKException.Check(CAPI.RecAPI.kRecSettingGetEnumElement(this.parent.SettingHandle, index, ref value.id, ref value.val));
                    return value;
                }
            }

            /// <summary>
            /// Gets the enumerator.
            /// </summary>
            /// <returns> The enumerator.</returns>
            [SecuritySafeCritical]
            public IEnumerator GetEnumerator()
            {
                List<SEnumTypeElement> list = new List<SEnumTypeElement>();
                // Count is read again from the engine on each loop test. The list is a snapshot of
                // all elements, each read with its own call.
                for (int i = 0; i < Count; i++)
                {
                    list.Add(this[i]);
                }

                return list.GetEnumerator();
            }
        }
    }
}
