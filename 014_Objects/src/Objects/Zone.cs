/*
 * Thin managed handles expose a page's user zones (input and anchor zones) and its OCR zones, plus
 * two collection objects over them. None of these classes keeps zone data of its own: each member
 * forwards to the Page stored at construction and passes itself, so the Page can tell which zone
 * is meant, then returns whatever the Page returns. Zone supplies shared read operations as
 * virtual members routed to user-zone calls, and OCRZone overrides them to reach the OCR-zone
 * counterparts instead. The two collections raise change events through internal Fire methods that
 * swallow handler exceptions. All constructors are internal, so callers obtain these objects from
 * inside the assembly rather than creating them.
 */
using System.Collections.Generic;
using System;
using Galtarix.OmniPageCSDK;
using Galtarix.OmniPageCSDK.ArgTypes;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;

namespace Galtarix.OmniPageCSDK.Objects
{
    // wrapper class for an user or ocr zone
    public abstract class Zone
    {
        /// <summary>
        /// The owning page, set by the constructor and not reassigned anywhere in these classes;
        /// every member reaches the zone's data only through it, so a zone object is only a handle
        /// whose meaning depends on this Page.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page page;

        /// <include name='Exceptions' file='docu.xml' path='ex/e'/>
        [SecuritySafeCritical]
        internal Zone(Page p)
        {
            // A null page is stored unchanged; the first member that dereferences it then throws
            // NullReferenceException.
            page = p;
        }

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public Page Page { [SecuritySafeCritical] get { return page; } }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.ZONE"/>
        /// <include file='docu.xml' path='name/index'/>
        public virtual int Index
        {
            [SecuritySafeCritical]
            get
            {
                // Page looks this wrapper up among its user zones, and this getter treats
                // int.MinValue as the result for a zone that was not found.
                int index = page.GetUserZoneIndex(this);
                // Only int.MinValue is mapped; every other value passes through as is. Example: a
                // lookup result of 3 returns 3, while int.MinValue returns -1, so callers test for
                // a single sentinel.
                if (index == int.MinValue)
                    return -1;
                return index;
            }
        }

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public abstract string Name { [SecuritySafeCritical] get; [SecuritySafeCritical] set; }

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public abstract string FormFieldName { [SecuritySafeCritical] get; [SecuritySafeCritical] set; }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.ZONE"/>
        /// <include file='docu.xml' path='name/get'/>
        [SecuritySafeCritical]
        public virtual ZONE GetZoneInfo(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // imageindex goes straight to Page and is IMAGE_BINARY when omitted; the same default
            // runs through every image-dependent member in these classes.
            return page.GetUserZoneInfo(imageindex, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.RECT"/>
        /// <include file='docu.xml' path='name/getlo'/>
        [SecuritySafeCritical]
        public virtual RECT[] GetLayout(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Returns the RECT array that Page builds for this zone on the chosen image; being
            // virtual, OCRZone reroutes the same call to the OCR-zone lookup.
            return page.GetUserZoneLayout(imageindex, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.POINT"/>
        /// <include file='docu.xml' path='name/getnodearray'/>
        [SecuritySafeCritical]
        public virtual POINT[] GetNodeArray(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Same routing as GetLayout, but for the zone's POINT array; OCRZone overrides it to
            // use the OCR-zone call.
            return page.GetUserZoneNodeArray(imageindex, this);
        }

        /// <include file='docu.xml' path='name/getattribute'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        public virtual string GetAttribute(string key)
        {
            // The key is passed unchanged, and what comes back for a key the zone does not have is
            // decided by Page; Zone offers no setter, and only UserZone adds SetAttribute.
            return page.GetUserZoneAttribute(key, this);
        }

        /// <include file='docu.xml' path='name/getprops'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public virtual Dictionary<string, string> Attributes
        {
            // Every read calls Page again with no caching, so reading this inside a loop repeats
            // the lookup each time.
            [SecuritySafeCritical]
            get { return page.GetUserZoneAttributes(this); }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.BAR_ENA"/>
        /// <see cref="OmniPageCSDK.Page.ZoneBarFound"/>
        /// <include file='docu.xml' path='name/getbarcodes'/>
        [SecuritySafeCritical]
        public virtual BAR_ENA[] GetBarTypes(out bool binary, out bool zonelevel)
        {
            // Both out flags and the returned array come from one Page call, so they describe the
            // same moment.
            return page.GetUserZoneBarTypes(this, out binary, out zonelevel);
        }
    }

    // wrapper class for an user zone
    public abstract class UserZone : Zone
    {
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        internal UserZone(Page p):base(p)
        {
        }

        /// <include file='docu.xml' path='name/setattribute'/>
        [SecuritySafeCritical]
        public void SetAttribute(string key, string value)
        {
            // Only user zones can write attributes: neither Zone nor OCRZone declares a setter.
            page.SetUserZoneAttribute(key, value, this);
        }

        /// <include file='docu.xml' path='name/getname'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public override string Name
        {
            // Name reads and writes both go to the user-zone calls of Page; OCRZone overrides the
            // pair with OCR-zone calls.
            [SecuritySafeCritical]
            get { return page.GetUserZoneName(this); }
            [SecuritySafeCritical]
            set { page.SetUserZoneName(value, this); }
        }

        /// <include file='docu.xml' path='name/ffgetname'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public override string FormFieldName
        {
            // Same pattern as Name, for the form field name stored on the page.
            [SecuritySafeCritical]
            get { return page.GetUserZoneFormFieldName(this); }
            [SecuritySafeCritical]
            set { page.SetUserZoneFormFieldName(value, this); }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.BAR_ENA"/>
        /// <include file='docu.xml' path='name/setbarcodes'/>
        [SecuritySafeCritical]
        public void SetBarTypes(BAR_ENA[] bartypes, bool binary)
        {
            // Page takes its arguments as array, zone, flag, which is not the order of this
            // method's own parameters.
            page.SetZoneBarTypes(bartypes, this, binary);
        }

        /// <include file='docu.xml' path='name/zdelete'/>
        [SecuritySafeCritical]
        public void Delete()
        {
            // Reaches the same Page call as UserZones.Delete, so both ways of deleting behave
            // alike; this object keeps its page reference afterward, and what later calls on it do
            // is up to Page.
            page.DeleteUserZone(this);
        }

        /// <include file='docu.xml' path='name/zcfstate'/>
        [SecuritySafeCritical]
        public void ClearFTEState()
        {
            // Pairs with GetFTEState below; both pass only this zone.
            page.ClearUserZoneFTEState(this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.FTE_ZONE_STATE"/>
        /// <include file='docu.xml' path='name/zgetcfstate'/>
        [SecuritySafeCritical]
        public FTE_ZONE_STATE GetFTEState()
        {
            return page.GetUserZoneFTEState(this);
        }

        [SecuritySafeCritical]
        public void LocateTable(bool force)
        {
            // InputZone declares a LocateTable with the same signature without override, hiding
            // this one; both forward the same call, so the result does not depend on the static
            // type used.
            page.LocateTable(this, force);
        }
    }

    // collection of all user zones of a page
    public class UserZones : System.Collections.IEnumerable
    {
        /// <summary>
        /// The collection's only state: all data lives on the Page.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page page;

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        internal UserZones(Page p)
        {
            // Because no list is copied here, Count, both indexers and enumeration reflect the
            // Page at the moment of each call.
            page = p;
        }

        /// <seealso cref="Page.ZoneChanged"/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public event Action<UserZone> ZoneChanged;
        /// <summary>
        /// Internal, so only code in this assembly can raise the event.
        /// </summary>
        [SecuritySafeCritical]
        internal void FireZoneChanged(UserZone zone)
        {
            try
            {
                // With no subscribers the event is null and nothing is invoked.
                if (ZoneChanged != null)
                    ZoneChanged(zone);
            }
            catch
            { /*empty*/ }
        }

        /// <seealso cref="Page.ZoneAdded"/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public event Action<UserZone> ZoneAdded;
        /// <summary>
        /// Same null check and exception swallowing as FireZoneChanged.
        /// </summary>
        [SecuritySafeCritical]
        internal void FireZoneAdded(UserZone zone)
        {
            try
            {
                if (ZoneAdded != null)
                    ZoneAdded(zone);
            }
            catch
            { /*empty*/ }
        }

        /// <seealso cref="Page.ZoneDeleted"/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public event Action<UserZone> ZoneDeleted;
        /// <summary>
        /// Same null check and exception swallowing as FireZoneChanged.
        /// </summary>
        [SecuritySafeCritical]
        internal void FireZoneDeleted(UserZone zone)
        {
            try
            {
                if (ZoneDeleted != null)
                    ZoneDeleted(zone);
            }
            catch
            { /*empty*/}
        }

        /// <seealso cref="Page.AllZonesInvalid"/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public event Action AllZonesInvalid;
        /// <summary>
        /// Takes no zone, since the event concerns every zone at once; handler exceptions are
        /// swallowed as above.
        /// </summary>
        [SecuritySafeCritical]
        internal void FireAllZonesInvalid()
        {
            try
            {
                if (AllZonesInvalid != null)
                    AllZonesInvalid();
            }
            catch
            { /*empty*/}
        }

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates whatever GetUserZones returns at this call; the interface is non-generic,
            // so foreach yields object and a typed loop variable makes each element cast.
            return page.GetUserZones().GetEnumerator();
        }

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public int Count
        {
            // Asked of Page on every read, so it can change between two reads if zones are added
            // or removed.
            [SecuritySafeCritical]
            get { return page.GetUserZoneCount(); }
        }

        /// <include file='docu.xml' path='name/uzzget'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public UserZone this[int index]
        {
            // The index is passed unchanged; out-of-range handling belongs to Page.
            [SecuritySafeCritical]
            get { return page.GetUserZone(index); }
        }

        /// <include file='docu.xml' path='name/uzgetdocolzone'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public UserZone DropOutColorZone
        {
            // InputZone.IsDropOutColor compares against the object this returns.
            [SecuritySafeCritical]
            get { return page.GetDropOutColorZone(); }
        }

        /// <include file='docu.xml' path='name/uzznget'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        /// <include file="docu.xml" path="docu/Pixel/*"/>
        public UserZone[] this[string name]
        {
            // Returns an array because more than one zone can carry the same name.
            [SecuritySafeCritical]
            get { return page.GetUserZonesByName(name); }
        }

        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzcrange</exception>
        /// <include file='docu.xml' path='name/uzzinsert'/>
        [SecuritySafeCritical]
        public InputZone InsertInputZone(ZONE zone, int index=-1, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Parameters are reordered into Page's order of image index, zone and position; index
            // defaults to -1 and is passed unchanged, so its meaning is set by Page.
            return page.InsertInputZone(imageindex, zone, index);
        }

        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzdocol</exception>
        /// <include file='docu.xml' path='name/uzzinsert'/>
        [SecuritySafeCritical]
        public InputZone InsertDropOutColorZone(RECT rect, int index=-1, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Takes a RECT instead of a ZONE yet still returns an InputZone; reordered into Page's
            // argument order like InsertInputZone.
            return page.InsertDropOutColorZone(imageindex, rect, index);
        }

        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzanchorempty</exception>
        /// <include file='docu.xml' path='name/uzzinsert'/>
        [SecuritySafeCritical]
        public AnchorZone InsertAnchorZone(ANCHORCONTENT content, ANCHORTYPE type, int index=-1)
        {
            // The only insert without an image index parameter; content and type pass through with
            // index defaulting to -1.
            return page.InsertAnchorZone(content, type, index);
        }

        /// <include file='docu.xml' path='name/uzzdelall'/>
        [SecuritySafeCritical]
        public void DeleteAll()
        {
            // Removes every user zone in one Page call, rather than looping over Delete.
            page.DeleteAllUserZones();
        }

        /// <include file='docu.xml' path='name/uzzdel'/>
        [SecuritySafeCritical]
        public void Delete(UserZone zone)
        {
            // Identical in effect to calling zone.Delete(), since both make the same Page call.
            page.DeleteUserZone(zone);
        }
    }

    // wrapper class for an input zone
    public class InputZone : UserZone
    {
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        internal InputZone(Page p):base(p)
        {
        }

        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzsize</exception>
        /// <see cref="OmniPageCSDK.ArgTypes.ZONE"/>
        /// <include file='docu.xml' path='name/uzset'/>
        [SecuritySafeCritical]
        public void Update(ZONE zoneinfo, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Replaces the zone's description with zoneinfo measured on the chosen image; the
            // declared exception covers a size Page rejects.
            page.UpdateInputZone(imageindex, zoneinfo, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.RECT"/>
        /// <include file='docu.xml' path='name/uzraddrect'/>
        [SecuritySafeCritical]
        public void AddRect(RECT rect, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // AddRect and SubRect differ only in which Page call they make; each takes one RECT on
            // the chosen image.
            page.AddUserZoneRect(imageindex, rect, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.RECT"/>
        /// <include file='docu.xml' path='name/uzraddrect'/>
        [SecuritySafeCritical]
        public void SubRect(RECT rect, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Counterpart of AddRect, again with one RECT per call.
            page.SubUserZoneRect(imageindex, rect, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.RECT"/>
        /// <include file='docu.xml' path='name/uzseterlayout'/>
        [SecuritySafeCritical]
        public void SetLayout(RECT[] rects, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Passes a whole RECT array in one call, unlike AddRect and SubRect, which take one
            // rectangle each.
            page.SetUserZoneLayout(imageindex, rects, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.ANCHORTYPE"/>
        /// <see cref="OmniPageCSDK.ArgTypes.REF_ANCHOR_MODE"/>
        /// <see cref="OmniPageCSDK.Page.GetAnchorZones"/>
        /// <include file='docu.xml' path='name/uzgetrefanchors'/>
        [SecuritySafeCritical]
        public UserZone[] GetRefAnchors()
        {
            // Returns the anchor zones Page has linked to this input zone.
            return page.GetUserZoneRefAnchors(this);
        }

        /// <include file='docu.xml' path='name/uzsetrefanchors'/>
        [SecuritySafeCritical]
        public void SetRefAnchors(REF_ANCHOR_MODE mode, UserZone[] anchors)
        {
            // mode and the anchor array go to Page together with this zone, so the mode applies to
            // this set of anchors.
            page.SetUserZoneRefAnchors(mode, anchors, this);
        }

        public bool IsDropOutColor
        {
            [SecuritySafeCritical]
            get
            {
                // Zone defines no == operator, so this compares references and is true only when
                // Page returns this very object as the drop-out color zone.
                return page.GetDropOutColorZone() == this;
            }
        }

        public string DataRuleID
        {
            [SecuritySafeCritical]
            get
            {
                // Get and set both forward to Page with this zone; the value has no copy kept
                // here.
                return page.GetDataRuleId(this);
            }
            [SecuritySafeCritical]
            set
            {
                page.SetDataRuleId(value, this);
            }
        }

        /// <include file='docu.xml' path='name/z_locate_comb' />
        /// <include file='docu.xml' path='name/zcomb'/>
        [SecuritySafeCritical]
        public void LocateComb()
        {
            // Locate, create, set, delete and query comb data all address this zone through Page
            // and hold no comb state here.
            page.LocateComb(this);
        }

        /// <include file='docu.xml' path='name/zcomb'/>
        [SecuritySafeCritical]
        public void CreateCombInfo(bool hastopborder, COMB_SPLITTER_HEIGHT splitterHeight)
        {
            // Takes the same two values as SetCombInfo but makes a different Page call.
            page.CreateCombInfo(this, hastopborder, splitterHeight);
        }

        /// <include file='docu.xml' path='name/zcomb'/>
        [SecuritySafeCritical]
        public void DeleteCombInfo()
        {
            page.DeleteCombInfo(this);
        }

        /// <include file='docu.xml' path='name/zcomb'/>
        public bool IsComb
        {
            [SecuritySafeCritical]
            get
            {
                // Read from Page on every access, so it reflects comb info created or deleted
                // since the last read.
                return page.IsComb(this);
            }
        }

        /// <include file='docu.xml' path='name/zcomb'/>
        public int CombCellCount
        {
            [SecuritySafeCritical]
            get
            {
                return page.GetCombCellCount(this);
            }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.COMB_SPLITTER_HEIGHT"/>
        /// <include file='docu.xml' path='name/z_set_combinfo' />
        [SecuritySafeCritical]
        public void SetCombInfo(bool hastopborder, COMB_SPLITTER_HEIGHT splitterHeight)
        {
            // Same parameters as CreateCombInfo, but routed to Page's SetCombInfo call.
            page.SetCombInfo(this, hastopborder, splitterHeight);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.COMB_SPLITTER_HEIGHT"/>
        /// <include file='docu.xml' path='name/z_get_combinfo' />
        [SecuritySafeCritical]
        public void GetCombInfo(out bool hastopborder, out COMB_SPLITTER_HEIGHT splitterHeight)
        {
            // Both out values are filled by the single Page call.
            page.GetCombInfo(this, out hastopborder, out splitterHeight);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.COMB_CELL_INFO"/>
        /// <include file='docu.xml' path='name/z_set_comb_cells' />
        [SecuritySafeCritical]
        public void SetCombCells(COMB_CELL_INFO[] cells, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Page takes zone, image index, then cells, which differs from this method's parameter
            // order.
            page.SetCombCells(this, imageindex, cells);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.COMB_CELL_INFO"/>
        /// <include file='docu.xml' path='name/z_get_comb_cells' />
        [SecuritySafeCritical]
        public COMB_CELL_INFO[] GetCombCells(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            return page.GetCombCells(this, imageindex);
        }

        /// <include file='docu.xml' path='name/z_locate_table' />
        [SecuritySafeCritical]
        public void LocateTable(bool force)
        {
            // Hides UserZone.LocateTable with the same body, so the call is the same through
            // either type.
            page.LocateTable(this, force);
        }

        /// <include file='docu.xml' path='name/z_locate_table_columns' />
        [SecuritySafeCritical]
        public void LocateTableColumns()
        {
            page.LocateTableColumns(this);
        }

        /// <include file='docu.xml' path='name/ztable'/>
        [SecuritySafeCritical]
        public void CreateTableInfo()
        {
            // Asks Page to create table info for this zone; the cell, split and border members
            // below all address that table.
            page.CreateTableInfo(this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.CELL_INFO"/>
        /// <include file='docu.xml' path='name/ztablegetcells'/>
        [SecuritySafeCritical]
        public CELL_INFO[] GetTableCells(IMAGEINDEX imageindex=IMAGEINDEX.IMAGE_BINARY)
        {
            // Cells come back for the chosen image, as with every other image-dependent table
            // member.
            return page.GetTableCells(this, imageindex);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.CELL_INFO"/>
        /// <include file='docu.xml' path='name/ztablegetcells'/>
        public int TableCellCount
        {
            [SecuritySafeCritical]
            get
            {
                // Queried from Page on every read.
                return page.GetTableCellCount(this);
            }
        }

        /// <include file='docu.xml' path='name/ztablecellname'/>
        [SecuritySafeCritical]
        public string GetCellName(int cellId)
        {
            string name = "";
            // An out argument must be assigned by the callee, so the returned string is whatever
            // Page writes, not the empty initializer.
            page.GetTableCellName(this, cellId, out name);
            return name;
        }

        /// <include file='docu.xml' path='name/ztablecellname'/>
        [SecuritySafeCritical]
        public void SetCellName(int cellId, string name)
        {
            // cellId and name pass unchanged to Page.
            page.SetTableCellName(this, cellId, name);
        }

        /// <include file='docu.xml' path='name/ztablerows'/>
        [SecuritySafeCritical]
        public void GetTableDimensions(out int rows, out int columns)
        {
            // Both dimensions come from one Page call.
            page.GetTableDimensions(this, out rows, out columns);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.CELL_INFO"/>
        /// <include file='docu.xml' path='name/ztablesetcells'/>
        [SecuritySafeCritical]
        public void SetTableCells(CELL_INFO[] cells, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Reordered so the image index comes second, as Page expects.
            page.SetTableCells (this, imageindex, cells);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.REF_LINETYPE"/>
        /// <see cref="OmniPageCSDK.ArgTypes.RLSTYLE"/>
        /// <see cref="OmniPageCSDK.ArgTypes.INT_PIXEL"/>
        /// <include file='docu.xml' path='name/ztablesplitcells' />
        [SecuritySafeCritical]
        public void SplitTableCells(bool vertical, RECT rect, POINT position, int linewidth, RLSTYLE linestyle, int linecolor, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Page receives the image index right after the zone, ahead of the split parameters.
            page.SplitTableCells(this, imageindex, vertical, rect, position, linewidth, linestyle, linecolor);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.RECT"/>
        /// <include file='docu.xml' path='name/ztablemergecells' />
        [SecuritySafeCritical]
        public void MergeTableCells(RECT rect, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Passes the RECT of cells to merge along with the chosen image.
            page.MergeTableCells(this, imageindex, rect);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.POINT"/>
        /// <see cref="OmniPageCSDK.ArgTypes.BORDERINDEX"/>
        /// <include file='docu.xml' path='name/ztablegetinfo' />
        [SecuritySafeCritical]
        public void GetPointInfoFromTable(POINT point, int xdist, int ydist, out int cellindex, out BORDERINDEX borderindex, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Both out values come from one Page call; xdist and ydist pass through unchanged.
            page.GetPointInfoFromTable (this, imageindex, point, xdist, ydist, out cellindex, out borderindex);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.POINT"/>
        /// <include file='docu.xml' path='name/ztablegettabpose' />
        [SecuritySafeCritical]
        public POINT GetTabPositionInTable(POINT point, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Returns the POINT that Page computes for the given point on the chosen image.
            return page.GetTabPositionInTable(this, imageindex, point);
        }

        /// <include file='docu.xml' path='name/ztablecellcolor' />
        [SecuritySafeCritical]
        public void SetTableCellColor(int cellindex, uint color)
        {
            // The color is an unsigned int passed unchanged; GetTableCellColor reads it back.
            page.SetTableCellColor(this, cellindex, color);
        }

        /// <include file='docu.xml' path='name/ztablecellcolor' />
        [SecuritySafeCritical]
        public uint GetTableCellColor(int cellindex)
        {
            return page.GetTableCellColor(this, cellindex);
        }

        /// <include file='docu.xml' path='name/ztablesplits' />
        [SecuritySafeCritical]
        public int[] GetHorizontalTableSplitters(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Horizontal and vertical splitters come from separate Page calls, one for each
            // direction.
            return page.GetTableHSplitters(this, imageindex);
        }

        /// <include file='docu.xml' path='name/ztablesplits' />
        [SecuritySafeCritical]
        public int[] GetVerticalTableSplitters(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Vertical counterpart of GetHorizontalTableSplitters.
            return page.GetTableVSplitters(this, imageindex);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.BORDERINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.POINT"/>
        /// <include file='docu.xml' path='name/ztablemovecellborder' />
        [SecuritySafeCritical]
        public void MoveTableCellBorder(int cellindex, BORDERINDEX borderindex, POINT newposition, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Passes the cell, which border, and the new position in Page's argument order, with
            // the image index second.
            page.MoveTableCellBorder(this, imageindex, cellindex, borderindex, newposition);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.POINT"/>
        /// <see cref="OmniPageCSDK.ArgTypes.BORDERINDEX"/>
        /// <include file='docu.xml' path='name/ztabledragcellborder' />
        [SecuritySafeCritical]
        public void DragTableCellBorder(int cellindex, BORDERINDEX borderindex, out POINT xy, out POINT from, out POINT to, out POINT mmin, out POINT mmax, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // All five out points are filled by one Page call, so they describe the same drag.
            page.DragTableCellBorder(this, imageindex, cellindex, borderindex, out xy, out from, out to, out mmin, out mmax);
        }
    }

    // wrapper class for an anchor zone
    public class AnchorZone : UserZone
    {
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        internal AnchorZone(Page p):base(p)
        {
        }

        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzsize</exception>
        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzanchorempty</exception>
        /// <see cref="OmniPageCSDK.ArgTypes.RECT"/>
        /// <include file='docu.xml' path='name/uzset'/>
        [SecuritySafeCritical]
        public void Update(RECT rect, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Unlike InputZone.Update, this takes only a RECT; the declared exceptions cover a
            // rejected size and an empty anchor.
            page.UpdateAnchorZone(imageindex, rect, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.ANCHORFLAG"/>
        /// <include file='docu.xml' path='name/uzanchorgetflag'/>
        [SecuritySafeCritical]
        public bool GetFlag(ANCHORFLAG flag)
        {
            // GetFlag and SetFlag pass one ANCHORFLAG at a time.
            return page.GetAnchorZoneFlag(flag, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.ANCHORFLAG"/>
        /// <include file='docu.xml' path='name/uzanchorsetflag'/>
        [SecuritySafeCritical]
        public void SetFlag(ANCHORFLAG flag, bool value)
        {
            page.SetAnchorZoneFlag(flag, value, this);
        }

        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzanchortext</exception>
        /// <see cref="OmniPageCSDK.ArgTypes.ANCHOR_REF_POINT"/>
        /// <include file='docu.xml' path='name/uzanchorgettext'/>
        public string Text
        {
            // Text and RegExp each get and set through their own Page calls.
            [SecuritySafeCritical]
            get { return page.GetAnchorZoneText(this); }
            [SecuritySafeCritical]
            set { page.SetAnchorZoneText(value, this); }
        }

        /// <exception cref="Galtarix.OmniPageCSDK.ErrorCodeException">@uzzanchortext</exception>
        /// <see cref="OmniPageCSDK.ArgTypes.ANCHOR_REF_POINT"/>
        /// <include file='docu.xml' path='name/uzanchorgettext'/>
        public string RegExp
        {
            // Read and written separately from Text, with the same declared exception.
            [SecuritySafeCritical]
            get { return page.GetAnchorZoneRegExp(this); }
            [SecuritySafeCritical]
            set { page.SetAnchorZoneRegExp(value, this); }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.SIZE"/>
        /// <include file='docu.xml' path='name/uzanchorgetdrift'/>
        [SecuritySafeCritical]
        public SIZE GetDrift(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Drift is read and written per image index, with IMAGE_BINARY as the default.
            return page.GetAnchorZoneDrift(imageindex, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.SIZE"/>
        /// <include file='docu.xml' path='name/uzanchorsetdrift'/>
        [SecuritySafeCritical]
        public void SetDrift(SIZE drift, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            page.SetAnchorZoneDrift(imageindex, drift, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.ANCHOR_REF_POINT"/>
        /// <include file='docu.xml' path='name/uzanchorrefpoint'/>
        public ANCHOR_REF_POINT RefPoint
        {
            // Read and written straight through Page.
            [SecuritySafeCritical]
            get { return page.GetAnchorZoneRefPoint(this); }
            [SecuritySafeCritical]
            set { page.SetAnchorZoneRefPoint(value, this); }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.ANCHORCONTENT"/>
        /// <include file='docu.xml' path='name/uzanchorcontent'/>
        public ANCHORCONTENT AnchorContent
        {
            [SecuritySafeCritical]
            get
            {
                // A ref argument must be definitely assigned before the call, so both locals start
                // with placeholders that Page overwrites.
                ANCHORCONTENT content = ANCHORCONTENT.ANCHORC_GLOBAL_TEXT;
                ANCHORTYPE type = ANCHORTYPE.ANCHORT_GLOBAL;
                // One call fills content and type together; this getter keeps only the content.
                page.GetUserZoneAnchorInfo(this, ref content, ref type);
                return content;
            }
            [SecuritySafeCritical]
            set
            {
                // The setter changes only the content, through a call separate from the one the
                // getter uses.
                page.SetUserZoneAnchorContent(value, this);
            }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.ANCHORTYPE"/>
        /// <include file='docu.xml' path='name/uzanchortype'/>
        public ANCHORTYPE AnchorType
        {
            [SecuritySafeCritical]
            get
            {
                ANCHORCONTENT content = ANCHORCONTENT.ANCHORC_GLOBAL_TEXT;
                ANCHORTYPE type = ANCHORTYPE.ANCHORT_GLOBAL;
                // Same call as the AnchorContent getter, so reading both properties makes two Page
                // calls where one would yield both.
                page.GetUserZoneAnchorInfo(this, ref content, ref type);
                return type;
            }
            [SecuritySafeCritical]
            set
            {
                // Sets only the type; the content is left to its own setter.
                page.SetUserZoneAnchorType(value, this);
            }
        }
    }

    // collection of all OCR zones of a page
    public class OCRZones : System.Collections.IEnumerable
    {
        /// <summary>
        /// The OCR collection's only state, as with UserZones.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Page page;

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        internal OCRZones(Page p)
        {
            // No zone list is kept, so every member reads the Page at call time.
            page = p;
        }

        /// <seealso cref="Page.ZoneChanged"/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public event Action<OCRZone> ZoneChanged;
        /// <summary>
        /// Internal raiser; the OCR collection has only changed and all-invalid events, no added or
        /// deleted ones.
        /// </summary>
        [SecuritySafeCritical]
        internal void FireZoneChanged(OCRZone zone)
        {
            try
            {
                // Null when nobody subscribed; handler exceptions are swallowed below, so later
                // handlers are skipped for that event.
                if (ZoneChanged != null)
                    ZoneChanged(zone);
            }
            catch
            { /*empty*/ }
        }

        /// <seealso cref="Page.AllZonesInvalid"/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public event Action AllZonesInvalid;
        /// <summary>
        /// Same null check and exception swallowing as FireZoneChanged.
        /// </summary>
        [SecuritySafeCritical]
        internal void FireAllZonesInvalid()
        {
            try
            {
                if (AllZonesInvalid != null)
                    AllZonesInvalid();
            }
            catch
            { /*empty*/}
        }

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Non-generic enumeration over what GetOCRZones returns at this call.
            return page.GetOCRZones().GetEnumerator();
        }

        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public int Count
        {
            // Queried from Page on each read.
            [SecuritySafeCritical]
            get { return page.GetOCRZoneCount(); }
        }

        /// <include file='docu.xml' path='name/uzzget'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public OCRZone this[int index]
        {
            // The index is passed unchanged to Page.
            [SecuritySafeCritical]
            get { return page.GetOCRZone(index); }
        }

        /// <include file='docu.xml' path='name/oczcopy'/>
        [SecuritySafeCritical]
        public void CopyToUserZones()
        {
            // Copies the OCR zones to user zones in one Page call.
            page.CopyOCRZones();
        }

        /// <include file='docu.xml' path='name/oczsave'/>
        [SecuritySafeCritical]
        public void Save(string filename)
        {
            // The file name is passed unchanged to Page.
            page.SaveOCRZones(filename);
        }
    }

    // wrapper class for an OCR zone
    public class OCRZone : Zone
    {
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        internal OCRZone(Page p) : base(p)
        {
        }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.ZONE"/>
        /// <include file='docu.xml' path='name/index'/>
        public override int Index
        {
			[SecuritySafeCritical]
            get
            {
                // Unlike the base Index, no int.MinValue mapping is done: whatever Page returns is
                // returned as is.
                return page.GetOCRZoneIndex(this);
            }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.ZONE"/>
        /// <include file='docu.xml' path='name/get'/>
        [SecuritySafeCritical]
        public override ZONE GetZoneInfo(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Routes to the OCR-zone lookup instead of the user-zone one the base class uses.
            return page.GetOCRZoneInfo(imageindex, this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.RECT"/>
        /// <include file='docu.xml' path='name/getlo'/>
        [SecuritySafeCritical]
        public override RECT[] GetLayout(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // OCR-zone counterpart of the base GetLayout.
            return page.GetOCRZoneLayout(imageindex,this);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <see cref="OmniPageCSDK.ArgTypes.POINT"/>
        /// <include file='docu.xml' path='name/getnodearray'/>
        [SecuritySafeCritical]
        public override POINT[] GetNodeArray(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // OCR-zone counterpart of the base GetNodeArray.
            return page.GetOCRZoneNodeArray(imageindex, this);
        }

        /// <include file='docu.xml' path='name/getattribute'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        [SecuritySafeCritical]
        public override string GetAttribute(string key)
        {
            // OCR-zone counterpart of the base GetAttribute; no setter exists for OCR zones.
            return page.GetOCRZoneAttribute(key,this);
        }

        /// <include file='docu.xml' path='name/getprops'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public override Dictionary<string, string> Attributes
        {
            // Read from Page on every access.
            [SecuritySafeCritical]
            get { return  page.GetOCRZoneAttributes(this); }
        }

        /// <include file='docu.xml' path='name/getname'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public override string Name
        {
            // Name can be written on OCR zones too, through the OCR-zone Page calls.
            [SecuritySafeCritical]
            get { return  page.GetOCRZoneName(this); }
			[SecuritySafeCritical]
            set { page.SetOCRZoneName(value,this); }
        }

        /// <include file='docu.xml' path='name/ffgetname'/>
        /// <include file="docu.xml" path="docu/OpenStructure/*"/>
        public override string FormFieldName
        {
            // Same as Name, for the form field name.
            [SecuritySafeCritical]
            get { return  page.GetOCRZoneFormFieldName(this); }
			[SecuritySafeCritical]
            set { page.SetOCRZoneFormFieldName(value,this); }
        }

        /// <see cref="OmniPageCSDK.Page.ZoneBarFound"/>
        /// <see cref="OmniPageCSDK.ArgTypes.BAR_ENA"/>
        /// <include file='docu.xml' path='name/getbarcodes'/>
        [SecuritySafeCritical]
        public override BAR_ENA[] GetBarTypes(out bool binary, out bool zonelevel)
        {
            // Both out flags come from the same OCR-zone call.
            return page.GetOCRZoneBarTypes(this, out binary, out zonelevel);
        }

        /// <exception cref="OmniPageCSDK.ErrorCodeException"><see cref="OmniPageCSDK.ArgTypes.NO_TEXT"/></exception>
        /// <include file='docu.xml' path='name/ozgettext'/>
        public String Text
        {
            // Read-only; the declared exception covers a zone with no text.
            [SecuritySafeCritical]
            get { return  page.GetOCRZoneText(this); }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.IMAGEINDEX"/>
        /// <include file='docu.xml' path='zonedata/get'/>
        [SecuritySafeCritical]
        public ZONEDATA GetData(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Page takes the zone first and the image index second.
            return page.GetOCRZoneData(this, imageindex);
        }

        /// <exception cref="OmniPageCSDK.ErrorCodeException">@ozsize</exception>
        /// <see cref="OmniPageCSDK.ArgTypes.ZONE"/>
        /// <include file='docu.xml' path='name/ozset'/>
        [SecuritySafeCritical]
        public void Update(ZONE zoneinfo, IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // The change event is raised only after the update returns; if UpdateOCRZone throws,
            // no event is raised. InputZone.Update raises none of its own.
            page.UpdateOCRZone(imageindex,zoneinfo,this);
            // Raised through Page, which passes this zone on.
            page.FireOCRZoneChanged(this);
        }

        /// <include file='docu.xml' path='name/ztablecellname'/>
        [SecuritySafeCritical]
        public string GetCellName(int cellId)
        {
            string name = "";
            // The returned string is whatever Page assigns to the out argument.
            page.GetOCRTableCellName(this, cellId, out name);
            return name;
        }

        /// <include file='docu.xml' path='name/ztablecellname'/>
        [SecuritySafeCritical]
        public void SetCellName(int cellId, string name)
        {
            // OCR counterpart of InputZone.SetCellName.
            page.SetOCRTableCellName(this, cellId, name);
        }

        /// <include file='docu.xml' path='name/ztablerows'/>
        [SecuritySafeCritical]
        public void GetTableDimensions(out int rows, out int columns)
        {
            // Both dimensions come from one Page call.
            page.GetOCRTableDimensions(this, out rows, out columns);
        }

        [SecuritySafeCritical]
        public string GetTableCellText(int cell)
        {
            // The cell number is passed unchanged to Page.
            return page.GetOCRTableCellText(this, cell);
        }

        /// <see cref="OmniPageCSDK.ArgTypes.CELL_INFO"/>
        public int TableCellCount
        {
            [SecuritySafeCritical]
            get
            {
                // Read from Page on each access.
                return page.GetOCRTableCellCount(this);
            }
        }

        /// <see cref="OmniPageCSDK.ArgTypes.CELL_INFO"/>
        /// <include file='docu.xml' path='name/ztablegetcells'/>
        [SecuritySafeCritical]
        public CELL_INFO[] GetTableCells(IMAGEINDEX imageindex = IMAGEINDEX.IMAGE_BINARY)
        {
            // Cells come back for the chosen image.
            return page.GetOCRTableCells(this, imageindex);
        }

        /// <include file='docu.xml' path='name/oct'/>
        [SecuritySafeCritical]
        public FTE_ZONE_STATE GetFTEState()
        {
            // Read-only here: OCR zones have no ClearFTEState.
            return page.GetOCRZoneFTEState(this);
        }

        /// <include file='docu.xml' path='name/ozfrec'/>
        [SecuritySafeCritical]
        public FORMRECOGNITIONSTATE GetFormRecognitionState(out int nummodchar, out string datarulename)
        {
            // The fullest of three overloads, also returning the data rule name.
            return page.GetOCRZoneFormRecognitionState(this, out nummodchar, out datarulename);
        }

        /// <include file='docu.xml' path='name/ozfrec'/>
        [SecuritySafeCritical]
        public FORMRECOGNITIONSTATE GetFormRecognitionState(out int nummodchar)
        {
            // Drops the data rule name and keeps the count of modified characters.
            return page.GetOCRZoneFormRecognitionState(this, out nummodchar);
        }

        /// <include file='docu.xml' path='name/ozfrec'/>
        [SecuritySafeCritical]
        public FORMRECOGNITIONSTATE GetFormRecognitionState()
        {
            // Returns only the state, with no out values.
            return page.GetOCRZoneFormRecognitionState(this);
        }
    }
}
