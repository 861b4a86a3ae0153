/*
 * iproplus.cpp -- stand-in for IproPlus.dll (libIproPlus.so): DllGetClassObject and the class factory of the Engine
 * and ImageInfo classes, the object model (vtables, reference counts, QueryInterface), the enumerator of the
 * collections (IEnumVARIANT: Next, Skip, Reset) and the connection points of the events. NOT the maker's engine;
 * see iproplus.h. The classes' slots are in iproplus_*.cpp.
 */
#include "iproplus.h"
#include <cstring>
#include <cstdio>
#include <set>

namespace ipro {

namespace {

HR notimpl() { return E_NOTIMPL; }

std::map<std::string, void **> &classes()
{
	static std::map<std::string, void **> &m = *new std::map<std::string, void **>();   /* kept to the end: finalizers release objects late */
	return m;
}

HR obj_qi(void *self, const GUID_ *iid, void **out);
uint32_t obj_addref(void *self) { return (uint32_t)++((Obj *)self)->ref; }
uint32_t obj_release(void *self);

void **table(const char *cls)
{
	auto &m = classes();
	auto it = m.find(cls);
	if (it != m.end()) return it->second;
	void **vt = new void *[NSLOTS];
	for (int i = 0; i < NSLOTS; i++) vt[i] = (void *)notimpl;
	vt[0] = (void *)obj_qi;
	vt[1] = (void *)obj_addref;
	vt[2] = (void *)obj_release;
	m[cls] = vt;
	return vt;
}

/* events: the connection points of each object */
struct Sink { std::string iid; uint32_t cookie; void *sink; };
/* kept to the process's end (never destroyed): the wrapper's finalizers release objects after static destructors ran */
std::mutex &g_evlock = *new std::mutex();
std::map<void *, std::vector<Sink>> &g_sinks = *new std::map<void *, std::vector<Sink>>();
std::map<void *, std::vector<std::string>> &g_evobjs = *new std::map<void *, std::vector<std::string>>();
uint32_t g_cookie = 0;

std::string guid_text(const GUID_ *g)
{
	char b[40];
	snprintf(b, sizeof b, "%08X-%04X-%04X-%02X%02X-%02X%02X%02X%02X%02X%02X", g->d1, g->d2, g->d3, g->d4[0], g->d4[1],
		g->d4[2], g->d4[3], g->d4[4], g->d4[5], g->d4[6], g->d4[7]);
	return b;
}

std::string upper(std::string s)
{
	for (char &c : s) c = (char)toupper((unsigned char)c);
	return s;
}

/* IConnectionPointContainer and IConnectionPoint of an object: they hold it */
struct CPState { void *owner; void *key; std::string iid; };

HR cpc_find(void *self, const GUID_ *iid, void **out)
{
	CPState &s = st<CPState>(self);
	std::string id = guid_text(iid);
	std::lock_guard<std::mutex> g(g_evlock);
	for (const std::string &e : g_evobjs[s.key])
		if (e == id) {
			addref(s.owner);
			return give(out, "ConnectionPoint", std::shared_ptr<CPState>(new CPState{ s.owner, s.key, id }, [](CPState *c) { release(c->owner); delete c; }));
		}
	*out = nullptr;
	return (HR)0x80040200;   /* CONNECT_E_NOCONNECTION */
}

HR cp_advise(void *self, void *sink, uint32_t *cookie)
{
	CPState &s = st<CPState>(self);
	std::lock_guard<std::mutex> g(g_evlock);
	uint32_t c = ++g_cookie;
	g_sinks[s.key].push_back({ s.iid, c, sink });
	if (cookie) *cookie = c;
	return S_OK;
}

HR cp_unadvise(void *self, uint32_t cookie)
{
	CPState &s = st<CPState>(self);
	std::lock_guard<std::mutex> g(g_evlock);
	auto &v = g_sinks[s.key];
	for (size_t i = 0; i < v.size(); i++)
		if (v[i].cookie == cookie) { v.erase(v.begin() + i); return S_OK; }
	return (HR)0x80040200;
}

SLOT(ConnectionPointContainer, 4, cpc_find);
SLOT(ConnectionPoint, 5, cp_advise);
SLOT(ConnectionPoint, 6, cp_unadvise);

HR obj_qi(void *self, const GUID_ *iid, void **out)
{
	if (!out) return E_POINTER;
	if (guid_is(iid, "B196B284-BAB4-101A-B69C-00AA00341D07")) {
		std::lock_guard<std::mutex> g(g_evlock);
		void *key = ((Obj *)self)->data.get();
		if (!g_evobjs.count(key)) { *out = nullptr; return E_NOINTERFACE; }
		addref(self);
		return give(out, "ConnectionPointContainer", std::shared_ptr<CPState>(new CPState{ self, key, "" }, [](CPState *c) { release(c->owner); delete c; }));
	}
	addref(self);
	*out = self;
	return S_OK;
}

uint32_t obj_release(void *self)
{
	Obj *o = (Obj *)self;
	long n = --o->ref;
	if (n == 0) delete o;
	return (uint32_t)n;
}

/* the enumerator of a collection */
struct EnumState { Coll c; int pos = 0; };

HR enum_next(void *self, uint32_t celt, VARIANT *var, uint64_t *fetched)
{
	EnumState &e = st<EnumState>(self);
	uint64_t n = 0;
	for (; n < celt; n++) {
		if (e.pos >= e.c.count()) break;
		void *item = nullptr;
		HR r = e.c.item(e.pos++, &item);
		if (r < 0) return r;
		var[n].vt = VT_DISPATCH;
		var[n].punkVal = item;
	}
	if (fetched) *fetched = n;
	if (n < celt) { if (var && n == 0) var[0].vt = VT_EMPTY; return 1; }   /* S_FALSE */
	return S_OK;
}

HR enum_skip(void *self, uint32_t celt) { st<EnumState>(self).pos += (int)celt; return S_OK; }
HR enum_reset(void *self) { st<EnumState>(self).pos = 0; return S_OK; }

SLOT(Enumerator, 3, enum_next);
SLOT(Enumerator, 4, enum_skip);
SLOT(Enumerator, 5, enum_reset);

/* the class factory */
struct EngineState;
HR cf_create(void *self, void *outer, const GUID_ *iid, void **out);
HR cf_lock(void *, int32_t) { return S_OK; }
SLOT(ClassFactory, 3, cf_create);
SLOT(ClassFactory, 4, cf_lock);

struct CFState { std::string clsid; };

} /* namespace */

std::map<std::string, std::function<HR(void **)>> &creatable()
{
	static std::map<std::string, std::function<HR(void **)>> &m = *new std::map<std::string, std::function<HR(void **)>>();
	return m;
}

namespace {
HR cf_create(void *self, void *outer, const GUID_ *, void **out)
{
	if (!out) return E_POINTER;
	*out = nullptr;
	if (outer) return (HR)0x80040110;   /* CLASS_E_NOAGGREGATION */
	auto it = creatable().find(st<CFState>(self).clsid);
	if (it == creatable().end()) return (HR)0x80040154;
	return it->second(out);
}
}

std::atomic<bool> exiting{ false };
/* registered after the engine core's statics were made, so it runs before they are destroyed */
static int reg_exit_ = atexit([] { exiting = true; });

bool guid_is(const GUID_ *g, const char *text) { return g && upper(guid_text(g)) == upper(text); }

int reg(const char *cls, int slot, void *fn)
{
	table(cls)[slot] = fn;
	return slot;
}

Obj *make(const char *cls, std::shared_ptr<void> data)
{
	Obj *o = new Obj();
	o->vtbl = table(cls);
	o->ref = 1;
	o->data = std::move(data);
	o->cls = cls;
	return o;
}

void addref(void *obj) { if (obj) ++((Obj *)obj)->ref; }
void release(void *obj) { if (obj) obj_release(obj); }

std::u16string ws(BSTR b)
{
	std::u16string s;
	if (!b) return s;
	size_t n = SysStringByteLen(b) / 4;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = b[i];
		if (c >= 0x10000) { c -= 0x10000; s += (char16_t)(0xD800 + (c >> 10)); s += (char16_t)(0xDC00 + (c & 0x3FF)); }
		else s += (char16_t)c;
	}
	return s;
}

std::string s8(BSTR b) { return kst::u8(ws(b)); }

BSTR bstr(const std::u16string &s)
{
	std::vector<uint32_t> u;
	for (size_t i = 0; i < s.size(); i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < s.size()) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		u.push_back(c);
	}
	return SysAllocStringByteLen((const char *)u.data(), (uint32_t)(u.size() * 4));
}

BSTR bstr(const std::string &utf8) { return bstr(kst::u16(utf8)); }

bool v_empty(const VARIANT &v) { return v.vt == VT_EMPTY || v.vt == VT_NULL || v.vt == VT_ERROR; }

int v_int(const VARIANT &v, int def)
{
	switch (v.vt) {
	case VT_I2: return v.iVal;
	case VT_I4: case VT_INT: return v.lVal;
	case VT_UI4: case VT_UINT: return (int)v.ulVal;
	case VT_I1: return v.cVal;
	case VT_UI1: return v.bVal;
	case VT_UI2: return v.uiVal;
	case VT_I8: case VT_UI8: return (int)v.llVal;
	case VT_BOOL: return v.boolVal ? 1 : 0;
	case VT_R4: return (int)v.fltVal;
	case VT_R8: return (int)v.dblVal;
	case VT_BSTR: return (int)strtol(s8(v.bstrVal).c_str(), nullptr, 0);
	default: return def;
	}
}

std::u16string v_str(const VARIANT &v)
{
	if (v.vt == VT_BSTR) return ws(v.bstrVal);
	if (v_empty(v)) return u"";
	return kst::u16(std::to_string(v_int(v)));
}

namespace {
template <class T> std::vector<T> v_array(const VARIANT &v, std::function<T(const VARIANT &)> one)
{
	std::vector<T> r;
	if (!(v.vt & VT_ARRAY)) { if (!v_empty(v)) r.push_back(one(v)); return r; }
	SAFEARRAY *sa = v.parray;
	if (!sa) return r;
	int32_t lo = 0, hi = -1;
	SafeArrayGetLBound(sa, 1, &lo);
	SafeArrayGetUBound(sa, 1, &hi);
	VARTYPE et = v.vt & ~VT_ARRAY;
	SafeArrayGetVartype(sa, &et);
	char *data = nullptr;
	SafeArrayAccessData(sa, (void **)&data);
	int es = SafeArrayGetElemsize(sa);
	for (int32_t i = 0; i <= hi - lo; i++) {
		VARIANT e = {};
		if (et == VT_VARIANT) e = *(VARIANT *)(data + i * es);
		else { e.vt = et; memcpy(&e.llVal, data + i * es, es < 8 ? es : 8); }
		r.push_back(one(e));
	}
	SafeArrayUnaccessData(sa);
	return r;
}
}

std::vector<std::u16string> v_strs(const VARIANT &v) { return v_array<std::u16string>(v, [](const VARIANT &e) { return v_str(e); }); }
std::vector<int> v_ints(const VARIANT &v) { return v_array<int>(v, [](const VARIANT &e) { return v_int(e); }); }

void v_set_int(VARIANT *v, int i) { memset(v, 0, sizeof *v); v->vt = VT_I4; v->lVal = i; }
void v_set_str(VARIANT *v, const std::u16string &s) { memset(v, 0, sizeof *v); v->vt = VT_BSTR; v->bstrVal = bstr(s); }

VARIANT v_copy(const VARIANT &v)
{
	VARIANT r = v;
	if (v.vt == VT_BSTR) r.bstrVal = bstr(ws(v.bstrVal));
	else if (v.vt & VT_ARRAY) {   /* kept as its items, one a line */
		std::vector<std::u16string> s = v_strs(v);
		std::u16string joined;
		for (auto &x : s) joined += x + u"\n";
		v_set_str(&r, joined);
	}
	else if ((v.vt == VT_DISPATCH || v.vt == VT_UNKNOWN) && v.punkVal) addref(v.punkVal);
	return r;
}

HR new_enum(const Coll &c, void **out) { return give(out, "Enumerator", std::make_shared<EnumState>(EnumState{ c, 0 })); }

std::vector<void *> sinks(void *key, const char *iid)
{
	std::lock_guard<std::mutex> g(g_evlock);
	std::vector<void *> r;
	auto it = g_sinks.find(key);
	if (it != g_sinks.end())
		for (auto &s : it->second)
			if (s.iid == upper(iid)) r.push_back(s.sink);
	return r;
}

void enable_events(void *key, std::vector<const char *> iids)
{
	std::lock_guard<std::mutex> g(g_evlock);
	auto &v = g_evobjs[key];
	for (const char *i : iids) v.push_back(upper(i));
}

void drop_events(void *key)
{
	std::lock_guard<std::mutex> g(g_evlock);
	g_evobjs.erase(key);
	g_sinks.erase(key);
}

} /* namespace ipro */

using namespace ipro;

IPRO HR DllGetClassObject(const GUID_ *clsid, const GUID_ *iid, void **out)
{
	(void)iid;
	if (!out) return E_POINTER;
	*out = nullptr;
	std::string id = upper(guid_text(clsid));
	if (!creatable().count(id)) return (HR)0x80040111;   /* CLASS_E_CLASSNOTAVAILABLE */
	return give(out, "ClassFactory", std::make_shared<CFState>(CFState{ id }));
}
