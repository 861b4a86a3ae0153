/*
 * iproplus_recog.cpp -- stand-in for IproPlus.dll (see iproplus.h): the recognition output and what steers it. NOT the
 * maker's engine. The classes here read and change the pages and settings of the engine stand-in core:
 *  - Converter properties (Converter.Item, _NewEnum, Property; ConverterProperty): a converter's properties are the
 *    settings under its name in the engine's settings (Converters.Text.Text.CodePage...); a property group is a node
 *    with children. CodePage (a Windows code page number, 0: Kernel.Chr.CodePage) is the code page of the text outputs.
 *  - RecognitionLanguages/RecognitionLanguage of the Engine (the engine's settings) and of a Document (its own):
 *    the flags of Kernel.Languages, one language a LANGUAGES value.
 *  - Statistics (Page.GetStatistics): computed from the page's last recognition. A word is suspect when one of its
 *    letters has a confidence under 60 (of 100); the full recognition time is preprocessing + decomposition +
 *    recognition.
 *  - Characters/Character (Page.Characters) and Page.CharacterArray (a SAFEARRAY of the wrapper's
 *    NativeIPROCHARACTER, 88 bytes): the page's letters as IPRO characters, spaces included (so SpaceCount, the
 *    spaces before a character that are not characters themselves, is 0); between two lines (or zones) comes a line
 *    break character (code '\r', Data CH_TYPE_FRESH_LINE), so that the text of a zone or cell ends with its letters.
 *  - UserZones/UserZone (the page's user zones; Page.LocateZones makes the located zones the user zones) and
 *    OCRZones/OCRZone (the zones of the last layout analysis or recognition). The checking flags of a zone
 *    (IgnoreCase ... CorrectProperNames) are bits of its ZONE.chk_control above the CHK_* flags (ZC_* below).
 *  - UserZones.SaveTemplate and Page.ApplyZoneTemplate: the zone file of kernelapi_ocr.cpp.
 */
#include "iproplus.h"
#include <cstring>

using namespace ipro;

namespace {

/* ---- converter properties: settings nodes under the converter's node ---- */
enum { STS_ENUM = 1, STS_INT = 2, STS_DOUBLE = 3, STS_BOOL = 4, STS_STRING = 5, STS_USTRING = 6 };
enum { PROPERTY_BOOL = 1, PROPERTY_STRING, PROPERTY_LONG, PROPERTY_DOUBLE, PROPERTY_ENUM, PROPERTY_GROUP };

struct PropState { std::string conv; HSETTING node; };
std::string conv_name(void *converter)
{
	BSTR name = nullptr;
	typedef HR (*GetName)(void *, BSTR *);
	((GetName)((Obj *)converter)->vtbl[10])(converter, &name);   /* Converter.GetName */
	std::string s = s8(name);
	SysFreeString(name);
	return s;
}

/* a property by its name under the converter ("" or ".": the converter's own node, the group of its properties) */
HR prop_by_name(const std::string &conv, const std::string &name, void **out)
{
	KLOCK;
	std::string full = name.empty() || name == "." ? conv : conv + "." + name;
	HSETTING h = nullptr;
	if (RECERR r = kRecSettingGetHandle(nullptr, full.c_str(), &h, nullptr)) return hr(r);
	return give(out, "ConverterProperty", std::make_shared<PropState>(PropState{ conv, h }));
}

Coll props_coll(const std::string &conv, HSETTING parent)
{
	auto children = [parent] {
		std::vector<HSETTING> c;
		for (HSETTING h = nullptr; kRecSettingGetNextChild(parent, h, &h) == 0 && h;) c.push_back(h);
		return c;
	};
	return Coll{ [children] { KLOCK; return (int)children().size(); },
		[conv, children](int i, void **out) -> HR {
			KLOCK;
			auto c = children();
			if (i < 0 || i >= (int)c.size()) return DISP_E_BADINDEX;
			return give(out, "ConverterProperty", std::make_shared<PropState>(PropState{ conv, c[i] }));
		} };
}

HR value_of(HSETTING h, VARIANT *v)
{
	BOOL32 has = 0;
	kRecSettingHasSetting(h, &has);
	if (!has) { memset(v, 0, sizeof *v); return S_OK; }   /* a group has no value */
	return get_value(0, h, -1, false, v);
}

HR c_enum(void *self, void **out)
{
	KLOCK;
	std::string conv = conv_name(self);
	HSETTING h = nullptr;
	if (RECERR r = kRecSettingGetHandle(nullptr, conv.c_str(), &h, nullptr)) return hr(r);
	return new_enum(props_coll(conv, h), out);
}
HR c_getproperty(void *self, BSTR name, VARIANT *value)
{
	KLOCK;
	HSETTING h = nullptr;
	if (RECERR r = kRecSettingGetHandle(nullptr, (conv_name(self) + "." + s8(name)).c_str(), &h, nullptr)) return hr(r);
	return value_of(h, value);
}
HR c_item(void *self, VARIANT index, void **out)
{
	KLOCK;
	std::string conv = conv_name(self);
	if (index.vt == VT_BSTR) return prop_by_name(conv, s8(index.bstrVal), out);
	HSETTING h = nullptr;
	if (RECERR r = kRecSettingGetHandle(nullptr, conv.c_str(), &h, nullptr)) return hr(r);
	return props_coll(conv, h).item(v_int(index, -1), out);
}
SLOT(Converter, 7, c_enum);
SLOT(Converter, 8, c_getproperty);
SLOT(Converter, 22, c_item);

PropState &ps(void *self) { return st<PropState>(self); }
HR cp_enum(void *self, void **out) { return new_enum(props_coll(ps(self).conv, ps(self).node), out); }
HR cp_value(void *self, VARIANT *v) { KLOCK; return value_of(ps(self).node, v); }
HR cp_fullname(void *self, BSTR *s)
{
	KLOCK;
	const char *n = nullptr;
	kRecSettingGetName(ps(self).node, &n);
	std::string full = n ? n : "";
	*s = bstr(full.size() > ps(self).conv.size() ? full.substr(ps(self).conv.size() + 1) : std::string());
	return S_OK;
}
HR cp_type(void *self, int32_t *t)
{
	KLOCK;
	int32_t type = 0;
	kRecSettingGetType(ps(self).node, &type);
	switch (type) {
	case STS_BOOL: *t = PROPERTY_BOOL; break;
	case STS_STRING: case STS_USTRING: *t = PROPERTY_STRING; break;
	case STS_INT: *t = PROPERTY_LONG; break;
	case STS_DOUBLE: *t = PROPERTY_DOUBLE; break;
	case STS_ENUM: *t = PROPERTY_ENUM; break;
	default: *t = PROPERTY_GROUP; break;
	}
	return S_OK;
}
HR cp_visible(void *self, VBOOL *v)
{
	KLOCK;
	BOOL32 hidden = 0;
	kRecSettingIsFlagSet(ps(self).node, 1 /* STSFLG_HIDDEN */, &hidden);
	*v = vb(!hidden);
	return S_OK;
}
SLOT(ConverterProperty, 7, cp_enum);
SLOT(ConverterProperty, 8, cp_value);
SLOT(ConverterProperty, 11, cp_fullname);
SLOT(ConverterProperty, 13, cp_type);
SLOT(ConverterProperty, 18, cp_visible);

/* ---- recognition languages: Kernel.Languages of a settings collection ---- */
struct LangsState { int sid; DocRef doc; };            /* doc keeps a document's collection alive */
struct LangState { int sid; DocRef doc; int id; };
Coll langs_coll(const LangsState &s)
{
	return Coll{ [] { return kst::LANG_COUNT; },
		[s](int i, void **out) -> HR {
			if (i < 0 || i >= kst::LANG_COUNT) return DISP_E_BADINDEX;
			return give(out, "RecognitionLanguage", std::make_shared<LangState>(LangState{ s.sid, s.doc, i }));
		} };
}
HR e_langs(void *, void **out) { if (HR r = engine_check()) return r; return give(out, "RecognitionLanguages", std::make_shared<LangsState>(LangsState{ 0, nullptr })); }
HR d_langs(void *self, void **out)
{
	DocRef d = ref<DocState>(self);
	return give(out, "RecognitionLanguages", std::make_shared<LangsState>(LangsState{ d->sid, d }));
}
HR ls_enum(void *self, void **out) { return new_enum(langs_coll(st<LangsState>(self)), out); }
HR ls_item(void *self, int32_t i, void **out) { return langs_coll(st<LangsState>(self)).item(i, out); }
HR ls_count(void *, int32_t *n) { *n = kst::LANG_COUNT; return S_OK; }
HR ls_disableall(void *self)
{
	KLOCK;
	std::vector<int32_t> none(kst::LANG_COUNT, 0);
	return hr(kRecSetLanguages(st<LangsState>(self).sid, none.data()));
}
SLOT(Engine, 21, e_langs);
SLOT(Document, 12, d_langs);
SLOT(RecognitionLanguages, 7, ls_enum);
SLOT(RecognitionLanguages, 8, ls_item);
SLOT(RecognitionLanguages, 9, ls_count);
SLOT(RecognitionLanguages, 12, ls_disableall);

HR l_id(void *self, int32_t *id) { *id = st<LangState>(self).id; return S_OK; }
HR l_setenabled(void *self, VBOOL v)
{
	KLOCK;
	LangState &l = st<LangState>(self);
	return hr(kRecSettingSetIntArrayAt(l.sid, kst::shandle("Kernel.Languages"), l.id, v ? 1 : 0));
}
HR l_enabled(void *self, VBOOL *v)
{
	KLOCK;
	LangState &l = st<LangState>(self);
	std::vector<int> ena = kst::sarr(l.sid, "Kernel.Languages");
	*v = vb(l.id < (int)ena.size() && ena[l.id]);
	return S_OK;
}
SLOT(RecognitionLanguage, 7, l_id);
SLOT(RecognitionLanguage, 17, l_setenabled);
SLOT(RecognitionLanguage, 18, l_enabled);

/* ---- Statistics of a page ---- */
const uint32_t FILTER_DEFAULT = 0x80000000u;
struct Stats { int v[12]; };
HR p_statistics(void *self, void **out)
{
	KLOCK;
	const kst::Page *p = st<PageObj>(self).page->p;
	const STATISTIC &s = p->stat;
	int suspect = 0, low = 100, tables = 0, graphics = 0;
	for (size_t i = 0; i <= p->letters.size(); i++) {
		bool end = i == p->letters.size() || p->letters[i].code == u' ';
		if (!end) low = std::min(low, p->conf[i]);
		if (end || (p->letters[i].makeup & (R_ENDOFWORD | R_ENDOFLINE))) { if (low < 60) suspect++; low = 100; }
	}
	for (const kst::Zone &z : p->ocr) { tables += z.z.type == kst::WT_TABLE; graphics += z.z.type == kst::WT_GRAPHIC; }
	bool rec = p->recognized;
	Stats res = { { rec ? s.iChrNumber : 0, rec ? s.iWordNumber : 0, rec ? s.iChrRejected : 0, suspect, (int)p->ocr.size(), tables,
		graphics, s.iRecognitionTime, s.iReadingTime, s.iPreprocTime + s.iDecompTime + s.iRecognitionTime, s.iPreprocTime, s.iDecompTime } };
	return give(out, "Statistics", std::make_shared<Stats>(res));
}
SLOT(Page, 14, p_statistics);
template <int I> HR stat_get(void *self, int32_t *v) { *v = st<Stats>(self).v[I]; return S_OK; }
template <int I> struct StatReg { StatReg() { reg("Statistics", 7 + I, (void *)stat_get<I>); StatReg<I - 1>(); } };
template <> struct StatReg<-1> { StatReg() {} };
StatReg<11> stat_reg_;

/* ---- characters: the page's letters as IPRO characters ---- */
struct IproChar {     /* the wrapper's NativeIPROCHARACTER */
	int32_t left, top, width, height, code, baseLine, confidence, fontSize, font, data, language, language2;
	uint32_t foreColor, backColor;
	int32_t spaceCount, spaceType;
	void *guesses, *suggestions;
	int16_t certainWord;
	int32_t padding;
};
static_assert(sizeof(IproChar) == 88, "NativeIPROCHARACTER is 88 bytes");
const int CH_TYPE_FRESH_LINE = 0x0001;
const uint32_t RR_DICTIONARY_WORD = 0x40000000u;

/* the characters of an OCR zone and table cell (-1: every one) */
std::vector<IproChar> ipro_chars(const kst::Page *p, int zone, int cell)
{
	std::vector<IproChar> r;
	int lang = p->langs.empty() ? 0 : p->langs[0];
	bool fresh = false;
	for (size_t i = 0; i < p->letters.size(); i++) {
		const LETTER &l = p->letters[i];
		if ((zone >= 0 && l.zone != zone) || (cell >= 0 && l.cellNum != cell)) continue;
		if (fresh) {
			IproChar b = r.back();
			b.left += b.width; b.width = 0; b.code = u'\r'; b.data = CH_TYPE_FRESH_LINE; b.confidence = 100;
			r.push_back(b);
		}
		IproChar c = {};
		c.left = l.left; c.top = l.top; c.width = l.width; c.height = l.height; c.code = l.code;
		c.baseLine = l.top + l.height; c.confidence = p->conf[i]; c.fontSize = l.height * 72 / std::max(1, p->dpiy);
		c.language = c.language2 = lang; c.backColor = 0xFFFFFF;
		c.certainWord = vb(l.info & RR_DICTIONARY_WORD);
		r.push_back(c);
		fresh = l.makeup & (R_ENDOFLINE | R_ENDOFZONE);
	}
	return r;
}

int v_index(const VARIANT &v) { return v_empty(v) ? -1 : v_int(v, -1); }

/* the record info of NativeIPROCHARACTER for the SAFEARRAY (GUID 5DB72206-F009-49A8-8907-13F544010E28) */
HR ri_qi(void *self, const void *, void **out) { *out = self; return S_OK; }
uint32_t ri_ref(void *) { return 1; }
HR ri_init(void *, void *rec) { memset(rec, 0, sizeof(IproChar)); return S_OK; }
HR ri_clear(void *, void *rec)
{
	IproChar *c = (IproChar *)rec;
	SafeArrayDestroy((SAFEARRAY *)c->guesses);
	SafeArrayDestroy((SAFEARRAY *)c->suggestions);
	c->guesses = c->suggestions = nullptr;
	return S_OK;
}
HR ri_copy(void *, void *from, void *to) { memcpy(to, from, sizeof(IproChar)); ((IproChar *)to)->guesses = ((IproChar *)to)->suggestions = nullptr; return S_OK; }
HR ri_guid(void *, void *g) { *(GUID_ *)g = GUID_{ 0x5DB72206, 0xF009, 0x49A8, { 0x89, 0x07, 0x13, 0xF5, 0x44, 0x01, 0x0E, 0x28 } }; return S_OK; }
HR ri_name(void *, BSTR *s) { *s = bstr(std::string("NativeIPROCHARACTER")); return S_OK; }
HR ri_size(void *, uint32_t *n) { *n = sizeof(IproChar); return S_OK; }
void *ri_vtbl[] = { (void *)ri_qi, (void *)ri_ref, (void *)ri_ref, (void *)ri_init, (void *)ri_clear, (void *)ri_copy, (void *)ri_guid,
	(void *)ri_name, (void *)ri_size };
void *ri_obj = ri_vtbl;

HR p_characterarray(void *self, VARIANT zone, VARIANT cell, SAFEARRAY **out)
{
	KLOCK;
	std::vector<IproChar> chars = ipro_chars(st<PageObj>(self).page->p, v_index(zone), v_index(cell));
	SAFEARRAYBOUND b = { (uint32_t)chars.size(), 0 };
	SAFEARRAY *sa = SafeArrayCreateEx(VT_RECORD, 1, &b, &ri_obj);
	if (!sa) return E_OUTOFMEMORY;
	if (!chars.empty()) memcpy(sa->pvData, chars.data(), chars.size() * sizeof(IproChar));
	*out = sa;
	return S_OK;
}
SLOT(Page, 19, p_characterarray);

struct CharsState { std::vector<IproChar> chars; int zone, cell; };
Coll chars_coll(const std::shared_ptr<CharsState> &s)
{
	return Coll{ [s] { return (int)s->chars.size(); },
		[s](int i, void **out) -> HR {
			if (i < 0 || i >= (int)s->chars.size()) return DISP_E_BADINDEX;
			return give(out, "Character", std::make_shared<IproChar>(s->chars[i]));
		} };
}
HR p_characters(void *self, VARIANT zone, VARIANT cell, void **out)
{
	KLOCK;
	int z = v_index(zone), c = v_index(cell);
	return give(out, "Characters", std::make_shared<CharsState>(CharsState{ ipro_chars(st<PageObj>(self).page->p, z, c), z, c }));
}
SLOT(Page, 18, p_characters);
HR cs_enum(void *self, void **out) { return new_enum(chars_coll(ref<CharsState>(self)), out); }
HR cs_item(void *self, int32_t i, void **out) { return chars_coll(ref<CharsState>(self)).item(i, out); }
HR cs_count(void *self, int32_t *n) { *n = (int)st<CharsState>(self).chars.size(); return S_OK; }
SLOT(Characters, 7, cs_enum);
SLOT(Characters, 8, cs_item);
SLOT(Characters, 9, cs_count);
HR ch_code(void *self, int32_t *v) { *v = st<IproChar>(self).code; return S_OK; }
HR ch_data(void *self, int32_t *v) { *v = st<IproChar>(self).data; return S_OK; }
HR ch_spaceinfo(void *self, int32_t *count, int32_t *type) { *count = st<IproChar>(self).spaceCount; *type = st<IproChar>(self).spaceType; return S_OK; }
SLOT(Character, 12, ch_code);
SLOT(Character, 17, ch_data);
SLOT(Character, 26, ch_spaceinfo);

/* ---- zones: UserZones/UserZone over the page's user zones, OCRZones/OCRZone over its OCR zones ---- */
enum : uint32_t { ZC_IGNORECASE = 0x100, ZC_NOUSERDICT = 0x200, ZC_NOVERTDICT = 0x400, ZC_NOSPELLDICT = 0x800, ZC_NOCORRECTION = 0x1000,
	ZC_NOUSERCHECK = 0x2000, ZC_IGNOREWHITESPACE = 0x4000, ZC_CHECKFULLLINES = 0x8000, ZC_INCLUDEPUNCT = 0x10000, ZC_PROPERNAMES = 0x20000 };
HR zone_at(void *self, kst::Zone **out)
{
	ZoneRef &z = st<ZoneRef>(self);
	std::vector<kst::Zone> &v = zones_of(z);
	if (z.index < 0 || z.index >= (int)v.size()) return (HR)kst::fail(rc::ZONE_NOTFOUND_ERR, z.index, "no zone " + std::to_string(z.index));
	*out = &v[z.index];
	return S_OK;
}
#define ZONE_OR_FAIL(z) KLOCK; kst::Zone *z = nullptr; if (HR r_ = zone_at(self, &z)) return r_

Coll zones_coll(const ZoneRef &zs)
{
	return Coll{ [zs] { KLOCK; return (int)zones_of(zs).size(); },
		[zs](int i, void **out) -> HR {
			KLOCK;
			if (i < 0 || i >= (int)zones_of(zs).size()) return (HR)kst::fail(rc::ZONE_NOTFOUND_ERR, i, "no zone " + std::to_string(i));
			return give(out, zs.user ? "UserZone" : "OCRZone", std::make_shared<ZoneRef>(ZoneRef{ zs.doc, zs.page, zs.user, i }));
		} };
}
HR p_userzones(void *self, void **out) { PageObj &p = st<PageObj>(self); return give(out, "UserZones", std::make_shared<ZoneRef>(ZoneRef{ p.doc, p.page, true, -1 })); }
HR p_ocrzones(void *self, void **out) { PageObj &p = st<PageObj>(self); return give(out, "OCRZones", std::make_shared<ZoneRef>(ZoneRef{ p.doc, p.page, false, -1 })); }
HR p_applyzonetemplate(void *self, BSTR name, VBOOL embedded)
{
	KLOCK;
	if (embedded) return E_NOTIMPL;   /* a template kept in the document: none here */
	return hr(kRecLoadZonesW(st<PageObj>(self).page->handle(), ws(name).c_str()));
}
SLOT(Page, 12, p_userzones);
SLOT(Page, 13, p_ocrzones);
SLOT(Page, 31, p_applyzonetemplate);

HR zs_enum(void *self, void **out) { return new_enum(zones_coll(st<ZoneRef>(self)), out); }
HR zs_item(void *self, int32_t i, void **out) { return zones_coll(st<ZoneRef>(self)).item(i, out); }
HR zs_count(void *self, int32_t *n) { *n = zones_coll(st<ZoneRef>(self)).count(); return S_OK; }
HR zs_savetemplate(void *self, BSTR file, VBOOL toFile)
{
	KLOCK;
	if (!toFile) return E_NOTIMPL;    /* a template kept in the document: none here */
	return hr(kRecSaveZonesW(st<ZoneRef>(self).page->handle(), ws(file).c_str()));
}
HR zs_add(void *self, int32_t type, int32_t index, void **out)
{
	KLOCK;
	ZoneRef &zs = st<ZoneRef>(self);
	std::vector<kst::Zone> &v = zones_of(zs);
	if (index < 0 || index > (int)v.size()) index = (int)v.size();
	kst::Zone z;
	memset(&z.z, 0, sizeof z.z);
	z.z.type = type;
	z.z.filter = FILTER_DEFAULT;
	v.insert(v.begin() + index, z);
	return give(out, "UserZone", std::make_shared<ZoneRef>(ZoneRef{ zs.doc, zs.page, true, index }));
}
HR zs_remove(void *self, VARIANT item)
{
	KLOCK;
	ZoneRef &zs = st<ZoneRef>(self);
	std::vector<kst::Zone> &v = zones_of(zs);
	int i = item.vt == VT_DISPATCH && item.punkVal ? st<ZoneRef>(item.punkVal).index : v_int(item, -1);
	if (i < 0 || i >= (int)v.size()) return (HR)kst::fail(rc::ZONE_NOTFOUND_ERR, i, "no zone " + std::to_string(i));
	v.erase(v.begin() + i);
	return S_OK;
}
HR zs_removeall(void *self) { KLOCK; zones_of(st<ZoneRef>(self)).clear(); return S_OK; }
SLOT(UserZones, 7, zs_enum);
SLOT(UserZones, 8, zs_item);
SLOT(UserZones, 9, zs_count);
SLOT(UserZones, 12, zs_savetemplate);
SLOT(UserZones, 14, zs_add);
SLOT(UserZones, 15, zs_remove);
SLOT(UserZones, 16, zs_removeall);
SLOT(OCRZones, 7, zs_enum);
SLOT(OCRZones, 8, zs_item);
SLOT(OCRZones, 9, zs_count);

/* IPRORECT: top, left, Width, Height */
struct IproRect { int32_t top, left, width, height; };
HR z_type(void *self, int32_t *v) { ZONE_OR_FAIL(z); *v = z->z.type; return S_OK; }
HR z_rect(void *self, IproRect *v)
{
	ZONE_OR_FAIL(z);
	const RECT &b = z->z.rectBBox;
	*v = IproRect{ b.top, b.left, b.right - b.left, b.bottom - b.top };
	return S_OK;
}
HR z_setrect(void *self, IproRect v) { ZONE_OR_FAIL(z); z->z.rectBBox = RECT{ v.left, v.top, v.left + v.width, v.top + v.height }; return S_OK; }
HR z_module(void *self, int32_t *v) { ZONE_OR_FAIL(z); *v = z->z.rm; return S_OK; }
HR z_setmodule(void *self, int32_t v) { ZONE_OR_FAIL(z); z->z.rm = v; return S_OK; }
HR z_fm(void *self, int32_t *v) { ZONE_OR_FAIL(z); *v = z->z.fm; return S_OK; }
HR z_setfm(void *self, int32_t v) { ZONE_OR_FAIL(z); z->z.fm = v; return S_OK; }
/* the zone's filter; the default filter is the document's (Document.Filter) */
HR z_filter(void *self, uint32_t *v)
{
	ZONE_OR_FAIL(z);
	*v = z->z.filter & FILTER_DEFAULT ? (uint32_t)kst::sint(st<ZoneRef>(self).doc->sid, "Kernel.Chr.DefaultFilter") : z->z.filter;
	return S_OK;
}
HR z_setfilter(void *self, uint32_t v) { ZONE_OR_FAIL(z); z->z.filter = v; return S_OK; }
HR z_dictsection(void *self, BSTR *s)
{
	ZONE_OR_FAIL(z);
	size_t n = 0;
	while (n < 16 && z->z.chk_sect[n]) n++;
	*s = bstr(std::u16string(z->z.chk_sect, z->z.chk_sect + n));
	return S_OK;
}
template <uint32_t F> HR z_flag(void *self, VBOOL *v) { ZONE_OR_FAIL(z); *v = vb(z->z.chk_control & F); return S_OK; }
template <uint32_t F> HR z_setflag(void *self, VBOOL v) { ZONE_OR_FAIL(z); z->z.chk_control = v ? z->z.chk_control | F : z->z.chk_control & ~F; return S_OK; }
SLOT(UserZone, 9, z_type);
SLOT(UserZone, 11, z_rect);
SLOT(UserZone, 12, z_setrect);
SLOT(UserZone, 17, z_module);
SLOT(UserZone, 18, z_setmodule);
SLOT(UserZone, 19, z_fm);
SLOT(UserZone, 20, z_setfm);
SLOT(UserZone, 21, z_filter);
SLOT(UserZone, 22, z_setfilter);
SLOT(UserZone, 23, z_dictsection);
SLOT(UserZone, 25, z_flag<ZC_IGNORECASE>);
SLOT(UserZone, 27, z_flag<ZC_NOUSERDICT>);
SLOT(UserZone, 29, z_flag<ZC_NOVERTDICT>);
SLOT(UserZone, 31, z_flag<ZC_NOSPELLDICT>);
SLOT(UserZone, 33, z_flag<ZC_NOCORRECTION>);
SLOT(UserZone, 35, z_flag<ZC_NOUSERCHECK>);
SLOT(UserZone, 37, z_flag<ZC_IGNOREWHITESPACE>);
SLOT(UserZone, 39, z_flag<ZC_CHECKFULLLINES>);
SLOT(UserZone, 40, z_setflag<ZC_CHECKFULLLINES>);
SLOT(UserZone, 41, z_flag<ZC_INCLUDEPUNCT>);
SLOT(UserZone, 43, z_flag<ZC_PROPERNAMES>);
SLOT(OCRZone, 9, z_type);
SLOT(OCRZone, 10, z_rect);

} /* namespace */
