/*
 * iproplus.h -- internals of the stand-in for IproPlus.dll (libIproPlus.so), the COM-style engine that the IproPlus
 * wrapper (010) calls. NOT the maker's engine: plain COM-style objects over the engine stand-in core of
 * libkernelapi.so and librecapiplus.so (one engine state for every front end).
 *
 * An object is a pointer to its vtable followed by a thread-safe reference count and its state. The wrapper reads
 * every slot of a class's vtable in its constructor (slots 0-2 IUnknown, 3-6 IDispatch, methods from slot 7), so
 * each class has one table of NSLOTS slots: the slots a job calls do the work, every other one is one shared function
 * that returns E_NOTIMPL. The sources iproplus*.cpp register their slots with SLOT(Class, slot, function) at load time.
 * Strings are BSTRs of liboleaut32.so (UTF-32 off Windows), VARIANT_BOOLs shorts (-1/0), results HRESULTs; an engine
 * error (RECERR, 0x8004xxxx) is handed back as the HRESULT.
 */
#ifndef GALTARIX_IPROPLUS_H
#define GALTARIX_IPROPLUS_H

#include "engine.h"
extern "C" {
#include "oleaut32.h"
}
#include <atomic>
#include <memory>
#include <functional>

#define IPRO extern "C" __attribute__((visibility("default")))

namespace ipro {

typedef int32_t HR;
typedef int16_t VBOOL;
const int NSLOTS = 200;
struct GUID_ { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; };
bool guid_is(const GUID_ *g, const char *text);    /* text as "B196B284-BAB4-101A-B69C-00AA00341D07" */

/* an object: the vtable of its class, the reference count, the state */
struct Obj {
	void **vtbl;
	std::atomic<long> ref;
	std::shared_ptr<void> data;
	const char *cls;
};

/* set when the process exits, before the engine core's statics are destroyed: objects that the wrapper's finalizers
   release after that leave the engine state alone */
extern std::atomic<bool> exiting;
int reg(const char *cls, int slot, void *fn);                 /* puts fn in the class's slot */
#define SLOT(C, n, fn) static int reg_##C##_##n##_ = ipro::reg(#C, n, (void *)(fn))
Obj *make(const char *cls, std::shared_ptr<void> data);       /* a new object, reference count 1 */
std::map<std::string, std::function<HR(void **)>> &creatable();  /* DllGetClassObject's classes by CLSID text (upper case) */
template <class T> std::shared_ptr<T> ref(void *self) { return std::static_pointer_cast<T>(((Obj *)self)->data); }
template <class T> T &st(void *self) { return *static_cast<T *>(((Obj *)self)->data.get()); }
template <class T> HR give(void **out, const char *cls, std::shared_ptr<T> data)
{
	if (!out) return E_POINTER;
	*out = make(cls, std::static_pointer_cast<void>(data));
	return S_OK;
}
void addref(void *obj);
void release(void *obj);

/* results: an engine error becomes the HRESULT, a warning S_OK */
inline HR hr(RECERR r) { return (r & 0x80000000u) ? (HR)r : S_OK; }

/* strings */
std::u16string ws(BSTR b);
std::string s8(BSTR b);
BSTR bstr(const std::u16string &s);
BSTR bstr(const std::string &utf8);
inline VBOOL vb(bool b) { return b ? -1 : 0; }

/* VARIANTs (passed by value) */
bool v_empty(const VARIANT &v);
int v_int(const VARIANT &v, int def = 0);
std::u16string v_str(const VARIANT &v);
std::vector<std::u16string> v_strs(const VARIANT &v);        /* a string or an array of strings */
std::vector<int> v_ints(const VARIANT &v);                    /* an integer or an array of integers */
void v_set_int(VARIANT *v, int i);
void v_set_str(VARIANT *v, const std::u16string &s);
VARIANT v_copy(const VARIANT &v);

/* a collection: its count and its items; Get_NewEnum gives an IEnumVARIANT over them */
struct Coll {
	std::function<int()> count;
	std::function<HR(int, void **)> item;
};
HR new_enum(const Coll &c, void **out);

/* events, kept by the state of the objects (key: the state's address, shared by every object over that state): the
   sinks advised at their connection point for an interface (by its IID text); event is the sink's event number */
std::vector<void *> sinks(void *key, const char *iid);
void enable_events(void *key, std::vector<const char *> iids);   /* QueryInterface answers IConnectionPointContainer */
void drop_events(void *key);                                      /* the state is gone */
template <class... A> void fire(void *key, const char *iid, int event, A... args)
{
	for (void *s : sinks(key, iid)) {
		typedef HR (*F)(void *, A...);
		((F)(*(void ***)s)[3 + event])(s, args...);
	}
}

/* the engine: the settings collection of the Engine object, the documents */
struct DocState;
struct PageBox {
	kst::Page *p;
	HPAGE h = nullptr;                                 /* its handle for the kernel's C calls, made on first use */
	bool selected = false;                             /* Pages.RemoveSelectedPages removes it (iproplus_workflow.cpp) */
	explicit PageBox(kst::Page *page) : p(page) {}
	HPAGE handle() { if (!h) h = kst::page_register(p); return h; }
	~PageBox();
};
typedef std::shared_ptr<PageBox> PageRef;
int engine_sid();
HR engine_check();                                   /* API_NOTINITIALIZED_ERR before Engine.Init */

/* a document: its settings collection, its pages, the active page, the workflow's parameters */
struct WFInput { std::u16string file; std::vector<int> pages; };
struct DocState {
	int sid = -1;
	std::vector<PageRef> pages;
	int active = -1;
	std::u16string file;                              /* the .opd it was opened from or saved to */
	/* workflow (WFHandler) */
	std::map<std::u16string, VARIANT> temp;
	int wfflags = 0;
	std::string wfstep; std::u16string wfobject;      /* the step running and its object (WorkflowInfo, iproplus_image.cpp) */
	std::vector<WFInput> inputs;
	std::vector<int> wfpages;                         /* pages of the document added to the workflow */
	std::vector<std::pair<std::u16string, std::u16string>> outputs;
	std::u16string userDict, userDictSection;
	std::vector<std::u16string> embeddedUD;           /* the user dictionaries embedded in it (iproplus_settings.cpp) */
	std::u16string wfFile;                            /* the workflow file of LoadWF (iproplus_workflow.cpp); empty: CreateWF's */
	~DocState();
};
typedef std::shared_ptr<DocState> DocRef;
struct PageObj { DocRef doc; PageRef page; };
/* a user zone (user) or OCR zone of a page, or (index -1) their collection (iproplus_recog.cpp; their table cells:
   iproplus_settings.cpp) */
struct ZoneRef { DocRef doc; PageRef page; bool user; int index; };
inline std::vector<kst::Zone> &zones_of(const ZoneRef &z) { return z.user ? z.page->p->user : z.page->p->ocr; }
HR doc_new(void **out);                               /* Documents.Add */
HR page_obj(const DocRef &d, int index, void **out);
void wf_report(const DocRef &d, void *handler);   /* WorkflowInfo event of a failed workflow (iproplus_image.cpp) */
HR doc_obj(const DocRef &d, void **out);
std::vector<kst::Page *> raw_pages(const DocState &d, const std::vector<int> &which);   /* all when empty */
/* the workflow flags (CWFF_*) of CreateWF's type: an IWFTYPE value or flags */
int wf_flags(int type);
HR wf_run(const DocRef &d);                           /* runs the workflow that CreateWF and AddWF* built */
/* scanning (iproplus_scan.cpp): the sheets that a scanner (empty: the selected one) scans, into the document before
   pos (-1: at the end); added: their page indices */
HR scan_into(const DocRef &d, const std::u16string &scanner, int pos, std::vector<int> &added);
/* workflow steps (iproplus_workflow.cpp): the workflow file of LoadWF, text marking on pages, saving the .opd */
HR run_wf_file(const DocRef &d);
HR mark_text(const DocRef &d, const std::vector<PageRef> &pages);
HR save_opd(const DocRef &d);
/* the value (index -1: the whole value) or the default of a setting of collection sid as a VARIANT (iproplus_settings.cpp) */
HR get_value(int sid, HSETTING h, int index, bool def, VARIANT *out);
HR open_doc(DocState &d, const std::u16string &file);          /* .opd files (recapiplus's document file) */
HR save_doc(DocState &d, const std::u16string &file);
void user_check(const DocRef &d, kst::Page *p);      /* the Check event's user-written check of a recognised page (iproplus_settings.cpp) */
HR convert(const DocRef &d, const std::vector<int> &which, const std::u16string &file, const std::u16string &converter);

} /* namespace ipro */

#endif
