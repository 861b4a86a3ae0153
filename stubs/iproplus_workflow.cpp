/*
 * iproplus_workflow.cpp -- stand-in for IproPlus.dll (see iproplus.h): the workflow steps beyond loading, recognising
 * and exporting: WFHandler.LoadWF and the run of a loaded workflow file, text marking (CWFF_MARKTEXT) and saving the
 * document to an .opd file (CWFF_SAVEOPD); removing the selected pages (Pages.RemoveSelectedPages: the Delete of
 * SAppCSharp). NOT the maker's engine.
 *
 * LoadWF(file, out WFDescInfo) takes a workflow file in the plain form of recapiplus_workflow.cpp (LOAD, RECOGNIZE,
 * PROOFREAD, EXPORT steps); StartWorkflow runs it (kst::run_workflow) in a settings collection based on the document's,
 * and the pages it loaded become pages of the document. The engine's dialogs have no window: a step that prompts takes
 * the workflow's file, proofreading keeps the recognised text. CreateWF makes the document's workflow CreateWF's again.
 *
 * Text marking, on the workflow's pages: the words of the lists SP_TM_HIGHLIGHTLIST, SP_TM_STRIKEOUTLIST and
 * SP_TM_REDACTLIST (a string or an array of strings) are found as whole words of the recognised text (letters between
 * spaces, punctuation around them left out), in any case unless SP_TM_MATCHCASE, and marked in their letters
 * (kst::LI_HIGHLIGHT, LI_STRIKEOUT, LI_REDACT: the RTF converter shows them, the .opd keeps them). SP_TM_REDACTTEXT
 * redacts the words of the redaction list at once instead of marking them; SP_TM_REDACTDOCUMENT redacts every word of
 * the pages marked for redaction (kst::redact_letters: blacked out in the images, blanked in the text).
 *
 * Saving the document (CWFF_SAVEOPD): to its own .opd file when SP_SOP_SAVETOSOURCE is set, else to SP_SOP_FILENAME,
 * else to the workflow's first output without a converter (or its first output); SP_SOP_PROMPTFORINPUT would open a
 * dialog, whose default is that file. Export overwrites its files: SP_EXP_OVERWRITEPROMPT's dialog would ask first,
 * its default answer is to overwrite.
 */
#include "iproplus.h"
#include <cstring>
#include <cerrno>
#include <cwctype>
#include <algorithm>

using namespace ipro;

namespace {

const VARIANT *param(const DocState &d, const char16_t *name)
{
	auto it = d.temp.find(name);
	return it == d.temp.end() || v_empty(it->second) ? nullptr : &it->second;
}
bool flag(const DocState &d, const char16_t *name) { const VARIANT *v = param(d, name); return v && v_int(*v) != 0; }
std::u16string text(const DocState &d, const char16_t *name) { const VARIANT *v = param(d, name); return v ? v_str(*v) : u""; }

/* a list parameter: kept as its items, one a line (v_copy) */
std::vector<std::u16string> list(const DocState &d, const char16_t *name)
{
	std::vector<std::u16string> r;
	std::u16string s = text(d, name), item;
	for (char16_t c : s + u"\n")
		if (c != u'\n') item += c;
		else if (!item.empty()) { r.push_back(item); item.clear(); }
	return r;
}

std::u16string fold(std::u16string s, bool matchCase)
{
	if (!matchCase)
		for (char16_t &c : s) c = (char16_t)towlower((wint_t)c);
	return s;
}

/* the letters of the page's words that are in the list */
std::vector<int> find_words(const kst::Page *p, const std::vector<std::u16string> &words, bool matchCase)
{
	std::vector<std::u16string> want;
	for (const std::u16string &w : words) want.push_back(fold(w, matchCase));
	std::vector<int> hits;
	size_t n = p->letters.size();
	for (size_t i = 0; i < n;) {
		if (p->letters[i].code == u' ') { i++; continue; }
		size_t j = i;
		while (j < n && p->letters[j].code != u' ' && !(j > i && (p->letters[j - 1].makeup & (R_ENDOFWORD | R_ENDOFLINE | R_ENDOFZONE)))) j++;
		size_t a = i, b = j;
		while (a < b && !iswalnum((wint_t)p->letters[a].code)) a++;
		while (b > a && !iswalnum((wint_t)p->letters[b - 1].code)) b--;
		std::u16string w;
		for (size_t k = a; k < b; k++) w += p->letters[k].code;
		if (!w.empty() && std::find(want.begin(), want.end(), fold(w, matchCase)) != want.end())
			for (size_t k = a; k < b; k++) hits.push_back((int)k);
		i = j;
	}
	return hits;
}

/* ---- WFHandler.LoadWF ---- */
HR w_loadwf(void *self, BSTR file, void **desc)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	std::string f = s8(file);
	FILE *fp = fopen(f.c_str(), "r");
	if (!fp) return (HR)kst::fail(rc::WORKFLOW_START_ERR, errno, "cannot open the workflow " + f);
	fclose(fp);
	d.wfflags = 0;
	d.inputs.clear();
	d.wfpages.clear();
	d.outputs.clear();
	d.wfFile = ws(file);
	if (desc) return give(desc, "WFDescInfo", ref<DocState>(self));
	return S_OK;
}
SLOT(WFHandler, 19, w_loadwf);

/* ---- selected pages ---- */
HR ps_removeselected(void *self)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	PageRef active = d.active >= 0 && d.active < (int)d.pages.size() ? d.pages[d.active] : nullptr;
	d.pages.erase(std::remove_if(d.pages.begin(), d.pages.end(), [](const PageRef &p) { return p->selected; }), d.pages.end());
	auto it = std::find(d.pages.begin(), d.pages.end(), active);
	d.active = it != d.pages.end() ? (int)(it - d.pages.begin()) : d.pages.empty() ? -1 : 0;
	return S_OK;
}
SLOT(Pages, 29, ps_removeselected);

} /* namespace */

namespace ipro {

HR run_wf_file(const DocRef &d)
{
	KLOCK;
	int sid = kRecCreateSettingsCollection(d->sid);
	std::vector<HPAGE> pages;
	RECERR r = kst::run_workflow(sid, kst::u8(d->wfFile), pages);
	kRecDeleteSettingsCollection(sid);
	for (HPAGE h : pages) {
		d->pages.push_back(std::make_shared<PageBox>(kst::page_of(h)));
		d->pages.back()->h = h;
	}
	if (!pages.empty()) d->active = (int)(d->pages.size() - pages.size());
	return hr(r);
}

HR mark_text(const DocRef &d, const std::vector<PageRef> &pages)
{
	KLOCK;
	bool matchCase = flag(*d, u"stmMatchCase"), redactNow = flag(*d, u"stmRedactText");
	const struct { const char16_t *list; uint32_t mark; } marks[] = {
		{ u"stmHighlightList", kst::LI_HIGHLIGHT }, { u"stmStrikeoutList", kst::LI_STRIKEOUT }, { u"stmRedactList", kst::LI_REDACT } };
	for (const PageRef &b : pages) {
		kst::Page *p = b->p;
		for (const auto &m : marks) {
			std::vector<int> hits = find_words(p, list(*d, m.list), matchCase);
			if (m.mark == kst::LI_REDACT && redactNow) kst::redact_letters(p, hits);
			else
				for (int i : hits) p->letters[i].info |= m.mark;
		}
		if (flag(*d, u"stmRedactDocument")) {
			std::vector<int> marked;
			for (size_t i = 0; i < p->letters.size(); i++)
				if (p->letters[i].info & kst::LI_REDACT) marked.push_back((int)i);
			kst::redact_letters(p, marked);
		}
	}
	return S_OK;
}

HR save_opd(const DocRef &d)
{
	KLOCK;
	std::u16string file = flag(*d, u"ssoSaveToSource") ? d->file : text(*d, u"ssoFileName");
	for (auto &o : d->outputs)
		if (file.empty() && o.second.empty()) file = o.first;
	if (file.empty() && !d->outputs.empty()) file = d->outputs[0].first;
	if (file.empty()) return (HR)kst::fail(rc::WORKFLOW_OUTPUT_ERR, 0, "no .opd file to save the document to");
	return save_doc(*d, file);
}

} /* namespace ipro */
