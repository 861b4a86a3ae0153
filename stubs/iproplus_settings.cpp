/*
 * iproplus_settings.cpp -- stand-in for IproPlus.dll (see iproplus.h): the settings (SettingManager, SettingNode),
 * the checking subsystem (spell languages, Document.Correction, user dictionaries through UDManager, UDSections,
 * UDSection, UDItems, UDItem, the user-written check of the Document's Check event) and the bar code types. NOT the
 * maker's engine: the work is the engine stand-in core's (kRecSetting*, kRec*UD, Kernel.BarTypes).
 *
 * A SettingManager is a view of a settings collection of the kernel: the Engine's is the global collection (0), a
 * Document's the document's collection; Clone makes a new collection holding a copy of every value. Its nodes are the
 * kernel's setting tree (GetItem("") is the root). Save and Load use the kernel's settings file (kernelapi_settings.cpp).
 * AddBasicSetting makes a setting of the default value's type (string, integer, boolean, double); a setting that
 * exists with that type is made anew (so a program that adds its settings at each run starts from their defaults).
 *
 * User dictionary: UDManager.Create opens an empty dictionary of the kernel (kRecOpenUD) in the Engine's collection;
 * UDSections.Add names a section, UDItems.Add adds an item (kRecAddItemUD); SaveAs(name, document) writes the
 * kernel's user dictionary file: embedded in the document (a file of the document in the engine's temporary folder,
 * found again by its name), or, without a document, to the file name. Document.SetUserDictionary(name, embedded) makes
 * it the document's user dictionary (Kernel.OcrMgr.UserDictionary).
 *
 * User-written check (Document's Check event, IDocumentCheckEvents): after each recognition with checking on
 * (Document.Check), the sinks are first asked about the word "*RegistrationCheck*", then about every word of every
 * zone (page index, zone index, the word); a word they answer CR_IF_NOT_CORRECT is rejected when Document.Correction
 * is on: its letters become the rejection symbol (Kernel.Chr.Rejected) with confidence 0.
 *
 * Also here: the table cells of a user or OCR zone (the zones are iproplus_recog.cpp's), the form templates of a page
 * (embedded in the document as the user dictionaries are) and Document.AutoZoning_Table.
 */
#include "iproplus.h"
#include <cstring>

using namespace ipro;

namespace {

/* ---- SettingManager, SettingNode ---- */
struct MgrState {
	int sid;
	bool owned;                /* a clone: its collection goes with it */
	DocRef doc;                /* the document whose collection it is */
	MgrState(int s, bool o, DocRef d) : sid(s), owned(o), doc(d) {}
	~MgrState() { KLOCK; if (owned) kRecDeleteSettingsCollection(sid); }
};
typedef std::shared_ptr<MgrState> MgrRef;
struct NodeState { MgrRef m; HSETTING h; };
enum { STS_ENUM = 1, STS_INT, STS_DOUBLE, STS_BOOL, STS_STRING, STS_USTRING, STS_ARRAY_INT, STS_ARRAY_DOUBLE, STS_ARRAY_ENUM, STS_ARRAY_BOOL, STS_SET };

HR node_obj(const MgrRef &m, HSETTING h, void **out) { return give(out, "SettingNode", std::make_shared<NodeState>(NodeState{ m, h })); }
int stype(HSETTING h) { int32_t t = 0; kRecSettingGetType(h, &t); return t; }

HR find(const MgrRef &m, const std::string &name, HSETTING *h)
{
	BOOL32 has = 0;
	return hr(kRecSettingGetHandle(nullptr, name.c_str(), h, &has));
}

/* a SAFEARRAY of doubles or integers */
VARIANT v_array(bool dbl, size_t n, const void *data)
{
	VARIANT v = {};
	SAFEARRAYBOUND b = { (uint32_t)n, 0 };
	v.vt = VT_ARRAY | (dbl ? VT_R8 : VT_I4);
	v.parray = SafeArrayCreateEx(dbl ? VT_R8 : VT_I4, 1, &b, nullptr);
	void *p = nullptr;
	SafeArrayAccessData(v.parray, &p);
	memcpy(p, data, n * (dbl ? 8 : 4));
	SafeArrayUnaccessData(v.parray);
	return v;
}

std::vector<double> v_doubles(const VARIANT &v)
{
	std::vector<double> r;
	if (!(v.vt & VT_ARRAY)) { r.push_back(v.vt == VT_R8 ? v.dblVal : v.vt == VT_R4 ? v.fltVal : v_int(v)); return r; }
	if ((v.vt & ~VT_ARRAY) != VT_R8) { for (int i : v_ints(v)) r.push_back(i); return r; }
	int32_t lo = 0, hi = -1;
	SafeArrayGetLBound(v.parray, 1, &lo);
	SafeArrayGetUBound(v.parray, 1, &hi);
	double *p = nullptr;
	SafeArrayAccessData(v.parray, (void **)&p);
	r.assign(p, p + (hi - lo + 1));
	SafeArrayUnaccessData(v.parray);
	return r;
}

} /* namespace */

namespace ipro {

/* the value (index -1: the whole value) or the default of a setting as a VARIANT */
HR get_value(int sid, HSETTING h, int index, bool def, VARIANT *out)
{
	memset(out, 0, sizeof *out);
	int t = stype(h);
	RECERR r = 0;
	if (t == STS_INT || t == STS_ENUM || t == STS_BOOL) {
		int32_t i = 0;
		r = def ? kRecSettingGetIntDefault(h, &i) : kRecSettingGetInt(sid, h, &i);
		if (t == STS_BOOL) { out->vt = VT_BOOL; out->boolVal = vb(i != 0); }
		else v_set_int(out, i);
	}
	else if (t == STS_DOUBLE) {
		double d = 0;
		r = def ? kRecSettingGetDoubleDefault(h, &d) : kRecSettingGetDouble(sid, h, &d);
		out->vt = VT_R8; out->dblVal = d;
	}
	else if (t == STS_STRING) {
		const char *s = nullptr;
		r = def ? kRecSettingGetStringDefault(h, &s) : kRecSettingGetString(sid, h, &s);
		v_set_str(out, kst::u16(std::string(s ? s : "")));
	}
	else if (t == STS_USTRING) {
		const WCH *s = nullptr;
		r = def ? kRecSettingGetUStringDefault(h, &s) : kRecSettingGetUString(sid, h, &s);
		v_set_str(out, kst::u16(s ? s : u""));
	}
	else if (t >= STS_ARRAY_INT && t <= STS_SET) {
		int32_t n = 0;
		kRecSettingGetSizeOfArray(h, &n);
		bool dbl = t == STS_ARRAY_DOUBLE;
		if (index >= 0) {
			if (dbl) { out->vt = VT_R8; r = def ? kRecSettingGetDoubleArrayDefaultAt(h, index, &out->dblVal) : kRecSettingGetDoubleArrayAt(sid, h, index, &out->dblVal); }
			else { int32_t i = 0; r = def ? kRecSettingGetIntArrayDefaultAt(h, index, &i) : kRecSettingGetIntArrayAt(sid, h, index, &i); v_set_int(out, i); }
			return hr(r);
		}
		const void *p = nullptr;
		if (dbl) r = def ? kRecSettingGetDoubleArrayDefault(h, (const double **)&p) : kRecSettingGetDoubleArray(sid, h, (const double **)&p);
		else r = def ? kRecSettingGetIntArrayDefault(h, (const int32_t **)&p) : kRecSettingGetIntArray(sid, h, (const int32_t **)&p);
		if (!(r & 0x80000000u)) *out = v_array(dbl, n, p);
	}
	else return (HR)kst::fail(rc::STSMN_NOSETTING_ERR, 0, "the node holds no setting");
	return hr(r);
}

} /* namespace ipro */

namespace {

HR set_value(int sid, HSETTING h, int index, const VARIANT &v)
{
	int t = stype(h);
	if (t == STS_STRING) return hr(kRecSettingSetString(sid, h, kst::u8(v_str(v)).c_str()));
	if (t == STS_USTRING) return hr(kRecSettingSetUString(sid, h, v_str(v).c_str()));
	if (t == STS_DOUBLE) return hr(kRecSettingSetDouble(sid, h, v_doubles(v)[0]));
	if (t == STS_ARRAY_DOUBLE) {
		std::vector<double> d = v_doubles(v);
		if (index >= 0) return hr(kRecSettingSetDoubleArrayAt(sid, h, index, d[0]));
		return hr(kRecSettingSetDoubleArray(sid, h, d.data()));
	}
	if (t >= STS_ARRAY_INT && t <= STS_SET) {
		std::vector<int> a = v_ints(v);
		if (index >= 0) return hr(kRecSettingSetIntArrayAt(sid, h, index, a.empty() ? 0 : a[0]));
		return hr(kRecSettingSetIntArray(sid, h, a.data()));
	}
	if (v.vt == VT_BSTR && t == STS_ENUM) {   /* an enum by its element name */
		int32_t n = 0;
		kRecSettingGetNumberOfEnumElements(h, &n);
		for (int i = 0; i < n; i++) {
			const char *id = nullptr; int32_t val = 0;
			kRecSettingGetEnumElement(h, i, &id, &val);
			if (id && kst::u8(v_str(v)) == id) return hr(kRecSettingSetInt(sid, h, val));
		}
	}
	return hr(kRecSettingSetInt(sid, h, v_int(v)));
}

std::string symbolic(int sid, HSETTING h)
{
	uint32_t size = 0;
	kRecSettingGetSymbolic(sid, h, nullptr, &size);
	std::string s(size, '\0');
	if (kRecSettingGetSymbolic(sid, h, &s[0], &size)) return "";
	s.resize(strlen(s.c_str()));
	return s;
}

MgrRef mgr(void *self) { return ref<MgrState>(self); }
NodeState &node(void *self) { return st<NodeState>(self); }

Coll children(const MgrRef &m, HSETTING parent)
{
	auto kids = [parent] {
		std::vector<HSETTING> v;
		for (HSETTING c = nullptr; kRecSettingGetNextChild(parent, c, &c) == 0 && c;) v.push_back(c);
		return v;
	};
	return Coll{ [kids] { KLOCK; return (int)kids().size(); },
		[m, kids](int i, void **out) -> HR {
			KLOCK;
			auto v = kids();
			if (i < 0 || i >= (int)v.size()) return DISP_E_BADINDEX;
			return node_obj(m, v[i], out);
		} };
}

HR sm_enum(void *self, void **out) { return new_enum(children(mgr(self), nullptr), out); }
HR sm_item(void *self, VARIANT item, void **out)
{
	KLOCK;
	if (item.vt != VT_BSTR) return children(mgr(self), nullptr).item(v_int(item, -1), out);
	HSETTING h = nullptr;
	if (HR r = find(mgr(self), s8(item.bstrVal), &h)) return r;
	return node_obj(mgr(self), h, out);
}
HR sm_default(void *self, BSTR name, int32_t index, VARIANT *v)
{
	KLOCK;
	HSETTING h = nullptr;
	if (HR r = find(mgr(self), s8(name), &h)) return r;
	return get_value(mgr(self)->sid, h, index, true, v);
}
HR sm_save(void *self, BSTR file, int16_t full, int16_t append)
{
	KLOCK;
	return hr(kst::settings_save(mgr(self)->sid, nullptr, s8(file), full != 0, append != 0));
}
HR sm_load(void *self, BSTR file) { KLOCK; return hr(kst::settings_load(mgr(self)->sid, s8(file))); }

/* AddBasicSetting, AddArraySetting, AddEnumSetting: the setting is made (anew when it exists with that type) */
HR add_setting(void *self, const std::string &name, int type, std::function<RECERR(HSETTING *)> make, void **out)
{
	KLOCK;
	HSETTING h = nullptr;
	BOOL32 has = 0;
	kRecSettingGetHandle(nullptr, name.c_str(), &h, &has);
	if (has && stype(h) == type) kRecSettingDelete(h);
	if (RECERR r = make(&h); r & 0x80000000u) return (HR)r;
	return node_obj(mgr(self), h, out);
}
HR sm_addbasic(void *self, BSTR name, VARIANT def, int32_t flags, void **out)
{
	uint32_t f = (uint32_t)flags;
	std::string n = s8(name);
	if (def.vt == VT_BSTR) {
		std::string d = s8(def.bstrVal);
		return add_setting(self, n, STS_STRING, [&](HSETTING *h) { return kRecSettingCreateString(h, nullptr, n.c_str(), f, d.c_str()); }, out);
	}
	if (def.vt == VT_R8 || def.vt == VT_R4) {
		double d = v_doubles(def)[0];
		return add_setting(self, n, STS_DOUBLE, [&](HSETTING *h) { return kRecSettingCreateDouble(h, nullptr, n.c_str(), f, d); }, out);
	}
	int type = def.vt == VT_BOOL ? STS_BOOL : STS_INT;
	int d = v_int(def);
	return add_setting(self, n, type, [&](HSETTING *h) { return kRecSettingCreateInt(h, type, nullptr, n.c_str(), f, d, nullptr); }, out);
}
HR sm_addarray(void *self, BSTR name, VARIANT defs, int32_t flags, void **out)
{
	std::string n = s8(name);
	if ((defs.vt & ~VT_ARRAY) == VT_R8 || (defs.vt & ~VT_ARRAY) == VT_R4) {
		std::vector<double> d = v_doubles(defs);
		return add_setting(self, n, STS_ARRAY_DOUBLE, [&](HSETTING *h) { return kRecSettingCreateDoubleArray(h, nullptr, n.c_str(), (int)d.size(), flags, d.data()); }, out);
	}
	std::vector<int> d = v_ints(defs);
	return add_setting(self, n, STS_ARRAY_INT, [&](HSETTING *h) { return kRecSettingCreateIntArray(h, STS_ARRAY_INT, nullptr, n.c_str(), (int)d.size(), flags, d.data(), nullptr); }, out);
}
HR sm_addenum(void *self, BSTR name, int32_t def, VARIANT values, VARIANT names, int32_t flags, void **out)
{
	std::string n = s8(name);
	std::vector<int> vals = v_ints(values);
	std::vector<std::string> ids;
	for (const std::u16string &s : v_strs(names)) ids.push_back(kst::u8(s));
	if (ids.size() != vals.size()) return (HR)kst::fail(rc::STSMN_PARAMETER_ERR, 0, "the enum values and names differ in number");
	std::vector<SEnumTypeElement> el;
	for (size_t i = 0; i < vals.size(); i++) el.push_back({ ids[i].c_str(), vals[i] });
	el.push_back({ nullptr, 0 });
	return add_setting(self, n, STS_ENUM, [&](HSETTING *h) { return kRecSettingCreateInt(h, STS_ENUM, nullptr, n.c_str(), flags, def, el.data()); }, out);
}
HR sm_clone(void *self, void **out)
{
	KLOCK;
	int sid = kRecCreateSettingsCollection(0);
	if (sid < 0) return engine_check();
	kRecSettingCopyValues(nullptr, mgr(self)->sid, sid, 1);
	return give(out, "SettingManager", std::make_shared<MgrState>(sid, true, nullptr));
}
HR sm_copysetting(void *self, BSTR name, void *to, int16_t recursive)
{
	KLOCK;
	if (!to) return E_POINTER;
	HSETTING h = nullptr;
	if (HR r = find(mgr(self), s8(name), &h)) return r;
	return hr(kRecSettingCopyValues(h, mgr(self)->sid, st<MgrState>(to).sid, recursive != 0));
}
SLOT(SettingManager, 7, sm_enum);
SLOT(SettingManager, 9, sm_item);
SLOT(SettingManager, 13, sm_save);
SLOT(SettingManager, 14, sm_load);
SLOT(SettingManager, 16, sm_addbasic);
SLOT(SettingManager, 17, sm_addarray);
SLOT(SettingManager, 18, sm_addenum);
SLOT(SettingManager, 20, sm_clone);
SLOT(SettingManager, 21, sm_default);
SLOT(SettingManager, 22, sm_copysetting);

HR sn_fullname(void *self, BSTR *s) { KLOCK; const char *n = nullptr; kRecSettingGetName(node(self).h, &n); *s = bstr(std::string(n ? n : "")); return S_OK; }
HR sn_has(void *self, VBOOL *v) { KLOCK; BOOL32 has = 0; kRecSettingHasSetting(node(self).h, &has); *v = vb(has != 0); return S_OK; }
HR sn_type(void *self, int32_t *t) { KLOCK; *t = stype(node(self).h); return S_OK; }
HR sn_default(void *self, int32_t index, VARIANT *v) { KLOCK; return get_value(node(self).m->sid, node(self).h, index, true, v); }
HR sn_setvalue(void *self, int32_t index, VARIANT v) { KLOCK; return set_value(node(self).m->sid, node(self).h, index, v); }
HR sn_getvalue(void *self, int32_t index, VARIANT *v) { KLOCK; return get_value(node(self).m->sid, node(self).h, index, false, v); }
HR sn_symbolic(void *self, BSTR *s) { KLOCK; *s = bstr(symbolic(node(self).m->sid, node(self).h)); return S_OK; }
HR sn_enum(void *self, void **out) { return new_enum(children(node(self).m, node(self).h), out); }
HR sn_settodefault(void *self, int16_t recursive) { KLOCK; return hr(kRecSettingSetToDefault(node(self).m->sid, node(self).h, recursive != 0)); }
SLOT(SettingNode, 8, sn_fullname);
SLOT(SettingNode, 9, sn_has);
SLOT(SettingNode, 10, sn_type);
SLOT(SettingNode, 12, sn_default);
SLOT(SettingNode, 13, sn_setvalue);
SLOT(SettingNode, 14, sn_getvalue);
SLOT(SettingNode, 15, sn_symbolic);
SLOT(SettingNode, 17, sn_enum);
SLOT(SettingNode, 21, sn_settodefault);

HR e_settingmanager(void *, void **out)
{
	if (HR r = engine_check()) return r;
	return give(out, "SettingManager", std::make_shared<MgrState>(engine_sid(), false, nullptr));
}
HR d_settingmanager(void *self, void **out)
{
	DocRef d = ref<DocState>(self);
	return give(out, "SettingManager", std::make_shared<MgrState>(d->sid, false, d));
}
SLOT(Engine, 29, e_settingmanager);
SLOT(Document, 152, d_settingmanager);

/* ---- spell languages (the word lists on the machine), Document.Correction ---- */
Coll spell_coll()
{
	auto langs = [] {
		std::vector<int> v;
		int32_t l = 0;
		for (RECERR r = kRecGetFirstSpellLanguage(&l); r == 0; r = kRecGetNextSpellLanguage(&l)) v.push_back(l);
		return v;
	};
	return Coll{ [langs] { KLOCK; return (int)langs().size(); },
		[langs](int i, void **out) -> HR {
			KLOCK;
			auto v = langs();
			if (i < 0 || i >= (int)v.size()) return DISP_E_BADINDEX;
			return give(out, "SpellLanguage", std::make_shared<int>(v[i]));
		} };
}
HR e_spelllanguages(void *, void **out) { if (HR r = engine_check()) return r; return give(out, "SpellLanguages", std::make_shared<int>(0)); }
HR sls_enum(void *, void **out) { return new_enum(spell_coll(), out); }
HR sl_id(void *self, int32_t *id) { *id = st<int>(self); return S_OK; }
SLOT(Engine, 22, e_spelllanguages);
SLOT(SpellLanguages, 7, sls_enum);
SLOT(SpellLanguage, 7, sl_id);

const char *CORRECTION = "Kernel.OcrMgr.Correction";
HR d_setcorrection(void *self, int16_t v) { KLOCK; return hr(kst::sset_int(st<DocState>(self).sid, CORRECTION, v != 0)); }
HR d_getcorrection(void *self, VBOOL *v) { KLOCK; *v = vb(kst::sint(st<DocState>(self).sid, CORRECTION) != 0); return S_OK; }
SLOT(Document, 82, d_setcorrection);
SLOT(Document, 83, d_getcorrection);

/* ---- user dictionaries ---- */
struct UDState {
	bool open = false;
};
UDState g_ud;
struct SectState { std::u16string name; };
struct ItemState { std::u16string value; int attr; };

std::string embedded_file(const DocState *d, const char *kind, const std::u16string &name);
/* the file of a user dictionary embedded in a document */
std::string embedded_ud(const DocState *d, const std::u16string &name) { return embedded_file(d, "ud", name); }

HR ud_check() { return g_ud.open ? S_OK : (HR)kst::fail(rc::SPL_NOINIT_ERR, 0, "no user dictionary is open"); }
HR e_udmanager(void *, void **out) { if (HR r = engine_check()) return r; return give(out, "UDManager", std::make_shared<int>(0)); }
HR ud_create(void *)
{
	KLOCK;
	if (RECERR r = kRecOpenUD(engine_sid(), nullptr)) return hr(r);
	g_ud = UDState();
	g_ud.open = true;
	return S_OK;
}
HR ud_close(void *) { KLOCK; g_ud = UDState(); return hr(kRecCloseUD(engine_sid())); }
HR ud_saveas(void *, BSTR name, void *doc)
{
	KLOCK;
	if (HR r = ud_check()) return r;
	std::string file = doc ? embedded_ud(&st<DocState>(doc), ws(name)) : s8(name);
	if (RECERR r = kRecSaveUDas(engine_sid(), kst::u16(file).c_str(), 0)) return hr(r);
	if (doc) {
		auto &v = st<DocState>(doc).embeddedUD;
		if (std::find(v.begin(), v.end(), ws(name)) == v.end()) v.push_back(ws(name));
	}
	return S_OK;
}
/* Document.CDCount(CD_UD), CDName(CD_UD, index): the user dictionaries embedded in the document */
HR d_cdcount(void *self, int32_t, int32_t *n) { KLOCK; *n = (int)st<DocState>(self).embeddedUD.size(); return S_OK; }
HR d_cdname(void *self, int32_t, int32_t i, BSTR *name)
{
	KLOCK;
	auto &v = st<DocState>(self).embeddedUD;
	if (i < 0 || i >= (int)v.size()) return DISP_E_BADINDEX;
	*name = bstr(v[i]);
	return S_OK;
}
SLOT(Document, 125, d_cdcount);
SLOT(Document, 126, d_cdname);
HR ud_sections(void *, void **out) { if (HR r = ud_check()) return r; return give(out, "UDSections", std::make_shared<int>(0)); }
HR uss_add(void *, BSTR name, void **out)
{
	KLOCK;
	if (HR r = ud_check()) return r;
	return give(out, "UDSection", std::make_shared<SectState>(SectState{ ws(name) }));
}
HR us_items(void *self, void **out) { return give(out, "UDItems", ref<SectState>(self)); }
HR uis_add(void *self, BSTR item, int32_t attr, void **out)
{
	KLOCK;
	if (HR r = ud_check()) return r;
	const std::u16string &sect = st<SectState>(self).name;
	if (RECERR r = kRecAddItemUD(engine_sid(), sect.c_str(), ws(item).c_str(), (uint32_t)attr)) return hr(r);
	return give(out, "UDItem", std::make_shared<ItemState>(ItemState{ ws(item), attr }));
}
SLOT(Engine, 28, e_udmanager);
SLOT(UDManager, 7, ud_sections);
SLOT(UDManager, 13, ud_saveas);
SLOT(UDManager, 14, ud_close);
SLOT(UDManager, 15, ud_create);
SLOT(UDSections, 11, uss_add);
SLOT(UDSection, 8, us_items);
SLOT(UDItems, 12, uis_add);

/* Document.SetUserDictionary(name, embedded, section) */
HR d_setuserdict(void *self, BSTR name, int16_t embedded, VARIANT section)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	std::string file = embedded ? embedded_ud(&d, ws(name)) : s8(name);
	if (RECERR r = kRecSetUserDictionary(d.sid, kst::u16(file).c_str(), nullptr)) return hr(r);
	d.userDict = ws(name);
	d.userDictSection = v_str(section);
	return S_OK;
}
SLOT(Document, 134, d_setuserdict);

/* ---- bar code types (Kernel.BarTypes of the document's collection; BAR_TYPE order) ---- */
struct BarState { int sid; int type; };
const int BAR_COUNT = 41;
Coll bars_coll(int sid)
{
	return Coll{ [] { return BAR_COUNT; },
		[sid](int i, void **out) -> HR {
			if (i < 0 || i >= BAR_COUNT) return DISP_E_BADINDEX;
			return give(out, "BarcodeType", std::make_shared<BarState>(BarState{ sid, i }));
		} };
}
HR bars_all(int sid, int on)
{
	KLOCK;
	std::vector<int32_t> a(BAR_COUNT, on);
	return hr(kRecSetBarTypes(sid, a.data()));
}
HR d_bartypes(void *self, void **out) { return give(out, "BarcodeTypes", std::make_shared<int>(st<DocState>(self).sid)); }
HR bts_enum(void *self, void **out) { return new_enum(bars_coll(st<int>(self)), out); }
HR bts_item(void *self, int32_t i, void **out) { return bars_coll(st<int>(self)).item(i, out); }
HR bts_disableall(void *self) { return bars_all(st<int>(self), 0); }
HR bt_name(void *self, BSTR *s)
{
	const char *n = nullptr;
	kRecGetBarTypeName(st<BarState>(self).type, &n);
	*s = bstr(std::string(n ? n : ""));
	return S_OK;
}
HR bt_getenabled(void *self, VBOOL *on)
{
	KLOCK;
	BarState &b = st<BarState>(self);
	std::vector<int32_t> a(BAR_COUNT);
	kRecGetBarTypes(b.sid, a.data());
	*on = vb(a[b.type] != 0);
	return S_OK;
}
HR bt_setenabled(void *self, int16_t on)
{
	KLOCK;
	BarState &b = st<BarState>(self);
	std::vector<int32_t> a(BAR_COUNT);
	kRecGetBarTypes(b.sid, a.data());
	a[b.type] = on != 0;
	return hr(kRecSetBarTypes(b.sid, a.data()));
}
SLOT(Document, 13, d_bartypes);
SLOT(BarcodeTypes, 7, bts_enum);
SLOT(BarcodeTypes, 8, bts_item);
SLOT(BarcodeTypes, 13, bts_disableall);
SLOT(BarcodeType, 8, bt_name);
SLOT(BarcodeType, 9, bt_getenabled);
SLOT(BarcodeType, 10, bt_setenabled);

/* IPRORECT; the page of a Page object (its zones and characters are iproplus_recog.cpp's) */
struct IRECT { int32_t top, left, width, height; };
PageObj &pobj(void *self) { return st<PageObj>(self); }

/* ---- form templates of a page: CreateFormTemplate takes the page's zones (located first when it has none);
   SaveFormTemplate writes the kernel's form template file, embedded in the document (a file of the document in the
   engine's temporary folder, found again by its name) or to the file name; ApplyFormTemplate puts its zones on the
   page as user zones ---- */
std::string embedded_file(const DocState *d, const char *kind, const std::u16string &name)
{
	char key[32];
	snprintf(key, sizeof key, "%p", (const void *)d);
	return kst::tmp_dir() + "/" + kind + "-" + key + "-" + kst::u8(name);
}
HR p_createform(void *self)
{
	KLOCK;
	PageObj &po = pobj(self);
	kst::Page *p = po.page->p;
	if (p->user.empty() && p->ocr.empty()) {
		if (RECERR r = kst::locate_zones(po.doc->sid, p); r & 0x80000000u) return (HR)r;
		p->user = p->ocr;
	}
	return hr(kRecCreateFormTemplate(po.doc->sid, po.page->handle()));
}
HR p_saveform(void *self, BSTR name, int16_t embedded)
{
	KLOCK;
	PageObj &po = pobj(self);
	po.page->p->formName = ws(name);
	std::string file = embedded ? embedded_file(po.doc.get(), "ft", ws(name)) : s8(name);
	return hr(kRecSaveFormTemplateW(po.doc->sid, po.page->handle(), kst::u16(file).c_str()));
}
HR p_applyform(void *self, BSTR name, int16_t embedded)
{
	KLOCK;
	PageObj &po = pobj(self);
	std::string file = embedded ? embedded_file(po.doc.get(), "ft", ws(name)) : s8(name);
	HFORMTEMPLATE *ts = nullptr;
	int32_t n = 0;
	if (RECERR r = kRecLoadFormTemplateLibraryW(po.doc->sid, kst::u16(file).c_str(), 0, &ts, &n)) return hr(r);
	RECERR r = kRecApplyFormTemplateEx(po.doc->sid, po.page->handle(), ts[0]);
	kRecFreeFormTemplateArray(ts, n, 1);
	kRecFree(ts);
	return hr(r);
}
SLOT(Page, 32, p_applyform);
SLOT(Page, 33, p_saveform);
SLOT(Page, 36, p_createform);

/* ---- table cells of a user or OCR zone: the grid of the zone's splitters (kRecLocateTable finds them), cells row
   by row; TableCell.Rect in image pixels (CM_IMAGE) or in the table's grid (CM_TABLE: column, row, 1, 1) ---- */
struct CellState { ZoneRef z; int cell; };
struct Grid { std::vector<int> xs, ys; };
Grid grid_of(const ZoneRef &zs)
{
	Grid g;
	auto &v = zones_of(zs);
	if (zs.index >= (int)v.size()) return g;
	const kst::Zone &z = v[zs.index];
	const RECT &r = z.z.rectBBox;
	g.xs.push_back(r.left);
	g.ys.push_back(r.top);
	for (int x : z.vsplit) if (x > r.left && x < r.right) g.xs.push_back(x);
	for (int y : z.hsplit) if (y > r.top && y < r.bottom) g.ys.push_back(y);
	std::sort(g.xs.begin(), g.xs.end());
	std::sort(g.ys.begin(), g.ys.end());
	g.xs.push_back(r.right);
	g.ys.push_back(r.bottom);
	return g;
}
HR z_tablecells(void *self, void **out) { return give(out, "TableCells", std::make_shared<ZoneRef>(st<ZoneRef>(self))); }
HR tc_locate(void *self)
{
	KLOCK;
	ZoneRef &z = st<ZoneRef>(self);
	if (z.user) return hr(kRecLocateTable(z.doc->sid, z.page->handle(), z.index, 1));
	return S_OK;   /* an OCR zone's table was found by the recognition */
}
int columns(void *self) { return (int)grid_of(st<ZoneRef>(self)).xs.size() - 1; }
int rows(void *self) { return (int)grid_of(st<ZoneRef>(self)).ys.size() - 1; }
HR tc_count(void *self, int32_t *n) { KLOCK; *n = std::max(0, columns(self) * rows(self)); return S_OK; }
HR tc_columns(void *self, int32_t *n) { KLOCK; *n = std::max(0, columns(self)); return S_OK; }
HR tc_rows(void *self, int32_t *n) { KLOCK; *n = std::max(0, rows(self)); return S_OK; }
HR tc_border(void *, int32_t *b) { *b = 0; return S_OK; }
HR tc_item(void *self, int32_t i, void **out)
{
	KLOCK;
	if (i < 0 || i >= columns(self) * rows(self)) return DISP_E_BADINDEX;
	return give(out, "TableCell", std::make_shared<CellState>(CellState{ st<ZoneRef>(self), i }));
}
HR cell_rect(void *self, int32_t mapping, IRECT *r)
{
	KLOCK;
	CellState &c = st<CellState>(self);
	Grid g = grid_of(c.z);
	int cols = (int)g.xs.size() - 1;
	if (cols <= 0) return (HR)kst::fail(rc::ZONE_NOTFOUND_ERR, 0, "the table has no cells");
	int col = c.cell % cols, row = c.cell / cols;
	if (row + 1 >= (int)g.ys.size()) return DISP_E_BADINDEX;
	if (mapping == 1) *r = IRECT{ row, col, 1, 1 };
	else *r = IRECT{ g.ys[row], g.xs[col], g.xs[col + 1] - g.xs[col], g.ys[row + 1] - g.ys[row] };
	return S_OK;
}
SLOT(UserZone, 45, z_tablecells);
SLOT(OCRZone, 29, z_tablecells);
SLOT(TableCells, 8, tc_item);
SLOT(TableCells, 9, tc_count);
SLOT(TableCells, 12, tc_locate);
SLOT(TableCells, 22, tc_border);
SLOT(TableCells, 26, tc_columns);
SLOT(TableCells, 27, tc_rows);
SLOT(TableCell, 9, cell_rect);

/* Document.AutoZoning_Table: the table flags (LZ_TABLE_*) of Kernel.Decomp.PageDescription */
const char *PAGEDESC = "Kernel.Decomp.PageDescription";
HR d_settablezoning(void *self, int32_t v)
{
	KLOCK;
	int sid = st<DocState>(self).sid;
	return hr(kst::sset_int(sid, PAGEDESC, (kst::sint(sid, PAGEDESC) & ~0xFF00) | (v & 0xFF00)));
}
HR d_tablezoning(void *self, int32_t *v) { KLOCK; *v = kst::sint(st<DocState>(self).sid, PAGEDESC) & 0xFF00; return S_OK; }
SLOT(Document, 46, d_settablezoning);
SLOT(Document, 47, d_tablezoning);

} /* namespace */

namespace ipro {

/* the user-written check of the Document's Check event over the words of a recognised page */
void user_check(const DocRef &d, kst::Page *p)
{
	const char *IID = "EE30902E-04B5-45F6-AA87-26344776310B";
	if (!kst::sint(d->sid, "Kernel.OcrMgr.Spell") || sinks(d.get(), IID).empty()) return;
	int page = 0;
	for (size_t i = 0; i < d->pages.size(); i++)
		if (d->pages[i]->p == p) page = (int)i;
	void *doc = nullptr;
	doc_obj(d, &doc);
	auto ask = [&](int zone, const std::u16string &word) {
		int32_t opinion = 1;   /* CR_IF_CORRECT */
		BSTR w = bstr(word);
		fire(d.get(), IID, 0, doc, (int32_t)page, (int32_t)zone, w, &opinion);   /* the sink's marshaler owns w */
		return opinion;
	};
	ask(-1, u"*RegistrationCheck*");
	bool correct = kst::sint(d->sid, CORRECTION) != 0;
	WCH rejected = (WCH)kst::sint(d->sid, "Kernel.Chr.Rejected");
	std::vector<LETTER> &ls = p->letters;
	for (size_t i = 0; i < ls.size();) {
		if (ls[i].code == u' ') { i++; continue; }
		size_t j = i;
		std::u16string w;
		while (j < ls.size() && ls[j].code != u' ') {
			w += ls[j].code;
			if (ls[j++].makeup & (R_ENDOFWORD | R_ENDOFLINE | R_ENDOFZONE)) break;
		}
		if (ask(ls[i].zone, w) == 0 && correct)
			for (size_t k = i; k < j; k++) { ls[k].code = rejected; p->conf[k] = 0; }
		i = j;
	}
	release(doc);
}

} /* namespace ipro */
