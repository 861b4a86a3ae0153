/*
 * iproplus_document.cpp -- stand-in for IproPlus.dll (see iproplus.h): the Document class (its settings as
 * properties, loading, recognition, conversion, .opd documents), its Pages and Page objects and the WFHandler that
 * runs its workflows. NOT the maker's engine. A document's pages are pages of the engine stand-in core
 * (kst::Page), its settings a settings collection of the kernel; its .opd file is recapiplus's document file.
 *
 * A workflow (WFHandler) is built by CreateWF (an IWFTYPE value, or CWFF_* step flags with IWFT_WFS_DIRECT or
 * IWFT_WFS_SEPARATE), AddWFInput (image or .opd files, with their page indices), AddPageByIndex/AddPagesByState
 * (pages of the document), AddWFOutput (file and converter) and the temporary SP_* parameters (SetTempParam), and
 * run by StartWorkflow: its steps load the inputs into the document (or scan them from the virtual scanner),
 * preprocess, zone (the zone file of SP_ATM_TEMPFILENAME, else auto-zoning), recognise and export the workflow's pages
 * through the named converter, in that order. Steps that would open a dialog of the engine (proofreading, manual
 * zoning) have no window here and keep what the earlier steps made.
 */
#include "iproplus.h"
#include <cstring>

using namespace ipro;

namespace ipro {

PageBox::~PageBox()
{
	if (exiting) return;
	KLOCK;
	if (h) kRecFreeImg(h);
	else kst::page_free(p);
}

DocState::~DocState()
{
	if (exiting) return;
	KLOCK;
	for (auto &t : temp) VariantClear(&t.second);
	if (sid > 0) kRecDeleteSettingsCollection(sid);
	drop_events(this);
}

HR page_obj(const DocRef &d, int index, void **out)
{
	KLOCK;
	if (index < 0 || index >= (int)d->pages.size()) return (HR)kst::fail(rc::PAGE_NOTFOUND_ERR, index, "no page " + std::to_string(index));
	return give(out, "Page", std::make_shared<PageObj>(PageObj{ d, d->pages[index] }));
}

std::vector<kst::Page *> raw_pages(const DocState &d, const std::vector<int> &which)
{
	std::vector<kst::Page *> r;
	if (which.empty())
		for (auto &p : d.pages) r.push_back(p->p);
	for (int i : which)
		if (i >= 0 && i < (int)d.pages.size()) r.push_back(d.pages[i]->p);
	return r;
}

HR convert(const DocRef &d, const std::vector<int> &which, const std::u16string &file, const std::u16string &converter)
{
	KLOCK;
	std::vector<kst::Page *> pages = raw_pages(*d, which);
	if (pages.empty()) return (HR)kst::fail(rc::L_ERROR_CONV_NODOCUMENT, 0, "the document has no pages");
	int sid = kRecCreateSettingsCollection(d->sid);
	RECERR r = RecSetOutputFormatW(sid, (converter.empty() ? std::u16string(u"Converters.Text.RTF2000") : converter).c_str());
	if (!(r & 0x80000000u)) r = kst::convert_pages(sid, pages, kst::u8(file));
	kRecDeleteSettingsCollection(sid);
	return hr(r);
}

/* the pages of recapiplus's document file (.opd) appended to the document, which takes its name */
HR open_doc(DocState &d, const std::u16string &file)
{
	KLOCK;
	HDOC h = nullptr;
	if (RECERR r = RecOpenDocW(d.sid, file.c_str(), &h); r & 0x80000000u) return (HR)r;
	int32_t n = 0;
	RecGetPageCount(d.sid, h, &n);
	for (int i = 0; i < n; i++) {
		HPAGE hp = nullptr;
		RecGetPage(d.sid, h, i, &hp);
		d.pages.push_back(std::make_shared<PageBox>(kst::page_copy(kst::page_of(hp))));
		kRecFreeImg(hp);
	}
	RecCloseDoc(d.sid, h);
	d.file = file;
	return S_OK;
}

/* the document's pages written to a document file (.opd), whose name the document takes */
HR save_doc(DocState &d, const std::u16string &file)
{
	KLOCK;
	HDOC h = nullptr;
	if (RECERR r = RecCreateDocW(d.sid, u"", &h, 0); r & 0x80000000u) return (HR)r;
	RECERR r = rc::REC_OK;
	for (auto &p : d.pages)
		if (!(r & 0x80000000u)) r = RecInsertPage(d.sid, h, p->handle(), -1);
	if (!(r & 0x80000000u)) r = RecSaveDocW(d.sid, h, file.c_str());
	RecCloseDoc(d.sid, h);
	if (!(r & 0x80000000u)) d.file = file;
	return hr(r);
}

} /* namespace ipro */

namespace {

/* ---- Document: its properties are settings of its collection ---- */
enum Kind { INT, SHORT, STR };
struct Prop { int slot; Kind kind; const char *setting; };
const Prop props[] = {
	{ 16, INT, "Kernel.Img.Conversion" }, { 18, INT, "Kernel.Img.Brightness" }, { 20, INT, "Kernel.Img.Threshold" },
	{ 22, INT, "Kernel.Img.Binarization" }, { 24, INT, "Kernel.Img.Inversion" }, { 26, INT, "Kernel.Img.ResEnhancement" },
	{ 28, INT, "Kernel.Img.FaxCorrection" }, { 30, INT, "Kernel.Img.Downsample" }, { 32, INT, "Kernel.Img.Rotation" },
	{ 34, SHORT, "Kernel.Img.Despeckle" }, { 36, INT, "Kernel.Img.Deskew" }, { 38, INT, "Kernel.Img.Slope" },
	{ 40, INT, "Kernel.Decomp.Method" }, { 42, INT, "Kernel.Decomp.NonGriddedTableDetect" },
	{ 54, INT, "Kernel.OcrMgr.DefaultFillingMethod" }, { 56, STR, "Kernel.Languages.LanguagesPlus" },
	{ 58, INT, "Kernel.Chr.DefaultFilter" }, { 60, STR, "Kernel.Chr.FilterPlus" }, { 62, INT, "Kernel.HNR.Style" },
	{ 64, INT, "Kernel.HNR.Box.Height" }, { 66, INT, "Kernel.HNR.Box.Width" }, { 68, INT, "Kernel.HNR.Box.Depth" },
	{ 70, SHORT, "Kernel.HNR.SpaceInclusion" }, { 72, INT, "Kernel.OcrMgr.TradeOff" }, { 74, SHORT, "Kernel.OMR.Fill" },
	{ 76, INT, "Kernel.OMR.Frame" }, { 78, INT, "Kernel.OMR.Sense" }, { 80, SHORT, "Kernel.OcrMgr.Spell" },
	{ 84, INT, "Kernel.OcrMgr.SpellLanguage" }, { 86, INT, "Kernel.OcrMgr.DefaultRM" }, { 88, STR, "Kernel.Chr.Missing" },
	{ 90, STR, "Kernel.Chr.Rejected" }, { 98, SHORT, "Kernel.Img.KeepOriginalImage" }, { 100, INT, "Kernel.OcrMgr.ThreadCount" },
	{ 102, SHORT, "Kernel.Img.RetainColor" },
};

/* one setter and one getter function per property slot, made from the table */
template <int I> HR prop_set(void *self, intptr_t value)
{
	KLOCK;
	const Prop &p = props[I];
	int sid = st<DocState>(self).sid;
	HSETTING h = kst::shandle(p.setting);
	int32_t type = 0;
	kRecSettingGetType(h, &type);
	if (p.kind == STR) {
		std::u16string s = ws((BSTR)value);
		if (type == 6 /* STS_USTRING */) return hr(kst::sset_ustr(sid, p.setting, s));
		if (s.size() == 1 && type != 5 /* STS_STRING */) return hr(kst::sset_int(sid, p.setting, s[0]));   /* a character setting */
		return hr(kst::sset_str(sid, p.setting, kst::u8(s)));
	}
	int v = p.kind == SHORT ? ((int16_t)value ? 1 : 0) : (int32_t)value;
	return hr(kst::sset_int(sid, p.setting, v));
}
template <int I> HR prop_get(void *self, void *out)
{
	KLOCK;
	const Prop &p = props[I];
	int sid = st<DocState>(self).sid;
	if (p.kind == STR) {
		HSETTING h = kst::shandle(p.setting);
		int32_t type = 0;
		kRecSettingGetType(h, &type);
		if (type == 6) *(BSTR *)out = bstr(kst::sustr(sid, p.setting));
		else if (type == 5) *(BSTR *)out = bstr(kst::sstr(sid, p.setting));
		else { int c = kst::sint(sid, p.setting); *(BSTR *)out = bstr(c ? std::u16string(1, (char16_t)c) : std::u16string()); }
	}
	else if (p.kind == SHORT) *(int16_t *)out = vb(kst::sint(sid, p.setting) != 0);
	else *(int32_t *)out = kst::sint(sid, p.setting);
	return S_OK;
}
template <int I> struct PropReg {
	PropReg() { reg("Document", props[I].slot, (void *)prop_set<I>); reg("Document", props[I].slot + 1, (void *)prop_get<I>); PropReg<I - 1>(); }
};
template <> struct PropReg<-1> { PropReg() {} };
PropReg<sizeof props / sizeof props[0] - 1> prop_reg_;

DocRef doc_of(void *self) { return ref<DocState>(self); }

std::vector<int> pages_of(const DocState &d, const VARIANT &v)
{
	/* a RUNPAGE value (RP_ALL 0, RP_SELECT 1, RP_ACTIVE 2, RP_RECOGNIZED 3, RP_UNRECOGNIZED 4; what every caller passes)
	   or a list of page indices; empty: every page */
	std::vector<int> r;
	if (v_empty(v)) return r;
	if (!(v.vt & VT_ARRAY)) {
		int rp = v_int(v);
		for (int i = 0; i < (int)d.pages.size(); i++)
			if ((rp == 2 && i == d.active) || (rp == 3 && d.pages[i]->p->recognized) || (rp == 4 && !d.pages[i]->p->recognized)) r.push_back(i);
		if (rp == 1 && d.active >= 0) r.push_back(d.active);   /* RP_SELECT: the active page is the selected one */
		return rp == 0 ? std::vector<int>() : r;
	}
	for (int i : v_ints(v)) {
		if (i == -1) { if (d.active >= 0) r.push_back(d.active); }   /* the active page */
		else if (i == -2) return std::vector<int>();                   /* every page */
		else r.push_back(i);
	}
	return r;
}

HR d_pages(void *self, void **out) { return give(out, "Pages", doc_of(self)); }
HR d_activepage(void *self, void **out)
{
	DocRef d = doc_of(self);
	if (d->active < 0) { *out = nullptr; return (HR)kst::fail(rc::PAGE_NOTFOUND_ERR, 0, "the document has no active page"); }
	return page_obj(d, d->active, out);
}
HR d_wfhandler(void *self, void **out) { return give(out, "WFHandler", doc_of(self)); }

/* LoadImage(file, insertPos, imageIndex, out firstPage): every page of the file (imageIndex -1) or one */
HR d_loadimage(void *self, BSTR file, int32_t pos, int32_t index, void **first)
{
	KLOCK;
	DocRef d = doc_of(self);
	std::string f = s8(file);
	int n = index >= 0 ? 1 : kst::image_file_pages(f);
	if (n <= 0) n = 1;
	if (pos < 0 || pos > (int)d->pages.size()) pos = (int)d->pages.size();
	for (int i = 0; i < n; i++) {
		kst::Page *p = nullptr;
		if (RECERR r = kst::page_load(d->sid, f, index >= 0 ? index : i, &p); r & 0x80000000u) return (HR)r;
		d->pages.insert(d->pages.begin() + pos + i, std::make_shared<PageBox>(p));
	}
	d->active = pos;
	if (first) return page_obj(d, pos, first);
	return S_OK;
}

HR d_recognize(void *self, VARIANT pages)
{
	KLOCK;
	DocRef d = doc_of(self);
	for (kst::Page *p : raw_pages(*d, pages_of(*d, pages))) {
		if (RECERR r = kst::recognize(d->sid, p, u""); r & 0x80000000u) return (HR)r;
		user_check(d, p);
	}
	return S_OK;
}

HR d_locatezones(void *self, int32_t flags, VARIANT pages)
{
	(void)flags;
	KLOCK;
	DocRef d = doc_of(self);
	for (kst::Page *p : raw_pages(*d, pages_of(*d, pages)))
		if (RECERR r = kst::locate_zones(d->sid, p); r & 0x80000000u) return (HR)r;
		else p->user = p->ocr;    /* the located zones become the page's user zones */
	return S_OK;
}

HR d_convertresults(void *self, BSTR file, void *converter, VARIANT pages)
{
	DocRef d = doc_of(self);
	std::u16string conv;
	if (converter) {
		BSTR name = nullptr;
		typedef HR (*GetName)(void *, BSTR *);
		((GetName)((Obj *)converter)->vtbl[10])(converter, &name);
		conv = ws(name);
		SysFreeString(name);
	}
	return convert(d, pages_of(*d, pages), ws(file), conv);
}

/* Open(file) / Save(file): the document's pages in recapiplus's document file (.opd) */
HR d_open(void *self, BSTR file)
{
	KLOCK;
	DocRef d = doc_of(self);
	d->pages.clear();
	HR r = open_doc(*d, ws(file));
	d->active = d->pages.empty() ? -1 : 0;
	return r;
}

HR d_save(void *self, VARIANT name)
{
	DocState &d = st<DocState>(self);
	std::u16string file = v_empty(name) ? d.file : v_str(name);
	if (file.empty()) return (HR)kst::fail(rc::APIP_PARAM_ERR, 0, "the document has no file name");
	return save_doc(d, file);
}

SLOT(Document, 10, d_pages);
SLOT(Document, 11, d_activepage);
SLOT(Document, 15, d_wfhandler);
SLOT(Document, 106, d_open);
SLOT(Document, 108, d_save);
SLOT(Document, 113, d_loadimage);
SLOT(Document, 121, d_locatezones);
SLOT(Document, 135, d_recognize);
SLOT(Document, 136, d_convertresults);

/* ---- Pages ---- */
Coll pages_coll(const DocRef &d)
{
	return Coll{ [d] { KLOCK; return (int)d->pages.size(); }, [d](int i, void **out) { return page_obj(d, i, out); } };
}
HR ps_enum(void *self, void **out) { return new_enum(pages_coll(doc_of(self)), out); }
HR ps_item(void *self, int32_t i, void **out) { return page_obj(doc_of(self), i, out); }
HR ps_count(void *self, int32_t *n) { KLOCK; *n = (int)st<DocState>(self).pages.size(); return S_OK; }
SLOT(Pages, 7, ps_enum);
SLOT(Pages, 8, ps_item);
SLOT(Pages, 9, ps_count);

/* ---- Page ---- */
kst::Page *pg(void *self) { return st<PageObj>(self).page->p; }
HR p_recognized(void *self, VBOOL *v) { KLOCK; *v = vb(pg(self)->recognized); return S_OK; }
HR p_locatezones(void *self, int32_t)
{
	KLOCK;
	RECERR r = kst::locate_zones(st<PageObj>(self).doc->sid, pg(self));
	if (!(r & 0x80000000u)) pg(self)->user = pg(self)->ocr;    /* the located zones become the page's user zones */
	return hr(r);
}
SLOT(Page, 10, p_recognized);
SLOT(Page, 35, p_locatezones);

/* ---- WFHandler ---- */
HR w_settemp(void *self, BSTR name, VARIANT value, int16_t force)
{
	(void)force;
	KLOCK;
	DocState &d = st<DocState>(self);
	std::u16string n = ws(name);
	auto it = d.temp.find(n);
	if (it != d.temp.end()) VariantClear(&it->second);
	d.temp[n] = v_copy(value);
	return S_OK;
}
HR w_cleartemp(void *self)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	for (auto &t : d.temp) VariantClear(&t.second);
	d.temp.clear();
	return S_OK;
}
HR w_createwf(void *self, int32_t type, BSTR, BSTR)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	d.wfflags = wf_flags(type);
	d.wfFile.clear();
	d.inputs.clear();
	d.wfpages.clear();
	d.outputs.clear();
	return S_OK;
}
HR w_addinput(void *self, VARIANT obj, VARIANT pages)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	std::vector<int> idx = v_ints(pages);
	for (const std::u16string &f : v_strs(obj)) d.inputs.push_back(WFInput{ f, idx });
	if (v_empty(obj)) d.inputs.push_back(WFInput{ u"", idx });   /* the file that the step's dialog would ask for */
	return S_OK;
}
HR w_addoutput(void *self, BSTR file, BSTR converter)
{
	KLOCK;
	st<DocState>(self).outputs.push_back({ ws(file), ws(converter) });
	return S_OK;
}
HR w_addpagebyindex(void *self, int32_t index) { KLOCK; st<DocState>(self).wfpages.push_back(index); return S_OK; }
/* AddPagesByState(set, notSet): the pages whose state (PAGESTATE: PS_LOADED 1, PS_RECOGNIZED 2, PS_HAS_ZONES 256,
   PS_ACTIVE 0x40000) has the flags of set and none of notSet */
HR w_addpagesbystate(void *self, int32_t set, int32_t notSet)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	for (int i = 0; i < (int)d.pages.size(); i++) {
		const kst::Page *p = d.pages[i]->p;
		int state = 1 | (p->recognized ? 2 : 0) | (p->user.empty() && p->ocr.empty() ? 0 : 256) | (i == d.active ? 0x40000 : 0);
		if ((state & set) == set && !(state & notSet)) d.wfpages.push_back(i);
	}
	return S_OK;
}
HR w_start(void *self, int16_t sync, int32_t mode, void **procInfo)
{
	(void)sync; (void)mode;
	HR r = wf_run(doc_of(self));
	if (r < 0) wf_report(doc_of(self), self);
	if (procInfo) give(procInfo, "WFProcInfo", doc_of(self));
	return r;
}
SLOT(WFHandler, 12, w_settemp);
SLOT(WFHandler, 14, w_cleartemp);
SLOT(WFHandler, 17, w_createwf);
SLOT(WFHandler, 21, w_start);
SLOT(WFHandler, 25, w_addpagesbystate);
SLOT(WFHandler, 26, w_addpagebyindex);
SLOT(WFHandler, 27, w_addinput);
SLOT(WFHandler, 28, w_addoutput);

} /* namespace */

namespace ipro {

enum {
	CWFF_LOADIMG = 0x4, CWFF_PREPROCIMG = 0x8, CWFF_ZONEIMG = 0x10, CWFF_RECOGNIZE = 0x20, CWFF_PROOFREAD = 0x40,
	CWFF_EXPORTDOC = 0x80, CWFF_SCANIMAGE = 0x200, CWFF_LOADOPD = 0x400, CWFF_SAVEOPD = 0x800, CWFF_MARKTEXT = 0x1000,
};

int wf_flags(int type)
{
	if (type & 0x30000000 || type > 20) return type & 0x0FFFFFFF;
	const int rec = CWFF_PREPROCIMG | CWFF_ZONEIMG | CWFF_RECOGNIZE;
	switch (type) {
	case 1: return CWFF_LOADIMG;                                      /* IWFT_LOADIMAGE */
	case 2: return CWFF_SCANIMAGE;                                    /* IWFT_SCANIMAGE */
	case 3: return CWFF_LOADOPD;
	case 4: return CWFF_SAVEOPD;
	case 5: return rec | CWFF_EXPORTDOC;                              /* IWFT_RECOGNIZE (exports to the outputs it was given) */
	case 6: return CWFF_PROOFREAD;
	case 7: return CWFF_EXPORTDOC;
	case 8: return CWFF_PREPROCIMG;
	case 9: return rec | CWFF_EXPORTDOC;                              /* IWFT_RECEXPORT */
	case 10: return CWFF_LOADIMG | rec | CWFF_EXPORTDOC;              /* IWFT_AUTOPROCLOAD */
	case 11: return CWFF_SCANIMAGE | rec | CWFF_EXPORTDOC;            /* IWFT_AUTOPROCSCAN */
	case 12: case 13: return CWFF_LOADIMG | rec | CWFF_EXPORTDOC;     /* IWFT_MANUALZONE, IWFT_ZONETEMPLATE */
	case 14: case 15: return CWFF_LOADIMG | rec | CWFF_EXPORTDOC;     /* IWFT_QUICKCONV(LOAD) */
	case 16: return CWFF_SCANIMAGE | rec | CWFF_EXPORTDOC;
	case 17: return CWFF_MARKTEXT;
	default: return 0;
	}
}

namespace {
std::u16string temp_str(const DocState &d, const char16_t *name)
{
	auto it = d.temp.find(name);
	return it == d.temp.end() ? std::u16string() : v_str(it->second);
}
}

HR wf_run(const DocRef &d)
{
	KLOCK;
	d->wfstep.clear(); d->wfobject.clear();   /* the step running and its object, for WorkflowInfo (iproplus_image.cpp) */
	if (!d->wfFile.empty()) return run_wf_file(d);   /* a workflow of LoadWF (iproplus_workflow.cpp) */
	int f = d->wfflags;
	std::vector<int> work = d->wfpages;
	if (f & (CWFF_LOADIMG | CWFF_SCANIMAGE | CWFF_LOADOPD)) work.clear();
	if (f & CWFF_LOADOPD)
		for (const WFInput &in : d->inputs) {
			d->wfstep = "Load document"; d->wfobject = in.file;
			size_t before = d->pages.size();
			if (HR r = open_doc(*d, in.file)) return r;
			for (size_t i = before; i < d->pages.size(); i++) work.push_back((int)i);
		}
	if (f & CWFF_LOADIMG)
		for (const WFInput &in : d->inputs) {
			d->wfstep = "Load image"; d->wfobject = in.file;
			std::string file = kst::u8(in.file);
			std::vector<int> idx = in.pages;
			if (idx.empty()) {
				int n = kst::image_file_pages(file);
				for (int i = 0; i < (n > 0 ? n : 1); i++) idx.push_back(i);
			}
			for (int i : idx) {
				kst::Page *p = nullptr;
				if (RECERR r = kst::page_load(d->sid, file, i, &p); r & 0x80000000u) return (HR)r;
				d->pages.push_back(std::make_shared<PageBox>(p));
				work.push_back((int)d->pages.size() - 1);
			}
		}
	d->wfstep = "Scan image"; d->wfobject.clear();
	if (f & CWFF_SCANIMAGE)   /* the scanner of SP_SCI_SCANNERNAME (iproplus_scan.cpp) */
		if (HR r = scan_into(d, temp_str(*d, u"sscSCNAME"), -1, work)) return r;
	if (!work.empty()) d->active = work.front();
	else if (d->active < 0 && !d->pages.empty()) d->active = 0;
	std::vector<kst::Page *> pages = raw_pages(*d, work);
	std::vector<PageRef> boxes;
	for (int i : work.empty() ? std::vector<int>() : work) boxes.push_back(d->pages[i]);
	if (work.empty()) boxes = d->pages;
	d->wfstep = "Preprocess image"; d->wfobject.clear();
	if (f & CWFF_PREPROCIMG)
		for (kst::Page *p : pages)
			if (RECERR r = kst::preprocess(d->sid, p); r & 0x80000000u) return (HR)r;
	d->wfstep = "Zone image";
	if (f & CWFF_ZONEIMG) {
		std::u16string zones = temp_str(*d, u"atmZoneTemplateFile");   /* WFStepParameters.SP_ATM_TEMPFILENAME */
		for (PageRef &b : boxes) {   /* the zone file's zones as the page's user zones, else auto-zoning */
			RECERR r = zones.empty() ? kst::locate_zones(d->sid, b->p) : kRecLoadZonesW(b->handle(), zones.c_str());
			if (r & 0x80000000u) return (HR)r;
		}
	}
	d->wfstep = "Recognize";
	if (f & CWFF_RECOGNIZE)
		for (kst::Page *p : pages) {
			if (RECERR r = kst::recognize(d->sid, p, u""); r & 0x80000000u) return (HR)r;
			user_check(d, p);
		}
	d->wfstep = "Mark text";
	if (f & CWFF_MARKTEXT)   /* text marking and redaction, saving the .opd (iproplus_workflow.cpp) */
		if (HR r = mark_text(d, boxes)) return r;
	d->wfstep = "Export document";
	if (f & CWFF_EXPORTDOC)
		for (auto &o : d->outputs)
			if (HR r = convert(d, work, o.first, o.second)) return r;
	d->wfstep = "Save document";
	if (f & CWFF_SAVEOPD)
		if (HR r = save_opd(d)) return r;
	return S_OK;
}

} /* namespace ipro */
