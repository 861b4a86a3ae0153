/*
 * Keeps, for each page, a cache of zone objects that stand for the engine's user zones and OCR
 * zones by position. Each access resolves a zone object to its current index by syncing the cache
 * with the engine's zone count, then makes the engine call under the page lock. Operations that
 * may change the engine's lists drop the cache and raise an all-invalid event; single inserts and
 * deletes keep it aligned and raise their own events. The public UserZones and OCRZones
 * collections are made on first use and receive these events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using Galtarix.OmniPageCSDK.ArgTypes;
using Galtarix.OmniPageCSDK.CAPI;

namespace Galtarix.OmniPageCSDK.Objects
{
	// the zones of a page: a zone object stands for the zone at its position in the engine's zone list
	public partial class Page
	{
		/// <summary>
		/// Position i holds the object for engine user zone i; anchor zones and input zones are
		/// mixed in engine order.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		List<UserZone> userZoneList = new List<UserZone>();

		/// <summary>
		/// Position i holds the object for engine OCR zone i.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		List<OCRZone> ocrZoneList = new List<OCRZone>();

		//false until the lists were read from the engine, and again after they were invalidated
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		bool userZonesRead, ocrZonesRead;

		/// <summary>
		/// Null until UserZones is first read; events are only raised once it exists.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		UserZones userZones;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		OCRZones ocrZones;

		/// <summary>
		/// Made once under the page lock, so two threads get the same collection.
		/// </summary>
		public UserZones UserZones
		{
			[SecuritySafeCritical]
			get { lock (this) return userZones ?? (userZones = new UserZones(this)); }
		}

		public OCRZones OCRZones
		{
			[SecuritySafeCritical]
			get { lock (this) return ocrZones ?? (ocrZones = new OCRZones(this)); }
		}

		[SecuritySafeCritical]
		public void LocateZones()
		{
			// Locating changes the OCR zones, so their cache is dropped afterwards.
			PageCall(h => RecAPI.kRecLocateZones(Settings.settingID, h));
			InvalidateOCRZones();
		}

		[SecuritySafeCritical]
		public void LoadZones(string filename)
		{
			// Loading replaces the user zones, so their cache is dropped and rebuilt on next
			// access.
			PageCall(h => RecAPI.kRecLoadZones(h, filename));
			InvalidateUserZones();
		}

		[SecuritySafeCritical]
		public void SaveZones(string filename)
		{
			PageCall(h => RecAPI.kRecSaveZones(h, filename));
		}

		#region helpers
		//Runs one engine call on the loaded page; the lock keeps PageCache from closing the page meanwhile
		[SecuritySafeCritical]
		void PageCall(Func<IntPtr, RECERR> call)
		{
			lock (this)
				CSDKException.Check(call(GetHPage()));
		}

		/// <summary>
		/// The index is resolved and used under one lock, so another thread can't shift the list
		/// between the lookup and the call.
		/// </summary>
		[SecuritySafeCritical]
		void UserZoneGet(Zone zone, Func<IntPtr, int, RECERR> call)
		{
			lock (this)
			{
				int index = UserIndex(zone);
				CSDKException.Check(call(GetHPage(), index));
			}
		}

		[SecuritySafeCritical]
		void UserZoneSet(UserZone zone, Func<IntPtr, int, RECERR> call)
		{
			// The change event follows once UserZoneGet has released its lock, so handlers run
			// without it unless the caller holds the page lock, as SetUserZoneRefAnchors and the
			// anchor setters do.
			UserZoneGet(zone, call);
			if (userZones != null)
				userZones.FireZoneChanged(zone);
		}

		/// <summary>
		/// The OCR version of UserZoneGet; it raises no event, and the setters that need one call
		/// FireOCRZoneChanged.
		/// </summary>
		[SecuritySafeCritical]
		void OCRZoneGet(OCRZone zone, Func<IntPtr, int, RECERR> call)
		{
			lock (this)
			{
				int index = OCRIndex(zone);
				CSDKException.Check(call(GetHPage(), index));
			}
		}

		/// <summary>
		/// Rebuilds only when the list was never read or the engine count differs from the cached
		/// one. Otherwise the cached objects stay, so a zone object stays valid across calls.
		/// </summary>
		[SecuritySafeCritical]
		List<UserZone> SyncUserZones()
		{
			lock (this)
			{
				IntPtr h = GetHPage();
				int count;
				CSDKException.Check(RecAPI.kRecGetZoneCount(h, out count));
				if (!userZonesRead || count != userZoneList.Count)
				{
					// A first read raises no event; only a rebuild of a list that was already read
					// tells listeners.
					bool changed = userZonesRead;
					// The rebuild makes new objects for every position. Old objects are then no
					// longer in the list, and using one gives ZONE_NOTFOUND_ERR. Example: 3 cached
					// zones and an engine count of 4 give 4 new objects and one all-invalid event.
					userZoneList.Clear();
					for (int i = 0; i < count; i++)
					{
						ANCHORCONTENT content;
						ANCHORTYPE type;
						//only anchor zones have anchor info
						if (RecAPI.kRecGetZoneAnchorInfo(h, i, out content, out type) == RECERR.REC_OK)
							userZoneList.Add(new AnchorZone(this));
						else
							userZoneList.Add(new InputZone(this));
					}
					userZonesRead = true;
					if (changed && userZones != null)
						userZones.FireAllZonesInvalid();
				}
				return userZoneList;
			}
		}

		/// <summary>
		/// Unlike user zones, OCR zone objects are kept by position and the list is only trimmed or
		/// extended to the engine count.
		/// </summary>
		[SecuritySafeCritical]
		List<OCRZone> SyncOCRZones()
		{
			lock (this)
			{
				int count;
				CSDKException.Check(RecAPI.kRecGetOCRZoneCount(GetHPage(), out count));
				if (!ocrZonesRead || count != ocrZoneList.Count)
				{
					bool changed = ocrZonesRead;
					// Example: 5 cached, engine count 3: objects 3 and 4 are removed and objects 0
					// to 2 stay. With count 7 instead, two new objects are added at the end.
					if (count < ocrZoneList.Count)
						ocrZoneList.RemoveRange(count, ocrZoneList.Count - count);
					while (ocrZoneList.Count < count)
						ocrZoneList.Add(new OCRZone(this));
					ocrZonesRead = true;
					if (changed && ocrZones != null)
						ocrZones.FireAllZonesInvalid();
				}
				return ocrZoneList;
			}
		}

		/// <summary>
		/// Clearing the flag makes the next access re-read; because the flag is then false, that
		/// re-read raises no second event.
		/// </summary>
		[SecuritySafeCritical]
		void InvalidateUserZones()
		{
			lock (this)
			{
				userZoneList.Clear();
				userZonesRead = false;
			}
			// The event is raised after the lock is released.
			if (userZones != null)
				userZones.FireAllZonesInvalid();
		}

		[SecuritySafeCritical]
		void InvalidateOCRZones()
		{
			lock (this)
			{
				ocrZoneList.Clear();
				ocrZonesRead = false;
			}
			if (ocrZones != null)
				ocrZones.FireAllZonesInvalid();
		}

		/// <summary>
		/// zone as UserZone gives null for an OCR zone, so IndexOf returns -1.
		/// </summary>
		[SecuritySafeCritical]
		int UserIndex(Zone zone)
		{
			//called under the page lock
			int index = SyncUserZones().IndexOf(zone as UserZone);
			// Check throws a CSDKException for an error-severity code and records it in
			// Engine.RECERR either way.
			if (index < 0)
				CSDKException.Check(RECERR.ZONE_NOTFOUND_ERR);
			return index;
		}

		/// <summary>
		/// Takes no lock itself; every caller shown holds the page lock.
		/// </summary>
		[SecuritySafeCritical]
		int OCRIndex(OCRZone zone)
		{
			int index = SyncOCRZones().IndexOf(zone);
			if (index < 0)
				CSDKException.Check(RECERR.ZONE_NOTFOUND_ERR);
			return index;
		}

		[SecuritySafeCritical]
		T InsertUserZone<T>(T zone, int index, Func<IntPtr, int, RECERR> insert) where T : UserZone
		{
			lock (this)
			{
				List<UserZone> zones = SyncUserZones();
				// A negative index appends: with 3 zones, -1 becomes 3.
				if (index < 0)
					index = zones.Count;
				CSDKException.Check(insert(GetHPage(), index));
				// The engine gets the index as given, while the list insert is clamped to the list
				// size. Example: index 10 with 3 zones inserts the object at position 3.
				zones.Insert(Math.Min(index, zones.Count), zone);
			}
			// Raised after the lock is released.
			if (userZones != null)
				userZones.FireZoneAdded(zone);
			return zone;
		}

		/// <summary>
		/// Walks the attributes by key: each call takes the previous key and returns the next key
		/// and its value.
		/// </summary>
		delegate RECERR NextAttribute(IntPtr hPage, int nZone, string prevkey, out string key, out string value);

		[SecuritySafeCritical]
		Dictionary<string, string> GetAttributes(int index, NextAttribute next)
		{
			Dictionary<string, string> attributes = new Dictionary<string, string>();
			IntPtr h = GetHPage();
			string key = null, value;
			while (true)
			{
				RECERR rc = next(h, index, key, out key, out value);
				//a warning or an empty key ends the list
				if (((uint)rc & RecAPI.ERR_SEV_ERROR) != 0)
					CSDKException.Check(rc);
				// Example: rc REC_OK with key "a" adds it; a warning code or an empty key returns
				// what was gathered so far.
				if (rc != RECERR.REC_OK || string.IsNullOrEmpty(key))
					return attributes;
				attributes[key] = value;
			}
		}

		[SecuritySafeCritical]
		static T[] ArrayOf<T>(int count, Func<int, T> item)
		{
			T[] items = new T[count];
			for (int i = 0; i < count; i++)
				items[i] = item(i);
			return items;
		}
		#endregion

		#region user zones
		/// <summary>
		/// Unlike UserIndex, a zone not on the page gives int.MinValue instead of throwing.
		/// </summary>
		[SecuritySafeCritical]
		internal int GetUserZoneIndex(Zone zone)
		{
			lock (this)
			{
				int index = SyncUserZones().IndexOf(zone as UserZone);
				return index < 0 ? int.MinValue : index;
			}
		}

		[SecuritySafeCritical]
		internal int GetUserZoneCount()
		{
			lock (this)
				return SyncUserZones().Count;
		}

		[SecuritySafeCritical]
		internal UserZone GetUserZone(int index)
		{
			lock (this)
			{
				List<UserZone> zones = SyncUserZones();
				// Rejects the index with ZONE_NOTFOUND_ERR before the list could throw its own
				// exception.
				if (index < 0 || index >= zones.Count)
					CSDKException.Check(RECERR.ZONE_NOTFOUND_ERR);
				return zones[index];
			}
		}

		[SecuritySafeCritical]
		internal UserZone[] GetUserZones()
		{
			// The array is a copy, so later changes to the cache don't show in it.
			lock (this)
				return SyncUserZones().ToArray();
		}

		[SecuritySafeCritical]
		internal UserZone[] GetUserZonesByName(string name)
		{
			List<UserZone> found = new List<UserZone>();
			lock (this)
			{
				List<UserZone> zones = SyncUserZones();
				IntPtr h = GetHPage();
				// Cache position i is engine zone i, so each name belongs to the object at the
				// same position.
				for (int i = 0; i < zones.Count; i++)
				{
					string zonename;
					CSDKException.Check(RecAPI.kRecGetZoneName(h, i, out zonename));
					// An ordinal, case-sensitive match; a null name only matches zones whose
					// engine name is null.
					if (zonename == name)
						found.Add(zones[i]);
				}
			}
			return found.ToArray();
		}

		[SecuritySafeCritical]
		internal ZONE GetUserZoneInfo(IMAGEINDEX imageindex, Zone zone)
		{
			// The lambda assigns the captured local; C# lets no lambda write a method's out
			// parameters.
			ZONE info = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneInfo(h, imageindex, out info, i));
			return info;
		}

		[SecuritySafeCritical]
		internal RECT[] GetUserZoneLayout(IMAGEINDEX imageindex, Zone zone)
		{
			RECT[] rects = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneLayout(h, imageindex, out rects, i));
			return rects;
		}

		[SecuritySafeCritical]
		internal POINT[] GetUserZoneNodeArray(IMAGEINDEX imageindex, Zone zone)
		{
			POINT[] points = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneNodeArray(h, imageindex, out points, i));
			return points;
		}

		[SecuritySafeCritical]
		internal string GetUserZoneAttribute(string key, Zone zone)
		{
			string value = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneAttribute(h, i, key, out value));
			return value;
		}

		[SecuritySafeCritical]
		internal Dictionary<string, string> GetUserZoneAttributes(Zone zone)
		{
			lock (this)
				return GetAttributes(UserIndex(zone), RecAPI.kRecGetNextZoneAttribute);
		}

		[SecuritySafeCritical]
		internal void SetUserZoneAttribute(string key, string value, UserZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneAttribute(h, i, key, value));
		}

		[SecuritySafeCritical]
		internal BAR_ENA[] GetUserZoneBarTypes(Zone zone, out bool binary, out bool zonelevel)
		{
			BAR_ENA[] bartypes = null;
			// Locals stand in for the out parameters, which a lambda can't capture, and are copied
			// out afterwards.
			bool bin = false, level = false;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneBarTypes(Settings.settingID, h, i, out bartypes, out bin, out level));
			binary = bin;
			zonelevel = level;
			return bartypes;
		}

		[SecuritySafeCritical]
		internal void SetZoneBarTypes(BAR_ENA[] bartypes, UserZone zone, bool binary)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneBarTypes(h, i, bartypes, binary));
		}

		[SecuritySafeCritical]
		internal string GetUserZoneName(Zone zone)
		{
			string name = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneName(h, i, out name));
			return name;
		}

		[SecuritySafeCritical]
		internal void SetUserZoneName(string name, UserZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneName(h, i, name));
		}

		[SecuritySafeCritical]
		internal string GetUserZoneFormFieldName(Zone zone)
		{
			string name = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneFormFieldName(h, i, out name));
			return name;
		}

		[SecuritySafeCritical]
		internal void SetUserZoneFormFieldName(string name, UserZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneFormFieldName(h, i, name));
		}

		[SecuritySafeCritical]
		internal void DeleteUserZone(UserZone zone)
		{
			lock (this)
			{
				// The engine zone and the cached object are removed at the same index, so the
				// cache stays aligned without a re-read.
				int index = UserIndex(zone);
				CSDKException.Check(RecAPI.kRecDeleteZone(GetHPage(), index));
				userZoneList.RemoveAt(index);
			}
			// Raised after the lock is released.
			if (userZones != null)
				userZones.FireZoneDeleted(zone);
		}

		[SecuritySafeCritical]
		internal void DeleteAllUserZones()
		{
			// Every zone goes, so the whole cache is dropped and not cleared item by item.
			PageCall(h => RecAPI.kRecDeleteAllZones(h));
			InvalidateUserZones();
		}

		[SecuritySafeCritical]
		internal void ClearUserZoneFTEState(UserZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecClearUserZoneFTEState(h, i));
		}

		[SecuritySafeCritical]
		internal FTE_ZONE_STATE GetUserZoneFTEState(UserZone zone)
		{
			// The initial value only satisfies definite assignment; a failing call throws before
			// it can be returned.
			FTE_ZONE_STATE state = FTE_ZONE_STATE.FTE_ZONE_OK;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetUserZoneFTEState(h, i, out state));
			return state;
		}

		[SecuritySafeCritical]
		internal InputZone InsertInputZone(IMAGEINDEX imageindex, ZONE zone, int index)
		{
			return InsertUserZone(new InputZone(this), index, (h, i) => RecAPI.kRecInsertZone(h, imageindex, zone, i));
		}

		[SecuritySafeCritical]
		internal InputZone InsertDropOutColorZone(IMAGEINDEX imageindex, RECT rect, int index)
		{
			// The lambda passes its captured copy of rect by reference to the engine.
			return InsertUserZone(new InputZone(this), index, (h, i) => RecAPI.kRecInsertDropOutColorZone(h, imageindex, ref rect, i));
		}

		[SecuritySafeCritical]
		internal UserZone GetDropOutColorZone()
		{
			lock (this)
			{
				List<UserZone> zones = SyncUserZones();
				int index;
				CSDKException.Check(RecAPI.kRecGetDropOutColorZone(GetHPage(), out index));
				// An index outside the cached list, such as a negative one, gives null.
				return index >= 0 && index < zones.Count ? zones[index] : null;
			}
		}

		[SecuritySafeCritical]
		internal void UpdateInputZone(IMAGEINDEX imageindex, ZONE zoneinfo, InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecUpdateZone(h, imageindex, zoneinfo, i));
		}

		[SecuritySafeCritical]
		internal void AddUserZoneRect(IMAGEINDEX imageindex, RECT rect, InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecAddZoneRect(h, imageindex, rect, i));
		}

		[SecuritySafeCritical]
		internal void SubUserZoneRect(IMAGEINDEX imageindex, RECT rect, InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSubZoneRect(h, imageindex, rect, i));
		}

		[SecuritySafeCritical]
		internal void SetUserZoneLayout(IMAGEINDEX imageindex, RECT[] rects, InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneLayout(h, imageindex, rects, i));
		}

		[SecuritySafeCritical]
		internal UserZone[] GetUserZoneRefAnchors(InputZone zone)
		{
			// The outer lock keeps the engine's anchor indexes and the cached list in step, so
			// each index maps to the object at that position.
			lock (this)
			{
				int[] anchors = null;
				UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneRefAnchors(h, i, out anchors));
				List<UserZone> zones = SyncUserZones();
				return ArrayOf(anchors.Length, k => zones[anchors[k]]);
			}
		}

		[SecuritySafeCritical]
		internal void SetUserZoneRefAnchors(REF_ANCHOR_MODE mode, UserZone[] anchors, InputZone zone)
		{
			lock (this)
			{
				//the mode tells how many of the anchors are used: 0, 1, 2 or 4
				int count = mode == REF_ANCHOR_MODE.REF_ANCHOR_4 ? 4 : (int)mode;
				if (anchors == null || anchors.Length < count)
					CSDKException.Check(RECERR.API_PARAMETER_ERR);
				// Each anchor is resolved through UserIndex, so one that isn't on this page throws
				// before the engine is called. Entries past count are ignored.
				int[] indexes = ArrayOf(count, k => UserIndex(anchors[k]));
				UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneRefAnchors(h, i, indexes));
			}
		}

		[SecuritySafeCritical]
		internal string GetDataRuleId(InputZone zone)
		{
			string id = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneDataRuleId(h, i, out id));
			return id;
		}

		[SecuritySafeCritical]
		internal void SetDataRuleId(string id, InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneDataRuleId(h, i, id));
		}
		#endregion

		#region combs
		[SecuritySafeCritical]
		internal void LocateComb(InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecLocateComb(Settings.settingID, h, i));
		}

		[SecuritySafeCritical]
		internal void CreateCombInfo(InputZone zone, bool hastopborder, COMB_SPLITTER_HEIGHT splitterHeight)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecCreateCombInfo(h, i, hastopborder, splitterHeight));
		}

		[SecuritySafeCritical]
		internal void DeleteCombInfo(InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecDeleteCombInfo(h, i));
		}

		//only a comb zone has comb info
		[SecuritySafeCritical]
		internal bool IsComb(InputZone zone)
		{
			// The return code is tested instead of checked, so any failure, an error included,
			// gives false rather than an exception.
			lock (this)
			{
				int index = UserIndex(zone);
				bool hastopborder;
				COMB_SPLITTER_HEIGHT splitterHeight;
				return RecAPI.kRecGetCombInfo(GetHPage(), index, out hastopborder, out splitterHeight) == RECERR.REC_OK;
			}
		}

		[SecuritySafeCritical]
		internal void SetCombInfo(InputZone zone, bool hastopborder, COMB_SPLITTER_HEIGHT splitterHeight)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetCombInfo(h, i, hastopborder, splitterHeight));
		}

		[SecuritySafeCritical]
		internal void GetCombInfo(InputZone zone, out bool hastopborder, out COMB_SPLITTER_HEIGHT splitterHeight)
		{
			bool top = false;
			COMB_SPLITTER_HEIGHT height = 0;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetCombInfo(h, i, out top, out height));
			hastopborder = top;
			splitterHeight = height;
		}

		[SecuritySafeCritical]
		internal int GetCombCellCount(InputZone zone)
		{
			COMB_CELL_INFO[] cells;
			int count = 0;
			// The cells of the binary image are read only to get the count and are discarded.
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetCombCells(h, IMAGEINDEX.IMAGE_BINARY, i, out cells, out count));
			return count;
		}

		[SecuritySafeCritical]
		internal COMB_CELL_INFO[] GetCombCells(InputZone zone, IMAGEINDEX imageindex)
		{
			COMB_CELL_INFO[] cells = null;
			int count;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetCombCells(h, imageindex, i, out cells, out count));
			// A null result becomes an empty array.
			return cells ?? new COMB_CELL_INFO[0];
		}

		[SecuritySafeCritical]
		internal void SetCombCells(InputZone zone, IMAGEINDEX imageindex, COMB_CELL_INFO[] cells)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetCombCells(h, imageindex, i, cells));
		}
		#endregion

		#region tables of user zones
		[SecuritySafeCritical]
		internal void LocateTable(UserZone zone, bool force)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecLocateTable(Settings.settingID, h, i, force));
		}

		[SecuritySafeCritical]
		internal void LocateTableColumns(InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecLocateTableColumns(Settings.settingID, h, i));
		}

		[SecuritySafeCritical]
		internal void CreateTableInfo(InputZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecCreateTableInfo(h, i));
		}

		[SecuritySafeCritical]
		internal int GetTableCellCount(InputZone zone)
		{
			int count = 0;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetCellCount(h, i, out count));
			return count;
		}

		[SecuritySafeCritical]
		internal CELL_INFO[] GetTableCells(InputZone zone, IMAGEINDEX imageindex)
		{
			// The count and every cell are read under one lock, so the zone index and page handle
			// stay the same for the whole loop.
			lock (this)
			{
				int index = UserIndex(zone);
				IntPtr h = GetHPage();
				int count;
				CSDKException.Check(RecAPI.kRecGetCellCount(h, index, out count));
				return ArrayOf(count, c =>
				{
					CELL_INFO cell;
					CSDKException.Check(RecAPI.kRecGetCellInfo(h, imageindex, index, c, out cell));
					return cell;
				});
			}
		}

		[SecuritySafeCritical]
		internal void SetTableCells(InputZone zone, IMAGEINDEX imageindex, CELL_INFO[] cells)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetCells(h, imageindex, i, cells));
		}

		[SecuritySafeCritical]
		internal void GetTableCellName(InputZone zone, int cellId, out string name)
		{
			string cellname = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetCellName(h, i, cellId, out cellname));
			name = cellname;
		}

		[SecuritySafeCritical]
		internal void SetTableCellName(InputZone zone, int cellId, string name)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetCellName(h, i, cellId, name));
		}

		//the splitters lie between the rows and between the columns
		[SecuritySafeCritical]
		internal void GetTableDimensions(InputZone zone, out int rows, out int columns)
		{
			lock (this)
			{
				// Example: 2 horizontal splitters give 3 rows. Both counts come from the binary
				// image.
				rows = GetTableHSplitters(zone, IMAGEINDEX.IMAGE_BINARY).Length + 1;
				columns = GetTableVSplitters(zone, IMAGEINDEX.IMAGE_BINARY).Length + 1;
			}
		}

		[SecuritySafeCritical]
		internal int[] GetTableHSplitters(InputZone zone, IMAGEINDEX imageindex)
		{
			int[] splitters = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetHSplitters(h, imageindex, i, out splitters));
			return splitters;
		}

		[SecuritySafeCritical]
		internal int[] GetTableVSplitters(InputZone zone, IMAGEINDEX imageindex)
		{
			int[] splitters = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetVSplitters(h, imageindex, i, out splitters));
			return splitters;
		}

		[SecuritySafeCritical]
		internal void SplitTableCells(InputZone zone, IMAGEINDEX imageindex, bool vertical, RECT rect, POINT position, int linewidth, RLSTYLE linestyle, int linecolor)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSplitCells(h, imageindex, i, vertical, rect, position, linewidth, linestyle, linecolor));
		}

		[SecuritySafeCritical]
		internal void MergeTableCells(InputZone zone, IMAGEINDEX imageindex, RECT rect)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecMergeCells(h, imageindex, i, rect));
		}

		[SecuritySafeCritical]
		internal void GetPointInfoFromTable(InputZone zone, IMAGEINDEX imageindex, POINT point, int xdist, int ydist, out int cellindex, out BORDERINDEX borderindex)
		{
			int cell = 0;
			BORDERINDEX border = 0;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetPointInfoFromTable(h, imageindex, i, point, xdist, ydist, out cell, out border));
			cellindex = cell;
			borderindex = border;
		}

		[SecuritySafeCritical]
		internal POINT GetTabPositionInTable(InputZone zone, IMAGEINDEX imageindex, POINT point)
		{
			POINT position = new POINT();
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetTabPositionInTable(h, imageindex, i, point, out position));
			return position;
		}

		[SecuritySafeCritical]
		internal void SetTableCellColor(InputZone zone, int cellindex, uint color)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetCellColor(h, i, cellindex, color));
		}

		[SecuritySafeCritical]
		internal uint GetTableCellColor(InputZone zone, int cellindex)
		{
			uint color = 0;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetCellColor(h, i, cellindex, out color));
			return color;
		}

		[SecuritySafeCritical]
		internal void MoveTableCellBorder(InputZone zone, IMAGEINDEX imageindex, int cellindex, BORDERINDEX borderindex, POINT newposition)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecMoveCellBorder(h, imageindex, i, cellindex, borderindex, newposition));
		}

		[SecuritySafeCritical]
		internal void DragTableCellBorder(InputZone zone, IMAGEINDEX imageindex, int cellindex, BORDERINDEX borderindex, out POINT xy, out POINT from, out POINT to, out POINT mmin, out POINT mmax)
		{
			// The array elements stand in for the five out parameters, which the lambda can't
			// capture, and are copied out afterwards.
			POINT[] p = new POINT[5];
			UserZoneGet(zone, (h, i) => RecAPI.kRecDragCellBorder(h, imageindex, i, cellindex, borderindex, out p[0], out p[1], out p[2], out p[3], out p[4]));
			xy = p[0];
			from = p[1];
			to = p[2];
			mmin = p[3];
			mmax = p[4];
		}
		#endregion

		#region anchor zones
		[SecuritySafeCritical]
		internal AnchorZone InsertAnchorZone(ANCHORCONTENT content, ANCHORTYPE type, int index)
		{
			return InsertUserZone(new AnchorZone(this), index, (h, i) => RecAPI.kRecInsertAnchorZone(h, content, type, i));
		}

		[SecuritySafeCritical]
		internal void UpdateAnchorZone(IMAGEINDEX imageindex, RECT rect, AnchorZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecUpdateAnchorZone(Settings.settingID, h, imageindex, rect, i));
		}

		[SecuritySafeCritical]
		internal bool GetAnchorZoneFlag(ANCHORFLAG flag, AnchorZone zone)
		{
			bool value = false;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetAnchorFlag(h, i, flag, out value));
			return value;
		}

		[SecuritySafeCritical]
		internal void SetAnchorZoneFlag(ANCHORFLAG flag, bool value, AnchorZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetAnchorFlag(h, i, flag, value));
		}

		[SecuritySafeCritical]
		internal string GetAnchorZoneText(AnchorZone zone)
		{
			string text = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetAnchorText(h, i, out text));
			return text;
		}

		[SecuritySafeCritical]
		internal void SetAnchorZoneText(string text, AnchorZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetAnchorText(h, i, text));
		}

		[SecuritySafeCritical]
		internal string GetAnchorZoneRegExp(AnchorZone zone)
		{
			string regexp = null;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetAnchorRegExp(h, i, out regexp));
			return regexp;
		}

		[SecuritySafeCritical]
		internal void SetAnchorZoneRegExp(string regexp, AnchorZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetAnchorRegExp(h, i, regexp));
		}

		[SecuritySafeCritical]
		internal SIZE GetAnchorZoneDrift(IMAGEINDEX imageindex, AnchorZone zone)
		{
			SIZE drift = new SIZE();
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetAnchorDrift(h, imageindex, i, out drift));
			return drift;
		}

		[SecuritySafeCritical]
		internal void SetAnchorZoneDrift(IMAGEINDEX imageindex, SIZE drift, AnchorZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetAnchorDrift(h, imageindex, i, drift));
		}

		[SecuritySafeCritical]
		internal ANCHOR_REF_POINT GetAnchorZoneRefPoint(AnchorZone zone)
		{
			ANCHOR_REF_POINT refpoint = 0;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetAnchorRefPoint(h, i, out refpoint));
			return refpoint;
		}

		[SecuritySafeCritical]
		internal void SetAnchorZoneRefPoint(ANCHOR_REF_POINT refpoint, AnchorZone zone)
		{
			UserZoneSet(zone, (h, i) => RecAPI.kRecSetAnchorRefPoint(h, i, refpoint));
		}

		[SecuritySafeCritical]
		internal void GetUserZoneAnchorInfo(AnchorZone zone, ref ANCHORCONTENT content, ref ANCHORTYPE type)
		{
			ANCHORCONTENT c = content;
			ANCHORTYPE t = type;
			UserZoneGet(zone, (h, i) => RecAPI.kRecGetZoneAnchorInfo(h, i, out c, out t));
			content = c;
			type = t;
		}

		[SecuritySafeCritical]
		internal void SetUserZoneAnchorContent(ANCHORCONTENT content, AnchorZone zone)
		{
			// Reads the current anchor info to keep its type and writes it back with the new
			// content. The lock makes the read and the write use the same zone index.
			lock (this)
			{
				ANCHORCONTENT c = content;
				ANCHORTYPE type = ANCHORTYPE.ANCHORT_GLOBAL;
				GetUserZoneAnchorInfo(zone, ref c, ref type);
				UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneAnchorInfo(h, i, content, type));
			}
		}

		[SecuritySafeCritical]
		internal void SetUserZoneAnchorType(ANCHORTYPE type, AnchorZone zone)
		{
			lock (this)
			{
				// The initial value is overwritten by the read; only the read type is replaced.
				ANCHORCONTENT content = ANCHORCONTENT.ANCHORC_GLOBAL_TEXT;
				ANCHORTYPE t = type;
				GetUserZoneAnchorInfo(zone, ref content, ref t);
				UserZoneSet(zone, (h, i) => RecAPI.kRecSetZoneAnchorInfo(h, i, content, type));
			}
		}
		#endregion

		#region OCR zones
		[SecuritySafeCritical]
		internal int GetOCRZoneCount()
		{
			lock (this)
				return SyncOCRZones().Count;
		}

		[SecuritySafeCritical]
		internal OCRZone GetOCRZone(int index)
		{
			lock (this)
			{
				List<OCRZone> zones = SyncOCRZones();
				if (index < 0 || index >= zones.Count)
					CSDKException.Check(RECERR.ZONE_NOTFOUND_ERR);
				return zones[index];
			}
		}

		[SecuritySafeCritical]
		internal OCRZone[] GetOCRZones()
		{
			lock (this)
				return SyncOCRZones().ToArray();
		}

		[SecuritySafeCritical]
		internal int GetOCRZoneIndex(OCRZone zone)
		{
			// A zone not on the page gives -1, while the user-zone version gives int.MinValue.
			lock (this)
				return SyncOCRZones().IndexOf(zone);
		}

		[SecuritySafeCritical]
		internal void CopyOCRZones()
		{
			PageCall(h => RecAPI.kRecCopyOCRZones(h));
			// Afterwards the user zone cache is dropped, so the next access re-reads the count
			// from the engine.
			InvalidateUserZones();
		}

		[SecuritySafeCritical]
		internal void SaveOCRZones(string filename)
		{
			PageCall(h => RecAPI.kRecSaveOCRZones(h, filename));
		}

		[SecuritySafeCritical]
		internal void FireOCRZoneChanged(OCRZone zone)
		{
			// Only raised once OCRZones has been created.
			if (ocrZones != null)
				ocrZones.FireZoneChanged(zone);
		}

		[SecuritySafeCritical]
		internal ZONE GetOCRZoneInfo(IMAGEINDEX imageindex, OCRZone zone)
		{
			ZONE info = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneInfo(h, imageindex, out info, i));
			return info;
		}

		[SecuritySafeCritical]
		internal void UpdateOCRZone(IMAGEINDEX imageindex, ZONE zoneinfo, OCRZone zone)
		{
			OCRZoneGet(zone, (h, i) => RecAPI.kRecUpdateOCRZone(h, imageindex, zoneinfo, i));
		}

		//ZONEDATA holds nothing beyond the zone itself: the zone is checked to exist
		[SecuritySafeCritical]
		internal ZONEDATA GetOCRZoneData(OCRZone zone, IMAGEINDEX imageindex)
		{
			GetOCRZoneInfo(imageindex, zone);
			return new ZONEDATA();
		}

		[SecuritySafeCritical]
		internal RECT[] GetOCRZoneLayout(IMAGEINDEX imageindex, OCRZone zone)
		{
			RECT[] rects = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneLayout(h, imageindex, out rects, i));
			return rects;
		}

		[SecuritySafeCritical]
		internal POINT[] GetOCRZoneNodeArray(IMAGEINDEX imageindex, OCRZone zone)
		{
			POINT[] points = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneNodeArray(h, imageindex, out points, i));
			return points;
		}

		[SecuritySafeCritical]
		internal string GetOCRZoneAttribute(string key, OCRZone zone)
		{
			string value = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneAttribute(h, i, key, out value));
			return value;
		}

		[SecuritySafeCritical]
		internal Dictionary<string, string> GetOCRZoneAttributes(OCRZone zone)
		{
			lock (this)
				return GetAttributes(OCRIndex(zone), RecAPI.kRecGetNextOCRZoneAttribute);
		}

		[SecuritySafeCritical]
		internal string GetOCRZoneName(OCRZone zone)
		{
			string name = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneName(h, i, out name));
			return name;
		}

		[SecuritySafeCritical]
		internal void SetOCRZoneName(string name, OCRZone zone)
		{
			// The change event is raised after OCRZoneGet has released the lock.
			OCRZoneGet(zone, (h, i) => RecAPI.kRecSetOCRZoneName(h, i, name));
			FireOCRZoneChanged(zone);
		}

		[SecuritySafeCritical]
		internal string GetOCRZoneFormFieldName(OCRZone zone)
		{
			string name = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneFormFieldName(h, i, out name));
			return name;
		}

		[SecuritySafeCritical]
		internal void SetOCRZoneFormFieldName(string name, OCRZone zone)
		{
			OCRZoneGet(zone, (h, i) => RecAPI.kRecSetOCRZoneFormFieldName(h, i, name));
			FireOCRZoneChanged(zone);
		}

		[SecuritySafeCritical]
		internal BAR_ENA[] GetOCRZoneBarTypes(OCRZone zone, out bool binary, out bool zonelevel)
		{
			BAR_ENA[] bartypes = null;
			bool bin = false, level = false;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneBarTypes(Settings.settingID, h, i, out bartypes, out bin, out level));
			binary = bin;
			zonelevel = level;
			return bartypes;
		}

		[SecuritySafeCritical]
		internal string GetOCRZoneText(OCRZone zone)
		{
			string text = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneText(Settings.settingID, h, i, out text));
			return text;
		}

		[SecuritySafeCritical]
		internal FTE_ZONE_STATE GetOCRZoneFTEState(OCRZone zone)
		{
			FTE_ZONE_STATE state = FTE_ZONE_STATE.FTE_ZONE_OK;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneFTEState(h, i, out state));
			return state;
		}

		[SecuritySafeCritical]
		internal FORMRECOGNITIONSTATE GetOCRZoneFormRecognitionState(OCRZone zone, out int nummodchar, out string datarulename)
		{
			FORMRECOGNITIONSTATE state = FORMRECOGNITIONSTATE.FRS_OK;
			int count = 0;
			string rule = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneFormRecognitionState(h, i, out state, out count, out rule));
			nummodchar = count;
			datarulename = rule;
			return state;
		}

		[SecuritySafeCritical]
		internal FORMRECOGNITIONSTATE GetOCRZoneFormRecognitionState(OCRZone zone, out int nummodchar)
		{
			FORMRECOGNITIONSTATE state = FORMRECOGNITIONSTATE.FRS_OK;
			int count = 0;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneFormRecognitionState(h, i, out state, out count));
			nummodchar = count;
			return state;
		}

		[SecuritySafeCritical]
		internal FORMRECOGNITIONSTATE GetOCRZoneFormRecognitionState(OCRZone zone)
		{
			FORMRECOGNITIONSTATE state = FORMRECOGNITIONSTATE.FRS_OK;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRZoneFormRecognitionState(h, i, out state));
			return state;
		}
		#endregion

		#region tables of OCR zones
		[SecuritySafeCritical]
		internal int GetOCRTableCellCount(OCRZone zone)
		{
			int count = 0;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRCellCount(h, i, out count));
			return count;
		}

		[SecuritySafeCritical]
		internal CELL_INFO[] GetOCRTableCells(OCRZone zone, IMAGEINDEX imageindex)
		{
			// As for user-zone tables, the count and all cells are read under one lock.
			lock (this)
			{
				int index = OCRIndex(zone);
				IntPtr h = GetHPage();
				int count;
				CSDKException.Check(RecAPI.kRecGetOCRCellCount(h, index, out count));
				return ArrayOf(count, c =>
				{
					CELL_INFO cell;
					CSDKException.Check(RecAPI.kRecGetOCRCellInfo(h, imageindex, index, c, out cell));
					return cell;
				});
			}
		}

		[SecuritySafeCritical]
		internal void GetOCRTableCellName(OCRZone zone, int cellId, out string name)
		{
			string cellname = null;
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRCellName(h, i, cellId, out cellname));
			name = cellname;
		}

		[SecuritySafeCritical]
		internal void SetOCRTableCellName(OCRZone zone, int cellId, string name)
		{
			OCRZoneGet(zone, (h, i) => RecAPI.kRecSetOCRCellName(h, i, cellId, name));
			FireOCRZoneChanged(zone);
		}

		[SecuritySafeCritical]
		internal void GetOCRTableDimensions(OCRZone zone, out int rows, out int columns)
		{
			int r = 0, c = 0;
			// The engine gives the dimensions directly, while the user-zone version counts
			// splitters.
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRTableDimensions(h, i, out r, out c));
			rows = r;
			columns = c;
		}

		[SecuritySafeCritical]
		internal string GetOCRTableCellText(OCRZone zone, int cell)
		{
			string text = null;
			// Uses the page settings together with the zone index and the cell index.
			OCRZoneGet(zone, (h, i) => RecAPI.kRecGetOCRTableCellText(Settings.settingID, h, i, cell, out text));
			return text;
		}
		#endregion
	}
}
