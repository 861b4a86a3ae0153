/*
 * ocrserver_com.cpp -- the COM-style object of the OCR server stand-ins (libOCRServer.so and
 * libOCRServiceProxyStub.so; NOT the maker's servers), written from its callers, the wrappers of 007 and 004:
 *   - DllGetClassObject -> a class factory (IClassFactory: CreateInstance at slot 3) -> the server object;
 *   - the server object answers QueryInterface for IUnknown, IDispatch, its interface and IConnectionPointContainer;
 *     FindConnectionPoint (slot 4) gives the connection point of its events interface; Advise (slot 5) keeps the
 *     sink (queried for the events interface), Unadvise (slot 6) lets it go;
 *   - Run copies the workflow XML and starts a worker thread that runs it (ocrserver_workflow.cpp) and then calls
 *     Done (slot 3 of every sink) with the job ID, the start error, the job items' start errors (int[]), their
 *     runtime errors (VARIANTs of int[]), the descriptions (VARIANTs of string[3, n]: description, parameter,
 *     operation) and the response XML files (string[]): the marshaling of 009 that the wrappers' OnDone declares.
 *     Arrays with no error at all are passed as NULL (the callers print "OK"). The caller owns what it passes.
 *   - Ping answers at once, also while a run is busy; with Report set, the OCR service fires its Ping event.
 *   - SetLicense: the stand-ins have no licences: without a file and key it works, else the engine's licence error.
 * BSTRs hold UTF-32 off Windows (stubs/oleaut32.c); the strings are UTF-8 inside.
 */
#include "ocrserver.h"
#include "engine.h"
#include <atomic>
#include <cstring>
#include <map>
#include <mutex>
#include <thread>

namespace {

const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
const GUID IID_IDispatch = { 0x00020400, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
const GUID IID_IClassFactory = { 0x00000001, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
const GUID IID_IConnectionPointContainer = { 0xB196B284, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
const HRESULT CLASS_E_NOAGGREGATION = (HRESULT)0x80040110, CLASS_E_CLASSNOTAVAILABLE = (HRESULT)0x80040111;
const HRESULT CONNECT_E_NOCONNECTION = (HRESULT)0x80040200, CONNECT_E_CANNOTCONNECT = (HRESULT)0x80040202;

struct Server;
struct Part { const void *const *vtbl; Server *owner; };    /* the connection point container and the connection point */

struct Server {
	const void *const *vtbl;
	Part cpc, cp;
	const ServerKind *kind;
	std::atomic<uint32_t> refs { 1 };
	std::recursive_mutex sinkLock;         /* held while a sink is called: Unadvise waits until it returns */
	std::map<uint32_t, void *> sinks;
	uint32_t nextCookie = 1;
};

typedef HRESULT (*QIFn)(void *, const GUID *, void **);
typedef uint32_t (*RefFn)(void *);
typedef HRESULT (*DoneFn)(void *, BSTR, int32_t, SAFEARRAY *, SAFEARRAY *, SAFEARRAY *, SAFEARRAY *);
typedef HRESULT (*PingFn)(void *);
void **vtbl_of(void *p) { return *(void ***)p; }

/* ---- strings ---- */
std::string from_bstr(BSTR b)
{
	std::string s;
	for (uint32_t i = 0, n = b ? SysStringByteLen(b) / 4 : 0; i < n; i++) {
		uint32_t c = b[i];
		if (c < 0x80) s += (char)c;
		else if (c < 0x800) s += { (char)(0xC0 | c >> 6), (char)(0x80 | (c & 0x3F)) };
		else if (c < 0x10000) s += { (char)(0xE0 | c >> 12), (char)(0x80 | (c >> 6 & 0x3F)), (char)(0x80 | (c & 0x3F)) };
		else s += { (char)(0xF0 | c >> 18), (char)(0x80 | (c >> 12 & 0x3F)), (char)(0x80 | (c >> 6 & 0x3F)), (char)(0x80 | (c & 0x3F)) };
	}
	return s;
}

BSTR to_bstr(const std::string &s)
{
	std::vector<uint32_t> u;
	for (size_t i = 0; i < s.size();) {
		unsigned char c = s[i];
		int n = c < 0x80 ? 0 : c < 0xE0 ? 1 : c < 0xF0 ? 2 : 3;
		uint32_t v = n == 0 ? c : c & (0x3F >> n);
		for (int k = 1; k <= n && i + k < s.size(); k++) v = v << 6 | (s[i + k] & 0x3F);
		u.push_back(v);
		i += n + 1;
	}
	return SysAllocStringByteLen((const char *)u.data(), (uint32_t)(u.size() * 4));
}

/* ---- the arrays of Done ---- */
SAFEARRAY *array_of(VARTYPE vt, uint32_t n0, uint32_t n1 = 0)
{
	SAFEARRAYBOUND b[2] = { { n0, 0 }, { n1, 0 } };
	return SafeArrayCreateEx(vt, n1 ? 2 : 1, b, nullptr);
}

void fire_done(Server *s, const std::string &id, const RunResult &r)
{
	size_t n = r.items.size();
	bool errors = false;
	SAFEARRAY *starts = array_of(VT_I4, (uint32_t)n), *files = array_of(VT_BSTR, (uint32_t)n);
	for (size_t i = 0; i < n; i++) {
		((int32_t *)starts->pvData)[i] = r.items[i].startError;
		((BSTR *)files->pvData)[i] = to_bstr(r.items[i].responseFile);
		errors = errors || !r.items[i].errors.empty();
	}
	SAFEARRAY *codes = nullptr, *texts = nullptr;
	if (errors) {
		codes = array_of(VT_VARIANT, (uint32_t)n);
		texts = array_of(VT_VARIANT, (uint32_t)n);
		for (size_t i = 0; i < n; i++) {
			const std::vector<RuntimeError> &e = r.items[i].errors;
			if (e.empty()) continue;
			VARIANT *c = (VARIANT *)codes->pvData + i, *t = (VARIANT *)texts->pvData + i;
			c->vt = VT_ARRAY | VT_I4;
			c->parray = array_of(VT_I4, (uint32_t)e.size());
			t->vt = VT_ARRAY | VT_BSTR;
			t->parray = array_of(VT_BSTR, 3, (uint32_t)e.size());
			for (size_t k = 0; k < e.size(); k++) {
				((int32_t *)c->parray->pvData)[k] = e[k].code;
				BSTR *cell = (BSTR *)t->parray->pvData + 3 * k;
				cell[0] = to_bstr(e[k].description);
				cell[1] = to_bstr(e[k].parameter);
				cell[2] = to_bstr(e[k].operation);
			}
		}
	}
	BSTR bid = to_bstr(id);
	{
		std::lock_guard<std::recursive_mutex> g(s->sinkLock);
		for (auto &sink : s->sinks)
			((DoneFn)vtbl_of(sink.second)[3])(sink.second, bid, r.startError, starts, codes, texts, files);
	}
	SysFreeString(bid);
	for (SAFEARRAY *a : { starts, codes, texts, files }) SafeArrayDestroy(a);
}

/* ---- IConnectionPointContainer, IConnectionPoint ---- */
HRESULT part_QueryInterface(void *self, const GUID *iid, void **out) { return srv_QueryInterface(((Part *)self)->owner, iid, out); }
uint32_t part_AddRef(void *self) { return srv_AddRef(((Part *)self)->owner); }
uint32_t part_Release(void *self) { return srv_Release(((Part *)self)->owner); }

HRESULT cpc_FindConnectionPoint(void *self, const GUID *iid, void **out)
{
	Server *s = ((Part *)self)->owner;
	if (!out) return E_POINTER;
	*out = nullptr;
	if (!iid || !same_guid(iid, &s->kind->events)) return CONNECT_E_NOCONNECTION;
	srv_AddRef(s);
	*out = &s->cp;
	return S_OK;
}

HRESULT cp_Advise(void *self, void *unk, uint32_t *cookie)
{
	Server *s = ((Part *)self)->owner;
	void *sink = nullptr;
	if (!unk || !cookie) return E_POINTER;
	if (((QIFn)vtbl_of(unk)[0])(unk, &s->kind->events, &sink) != S_OK || !sink) return CONNECT_E_CANNOTCONNECT;
	std::lock_guard<std::recursive_mutex> g(s->sinkLock);
	*cookie = s->nextCookie++;
	s->sinks[*cookie] = sink;
	return S_OK;
}

HRESULT cp_Unadvise(void *self, uint32_t cookie)
{
	Server *s = ((Part *)self)->owner;
	std::lock_guard<std::recursive_mutex> g(s->sinkLock);
	auto it = s->sinks.find(cookie);
	if (it == s->sinks.end()) return CONNECT_E_NOCONNECTION;
	((RefFn)vtbl_of(it->second)[2])(it->second);
	s->sinks.erase(it);
	return S_OK;
}

const void *const cpc_vtbl[] = { (void *)part_QueryInterface, (void *)part_AddRef, (void *)part_Release, (void *)srv_notimpl,
	(void *)cpc_FindConnectionPoint };
const void *const cp_vtbl[] = { (void *)part_QueryInterface, (void *)part_AddRef, (void *)part_Release, (void *)srv_notimpl,
	(void *)srv_notimpl, (void *)cp_Advise, (void *)cp_Unadvise };

/* ---- the class factory ---- */
struct Factory { const void *const *vtbl; const ServerKind *kind; };

HRESULT cf_QueryInterface(void *self, const GUID *iid, void **out)
{
	if (!out) return E_POINTER;
	*out = iid && (same_guid(iid, &IID_IUnknown) || same_guid(iid, &IID_IClassFactory)) ? self : nullptr;
	return *out ? S_OK : E_NOINTERFACE;
}

uint32_t cf_AddRefRelease(void *) { return 1; }

HRESULT cf_CreateInstance(void *self, void *outer, const GUID *iid, void **out)
{
	if (!out) return E_POINTER;
	*out = nullptr;
	if (outer) return CLASS_E_NOAGGREGATION;
	Server *s = new Server();
	s->vtbl = ((Factory *)self)->kind->vtbl;
	s->kind = ((Factory *)self)->kind;
	s->cpc = { cpc_vtbl, s };
	s->cp = { cp_vtbl, s };
	HRESULT hr = srv_QueryInterface(s, iid, out);
	srv_Release(s);
	return hr;
}

HRESULT cf_LockServer(void *, int32_t) { return S_OK; }

const void *const cf_vtbl[] = { (void *)cf_QueryInterface, (void *)cf_AddRefRelease, (void *)cf_AddRefRelease,
	(void *)cf_CreateInstance, (void *)cf_LockServer };

} /* namespace */

bool same_guid(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

HRESULT class_object(const ServerKind *kind, const GUID *clsid, const GUID *asked, const GUID *iid, void **out)
{
	static Factory factory = { cf_vtbl, kind };
	if (!out) return E_POINTER;
	*out = nullptr;
	if (!asked || !same_guid(asked, clsid)) return CLASS_E_CLASSNOTAVAILABLE;
	return cf_QueryInterface(&factory, iid, out);
}

HRESULT srv_QueryInterface(void *self, const GUID *iid, void **out)
{
	Server *s = (Server *)self;
	if (!out) return E_POINTER;
	*out = nullptr;
	if (!iid) return E_NOINTERFACE;
	if (same_guid(iid, &IID_IUnknown) || same_guid(iid, &IID_IDispatch) || same_guid(iid, &s->kind->iid)) *out = s;
	else if (same_guid(iid, &IID_IConnectionPointContainer)) *out = &s->cpc;
	else return E_NOINTERFACE;
	srv_AddRef(s);
	return S_OK;
}

uint32_t srv_AddRef(void *self) { return ++((Server *)self)->refs; }

uint32_t srv_Release(void *self)
{
	Server *s = (Server *)self;
	uint32_t n = --s->refs;
	if (n == 0) {
		for (auto &sink : s->sinks) ((RefFn)vtbl_of(sink.second)[2])(sink.second);
		delete s;
	}
	return n;
}

HRESULT srv_notimpl() { return E_NOTIMPL; }

HRESULT srv_Run(void *self, BSTR xml, BSTR id)
{
	Server *s = (Server *)self;
	std::string x = from_bstr(xml), i = from_bstr(id);
	srv_AddRef(s);                         /* the worker keeps the server until Done has been fired */
	std::thread([s, x, i] {
		fire_done(s, i, run_workflow_xml(x));
		srv_Release(s);
	}).detach();
	return S_OK;
}

HRESULT srv_Ping(void *self, int16_t report)
{
	Server *s = (Server *)self;
	if (report && s->kind->pingSlot >= 0) {
		std::lock_guard<std::recursive_mutex> g(s->sinkLock);
		for (auto &sink : s->sinks) ((PingFn)vtbl_of(sink.second)[s->kind->pingSlot])(sink.second);
	}
	return S_OK;
}

HRESULT srv_SetLicense(void *, BSTR file, BSTR key)
{
	std::string f = from_bstr(file), k = from_bstr(key);
	if (f.empty() && k.empty()) return S_OK;
	return (HRESULT)kRecSetLicense(kst::u16(f).c_str(), kst::u16(k).c_str());
}
