/*
 * iproplus_settings.cpp -- stand-in for IproPlus.dll (see iproplus.h): the Engine's SettingManager and its SettingNodes.
 * NOT the maker's engine.
 * The Engine's SettingManager is the kernel's global settings collection (0); its nodes are the kernel's setting tree
 * (kernelapi_settings.cpp), a node's value is the collection's. Save writes the kernel's settings file; Load reads one
 * ("name = value" lines as Save writes them: numbers, enum element names, escaped strings, comma-separated arrays) into
 * the collection, and passes over the settings that this engine does not have.
 */
#include "iproplus.h"
#include <cstring>
#include <cstdio>

using namespace ipro;

namespace {

enum { STS_UNDEFINED = 0, STS_ENUM, STS_INT, STS_DOUBLE, STS_BOOL, STS_STRING, STS_USTRING, STS_ARRAY_INT, STS_ARRAY_DOUBLE,
	STS_ARRAY_ENUM, STS_ARRAY_BOOL, STS_SET };

struct NodeState { int sid; HSETTING h; };           /* h: NULL is the root of the tree */

int type_of(HSETTING h) { int32_t t = STS_UNDEFINED; kRecSettingGetType(h, &t); return t; }
bool is_intarray(int t) { return t == STS_ARRAY_INT || t == STS_ARRAY_ENUM || t == STS_ARRAY_BOOL || t == STS_SET; }
std::string name_of(HSETTING h) { const char *n = ""; if (h) kRecSettingGetName(h, &n); return n; }

std::vector<HSETTING> children(HSETTING h)
{
	std::vector<HSETTING> c;
	for (HSETTING k = nullptr; kRecSettingGetNextChild(h, k, &k) == 0 && k;) c.push_back(k);
	return c;
}

/* a child by its name or index */
HR child(HSETTING h, const VARIANT &item, HSETTING *out)
{
	if (item.vt != VT_BSTR) {
		auto c = children(h);
		int i = v_int(item, -1);
		if (i < 0 || i >= (int)c.size()) return DISP_E_BADINDEX;
		*out = c[i];
		return S_OK;
	}
	return hr(kRecSettingGetHandle(h, s8(item.bstrVal).c_str(), out, nullptr));
}

/* the value (or the default) of a setting in sid as a VARIANT; index: an array's element */
HR value(int sid, HSETTING h, int index, bool dflt, VARIANT *v)
{
	memset(v, 0, sizeof *v);
	int t = type_of(h);
	RECERR r = 0;
	if (t == STS_UNDEFINED) return S_OK;
	if (t == STS_STRING) {
		const char *s = nullptr;
		r = dflt ? kRecSettingGetStringDefault(h, &s) : kRecSettingGetString(sid, h, &s);
		v_set_str(v, kst::u16(std::string(s ? s : "")));
	}
	else if (t == STS_USTRING) {
		const WCH *s = nullptr;
		r = dflt ? kRecSettingGetUStringDefault(h, &s) : kRecSettingGetUString(sid, h, &s);
		v_set_str(v, s ? kst::u16(s) : u"");
	}
	else if (t == STS_DOUBLE || t == STS_ARRAY_DOUBLE) {
		if (t == STS_ARRAY_DOUBLE && index < 0) return (HR)kst::fail(rc::API_PARAMETER_ERR, 0, name_of(h) + " is an array: name an element");
		v->vt = VT_R8;
		r = t == STS_DOUBLE ? (dflt ? kRecSettingGetDoubleDefault(h, &v->dblVal) : kRecSettingGetDouble(sid, h, &v->dblVal))
			: (dflt ? kRecSettingGetDoubleArrayDefaultAt(h, index, &v->dblVal) : kRecSettingGetDoubleArrayAt(sid, h, index, &v->dblVal));
	}
	else {
		if (is_intarray(t) && index < 0) return (HR)kst::fail(rc::API_PARAMETER_ERR, 0, name_of(h) + " is an array: name an element");
		int32_t i = 0;
		r = !is_intarray(t) ? (dflt ? kRecSettingGetIntDefault(h, &i) : kRecSettingGetInt(sid, h, &i))
			: (dflt ? kRecSettingGetIntArrayDefaultAt(h, index, &i) : kRecSettingGetIntArrayAt(sid, h, index, &i));
		if (t == STS_BOOL || t == STS_ARRAY_BOOL) { v->vt = VT_BOOL; v->boolVal = vb(i != 0); }
		else v_set_int(v, i);
	}
	return hr(r);
}

/* a settings file line's value set in sid */
RECERR set_text(int sid, HSETTING h, const std::string &text)
{
	int t = type_of(h);
	if (t == STS_STRING || t == STS_USTRING) {
		std::string s;
		for (size_t i = 0; i < text.size(); i++)
			if (text[i] == '\\' && i + 1 < text.size()) { char c = text[++i]; s += c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
			else s += text[i];
		return t == STS_STRING ? kRecSettingSetString(sid, h, s.c_str()) : kRecSettingSetUString(sid, h, kst::u16(s).c_str());
	}
	if (t == STS_DOUBLE) return kRecSettingSetDouble(sid, h, atof(text.c_str()));
	std::vector<std::string> items;
	for (size_t b = 0; b <= text.size();) {
		size_t e = text.find(',', b);
		if (e == std::string::npos) e = text.size();
		items.push_back(text.substr(b, e - b));
		b = e + 1;
	}
	if (t == STS_ARRAY_DOUBLE) {
		std::vector<double> d;
		for (auto &s : items) d.push_back(atof(s.c_str()));
		int32_t size = 0;
		kRecSettingGetSizeOfArray(h, &size);
		if ((int)d.size() != size) return kst::fail(rc::API_PARAMETER_ERR, 0, name_of(h) + " needs " + std::to_string(size) + " values");
		return kRecSettingSetDoubleArray(sid, h, d.data());
	}
	std::vector<int32_t> n;
	for (auto &s : items) {
		int32_t v = (int32_t)strtol(s.c_str(), nullptr, 0), count = 0;
		if ((t == STS_ENUM || t == STS_ARRAY_ENUM) && kRecSettingGetNumberOfEnumElements(h, &count) == 0)
			for (int32_t e = 0; e < count; e++) {
				const char *id = nullptr; int32_t ev = 0;
				if (kRecSettingGetEnumElement(h, e, &id, &ev) == 0 && id && s == id) v = ev;
			}
		n.push_back(v);
	}
	if (!is_intarray(t)) return kRecSettingSetInt(sid, h, n[0]);
	int32_t size = 0;
	kRecSettingGetSizeOfArray(h, &size);
	if ((int)n.size() != size) return kst::fail(rc::API_PARAMETER_ERR, 0, name_of(h) + " needs " + std::to_string(size) + " values");
	return kRecSettingSetIntArray(sid, h, n.data());
}

/* ---- SettingManager ---- */
HR e_settingmanager(void *, void **out)
{
	if (HR r = engine_check()) return r;
	return give(out, "SettingManager", std::make_shared<NodeState>(NodeState{ engine_sid(), nullptr }));
}
HR sm_item(void *self, VARIANT item, void **out)
{
	HSETTING h = nullptr;
	if (HR r = child(nullptr, item, &h)) return r;
	return give(out, "SettingNode", std::make_shared<NodeState>(NodeState{ st<NodeState>(self).sid, h }));
}
HR sm_save(void *self, BSTR file, VBOOL full, VBOOL append)
{
	return hr(kRecSettingSaveW(st<NodeState>(self).sid, nullptr, ws(file).c_str(), full != 0, append != 0));
}
HR sm_load(void *self, BSTR file)
{
	std::string name = s8(file);
	FILE *f = fopen(name.c_str(), "r");
	if (!f) return (HR)kst::fail(rc::FILE_OPEN_ERR, errno, "cannot open the settings file " + name);
	char buf[8192];
	RECERR r = 0;
	for (int line = 1; !r && fgets(buf, sizeof buf, f); line++) {
		std::string s = buf;
		while (!s.empty() && (s.back() == '\n' || s.back() == '\r')) s.pop_back();
		size_t eq = s.find(" = ");
		if (s.empty() || s[0] == '#' || eq == std::string::npos) continue;
		HSETTING h = nullptr;
		BOOL32 has = 0;
		if (kRecSettingGetHandle(nullptr, s.substr(0, eq).c_str(), &h, &has) || !has) continue;
		r = set_text(st<NodeState>(self).sid, h, s.substr(eq + 3));
	}
	fclose(f);
	return hr(r);
}
SLOT(Engine, 29, e_settingmanager);
SLOT(SettingManager, 9, sm_item);
SLOT(SettingManager, 13, sm_save);
SLOT(SettingManager, 14, sm_load);

/* ---- SettingNode ---- */
HR n_name(void *self, BSTR *s)
{
	std::string n = name_of(st<NodeState>(self).h);
	*s = bstr(n.substr(n.rfind('.') == std::string::npos ? 0 : n.rfind('.') + 1));
	return S_OK;
}
HR n_fullname(void *self, BSTR *s) { *s = bstr(name_of(st<NodeState>(self).h)); return S_OK; }
HR n_has(void *self, VBOOL *b) { *b = vb(type_of(st<NodeState>(self).h) != STS_UNDEFINED); return S_OK; }
HR n_type(void *self, int32_t *t) { *t = type_of(st<NodeState>(self).h); return S_OK; }
HR n_default(void *self, int32_t index, VARIANT *v) { return value(0, st<NodeState>(self).h, index, true, v); }
HR n_value(void *self, int32_t index, VARIANT *v) { return value(st<NodeState>(self).sid, st<NodeState>(self).h, index, false, v); }
Coll node_coll(NodeState n)
{
	return Coll{ [n] { return (int)children(n.h).size(); },
		[n](int i, void **out) -> HR {
			auto c = children(n.h);
			if (i < 0 || i >= (int)c.size()) return DISP_E_BADINDEX;
			return give(out, "SettingNode", std::make_shared<NodeState>(NodeState{ n.sid, c[i] }));
		} };
}
HR n_enum(void *self, void **out) { return new_enum(node_coll(st<NodeState>(self)), out); }
HR n_count(void *self, int32_t *n) { *n = node_coll(st<NodeState>(self)).count(); return S_OK; }
HR n_item(void *self, VARIANT item, void **out)
{
	NodeState n = st<NodeState>(self);
	if (HR r = child(n.h, item, &n.h)) return r;
	return give(out, "SettingNode", std::make_shared<NodeState>(n));
}
SLOT(SettingNode, 7, n_name);
SLOT(SettingNode, 8, n_fullname);
SLOT(SettingNode, 9, n_has);
SLOT(SettingNode, 10, n_type);
SLOT(SettingNode, 12, n_default);
SLOT(SettingNode, 14, n_value);
SLOT(SettingNode, 17, n_enum);
SLOT(SettingNode, 18, n_count);
SLOT(SettingNode, 19, n_item);

} /* namespace */
