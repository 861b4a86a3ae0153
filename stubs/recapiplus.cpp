/*
 * recapiplus.cpp -- stand-in for the OCR engine's "API Plus" library (recapiplus): documents, output formats and
 * levels, conversion of documents, RecProcessPagesExW. NOT the maker's engine. It is a thin library
 * linked to libkernelapi.so (rpath $ORIGIN): the pages and settings collections are the kernel's.
 *
 * Output formats (RecSetOutputFormatW; their names are setting nodes too):
 *   Converters.Text.Text               text, a paragraph a line, in the code page of Kernel.Chr.CodePage, or of the
 *                                      converter's CodePage setting (<converter>.CodePage, a Windows code page number)
 *   Converters.Text.TextWithLinebreaks text with the lines of the page
 *   Converters.Text.UText              text as Converters.Text.Text, in Unicode (UTF-16LE with its byte order mark)
 *   Converters.Text.FormattedTxt       text laid out with spaces as on the page
 *   Converters.Text.CSV                lines and their columns as comma-separated values
 *   Converters.Text.RTF2000            Rich Text Format; the output level (APIPlus.OutputLevel) decides how much of
 *                                      the page it keeps: OL_NOFORMAT plain paragraphs, OL_RETAINFONT and
 *                                      OL_FLOWINGPAGE the letters' sizes, OL_TRUEPAGE the zones in frames at their place
 *                                      the text marks (LI_HIGHLIGHT, LI_STRIKEOUT, LI_REDACT) are highlighted in yellow, struck
 *                                      out, highlighted in gray
 *   Converters.Text.HTML               HTML, OL_TRUEPAGE with the zones at their place
 *   Converters.Text.XML                the XML of DTXT_XMLCOORD (pages, zones, lines, words, coordinates, confidence)
 *   Converters.Text.DocX, DocXEssay, Rtf2000Essay, Html50Essay, XlsX, PDF, PDFEdited: the document formatter, see recapiplus_formats.cpp
 * Pages of a document that are not recognised yet are recognised by the conversion.
 *
 * Document file (.opd), plain text with the pages in the page file form of kernelapi_image.cpp:
 *     GALTARIX-STANDIN-DOCUMENT 1
 *     pages <n>
 *     <page>...                    (n times)
 * A document with a file name is written by RecSaveDocW and when it is closed; with an empty name it stays in memory.
 */
#include "engine.h"
#include <cstring>
#include <cerrno>
#include <cmath>
#include <algorithm>
#include <unistd.h>

using namespace kst;

namespace {

struct Doc {
	std::u16string path;
	bool readOnly = false;
	std::vector<Page *> pages;
};
std::map<uintptr_t, Doc *> g_docs;
uintptr_t g_nextDoc = 0x2000;
size_t g_formatEnum = 0;

Doc *doc_of(HDOC h)
{
	auto it = g_docs.find((uintptr_t)h);
	return it == g_docs.end() ? nullptr : it->second;
}

HDOC doc_register(Doc *d)
{
	uintptr_t id = g_nextDoc;
	g_nextDoc += 16;
	g_docs[id] = d;
	return (HDOC)id;
}

void doc_free(Doc *d)
{
	for (Page *p : d->pages) page_free(p);
	delete d;
}

RECERR doc_save(Doc *d, const std::string &file)
{
	FILE *f = fopen(file.c_str(), "wb");
	if (!f) return fail(rc::DOCUMENT_ACCESS_ERR, errno, "cannot write the document " + file);
	fprintf(f, "GALTARIX-STANDIN-DOCUMENT 1\npages %zu\n", d->pages.size());
	RECERR r = rc::REC_OK;
	for (Page *p : d->pages)
		if ((r = page_write(f, p, true, true))) break;
	if (fclose(f) != 0 && !r) r = fail(rc::DOCUMENT_ACCESS_ERR, errno, "cannot write the document " + file);
	return r;
}

RECERR doc_load(const std::string &file, Doc **out)
{
	FILE *f = fopen(file.c_str(), "rb");
	if (!f) return fail(rc::DOCUMENT_NOTEXIST_ERR, errno, "document not found: " + file);
	char line[256];
	size_t n = 0;
	if (!fgets(line, sizeof line, f) || strncmp(line, "GALTARIX-STANDIN-DOCUMENT ", 26) != 0 || !fgets(line, sizeof line, f) ||
			sscanf(line, "pages %zu", &n) != 1) {
		fclose(f);
		return fail(rc::DOCUMENT_INVALID_ERR, 0, "not a document of this engine stand-in: " + file);
	}
	Doc *d = new Doc();
	for (size_t i = 0; i < n; i++) {
		Page *p = nullptr;
		if (RECERR r = page_read(f, &p)) { fclose(f); doc_free(d); return r; }
		d->pages.push_back(p);
	}
	fclose(f);
	*out = d;
	return rc::REC_OK;
}

/* ---- writers ---- */
std::string rtf_text(const std::u16string &s, const std::u16string &marks = u"")
{
	std::string o;
	int cur = 0;
	for (size_t i = 0; i < s.size(); i++) {
		char16_t c = s[i];
		if (int m = i < marks.size() ? marks[i] : 0; m != cur) {
			o += std::string(cur ? "}" : "") + (m ? "{" : "") + (m & 1 ? "\\highlight2" : "") + (m & 2 ? "\\strike" : "") + (m & 4 ? "\\highlight3" : "") + (m ? " " : "");
			cur = m;
		}
		if (c == u'\\' || c == u'{' || c == u'}') { o += '\\'; o += (char)c; }
		else if (c == u'\t') o += "\\tab ";
		else if (c < 0x80) o += (char)c;
		else o += "\\u" + std::to_string((int16_t)c) + "?";
	}
	return o + (cur ? "}" : "");
}

struct Line {
	std::u16string text;
	int left, top, right, bottom, zone;
	bool endPara;
	std::u16string marks;     /* the text marks of each character (LETTER.info >> 16) */
};

std::vector<Line> lines_of(const Page *p)
{
	std::vector<Line> out;
	Line cur = { u"", INT32_MAX, INT32_MAX, 0, 0, 0, false };
	for (const LETTER &l : p->letters) {
		cur.text += l.code;
		cur.marks += (char16_t)((l.info >> 16) & 7);
		cur.left = std::min(cur.left, l.left); cur.top = std::min(cur.top, l.top);
		cur.right = std::max(cur.right, l.left + l.width); cur.bottom = std::max(cur.bottom, l.top + l.height);
		cur.zone = l.zone;
		if (l.makeup & (R_ENDOFLINE | R_ENDOFZONE)) {
			cur.endPara = (l.makeup & (R_ENDOFPARA | R_ENDOFZONE)) != 0;
			out.push_back(cur);
			cur = { u"", INT32_MAX, INT32_MAX, 0, 0, 0, false };
		}
	}
	if (!cur.text.empty()) { cur.endPara = true; out.push_back(cur); }
	return out;
}

/* the font size in half points of a line: the letters' upper-quartile height (capitals, ascenders) is about 0.72 of it */
int half_points(const Page *p, const Line &ln)
{
	std::vector<int> hs;
	for (const LETTER &l : p->letters)
		if (l.zone == ln.zone && l.code != u' ' && l.top >= ln.top && l.top + l.height <= ln.bottom) hs.push_back(l.height);
	if (hs.empty()) return 24;
	size_t q = hs.size() * 3 / 4;
	std::nth_element(hs.begin(), hs.begin() + q, hs.end());
	int hp = (int)lround(hs[q] * 72.0 / p->dpiy / 0.72 * 2);
	return std::max(12, std::min(144, hp));
}

std::string to_rtf(const std::vector<Page *> &pages, int level)
{
	std::string o = "{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\froman Times New Roman;}{\\f1\\fswiss Arial;}}"
		"{\\colortbl;\\red0\\green0\\blue0;\\red255\\green255\\blue0;\\red192\\green192\\blue192;}\n";
	for (size_t pi = 0; pi < pages.size(); pi++) {
		const Page *p = pages[pi];
		auto tw = [&](int px, int dpi) { return (int)lround(px * 1440.0 / dpi); };
		if (pi == 0) o += "\\paperw" + std::to_string(tw(pixGetWidth(p->cur), p->dpix)) + "\\paperh" + std::to_string(tw(pixGetHeight(p->cur), p->dpiy)) +
			"\\margl720\\margr720\\margt720\\margb720\n";
		else o += "\\page\n";
		std::vector<Line> lines = lines_of(p);
		if (level == OL_TRUEPAGE) {
			for (size_t zi = 0; zi < p->ocr.size(); zi++) {
				const RECT &r = p->ocr[zi].z.rectBBox;
				for (const Line &ln : lines) {
					if (ln.zone != (int)zi) continue;
					o += "{\\pard\\plain\\pvpg\\phpg\\posx" + std::to_string(tw(ln.left, p->dpix)) + "\\posy" + std::to_string(tw(ln.top, p->dpiy)) +
						"\\absw" + std::to_string(tw(std::max(ln.right, (int)r.right) - ln.left, p->dpix)) + "\\f0\\fs" +
						std::to_string(half_points(p, ln)) + " " + rtf_text(ln.text, ln.marks) + "\\par}\n";
				}
			}
			continue;
		}
		std::u16string para, marks;
		int fs = 24;
		for (const Line &ln : lines) {
			if (level != OL_NOFORMAT && para.empty()) fs = half_points(p, ln);
			if (!para.empty()) { para += u' '; marks += u'\0'; }
			para += ln.text;
			marks += ln.marks;
			if (ln.endPara) {
				o += "{\\pard\\plain\\f0\\fs" + std::to_string(level == OL_NOFORMAT ? 24 : fs) + " " + rtf_text(para, marks) + "\\par}\n";
				para.clear();
				marks.clear();
			}
		}
	}
	return o + "}\n";
}

std::string html_text(const std::u16string &s) { return xml_escape(s); }

std::string to_html(const std::vector<Page *> &pages, int level)
{
	std::string o = "<!DOCTYPE html>\n<html>\n<head><meta charset=\"UTF-8\"><title>OCR</title></head>\n<body>\n";
	for (size_t pi = 0; pi < pages.size(); pi++) {
		const Page *p = pages[pi];
		std::vector<Line> lines = lines_of(p);
		double k = 96.0 / p->dpix;
		if (level == OL_TRUEPAGE) {
			o += "<div class=\"page\" style=\"position:relative;width:" + std::to_string((int)(pixGetWidth(p->cur) * k)) + "px;height:" +
				std::to_string((int)(pixGetHeight(p->cur) * k)) + "px\">\n";
			for (const Line &ln : lines)
				o += "<div style=\"position:absolute;left:" + std::to_string((int)(ln.left * k)) + "px;top:" + std::to_string((int)(ln.top * k)) +
					"px;font-size:" + std::to_string(half_points(p, ln) / 2) + "pt;white-space:nowrap\">" + html_text(ln.text) + "</div>\n";
			o += "</div>\n";
			continue;
		}
		if (pi) o += "<hr>\n";
		std::string para;
		for (const Line &ln : lines) {
			if (!para.empty()) para += "<br>";
			para += html_text(ln.text);
			if (ln.endPara) { o += "<p>" + para + "</p>\n"; para.clear(); }
		}
	}
	return o + "</body>\n</html>\n";
}

} /* namespace */

KINT RECERR kst::convert_pages(int sid, std::vector<Page *> &pages, const std::string &file)
{
	if (StreamFile sf = stream_out(file, false); sf.stream) return stream_done(sf, convert_pages(sid, pages, sf.path));
	for (Page *p : pages)
		if (!p->recognized)
			if (RECERR r = recognize(sid, p, std::u16string()); r & 0x80000000u) return r;
	std::string fmt = sstr(sid, "APIPlus.OutputFormat"), desc, ext;
	int level = sint(sid, "APIPlus.OutputLevel");
	std::vector<const Page *> cp(pages.begin(), pages.end());
	if (!strcasecmp(fmt.c_str(), "Converters.Text.RTF2000")) return write_bytes(file, to_rtf(pages, level));
	if (!strcasecmp(fmt.c_str(), "Converters.Text.HTML")) return write_bytes(file, to_html(pages, level));
	if (!strcasecmp(fmt.c_str(), "Converters.Text.XML")) return write_pages_xml(cp, file);
	if (!strcasecmp(fmt.c_str(), "Converters.Text.CSV")) return write_pages_csv(sid, cp, file);
	bool utext = !strcasecmp(fmt.c_str(), "Converters.Text.UText");
	if (!strcasecmp(fmt.c_str(), "Converters.Text.Text") || !strcasecmp(fmt.c_str(), "Converters.Text.TextWithLinebreaks") ||
			!strcasecmp(fmt.c_str(), "Converters.Text.FormattedTxt") || utext) {
		std::u16string text;
		for (size_t i = 0; i < pages.size(); i++) {
			if (i) text += u"\f";
			if (!strcasecmp(fmt.c_str(), "Converters.Text.FormattedTxt")) text += page_layout_text(pages[i]);
			else text += page_text(pages[i], !strcasecmp(fmt.c_str(), "Converters.Text.TextWithLinebreaks"));
			if (text.empty() || text.back() != u'\n') text += u"\n";
		}
		if (utext) text = u"\uFEFF" + text;
		return write_bytes(file, utext ? std::string((const char *)text.data(), text.size() * 2) : encode_cp(sid, text, sint(sid, (fmt + ".CodePage").c_str())));
	}
	if (RECERR r = rc::REC_OK; formats_convert(sid, pages, file, fmt, r)) return r;
	return fail(rc::L_ERROR_CONVERTER, 0, "the engine stand-in has no output format " + fmt);
}

namespace {

RECERR enum_format(WCH *buf, int32_t bytes)
{
	std::vector<std::string> names;
	output_converter_names(names);
	if (g_formatEnum >= names.size()) { copyw(buf, bytes / 2, u""); return rc::APIP_NOMORE_WARN; }
	copyw(buf, bytes / 2, u16(names[g_formatEnum++]));
	return rc::REC_OK;
}

} /* namespace */

#define DOC_OR_FAIL(d, h) Doc *d = doc_of(h); if (!d) return fail(rc::DOCUMENT_INVALID_ERR, 0, "invalid document handle")
#define SID_OR_FAIL(sid) if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid))

KAPI RECERR RecInitPlusW(const WCH *, const WCH *) { return engine_init(); }

KAPI RECERR RecQuitPlus(void)
{
	{
		KLOCK;
		for (auto &d : g_docs) doc_free(d.second);
		g_docs.clear();
	}
	return engine_quit();
}

/* ---- documents ---- */
KAPI RECERR RecCreateDocW(int32_t sid, const WCH *file, HDOC *doc, int32_t mode)
{
	KLOCK;
	SID_OR_FAIL(sid);
	if (!doc) return fail(rc::APIP_PARAM_ERR, 0, "no document output");
	Doc *d = new Doc();
	d->path = u16(file);
	d->readOnly = mode == 1;
	*doc = doc_register(d);
	return rc::REC_OK;
}

KAPI RECERR RecOpenDocW(int32_t sid, const WCH *file, HDOC *doc)
{
	KLOCK;
	SID_OR_FAIL(sid);
	if (!doc) return fail(rc::APIP_PARAM_ERR, 0, "no document output");
	Doc *d = nullptr;
	if (RECERR r = doc_load(u8(file), &d)) return r;
	d->path = u16(file);
	*doc = doc_register(d);
	return rc::REC_OK;
}

KAPI RECERR RecCloseDoc(int32_t sid, HDOC h)
{
	KLOCK;
	(void)sid;
	DOC_OR_FAIL(d, h);
	RECERR r = rc::REC_OK;
	if (!d->path.empty() && !d->readOnly) r = doc_save(d, u8(d->path));
	g_docs.erase((uintptr_t)h);
	doc_free(d);
	return r;
}

KAPI RECERR RecSaveDocW(int32_t sid, HDOC h, const WCH *file)
{
	KLOCK;
	(void)sid;
	DOC_OR_FAIL(d, h);
	std::u16string path = file && *file ? u16(file) : d->path;
	if (path.empty()) return fail(rc::APIP_PARAM_ERR, 0, "the document has no file name");
	if (d->readOnly && path == d->path) return fail(rc::DOCUMENT_RDONLY_SAVE_ERR, 0, "the document is read-only");
	return doc_save(d, u8(path));
}

KAPI RECERR RecGetPageCount(int32_t sid, HDOC h, int32_t *n)
{
	KLOCK;
	(void)sid;
	DOC_OR_FAIL(d, h);
	if (n) *n = (int32_t)d->pages.size();
	return rc::REC_OK;
}

/* the document keeps a copy of the page; index -1 (or past the end) appends */
KAPI RECERR RecInsertPage(int32_t sid, HDOC h, HPAGE page, int32_t index)
{
	KLOCK;
	(void)sid;
	DOC_OR_FAIL(d, h);
	Page *p = page_of(page);
	if (!p) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle");
	if (index < 0 || index > (int)d->pages.size()) index = (int)d->pages.size();
	d->pages.insert(d->pages.begin() + index, page_copy(p));
	return rc::REC_OK;
}

KAPI RECERR RecUpdatePage(int32_t sid, HDOC h, int32_t index, HPAGE page)
{
	KLOCK;
	(void)sid;
	DOC_OR_FAIL(d, h);
	Page *p = page_of(page);
	if (!p) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle");
	if (index < 0 || index >= (int)d->pages.size()) return fail(rc::PAGE_NOTFOUND_ERR, index, "no page " + std::to_string(index));
	page_free(d->pages[index]);
	d->pages[index] = page_copy(p);
	return rc::REC_OK;
}

/* a new page handle with a copy of the document's page (freed with kRecFreeImg) */
KAPI RECERR RecGetPage(int32_t sid, HDOC h, int32_t index, HPAGE *page)
{
	KLOCK;
	(void)sid;
	DOC_OR_FAIL(d, h);
	if (!page) return fail(rc::APIP_PARAM_ERR, 0, "no page output");
	if (index < 0 || index >= (int)d->pages.size()) return fail(rc::PAGE_NOTFOUND_ERR, index, "no page " + std::to_string(index));
	*page = page_register(page_copy(d->pages[index]));
	return rc::REC_OK;
}

KAPI RECERR RecDeletePage(int32_t sid, HDOC h, int32_t index)
{
	KLOCK;
	(void)sid;
	DOC_OR_FAIL(d, h);
	if (index < 0 || index >= (int)d->pages.size()) return fail(rc::PAGE_NOTFOUND_ERR, index, "no page " + std::to_string(index));
	page_free(d->pages[index]);
	d->pages.erase(d->pages.begin() + index);
	return rc::REC_OK;
}

KAPI RECERR RecConvert2DocW(int32_t sid, HDOC h, const WCH *file)
{
	KLOCK;
	SID_OR_FAIL(sid);
	DOC_OR_FAIL(d, h);
	if (d->pages.empty()) return fail(rc::L_ERROR_CONV_NODOCUMENT, 0, "the document has no pages");
	return convert_pages(sid, d->pages, u8(file));
}

KAPI RECERR RecProcessPagesExW(int32_t sid, const WCH *docFile, const WCH *const *files, ONETOUCH_CB cb, void *ctx)
{
	KLOCK;
	SID_OR_FAIL(sid);
	std::vector<Page *> pages;
	RECERR r = process_files(sid, files, cb, ctx, pages);
	if (!(r & 0x80000000u) && !pages.empty()) {
		RECERR w = convert_pages(sid, pages, u8(docFile));
		if (w) r = w;
	}
	for (Page *p : pages) page_free(p);
	return r;
}

KAPI RECERR RecGetRPPErrorList(RPPERRORS **list)
{
	KLOCK;
	if (!list) return fail(rc::APIP_PARAM_ERR, 0, "no output");
	*list = rpp_list();
	return rc::REC_OK;
}

/* ---- output formats ---- */
KAPI RECERR RecSetOutputFormatW(int32_t sid, const WCH *name)
{
	KLOCK;
	std::string desc, ext, n = u8(name);
	if (!converter_info(n, desc, ext)) return fail(rc::APIP_PARAM_ERR, 0, "the engine stand-in has no output format " + n);
	std::vector<std::string> names;
	output_converter_names(names);
	for (const std::string &c : names)
		if (!strcasecmp(c.c_str(), n.c_str())) return sset_str(sid, "APIPlus.OutputFormat", c);
	return fail(rc::APIP_PARAM_ERR, 0, "no output format " + n);
}

KAPI RECERR RecGetOutputFormatW(int32_t sid, WCH *buf, int32_t bytes)
{
	KLOCK;
	SID_OR_FAIL(sid);
	copyw(buf, bytes / 2, u16(sstr(sid, "APIPlus.OutputFormat")));
	return rc::REC_OK;
}

KAPI RECERR RecGetFirstOutputFormatW(WCH *buf, int32_t bytes) { KLOCK; g_formatEnum = 0; return enum_format(buf, bytes); }
KAPI RECERR RecGetNextOutputFormatW(WCH *buf, int32_t bytes) { KLOCK; return enum_format(buf, bytes); }

KAPI RECERR RecGetOutputFormatInfoW(const WCH *name, OUTPUTCONVERTERINFO *info)
{
	std::string desc, ext;
	if (!converter_info(u8(name), desc, ext)) return fail(rc::APIP_PARAM_ERR, 0, "no output format " + u8(name));
	if (info) {
		copyw(info->description, 256, u16(desc));
		copyw(info->extension, 16, u16(ext));
	}
	return rc::REC_OK;
}

KAPI RECERR RecGetOutputSettingsHandle(int32_t sid, HSETTING *h)
{
	KLOCK;
	SID_OR_FAIL(sid);
	if (!h) return fail(rc::APIP_PARAM_ERR, 0, "no output");
	*h = shandle(sstr(sid, "APIPlus.OutputFormat").c_str());
	return rc::REC_OK;
}

KAPI RECERR RecSetOutputLevel(int32_t sid, int32_t level) { KLOCK; return sset_int(sid, "APIPlus.OutputLevel", level); }

KAPI RECERR RecGetOutputLevel(int32_t sid, int32_t *level)
{
	KLOCK;
	SID_OR_FAIL(sid);
	if (level) *level = sint(sid, "APIPlus.OutputLevel");
	return rc::REC_OK;
}
