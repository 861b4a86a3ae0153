/*
 * recapiplus_text.cpp -- stand-in for the text search, marking and redaction of documents in the OCR engine's "API
 * Plus" library (recapiplus): RecFindTextFirst/Next/Close, RecProcessText, RecRedactText, RecExecuteRedaction.
 * NOT the maker's engine. It reaches the document's pages through RecGetPageCount, RecGetPage and RecUpdatePage.
 *
 * The text of a page is its recognised letters in order, a line break after each line. A word of the list is found
 * where it stands in that text (FTF_MATCHCASE: with the same case; FTF_WHOLEWORD: not inside a longer word); with
 * FTF_FUZZYMATCH a whole word of the text is found when it differs from the word by at most one edit in five letters
 * (at least one). The search starts at a page (FT_LAST -1: the last) and a position in it, forwards or, with
 * FTF_BACKWARD, backwards (position 0: from the end of the page). FoundText: page, position of text in the page's
 * text, foundStart and foundLen of the hit in text, text the hit with wordEnvLen characters on each side.
 *
 * RecProcessText marks a hit for redaction (FT_MARKFORREDACT); RecExecuteRedaction redacts the marked hits of the
 * document, RecRedactText one hit at once. Redacting blackens the hit's letter boxes in the page's images and blanks
 * its letters (they become spaces), so no output of the document holds the text any more.
 */
#include "engine.h"
#include <algorithm>
#include <cwctype>

using namespace kst;

namespace {

enum { FTF_WHOLEWORD = 1, FTF_MATCHCASE = 2, FTF_FUZZYMATCH = 4, FTF_BACKWARD = 8 };
enum { FT_MARKFORREDACT = 2 };
const int FT_TEXTLEN = 256;     /* FoundText.text (kernelapi.h) */

struct Hit {
	int page, start, len;
};

struct Find {
	HDOC doc;
	std::vector<Hit> hits;
	size_t next = 0;
};

std::map<uintptr_t, Find *> g_finds;
std::map<HDOC, std::vector<Hit>> g_marks;
uintptr_t g_nextFind = 0x7000;

/* the text of a page and, for each of its characters, the letter it comes from (-1: a line break) */
std::u16string page_string(const Page *p, std::vector<int> *letterOf)
{
	std::u16string s;
	for (size_t i = 0; i < p->letters.size(); i++) {
		s += p->letters[i].code;
		if (letterOf) letterOf->push_back((int)i);
		if (p->letters[i].makeup & (R_ENDOFLINE | R_ENDOFZONE)) {
			s += u'\n';
			if (letterOf) letterOf->push_back(-1);
		}
	}
	return s;
}

char16_t lower(char16_t c) { return (char16_t)towlower((wint_t)c); }
bool word_char(char16_t c) { return iswalnum((wint_t)c) != 0; }

std::u16string folded(const std::u16string &s, bool matchCase)
{
	if (matchCase) return s;
	std::u16string o(s);
	for (char16_t &c : o) c = lower(c);
	return o;
}

size_t edit_distance(const std::u16string &a, const std::u16string &b)
{
	std::vector<size_t> row(b.size() + 1);
	for (size_t j = 0; j <= b.size(); j++) row[j] = j;
	for (size_t i = 1; i <= a.size(); i++) {
		size_t diag = row[0];
		row[0] = i;
		for (size_t j = 1; j <= b.size(); j++) {
			size_t up = row[j];
			row[j] = std::min({ row[j] + 1, row[j - 1] + 1, diag + (a[i - 1] == b[j - 1] ? 0 : 1) });
			diag = up;
		}
	}
	return row[b.size()];
}

void find_in_page(const std::u16string &text, int page, const std::vector<std::u16string> &words, int flags, std::vector<Hit> &hits)
{
	bool matchCase = flags & FTF_MATCHCASE;
	std::u16string t = folded(text, matchCase);
	std::vector<Hit> found;
	for (const std::u16string &w0 : words) {
		std::u16string w = folded(w0, matchCase);
		if (w.empty()) continue;
		if (flags & FTF_FUZZYMATCH) {
			size_t most = std::max<size_t>(1, w.size() / 5);
			for (size_t i = 0; i < t.size();) {
				if (!word_char(t[i])) { i++; continue; }
				size_t j = i;
				while (j < t.size() && word_char(t[j])) j++;
				if (edit_distance(t.substr(i, j - i), w) <= most) found.push_back({ page, (int)i, (int)(j - i) });
				i = j;
			}
			continue;
		}
		for (size_t i = t.find(w); i != std::u16string::npos; i = t.find(w, i + 1)) {
			size_t j = i + w.size();
			if ((flags & FTF_WHOLEWORD) && ((i > 0 && word_char(t[i - 1])) || (j < t.size() && word_char(t[j])))) continue;
			found.push_back({ page, (int)i, (int)w.size() });
		}
	}
	std::sort(found.begin(), found.end(), [](const Hit &a, const Hit &b) { return a.start < b.start; });
	hits.insert(hits.end(), found.begin(), found.end());
}

/* a copy of a page of the document (freed with kRecFreeImg) */
Page *doc_page(HDOC doc, int index, HPAGE *h)
{
	*h = nullptr;
	if (RecGetPage(0, doc, index, h) != rc::REC_OK) return nullptr;
	return page_of(*h);
}

void fill_found(const Find *f, const Hit &h, int env, FoundText *ft)
{
	HPAGE hp;
	Page *p = doc_page(f->doc, h.page, &hp);
	std::u16string text = p ? page_string(p, nullptr) : std::u16string();
	if (hp) kRecFreeImg(hp);
	env = std::max(0, env);
	int from = std::max(0, h.start - env), to = std::min((int)text.size(), h.start + h.len + env);
	if (to - from > FT_TEXTLEN - 1) to = from + FT_TEXTLEN - 1;
	ft->page = h.page;
	ft->position = from;
	ft->foundStart = h.start - from;
	ft->foundLen = h.len;
	copyw(ft->text, FT_TEXTLEN, text.substr(from, to - from));
}

RECERR redact(HDOC doc, const std::vector<Hit> &hits)
{
	std::map<int, std::vector<Hit>> byPage;
	for (const Hit &h : hits) byPage[h.page].push_back(h);
	for (auto &bp : byPage) {
		HPAGE hp;
		Page *p = doc_page(doc, bp.first, &hp);
		if (!p) return fail(rc::PAGE_NOTFOUND_ERR, bp.first, "no page " + std::to_string(bp.first) + " in the document");
		std::vector<int> letterOf, letters;
		page_string(p, &letterOf);
		for (const Hit &h : bp.second)
			for (int i = h.start; i < h.start + h.len && i < (int)letterOf.size(); i++)
				if (letterOf[i] >= 0) letters.push_back(letterOf[i]);
		redact_letters(p, letters);
		RECERR r = RecUpdatePage(0, doc, bp.first, hp);
		kRecFreeImg(hp);
		if (r) return r;
	}
	return rc::REC_OK;
}

} /* namespace */

void kst::redact_letters(Page *p, const std::vector<int> &letters)
{
	for (int i : letters) {
		LETTER &l = p->letters[i];
		Box *box = boxCreate(l.left, l.top, l.width, l.height);
		for (Pix *pix : { p->orig, p->cur })
			if (pix) pixSetInRectArbitrary(pix, box, pixGetDepth(pix) == 1 ? 1 : 0);
		boxDestroy(&box);
		l.code = u' ';
		l.info &= ~(uint32_t)LI_REDACT;
	}
	if (p->bw) pixDestroy(&p->bw);
	if (p->thumb) pixDestroy(&p->thumb);
	p->bwKey[0] = -1;
}

namespace {

Find *find_of(void *h)
{
	auto it = g_finds.find((uintptr_t)h);
	return it == g_finds.end() ? nullptr : it->second;
}

} /* namespace */

KAPI RECERR RecFindTextFirst(HDOC doc, int32_t page, int32_t position, const WCH *const *words, int32_t flags, int32_t wordEnvLen,
	void **hFt, FoundText *ft)
{
	KLOCK;
	if (!hFt || !ft || !words) return fail(rc::APIP_PARAM_ERR, 0, "no word list or output");
	*hFt = nullptr;
	int32_t count = 0;
	if (RECERR r = RecGetPageCount(0, doc, &count)) return r;
	if (page < 0) page = count - 1;
	if (page >= count) return fail(rc::PAGE_NOTFOUND_ERR, page, "no page " + std::to_string(page) + " in the document");
	std::vector<std::u16string> list;
	for (const WCH *const *w = words; *w; w++) list.push_back(u16(*w));
	Find *f = new Find();
	f->doc = doc;
	bool backward = flags & FTF_BACKWARD;
	for (int i = 0; i < count; i++) {
		HPAGE hp;
		Page *p = doc_page(doc, i, &hp);
		if (!p) continue;
		std::vector<Hit> hits;
		find_in_page(page_string(p, nullptr), i, list, flags, hits);
		kRecFreeImg(hp);
		for (const Hit &h : hits) {
			bool after = i > page || (i == page && h.start >= position);
			bool before = i < page || (i == page && (position == 0 || h.start + h.len <= position));
			if (backward ? before : after) f->hits.push_back(h);
		}
	}
	if (backward) std::reverse(f->hits.begin(), f->hits.end());
	uintptr_t id = g_nextFind += 16;
	g_finds[id] = f;
	*hFt = (void *)id;
	if (f->hits.empty()) return warn(rc::APIP_NOMORE_WARN, "the text is not found in the document");
	fill_found(f, f->hits[0], wordEnvLen, ft);
	f->next = 1;
	return rc::REC_OK;
}

KAPI RECERR RecFindTextNext(void *hFt, FoundText *ft)
{
	KLOCK;
	Find *f = find_of(hFt);
	if (!f || !ft) return fail(rc::APIP_PARAM_ERR, 0, "invalid text search handle");
	if (f->next >= f->hits.size()) return warn(rc::APIP_NOMORE_WARN, "no more hits of the text search");
	fill_found(f, f->hits[f->next++], 0, ft);
	return rc::REC_OK;
}

KAPI RECERR RecFindTextClose(void *hFt)
{
	KLOCK;
	Find *f = find_of(hFt);
	if (!f) return fail(rc::APIP_PARAM_ERR, 0, "invalid text search handle");
	delete f;
	g_finds.erase((uintptr_t)hFt);
	return rc::REC_OK;
}

KAPI RECERR RecProcessText(void *hFt, const FoundText *ft, int32_t action, BOOL32 set)
{
	KLOCK;
	Find *f = find_of(hFt);
	if (!f || !ft) return fail(rc::APIP_PARAM_ERR, 0, "invalid text search handle");
	if (action != FT_MARKFORREDACT) return fail(rc::APIP_PARAM_ERR, action, "the engine stand-in only marks text for redaction");
	Hit h = { ft->page, ft->position + ft->foundStart, ft->foundLen };
	std::vector<Hit> &marks = g_marks[f->doc];
	auto same = [&](const Hit &m) { return m.page == h.page && m.start == h.start && m.len == h.len; };
	marks.erase(std::remove_if(marks.begin(), marks.end(), same), marks.end());
	if (set) marks.push_back(h);
	return rc::REC_OK;
}

KAPI RECERR RecRedactText(void *hFt, FoundText *ft)
{
	KLOCK;
	Find *f = find_of(hFt);
	if (!f || !ft) return fail(rc::APIP_PARAM_ERR, 0, "invalid text search handle");
	return redact(f->doc, std::vector<Hit>(1, Hit{ ft->page, ft->position + ft->foundStart, ft->foundLen }));
}

KAPI RECERR RecExecuteRedaction(HDOC doc)
{
	KLOCK;
	int32_t count = 0;
	if (RECERR r = RecGetPageCount(0, doc, &count)) return r;
	std::vector<Hit> marks = g_marks[doc];
	g_marks.erase(doc);
	return redact(doc, marks);
}
