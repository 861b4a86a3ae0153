/*
 * iproplus_engine.cpp -- stand-in for IproPlus.dll (see iproplus.h): the Engine class (initialisation, version,
 * information, errors), its Documents container, the module infos and the converters. NOT the maker's engine.
 * Engine.Init initialises the engine stand-in core without a licence; a licence file or key is refused with the
 * engine's licence error (API_LICENSE_ERR). The Engine's settings are the kernel's global settings collection (0); each
 * document has a settings collection of its own based on it.
 */
#include "iproplus.h"
#include <cstring>

using namespace ipro;

namespace {

const char *IID_DOCUMENTEVENTS = "AE0DFD75-3F4E-4569-90B1-7FDE0A74720A";
const char *IID_DOCUMENTCHECKEVENTS = "EE30902E-04B5-45F6-AA87-26344776310B";
const char *IID_WFHANDLEREVENTS = "9C9816D9-4520-4912-9AD3-2C24932C851B";


HR licence_refused() { return (HR)kst::fail(rc::API_LICENSE_ERR, 0, "the engine stand-in has no licences: a licence file or key cannot be set"); }

/* ---- Engine ---- */
HR e_version(void *, int32_t *v) { *v = kRecGetVersion(); return engine_check(); }
HR e_serial(void *, BSTR *s)
{
	WCH buf[64] = {};
	RECERR r = kRecGetSerialNumber(buf, 64);
	*s = bstr(kst::u16(buf));
	return hr(r);
}
HR e_setwindow(void *, void *) { return S_OK; }   /* the engine's dialogs have no window here */
HR e_gettimeout(void *, int32_t *ms) { KLOCK; if (HR r = engine_check()) return r; *ms = kst::sint(0, "Kernel.OcrMgr.TimeOut"); return S_OK; }

HR e_documents(void *, void **out)
{
	if (HR r = engine_check()) return r;
	return give(out, "Documents", std::make_shared<int>(0));
}

HR e_init(void *, BSTR company, BSTR product, BSTR licFile, BSTR licKey)
{
	(void)company; (void)product;
	if (!ws(licFile).empty() || !ws(licKey).empty()) return licence_refused();
	return hr(kst::engine_init());
}

HR e_errorinfo(void *, int32_t error, BSTR *name, BSTR *desc)
{
	const char *sym = nullptr;
	kRecGetErrorInfo((RECERR)error, &sym);
	*name = bstr(std::string(sym ? sym : ""));
	WCH buf[1024] = {};
	int32_t size = sizeof buf;
	kRecGetErrorUIText((RECERR)error, 0, nullptr, buf, &size);
	*desc = bstr(kst::u16(buf));
	return S_OK;
}

SLOT(Engine, 7, e_version);
SLOT(Engine, 8, e_serial);
SLOT(Engine, 9, e_setwindow);
SLOT(Engine, 14, e_gettimeout);
SLOT(Engine, 15, e_documents);
SLOT(Engine, 33, e_init);
SLOT(Engine, 39, e_errorinfo);

/* ---- Documents ---- */
HR ds_add(void *, void **out) { return doc_new(out); }
SLOT(Documents, 10, ds_add);

/* ---- ModuleInfos, ModuleInfo: the kernel's modules (KRECMODULES order) ---- */
struct ModInfo { int id; int version; int code; };
Coll mods_coll()
{
	return Coll{ [] {
			KRECMODULEINFO *m = nullptr; size_t n = 0;
			kRecGetModulesInfo(&m, &n);
			return (int)n;
		},
		[](int i, void **out) -> HR {
			KRECMODULEINFO *m = nullptr; size_t n = 0;
			if (RECERR r = kRecGetModulesInfo(&m, &n)) return hr(r);
			if (i < 0 || i >= (int)n) return DISP_E_BADINDEX;
			return give(out, "ModuleInfo", std::make_shared<ModInfo>(ModInfo{ i, m[i].Version, (int)m[i].InitError }));
		} };
}
HR e_modules(void *, void **out) { if (HR r = engine_check()) return r; return give(out, "ModuleInfos", std::make_shared<int>(0)); }
HR mi_enum(void *, void **out) { return new_enum(mods_coll(), out); }
HR mi_item(void *, int32_t i, void **out) { return mods_coll().item(i, out); }
HR m_id(void *self, int32_t *v) { *v = st<ModInfo>(self).id; return S_OK; }
HR m_code(void *self, int32_t *v) { *v = st<ModInfo>(self).code; return S_OK; }
HR m_version(void *self, int32_t *v) { *v = st<ModInfo>(self).version; return S_OK; }
SLOT(Engine, 16, e_modules);
SLOT(ModuleInfos, 7, mi_enum);
SLOT(ModuleInfos, 8, mi_item);
SLOT(ModuleInfo, 7, m_id);
SLOT(ModuleInfo, 8, m_code);
SLOT(ModuleInfo, 9, m_version);

/* ---- Converters, Converter: the output converters of recapiplus; a converter's properties are the settings under
   its name in the engine's settings ---- */
struct ConvState { std::string name; };
std::vector<std::string> conv_names()
{
	std::vector<std::string> n;
	kst::output_converter_names(n);
	return n;
}
Coll convs_coll()
{
	return Coll{ [] { return (int)conv_names().size(); },
		[](int i, void **out) -> HR {
			auto n = conv_names();
			if (i < 0 || i >= (int)n.size()) return DISP_E_BADINDEX;
			return give(out, "Converter", std::make_shared<ConvState>(ConvState{ n[i] }));
		} };
}
HR e_converters(void *, void **out) { if (HR r = engine_check()) return r; return give(out, "Converters", std::make_shared<int>(0)); }
HR cs_enum(void *, void **out) { return new_enum(convs_coll(), out); }
HR cs_item(void *, VARIANT index, void **out)
{
	if (index.vt != VT_BSTR) return convs_coll().item(v_int(index, -1), out);
	std::string name = s8(index.bstrVal);
	for (const std::string &n : conv_names())
		if (!strcasecmp(n.c_str(), name.c_str())) return give(out, "Converter", std::make_shared<ConvState>(ConvState{ n }));
	return (HR)kst::fail(rc::L_ERROR_CONVERTER, 0, "no converter " + name);
}
HR c_name(void *self, BSTR *s) { *s = bstr(st<ConvState>(self).name); return S_OK; }
HR c_display(void *self, BSTR *s)
{
	std::string desc, ext;
	kst::converter_info(st<ConvState>(self).name, desc, ext);
	*s = bstr(desc);
	return S_OK;
}
HR c_extension(void *self, BSTR *s)
{
	std::string desc, ext;
	kst::converter_info(st<ConvState>(self).name, desc, ext);
	*s = bstr(ext);
	return S_OK;
}
/* Converter.SetProperty(name, value): the setting <converter>.<name> of the engine's settings */
HR c_setproperty(void *self, BSTR name, VARIANT value)
{
	KLOCK;
	std::string full = st<ConvState>(self).name + "." + s8(name);
	HSETTING h = nullptr; BOOL32 has = 0;
	if (RECERR r = kRecSettingGetHandle(nullptr, full.c_str(), &h, &has)) return hr(r);
	if (!has) return (HR)kst::fail(rc::API_PARAMETER_ERR, 0, "the converter has no property " + s8(name));
	if (value.vt == VT_BSTR) return hr(kRecSettingSetString(0, h, s8(value.bstrVal).c_str()));
	return hr(kRecSettingSetInt(0, h, v_int(value)));
}
HR c_setlevel(void *, int32_t level) { KLOCK; return hr(kst::sset_int(0, "APIPlus.OutputLevel", level)); }
SLOT(Engine, 19, e_converters);
SLOT(Converters, 7, cs_enum);
SLOT(Converters, 8, cs_item);
SLOT(Converter, 9, c_setproperty);
SLOT(Converter, 10, c_name);
SLOT(Converter, 11, c_display);
SLOT(Converter, 21, c_setlevel);
SLOT(Converter, 24, c_extension);

int reg_engine_ = (creatable()["B8465AE6-2B74-4EC9-94C6-1868EB23072E"] = [](void **out) {
	return give(out, "Engine", std::make_shared<int>(0));
}, 0);

} /* namespace */

namespace ipro {

HR engine_check()
{
	if (!kst::inited()) return (HR)kst::fail(rc::API_NOTINITIALIZED_ERR, 0, "the engine is not initialised");
	return S_OK;
}

int engine_sid() { return 0; }

HR doc_new(void **out)
{
	KLOCK;
	if (HR r = engine_check()) return r;
	DocRef d = std::make_shared<DocState>();
	d->sid = kRecCreateSettingsCollection(0);
	enable_events(d.get(), { IID_DOCUMENTEVENTS, IID_DOCUMENTCHECKEVENTS, IID_WFHANDLEREVENTS });
	return doc_obj(d, out);
}

HR doc_obj(const DocRef &d, void **out) { return give(out, "Document", d); }

} /* namespace ipro */
