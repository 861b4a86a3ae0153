/*
 * iproplus_find.cpp -- stand-in for IproPlus.dll (see iproplus.h): text search in a document (Document.GetFindText
 * and its SearchText object) and where the image of a page came from (Image.GetOrigin; the Image of a page is
 * iproplus_image.cpp's, over the page's state).
 * NOT the maker's engine. The search is recapiplus's (RecFindTextFirst/Next, see recapiplus_text.cpp: a page's text
 * is its recognised letters, a line break after each line) over a copy of the document's pages taken when the search
 * starts, from page Page and position Position on, for a word or a list of words (WordList), with the FINDTEXTFLAGs.
 *
 * SearchText stands at the first hit after GetFindText. Text gives the hit it stands at (FINDTEXTCONTEXT: page,
 * position of the hit in the page's text, its letter count, the box of its letters on each line it spans, then a zero
 * box; the text returned is the hit with WordEnvLen characters on each side, TextStart/TextLen the hit in it; Fuzzy
 * when FTF_FUZZYMATCH found another spelling), or TextLen 0 when it stands past the last hit. Next moves to the next
 * hit or past the last one; when it already stands past the last, Next fails with E_FAIL.
 * Image.GetOrigin gives the image file and the page index in it that the page was loaded from.
 */
#include "iproplus.h"
#include <algorithm>
#include <cstring>
#include <cwctype>

/* recapiplus's text search (recapiplus_text.cpp) */
KAPI RECERR RecFindTextFirst(HDOC doc, int32_t page, int32_t position, const WCH *const *words, int32_t flags, int32_t wordEnvLen, void **hFt, FoundText *ft);
KAPI RECERR RecFindTextNext(void *hFt, FoundText *ft);
KAPI RECERR RecFindTextClose(void *hFt);

using namespace ipro;

namespace {

enum { FTF_FUZZYMATCH = 4 };
const HR E_FAIL_ = (HR)0x80004005;

struct IPRORECT_ { int32_t top, left, Width, Height; };
struct FINDTEXTCONTEXT_ {
	int32_t Page, Position, ValidLetters;
	IPRORECT_ Boxes[256];
	int32_t TextStart, TextLen;
	int16_t Fuzzy;
};

struct Search {
	DocRef doc;
	int sid = 0;
	HDOC h = nullptr;
	void *find = nullptr;
	FoundText cur = {};
	bool at = false;                 /* stands at a hit */
	int flags = 0;
	std::vector<std::u16string> words;
	~Search()
	{
		KLOCK;
		if (find) RecFindTextClose(find);
		if (h) RecCloseDoc(sid, h);
	}
};

/* Document.GetFindText(Page, Position, WordList, Flags, WordEnvLen, out SearchText) */
HR d_getfindtext(void *self, int32_t page, int32_t position, VARIANT wordList, int32_t flags, int32_t env, void **out)
{
	KLOCK;
	auto s = std::make_shared<Search>();
	s->doc = ref<DocState>(self);
	s->sid = s->doc->sid;
	s->flags = flags;
	s->words = v_strs(wordList);
	std::vector<const WCH *> list;
	for (auto &w : s->words) list.push_back(w.c_str());
	list.push_back(nullptr);
	if (RECERR r = RecCreateDocW(s->sid, u"", &s->h, 0); r & 0x80000000u) return (HR)r;
	for (auto &p : s->doc->pages) RecInsertPage(s->sid, s->h, p->handle(), -1);
	RECERR r = RecFindTextFirst(s->h, page, position, list.data(), flags, env, &s->find, &s->cur);
	if (r & 0x80000000u) return (HR)r;
	s->at = r == rc::REC_OK;
	return give(out, "SearchText", s);
}
SLOT(Document, 157, d_getfindtext);

HR s_next(void *self)
{
	KLOCK;
	Search &s = st<Search>(self);
	if (!s.at) return E_FAIL_;
	s.at = RecFindTextNext(s.find, &s.cur) == rc::REC_OK;
	return S_OK;
}

/* the box of the hit's letters on each line: the page's text has a line break after each line's last letter */
void boxes(const kst::Page *p, int start, int len, IPRORECT_ *out, int max)
{
	int n = 0, t = 0;
	bool open = false;
	int l = 0, tp = 0, r = 0, b = 0;
	auto close = [&] { if (open && n < max - 1) out[n++] = IPRORECT_{ tp, l, r - l, b - tp }; open = false; };
	for (const LETTER &x : p->letters) {
		if (t >= start && t < start + len) {
			if (!open) { l = x.left; tp = x.top; r = x.left + x.width; b = x.top + x.height; open = true; }
			l = std::min(l, x.left); tp = std::min(tp, x.top);
			r = std::max(r, x.left + x.width); b = std::max(b, x.top + x.height);
		}
		t++;
		if (x.makeup & (R_ENDOFLINE | R_ENDOFZONE)) { close(); t++; }
	}
	close();
}

HR s_text(void *self, FINDTEXTCONTEXT_ *ctx, BSTR *text)
{
	KLOCK;
	Search &s = st<Search>(self);
	memset(ctx, 0, sizeof *ctx);
	if (!s.at) { *text = bstr(std::u16string()); return S_OK; }
	std::u16string around(s.cur.text), hit = around.substr(s.cur.foundStart, s.cur.foundLen);
	ctx->Page = s.cur.page;
	ctx->Position = s.cur.position + s.cur.foundStart;
	ctx->ValidLetters = (int)std::count_if(hit.begin(), hit.end(), [](char16_t c) { return c != u'\n'; });
	if (s.cur.page >= 0 && s.cur.page < (int)s.doc->pages.size())
		boxes(s.doc->pages[s.cur.page]->p, ctx->Position, s.cur.foundLen, ctx->Boxes, 256);
	ctx->TextStart = s.cur.foundStart;
	ctx->TextLen = s.cur.foundLen;
	auto lower = [](std::u16string w) { for (char16_t &c : w) c = (char16_t)towlower((wint_t)c); return w; };
	bool exact = std::any_of(s.words.begin(), s.words.end(), [&](const std::u16string &w) { return lower(w) == lower(hit); });
	ctx->Fuzzy = vb((s.flags & FTF_FUZZYMATCH) && !exact);
	*text = bstr(around);
	return S_OK;
}
SLOT(SearchText, 7, s_next);
SLOT(SearchText, 10, s_text);

/* ---- Image.GetOrigin ---- */
HR i_getorigin(void *self, BSTR *source, int32_t *index)
{
	KLOCK;
	const kst::Page *p = st<PageObj>(self).page->p;
	*source = bstr(p->origin);
	*index = p->originIndex;
	return S_OK;
}
SLOT(Image, 25, i_getorigin);

} /* namespace */
