/*
 * recapiplus_formats.cpp -- stand-in for the document formatter and the document output converters of the OCR
 * engine's "API Plus" library (recapiplus): Converters.Text.DocX, DocXEssay, Rtf2000Essay, Html50Essay, XlsX, PDF and
 * PDFEdited. NOT the maker's engine: the plainest valid files, written from the recognised pages (zlib for the zip checksums,
 * qpdf for the form fields of a PDF).
 *
 * The formatter makes paragraphs of the pages' lines (the lines of a zone up to a paragraph end; a line of another
 * font size, of 5 letters or more after 5 letters or more, starts a new paragraph; a hyphen at a line's end joins the
 * word; a paragraph that does not end a sentence goes on in one that starts in lower case less than a line under it)
 * and then, after Formatter.df.mode (APIPlus.DocFormatterMode, DocFormatter_Mode flags):
 *   1|2 styles      paragraphs of the same font size share a paragraph style (Normal is the size of most of the
 *                   text) instead of carrying the size themselves; Converters.Text.DocX.Styles does the same for DocX
 *   4   headers and footers: the first (last) paragraph of pages, in the top (bottom) eighth of the page, whose text
 *                   without its digits repeats on two pages or more, becomes the document's header (footer); digits
 *                   that change from page to page become the page number field
 *   8   footnotes   the last paragraphs of a page, smaller than the text and starting with a mark (1, 12, *), become
 *                   footnotes, one at each line that starts with a mark; the footnote's reference is the mark (or its
 *                   superscript character) right after a word in the page's text, else for 1 a character that a raised
 *                   small 1 is read as (’ ' ! l | I), else the end of the page's text
 *   32  headings    a short paragraph at least 1.6 times the text's size becomes a heading 1, at least 1.18 times
 *                   a heading 2 (styles Heading1, Heading2 with their outline levels)
 * The essay converters write one flow: no page breaks, a paragraph cut by a page break joined again (the first part
 * does not end a sentence and the second starts in lower case), output level OL_RETAINFONT. The others follow
 * APIPlus.OutputLevel: OL_NOFORMAT plain paragraphs of one size, OL_RETAINFONT the sizes and a page break after
 * each page, OL_FLOWINGPAGE also the paragraphs' indents (of more than 0.1 inch), OL_TRUEPAGE each paragraph in a
 * frame at its place (but one with a footnote reference, which Word keeps out of frames).
 *
 * XlsX: the text runs of each line (apart by more than three letter widths) are cells; runs on the same height are a
 * row across zones, and the columns come from the runs of the rows with two runs or more (runs that overlap share a
 * column). A sheet per page (OL_NOFORMAT: one sheet for all). Numbers are number cells, the rest inline strings.
 *
 * PDF: the pages in the kernel's DTXT PDF (Kernel.DTxt.Format when it is a PDF format, DTXT_PDFIOT otherwise); with
 * Converters.Text.PDF.FillableForm the frames of a form (hollow rectangles at least 0.8 inch wide and 0.12 to 1.5
 * inch high) become text fields: named after the text on their left (its colon dropped), their value the text in them.
 * PDFEdited: the PDF of the pages with their text edits done: the words marked for redaction (LI_REDACT) are redacted
 * (blacked out in the image, gone from the text).
 *
 * DOCX and XLSX are zip files of stored (not compressed) parts, written here.
 */
#include "engine.h"
#include <zlib.h>
#include <cstring>
#include <cerrno>
#include <cmath>
#include <algorithm>
#include <unistd.h>
#define POINTERHOLDER_TRANSITION 4
#include <qpdf/QPDF.hh>
#include <qpdf/QPDFWriter.hh>
#include <qpdf/QPDFObjectHandle.hh>
#include <qpdf/QPDFPageDocumentHelper.hh>
#include <qpdf/QPDFPageObjectHelper.hh>

KAPI int32_t kRecCreateSettingsCollection(int32_t baseSid);
KAPI RECERR kRecDeleteSettingsCollection(int32_t sid);

namespace kst {

namespace {

enum { DFM_STYLES = 3, DFM_HEADERFOOTER = 4, DFM_FOOTNOTES = 8, DFM_HEADINGS = 32 };
enum { DTXT_PDFIOT_ = 3, DTXT_IOTPDF_ = 6, DTXT_IOTPDF_MRC_ = 7 };
enum Role { BODY, HEADING1, HEADING2, NOTE };
const char16_t PAGE_FIELD = 0xE000;     /* where a header or footer shows the page number */

/* ---- zip (stored) ---- */
struct Zip {
	std::string data, dir;
	int count = 0;
	static void u16le(std::string &s, unsigned v) { s += (char)(v & 0xFF); s += (char)((v >> 8) & 0xFF); }
	static void u32le(std::string &s, uint32_t v) { u16le(s, v & 0xFFFF); u16le(s, v >> 16); }
	void add(const std::string &name, const std::string &content)
	{
		uint32_t crc = crc32(crc32(0, nullptr, 0), (const Bytef *)content.data(), (uInt)content.size());
		uint32_t offset = (uint32_t)data.size();
		std::string h;
		u32le(h, 0x04034b50); u16le(h, 20); u16le(h, 0x0800); u16le(h, 0); u16le(h, 0); u16le(h, 0x21);
		u32le(h, crc); u32le(h, (uint32_t)content.size()); u32le(h, (uint32_t)content.size()); u16le(h, (unsigned)name.size()); u16le(h, 0);
		data += h + name + content;
		std::string c;
		u32le(c, 0x02014b50); u16le(c, 20); u16le(c, 20); u16le(c, 0x0800); u16le(c, 0); u16le(c, 0); u16le(c, 0x21);
		u32le(c, crc); u32le(c, (uint32_t)content.size()); u32le(c, (uint32_t)content.size()); u16le(c, (unsigned)name.size());
		u16le(c, 0); u16le(c, 0); u16le(c, 0); u16le(c, 0); u32le(c, 0); u32le(c, offset);
		dir += c + name;
		count++;
	}
	std::string finish()
	{
		std::string e;
		u32le(e, 0x06054b50); u16le(e, 0); u16le(e, 0); u16le(e, count); u16le(e, count);
		u32le(e, (uint32_t)dir.size()); u32le(e, (uint32_t)data.size()); u16le(e, 0);
		return data + dir + e;
	}
};

/* ---- lines and paragraphs of the pages ---- */
struct TextLine {
	size_t first, last;      /* letters */
	RECT box;
	int zone, hp, count;     /* count: letters that are not spaces */
	bool endPara;
};

struct Para {
	std::u16string text;
	int hp = 24, role = BODY, page = 0, lines = 0;
	RECT box = { 0, 0, 0, 0 };
	std::vector<size_t> starts;                   /* where each line starts in the text */
	std::vector<std::pair<size_t, int>> refs;     /* footnote references: place in the text, footnote number */
};

/* the font size in half points of letters: their upper-quartile height (capitals, ascenders) is about 0.72 of it */
int half_points(const Page *p, size_t first, size_t last)
{
	std::vector<int> hs;
	for (size_t i = first; i <= last; i++)
		if (p->letters[i].code != u' ' && p->letters[i].height > 0) hs.push_back(p->letters[i].height);
	if (hs.empty()) return 24;
	size_t q = hs.size() * 3 / 4;
	std::nth_element(hs.begin(), hs.begin() + q, hs.end());
	int hp = (int)lround(hs[q] * 72.0 / p->dpiy / 0.72 * 2);
	return std::max(12, std::min(144, hp));
}

std::vector<TextLine> text_lines(const Page *p)
{
	std::vector<TextLine> out;
	size_t start = 0;
	for (size_t i = 0; i < p->letters.size(); i++) {
		const LETTER &l = p->letters[i];
		if (!(l.makeup & (R_ENDOFLINE | R_ENDOFZONE)) && i + 1 < p->letters.size()) continue;
		TextLine t = { start, i, { INT32_MAX, INT32_MAX, 0, 0 }, p->letters[start].zone, 24, 0, (l.makeup & (R_ENDOFPARA | R_ENDOFZONE)) != 0 };
		for (size_t k = start; k <= i; k++) {
			const LETTER &q = p->letters[k];
			if (q.code == u' ') continue;
			t.count++;
			t.box.left = std::min(t.box.left, q.left); t.box.top = std::min(t.box.top, q.top);
			t.box.right = std::max(t.box.right, q.left + q.width); t.box.bottom = std::max(t.box.bottom, q.top + q.height);
		}
		t.hp = half_points(p, start, i);
		if (t.box.right > 0) out.push_back(t);
		start = i + 1;
	}
	return out;
}

std::u16string line_text(const Page *p, const TextLine &t)
{
	std::u16string s;
	for (size_t i = t.first; i <= t.last; i++) s += p->letters[i].code;
	size_t a = s.find_first_not_of(u' '), b = s.find_last_not_of(u' ');
	return a == std::u16string::npos ? std::u16string() : s.substr(a, b - a + 1);
}

bool is_lower(char16_t c) { return (c >= u'a' && c <= u'z') || (c >= 0xDF && c <= 0xFF && c != 0xF7); }
bool is_letter(char16_t c) { return is_lower(c) || (c >= u'A' && c <= u'Z') || (c >= 0xC0 && c <= 0xDE && c != 0xD7); }
bool is_digit(char16_t c) { return c >= u'0' && c <= u'9'; }

void join_text(std::u16string &a, const std::u16string &b)
{
	if (a.empty()) { a = b; return; }
	if (a.size() > 1 && a.back() == u'-' && is_letter(a[a.size() - 2]) && !b.empty() && is_lower(b[0])) { a.pop_back(); a += b; }
	else a += u" " + b;
}

bool continues(const Para &a, const Para &b)
{
	char16_t end = a.text.empty() ? u'.' : a.text.back();
	return u16(".!?:\")").find(end) == std::u16string::npos && !b.text.empty() && is_lower(b.text[0]);
}

std::vector<Para> paragraphs(const Page *p, int pageNo)
{
	std::vector<Para> out;
	Para cur;
	bool open = false;
	int zone = -1, count = 0;
	for (const TextLine &t : text_lines(p)) {
		std::u16string s = line_text(p, t);
		if (s.empty()) continue;
		if (open && (t.zone != zone || (std::abs(t.hp - cur.hp) * 4 > cur.hp && std::min(count, t.count) >= 5))) {
			out.push_back(cur);
			open = false;
		}
		if (!open) { cur = Para(); cur.hp = t.hp; cur.page = pageNo; cur.box = t.box; zone = t.zone; count = 0; open = true; }
		count += t.count;
		join_text(cur.text, s);
		cur.starts.push_back(cur.text.size() - s.size());
		cur.lines++;
		cur.box.left = std::min(cur.box.left, t.box.left); cur.box.top = std::min(cur.box.top, t.box.top);
		cur.box.right = std::max(cur.box.right, t.box.right); cur.box.bottom = std::max(cur.box.bottom, t.box.bottom);
		if (t.endPara) { out.push_back(cur); open = false; }
	}
	if (open) out.push_back(cur);
	/* a paragraph that does not end a sentence goes on in the next one close under it that starts in lower case */
	for (size_t i = 1; i < out.size();) {
		Para &a = out[i - 1], &b = out[i];
		int lh = (a.box.bottom - a.box.top) / std::max(1, a.lines);
		if (continues(a, b) && b.box.top - a.box.bottom < lh && std::abs(a.hp - b.hp) * 4 <= a.hp) {
			join_text(a.text, b.text);
			for (size_t st : b.starts) a.starts.push_back(st + a.text.size() - b.text.size());
			a.lines += b.lines;
			a.box.left = std::min(a.box.left, b.box.left); a.box.right = std::max(a.box.right, b.box.right); a.box.bottom = b.box.bottom;
			out.erase(out.begin() + i);
		}
		else i++;
	}
	return out;
}

/* ---- the formatted document ---- */
struct FDoc {
	std::vector<std::vector<Para>> pages;    /* body paragraphs of each page */
	std::vector<Para> notes;                 /* footnotes, by number - 1 */
	std::u16string header, footer;
	int bodyHp = 24;
	int mode = 0;
	bool styles = false;
	std::vector<SIZE> sizeTw;                /* page sizes in twips */
	std::vector<int> dpi;
};

std::u16string key_of(const std::u16string &s)
{
	std::u16string k;
	bool digits = false;
	for (char16_t c : s) {
		if (is_digit(c)) digits = true;
		else k += (c >= u'A' && c <= u'Z') ? (char16_t)(c + 32) : c;
	}
	size_t a = k.find_first_not_of(u' '), b = k.find_last_not_of(u' ');
	k = a == std::u16string::npos ? std::u16string() : k.substr(a, b - a + 1);
	return k.empty() && digits ? u"#" : k;
}

/* the text of the header or footer: digits that differ between the pages become the page number */
std::u16string running_text(const std::vector<std::u16string> &texts)
{
	std::u16string t = texts[0];
	bool same = true;
	for (const std::u16string &o : texts) same &= o == t;
	if (same) return t;
	size_t a = 0;
	while (a < t.size() && !is_digit(t[a])) a++;
	size_t b = a;
	while (b < t.size() && is_digit(t[b])) b++;
	return a < t.size() ? t.substr(0, a) + PAGE_FIELD + t.substr(b) : t;
}

void find_running(FDoc &d, bool top)
{
	std::map<std::u16string, std::vector<int>> byKey;
	for (size_t pi = 0; pi < d.pages.size(); pi++) {
		std::vector<Para> &ps = d.pages[pi];
		if (ps.empty()) continue;
		const Para &c = top ? ps.front() : ps.back();
		int Hpx = (int)lround(d.sizeTw[pi].cy * d.dpi[pi] / 1440.0);
		if (top ? c.box.top < Hpx / 8 : c.box.bottom > Hpx - Hpx / 8) byKey[key_of(c.text)].push_back((int)pi);
	}
	for (auto &k : byKey) {
		if (k.second.size() < 2 || k.first.empty()) continue;
		std::vector<std::u16string> texts;
		for (int pi : k.second) {
			std::vector<Para> &ps = d.pages[pi];
			texts.push_back(top ? ps.front().text : ps.back().text);
			if (top) ps.erase(ps.begin()); else ps.pop_back();
		}
		(top ? d.header : d.footer) = running_text(texts);
		break;
	}
}

/* a footnote's mark at the start of a paragraph: "1 text", "12. text", "* text" */
size_t note_mark(const std::u16string &s, std::u16string &mark)
{
	size_t i = 0;
	while (i < s.size() && i < 2 && is_digit(s[i])) i++;
	if (i == 0 && !s.empty() && (s[0] == u'*' || s[0] == 0x2020)) i = 1;
	if (i == 0 || i >= s.size()) return 0;
	mark = s.substr(0, i);
	size_t j = i;
	if (s[j] == u'.' || s[j] == u')') j++;
	if (j < s.size() && s[j] == u' ') j++;
	else if (j == i) return 0;
	return j;
}

/* the reference to a footnote in the first n paragraphs: its mark (or the mark as a superscript character) right after
   a word, else a character that a raised small 1 is read as; the reference is cut out of the text */
bool find_reference(std::vector<Para> &ps, size_t n, const std::u16string &mark, int number)
{
	static const char16_t sup[] = u"\u2070\u00B9\u00B2\u00B3\u2074\u2075\u2076\u2077\u2078\u2079";
	std::vector<std::u16string> forms[2];
	forms[0].push_back(mark);
	if (mark.size() == 1 && is_digit(mark[0])) forms[0].push_back(std::u16string(1, sup[mark[0] - u'0']));
	if (mark == u"1")
		for (char16_t c : u"\u2019'!l|I") if (c) forms[1].push_back(std::u16string(1, c));
	for (int pass = 0; pass < 2; pass++)
		for (size_t k = 0; k < n; k++)
			for (const std::u16string &f : forms[pass]) {
				std::u16string &text = ps[k].text;
				for (size_t at = text.find(f); at != std::u16string::npos; at = text.find(f, at + 1)) {
					size_t end = at + f.size();
					if (at == 0 || !(is_letter(text[at - 1]) || u16(".,;:)]\"").find(text[at - 1]) != std::u16string::npos)) continue;
					if (end < text.size() && (is_digit(text[end]) || is_letter(text[end]))) continue;
					text.erase(at, f.size());
					ps[k].refs.push_back({ at, number });
					return true;
				}
			}
	return false;
}

void find_footnotes(FDoc &d)
{
	for (std::vector<Para> &ps : d.pages) {
		size_t first = ps.size();
		std::u16string mark;
		while (first > 1 && ps[first - 1].hp * 100 <= d.bodyHp * 85 && note_mark(ps[first - 1].text, mark)) first--;
		/* a note starts at each line that starts with a mark */
		std::vector<std::pair<Para, std::u16string>> notes;
		for (size_t i = first; i < ps.size(); i++) {
			const Para &c = ps[i];
			for (size_t l = 0; l < c.starts.size(); l++) {
				size_t end = l + 1 < c.starts.size() ? c.starts[l + 1] : c.text.size();
				std::u16string line = c.text.substr(c.starts[l], end - c.starts[l]);
				while (!line.empty() && line.back() == u' ') line.pop_back();
				if (size_t skip = note_mark(line, mark)) {
					Para n = c;
					n.text = line.substr(skip);
					n.role = NOTE;
					notes.push_back({ n, mark });
				}
				else if (!notes.empty()) join_text(notes.back().first.text, line);
			}
		}
		for (auto &n : notes) {
			d.notes.push_back(n.first);
			int number = (int)d.notes.size();
			if (!find_reference(ps, first, n.second, number) && first > 0) ps[first - 1].refs.push_back({ ps[first - 1].text.size(), number });
		}
		ps.resize(first);
		for (Para &p : ps) std::sort(p.refs.begin(), p.refs.end());
	}
}

FDoc format_pages(int sid, const std::vector<Page *> &pages, bool essay)
{
	FDoc d;
	d.mode = sint(sid, "APIPlus.DocFormatterMode");
	std::string fmt = sstr(sid, "APIPlus.OutputFormat");
	d.styles = (d.mode & DFM_STYLES) || (!strcasecmp(fmt.c_str(), "Converters.Text.DocX") && sint(sid, "Converters.Text.DocX.Styles"));
	std::map<int, size_t> sizes;
	for (size_t i = 0; i < pages.size(); i++) {
		const Page *p = pages[i];
		d.pages.push_back(paragraphs(p, (int)i));
		d.sizeTw.push_back({ (int)lround(pixGetWidth(p->cur) * 1440.0 / p->dpix), (int)lround(pixGetHeight(p->cur) * 1440.0 / p->dpiy) });
		d.dpi.push_back(p->dpiy);
		for (Para &q : d.pages.back()) {
			q.hp = (q.hp + 1) / 2 * 2;      /* whole points */
			sizes[q.hp] += q.text.size();
		}
	}
	size_t most = 0;
	for (auto &s : sizes)
		if (s.second > most) { most = s.second; d.bodyHp = s.first; }
	if ((d.mode & DFM_HEADERFOOTER) && d.pages.size() > 1) { find_running(d, true); find_running(d, false); }
	if (d.mode & DFM_FOOTNOTES) find_footnotes(d);
	if (d.mode & DFM_HEADINGS)
		for (std::vector<Para> &ps : d.pages)
			for (Para &p : ps) {
				if (p.lines > 2 || p.text.size() > 120) continue;
				if (p.hp * 100 >= d.bodyHp * 160) p.role = HEADING1;
				else if (p.hp * 100 >= d.bodyHp * 118) p.role = HEADING2;
			}
	if (essay)
		for (size_t i = 1; i < d.pages.size(); i++) {
			std::vector<Para> &prev = d.pages[i - 1], &next = d.pages[i];
			if (prev.empty() || next.empty() || prev.back().role != BODY || next.front().role != BODY) continue;
			if (!continues(prev.back(), next.front())) continue;
			Para &a = prev.back();
			join_text(a.text, next.front().text);
			size_t shift = a.text.size() - next.front().text.size();
			for (auto r : next.front().refs) a.refs.push_back({ r.first + shift, r.second });
			next.erase(next.begin());
		}
	return d;
}

int heading_hp(const FDoc &d, int role)
{
	int hp = 0;
	for (const std::vector<Para> &ps : d.pages)
		for (const Para &p : ps)
			if (p.role == role) hp = std::max(hp, p.hp);
	return hp ? hp : d.bodyHp * (role == HEADING1 ? 2 : 3) / 2;
}

/* ---- DOCX ---- */
const char *W_NS = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" "
	"xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
const char *XML_HEAD = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n";

std::string w_run(const std::u16string &s, const std::string &rpr)
{
	std::string o;
	size_t a = 0;
	for (size_t i = 0; i <= s.size(); i++) {
		if (i < s.size() && s[i] != PAGE_FIELD) continue;
		if (i > a) o += "<w:r>" + (rpr.empty() ? "" : "<w:rPr>" + rpr + "</w:rPr>") + "<w:t xml:space=\"preserve\">" + xml_escape(s.substr(a, i - a)) + "</w:t></w:r>";
		if (i < s.size()) o += "<w:fldSimple w:instr=\"PAGE\"><w:r><w:t>1</w:t></w:r></w:fldSimple>";
		a = i + 1;
	}
	return o;
}

std::string style_id(const FDoc &d, const Para &p)
{
	if (p.role == HEADING1) return "Heading1";
	if (p.role == HEADING2) return "Heading2";
	if (p.role == NOTE) return d.styles ? "FootnoteText" : "";
	if (!d.styles || p.hp == d.bodyHp) return "";
	return "Text" + std::to_string(p.hp);
}

std::string docx_para(const FDoc &d, const Para &p, int level, int pageLeft, bool framed)
{
	std::string ppr, rpr;
	std::string sid = style_id(d, p);
	if (!sid.empty()) ppr += "<w:pStyle w:val=\"" + sid + "\"/>";
	int tw = (int)lround(1440.0 / d.dpi[p.page]);
	if (framed)
		ppr += "<w:framePr w:w=\"" + std::to_string((p.box.right - p.box.left) * tw + 144) + "\" w:x=\"" + std::to_string(p.box.left * tw) +
			"\" w:y=\"" + std::to_string(p.box.top * tw) + "\" w:hAnchor=\"page\" w:vAnchor=\"page\" w:wrap=\"around\"/>";
	else if (level == OL_FLOWINGPAGE && p.box.left - pageLeft > d.dpi[p.page] / 10)
		ppr += "<w:ind w:left=\"" + std::to_string((p.box.left - pageLeft) * tw) + "\"/>";
	if (level != OL_NOFORMAT && !d.styles && sid.empty() && p.role != NOTE) rpr = "<w:sz w:val=\"" + std::to_string(p.hp) + "\"/>";
	std::string o = "<w:p>" + (ppr.empty() ? "" : "<w:pPr>" + ppr + "</w:pPr>");
	size_t at = 0;
	for (auto &r : p.refs) {
		o += w_run(p.text.substr(at, r.first - at), rpr);
		o += "<w:r><w:rPr><w:vertAlign w:val=\"superscript\"/></w:rPr><w:footnoteReference w:id=\"" + std::to_string(r.second) + "\"/></w:r>";
		at = r.first;
	}
	return o + w_run(p.text.substr(std::min(at, p.text.size())), rpr) + "</w:p>";
}

std::string docx_styles(const FDoc &d)
{
	std::string o = std::string(XML_HEAD) + "<w:styles " + W_NS + ">"
		"<w:docDefaults><w:rPrDefault><w:rPr><w:rFonts w:ascii=\"Times New Roman\" w:hAnsi=\"Times New Roman\"/><w:sz w:val=\"" +
		std::to_string(d.styles ? d.bodyHp : 24) + "\"/></w:rPr></w:rPrDefault></w:docDefaults>"
		"<w:style w:type=\"paragraph\" w:default=\"1\" w:styleId=\"Normal\"><w:name w:val=\"Normal\"/><w:qFormat/></w:style>";
	auto heading = [&](int n, int hp) {
		o += "<w:style w:type=\"paragraph\" w:styleId=\"Heading" + std::to_string(n) + "\"><w:name w:val=\"heading " + std::to_string(n) +
			"\"/><w:basedOn w:val=\"Normal\"/><w:next w:val=\"Normal\"/><w:qFormat/><w:pPr><w:keepNext/><w:spacing w:before=\"240\" w:after=\"60\"/>"
			"<w:outlineLvl w:val=\"" + std::to_string(n - 1) + "\"/></w:pPr><w:rPr><w:b/><w:sz w:val=\"" + std::to_string(hp) + "\"/></w:rPr></w:style>";
	};
	heading(1, heading_hp(d, HEADING1));
	heading(2, heading_hp(d, HEADING2));
	if (d.styles) {
		std::map<int, bool> seen;
		for (const std::vector<Para> &ps : d.pages)
			for (const Para &p : ps)
				if (p.role == BODY && p.hp != d.bodyHp && !seen[p.hp]) {
					seen[p.hp] = true;
					o += "<w:style w:type=\"paragraph\" w:customStyle=\"1\" w:styleId=\"Text" + std::to_string(p.hp) + "\"><w:name w:val=\"Text " +
						std::to_string(p.hp / 2) + " pt\"/><w:basedOn w:val=\"Normal\"/><w:rPr><w:sz w:val=\"" + std::to_string(p.hp) + "\"/></w:rPr></w:style>";
				}
		o += "<w:style w:type=\"paragraph\" w:styleId=\"FootnoteText\"><w:name w:val=\"footnote text\"/><w:basedOn w:val=\"Normal\"/>"
			"<w:rPr><w:sz w:val=\"" + std::to_string(std::max(12, d.bodyHp - 4)) + "\"/></w:rPr></w:style>";
	}
	return o + "</w:styles>";
}

std::string write_docx(const FDoc &d, int level, bool essay)
{
	std::string body;
	bool framed = !essay && level == OL_TRUEPAGE;
	for (size_t pi = 0; pi < d.pages.size(); pi++) {
		int left = INT32_MAX;
		for (const Para &p : d.pages[pi]) left = std::min(left, (int)p.box.left);
		for (const Para &p : d.pages[pi]) body += docx_para(d, p, essay ? OL_RETAINFONT : level, left, framed && p.refs.empty());
		if (!essay && level != OL_NOFORMAT && pi + 1 < d.pages.size()) body += "<w:p><w:r><w:br w:type=\"page\"/></w:r></w:p>";
	}
	SIZE pg = d.sizeTw.empty() ? SIZE{ 12240, 15840 } : d.sizeTw[0];
	std::string sect = "<w:sectPr>";
	if (!d.header.empty()) sect += "<w:headerReference w:type=\"default\" r:id=\"rIdHeader\"/>";
	if (!d.footer.empty()) sect += "<w:footerReference w:type=\"default\" r:id=\"rIdFooter\"/>";
	sect += "<w:pgSz w:w=\"" + std::to_string(pg.cx) + "\" w:h=\"" + std::to_string(pg.cy) +
		"\"/><w:pgMar w:top=\"720\" w:right=\"720\" w:bottom=\"720\" w:left=\"720\" w:header=\"360\" w:footer=\"360\" w:gutter=\"0\"/></w:sectPr>";
	Zip z;
	std::string types = std::string(XML_HEAD) + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
		"<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
		"<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
		"<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/>"
		"<Override PartName=\"/word/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml\"/>";
	std::string rels = std::string(XML_HEAD) + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
		"<Relationship Id=\"rIdStyles\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles\" Target=\"styles.xml\"/>";
	auto part = [&](const char *name, const char *type, const char *id, const std::u16string &text) {
		types += std::string("<Override PartName=\"/word/") + name + "\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml." +
			type + "+xml\"/>";
		rels += std::string("<Relationship Id=\"") + id + "\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/" + type +
			"\" Target=\"" + name + "\"/>";
		const char *tag = !strcmp(type, "header") ? "hdr" : "ftr";
		z.add(std::string("word/") + name, std::string(XML_HEAD) + "<w:" + tag + " " + W_NS + "><w:p>" + w_run(text, "") + "</w:p></w:" + tag + ">");
	};
	if (!d.header.empty()) part("header1.xml", "header", "rIdHeader", d.header);
	if (!d.footer.empty()) part("footer1.xml", "footer", "rIdFooter", d.footer);
	if (!d.notes.empty()) {
		types += "<Override PartName=\"/word/footnotes.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.footnotes+xml\"/>";
		rels += "<Relationship Id=\"rIdNotes\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/footnotes\" Target=\"footnotes.xml\"/>";
		std::string notes = std::string(XML_HEAD) + "<w:footnotes " + W_NS + ">"
			"<w:footnote w:type=\"separator\" w:id=\"-1\"><w:p><w:r><w:separator/></w:r></w:p></w:footnote>"
			"<w:footnote w:type=\"continuationSeparator\" w:id=\"0\"><w:p><w:r><w:continuationSeparator/></w:r></w:p></w:footnote>";
		for (size_t i = 0; i < d.notes.size(); i++) {
			const Para &n = d.notes[i];
			std::string ppr = d.styles ? "<w:pPr><w:pStyle w:val=\"FootnoteText\"/></w:pPr>" : "";
			std::string rpr = d.styles ? "" : "<w:sz w:val=\"" + std::to_string(n.hp) + "\"/>";
			notes += "<w:footnote w:id=\"" + std::to_string(i + 1) + "\"><w:p>" + ppr +
				"<w:r><w:rPr><w:vertAlign w:val=\"superscript\"/></w:rPr><w:footnoteRef/></w:r>" + w_run(u" " + n.text, rpr) + "</w:p></w:footnote>";
		}
		z.add("word/footnotes.xml", notes + "</w:footnotes>");
	}
	z.add("[Content_Types].xml", types + "</Types>");
	z.add("_rels/.rels", std::string(XML_HEAD) + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
		"<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/>"
		"</Relationships>");
	z.add("word/_rels/document.xml.rels", rels + "</Relationships>");
	z.add("word/styles.xml", docx_styles(d));
	z.add("word/document.xml", std::string(XML_HEAD) + "<w:document " + W_NS + "><w:body>" + body + sect + "</w:body></w:document>");
	return z.finish();
}

/* ---- RTF (essay) ---- */
std::string rtf_text(const std::u16string &s)
{
	std::string o;
	for (char16_t c : s) {
		if (c == PAGE_FIELD) o += "{\\field{\\*\\fldinst PAGE}{\\fldrslt 1}}";
		else if (c == u'\\' || c == u'{' || c == u'}') { o += '\\'; o += (char)c; }
		else if (c < 0x80) o += (char)c;
		else o += "\\u" + std::to_string((int16_t)c) + "?";
	}
	return o;
}

std::string rtf_para(const FDoc &d, const Para &p)
{
	std::string fmt;
	if (p.role == HEADING1 || p.role == HEADING2) {
		int n = p.role == HEADING1 ? 1 : 2;
		fmt = "\\s" + std::to_string(n) + "\\outlinelevel" + std::to_string(n - 1) + "\\b\\fs" + std::to_string(heading_hp(d, p.role));
	}
	else fmt = (d.styles && p.hp == d.bodyHp ? "\\s0" : "") + std::string("\\fs") + std::to_string(p.hp);
	std::string o = "{\\pard\\plain" + fmt + " ";
	size_t at = 0;
	for (auto &r : p.refs) {
		o += rtf_text(p.text.substr(at, r.first - at));
		const Para &n = d.notes[r.second - 1];
		o += "{\\super\\chftn}{\\footnote\\pard\\plain\\fs" + std::to_string(n.hp) + "{\\super\\chftn} " + rtf_text(n.text) + "}";
		at = r.first;
	}
	return o + rtf_text(p.text.substr(std::min(at, p.text.size()))) + "\\par}\n";
}

std::string write_rtf(const FDoc &d)
{
	SIZE pg = d.sizeTw.empty() ? SIZE{ 12240, 15840 } : d.sizeTw[0];
	std::string o = "{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\froman Times New Roman;}}\n"
		"{\\stylesheet{\\s0\\fs" + std::to_string(d.bodyHp) + " Normal;}{\\s1\\outlinelevel0\\b\\fs" + std::to_string(heading_hp(d, HEADING1)) +
		"\\sbasedon0\\snext0 heading 1;}{\\s2\\outlinelevel1\\b\\fs" + std::to_string(heading_hp(d, HEADING2)) + "\\sbasedon0\\snext0 heading 2;}}\n"
		"\\paperw" + std::to_string(pg.cx) + "\\paperh" + std::to_string(pg.cy) + "\\margl720\\margr720\\margt720\\margb720\n";
	if (!d.header.empty()) o += "{\\header\\pard\\plain\\fs20 " + rtf_text(d.header) + "\\par}\n";
	if (!d.footer.empty()) o += "{\\footer\\pard\\plain\\fs20 " + rtf_text(d.footer) + "\\par}\n";
	for (const std::vector<Para> &ps : d.pages)
		for (const Para &p : ps) o += rtf_para(d, p);
	return o + "}\n";
}

/* ---- HTML (essay) ---- */
std::string html_text(const std::u16string &s)
{
	std::u16string t;
	for (char16_t c : s)
		if (c != PAGE_FIELD) t += c;
	return xml_escape(t);
}

std::string write_html(const FDoc &d)
{
	std::string css = "body{font-family:'Times New Roman',serif;font-size:" + std::to_string(d.bodyHp / 2) + "pt}";
	std::map<int, bool> seen;
	std::string o, body;
	for (const std::vector<Para> &ps : d.pages)
		for (const Para &p : ps) {
			std::string tag = p.role == HEADING1 ? "h1" : p.role == HEADING2 ? "h2" : "p", attr;
			if (p.role == BODY && p.hp != d.bodyHp) {
				if (d.styles) {
					if (!seen[p.hp]) css += ".s" + std::to_string(p.hp) + "{font-size:" + std::to_string(p.hp / 2) + "pt}";
					seen[p.hp] = true;
					attr = " class=\"s" + std::to_string(p.hp) + "\"";
				}
				else attr = " style=\"font-size:" + std::to_string(p.hp / 2) + "pt\"";
			}
			body += "<" + tag + attr + ">";
			size_t at = 0;
			for (auto &r : p.refs) {
				std::string n = std::to_string(r.second);
				body += html_text(p.text.substr(at, r.first - at)) + "<sup id=\"fnref" + n + "\"><a href=\"#fn" + n + "\">" + n + "</a></sup>";
				at = r.first;
			}
			body += html_text(p.text.substr(std::min(at, p.text.size()))) + "</" + tag + ">\n";
		}
	o = "<!DOCTYPE html>\n<html>\n<head><meta charset=\"UTF-8\"><title>OCR</title><style>" + css + "</style></head>\n<body>\n";
	if (!d.header.empty()) o += "<header>" + html_text(d.header) + "</header>\n";
	o += body;
	if (!d.notes.empty()) {
		o += "<section class=\"footnotes\"><ol>\n";
		for (size_t i = 0; i < d.notes.size(); i++)
			o += "<li id=\"fn" + std::to_string(i + 1) + "\">" + html_text(d.notes[i].text) + "</li>\n";
		o += "</ol></section>\n";
	}
	if (!d.footer.empty()) o += "<footer>" + html_text(d.footer) + "</footer>\n";
	return o + "</body>\n</html>\n";
}

/* ---- XLSX ---- */
struct Cell { std::u16string text; RECT box; };

std::vector<std::vector<Cell>> table_rows(const Page *p)
{
	std::vector<int> ws;
	for (const LETTER &l : p->letters)
		if (l.code != u' ') ws.push_back(l.width);
	std::sort(ws.begin(), ws.end());
	int gap = (ws.empty() ? std::max(1, p->dpix / 12) : std::max(1, ws[ws.size() / 2])) * 3;
	std::vector<Cell> cells;
	for (const TextLine &t : text_lines(p)) {
		Cell c = { u"", { INT32_MAX, INT32_MAX, 0, 0 } };
		auto flush = [&]() {
			size_t b = c.text.find_last_not_of(u' ');
			if (b != std::u16string::npos) { c.text.resize(b + 1); cells.push_back(c); }
			c = { u"", { INT32_MAX, INT32_MAX, 0, 0 } };
		};
		for (size_t i = t.first; i <= t.last; i++) {
			const LETTER &l = p->letters[i];
			if (l.code == u' ' && l.width > gap) { flush(); continue; }
			if (l.code == u' ' && c.text.empty()) continue;
			c.text += l.code;
			if (l.code == u' ') continue;
			c.box.left = std::min(c.box.left, l.left); c.box.top = std::min(c.box.top, l.top);
			c.box.right = std::max(c.box.right, l.left + l.width); c.box.bottom = std::max(c.box.bottom, l.top + l.height);
		}
		flush();
	}
	/* rows: cells whose middles lie within each other's height */
	std::sort(cells.begin(), cells.end(), [](const Cell &a, const Cell &b) { return a.box.top + a.box.bottom < b.box.top + b.box.bottom; });
	std::vector<std::vector<Cell>> rows;
	for (const Cell &c : cells) {
		int mid = (c.box.top + c.box.bottom) / 2;
		if (!rows.empty()) {
			const Cell &f = rows.back().front();
			if (mid >= f.box.top && mid <= f.box.bottom) { rows.back().push_back(c); continue; }
		}
		rows.push_back({ c });
	}
	for (auto &r : rows) std::sort(r.begin(), r.end(), [](const Cell &a, const Cell &b) { return a.box.left < b.box.left; });
	return rows;
}

/* columns: x ranges of the cells of rows with two cells or more, joined where they overlap */
std::vector<std::pair<int, int>> table_columns(const std::vector<std::vector<Cell>> &rows)
{
	std::vector<std::pair<int, int>> spans, cols;
	for (const auto &r : rows)
		if (r.size() > 1)
			for (const Cell &c : r) spans.push_back({ c.box.left, c.box.right });
	std::sort(spans.begin(), spans.end());
	for (auto &s : spans) {
		if (!cols.empty() && s.first <= cols.back().second) cols.back().second = std::max(cols.back().second, s.second);
		else cols.push_back(s);
	}
	return cols;
}

std::string col_name(int c)
{
	std::string s;
	for (c++; c > 0; c = (c - 1) / 26) s.insert(s.begin(), (char)('A' + (c - 1) % 26));
	return s;
}

bool number_value(const std::u16string &s, std::string &v)
{
	std::string t = u8(s);
	if (t.empty() || t.size() > 15) return false;
	size_t i = t[0] == '-' ? 1 : 0, digits = 0, points = 0;
	for (; i < t.size(); i++) {
		if (isdigit((unsigned char)t[i])) digits++;
		else if (t[i] == '.' && !points) points++;
		else return false;
	}
	v = t;
	return digits > 0 && t.back() != '.';
}

std::string sheet_xml(const std::vector<const Page *> &pages)
{
	std::string rowsXml;
	int r = 0;
	for (const Page *p : pages) {
		std::vector<std::vector<Cell>> rows = table_rows(p);
		std::vector<std::pair<int, int>> cols = table_columns(rows);
		for (const auto &row : rows) {
			r++;
			std::string x = "<row r=\"" + std::to_string(r) + "\">";
			int last = -1;
			for (const Cell &c : row) {
				int col = 0, best = 0;
				for (size_t k = 0; k < cols.size(); k++) {
					int ov = std::min(c.box.right, cols[k].second) - std::max(c.box.left, cols[k].first);
					if (ov > best) { best = ov; col = (int)k; }
				}
				if (row.size() == 1 && (cols.empty() || c.box.right - c.box.left > cols[col].second - cols[col].first)) col = 0;
				col = std::max(col, last + 1);
				last = col;
				std::string ref = col_name(col) + std::to_string(r), v;
				if (number_value(c.text, v)) x += "<c r=\"" + ref + "\"><v>" + v + "</v></c>";
				else x += "<c r=\"" + ref + "\" t=\"inlineStr\"><is><t xml:space=\"preserve\">" + xml_escape(c.text) + "</t></is></c>";
			}
			rowsXml += x + "</row>";
		}
		r++;     /* an empty row between pages */
	}
	return std::string(XML_HEAD) + "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + rowsXml +
		"</sheetData></worksheet>";
}

std::string write_xlsx(const std::vector<Page *> &pages, int level)
{
	std::vector<std::vector<const Page *>> sheets;
	if (level == OL_NOFORMAT) sheets.push_back(std::vector<const Page *>(pages.begin(), pages.end()));
	else for (const Page *p : pages) sheets.push_back({ p });
	Zip z;
	std::string types = std::string(XML_HEAD) + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
		"<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
		"<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
		"<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>";
	std::string book = std::string(XML_HEAD) + "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" "
		"xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>";
	std::string rels = std::string(XML_HEAD) + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">";
	for (size_t i = 0; i < sheets.size(); i++) {
		std::string n = std::to_string(i + 1);
		types += "<Override PartName=\"/xl/worksheets/sheet" + n + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>";
		book += "<sheet name=\"" + std::string(level == OL_NOFORMAT ? "Pages" : "Page " + n) + "\" sheetId=\"" + n + "\" r:id=\"rId" + n + "\"/>";
		rels += "<Relationship Id=\"rId" + n + "\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" "
			"Target=\"worksheets/sheet" + n + ".xml\"/>";
		z.add("xl/worksheets/sheet" + n + ".xml", sheet_xml(sheets[i]));
	}
	z.add("[Content_Types].xml", types + "</Types>");
	z.add("_rels/.rels", std::string(XML_HEAD) + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
		"<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/>"
		"</Relationships>");
	z.add("xl/workbook.xml", book + "</sheets></workbook>");
	z.add("xl/_rels/workbook.xml.rels", rels + "</Relationships>");
	return z.finish();
}

/* ---- PDF and its form fields ---- */
struct Field { std::u16string name, value; RECT box; };

std::vector<Field> form_fields(int sid, Page *p)
{
	std::vector<Field> out;
	Pix *bw = page_image(p, II_BW, sid);
	if (!bw) return out;
	int dpi = p->dpix;
	PIXA *parts = nullptr;
	BOXA *boxes = pixConnComp(bw, &parts, 8);
	int edge = std::max(6, dpi / 40);
	for (int i = 0; boxes && i < boxaGetCount(boxes); i++) {
		int x, y, w, h, fg = 0;
		boxaGetBoxGeometry(boxes, i, &x, &y, &w, &h);
		if (w < dpi * 8 / 10 || h < dpi * 12 / 100 || h > dpi * 3 / 2) continue;
		Pix *part = pixaGetPix(parts, i, L_CLONE);
		pixCountPixels(part, &fg, nullptr);
		pixDestroy(&part);
		if (fg * 4 > w * h) continue;       /* a frame, not a filled shape */
		Field f;
		f.box = { x, y, x + w, y + h };
		for (const LETTER &l : p->letters) {
			int cx = l.left + l.width / 2, cy = l.top + l.height / 2;
			if (cy < y || cy > y + h) continue;
			if (cx < x) f.name += l.code;
			else if (cx > x + edge && cx < x + w - edge) f.value += l.code;
		}
		auto trim = [](std::u16string &s) {
			size_t a = s.find_first_not_of(u" \n"), b = s.find_last_not_of(u" \n:");
			s = a == std::u16string::npos || b < a ? std::u16string() : s.substr(a, b - a + 1);
		};
		trim(f.name);
		trim(f.value);
		if (f.name.empty()) f.name = u"Field" + u16(std::to_string(out.size() + 1));
		for (const Field &o : out)
			if (o.name == f.name) f.name += u16(std::to_string(out.size() + 1));
		out.push_back(f);
	}
	boxaDestroy(&boxes);
	pixaDestroy(&parts);
	std::sort(out.begin(), out.end(), [](const Field &a, const Field &b) { return a.box.top < b.box.top; });
	return out;
}

RECERR add_form_fields(int sid, const std::vector<Page *> &pages, const std::string &file)
{
	std::string tmp = file + ".fields";
	try {
		QPDF pdf;
		pdf.processFile(file.c_str());
		std::vector<QPDFPageObjectHelper> pdfPages = QPDFPageDocumentHelper(pdf).getAllPages();
		QPDFObjectHandle fields = QPDFObjectHandle::newArray();
		for (size_t i = 0; i < pages.size() && i < pdfPages.size(); i++) {
			QPDFObjectHandle page = pdfPages[i].getObjectHandle();
			QPDFObjectHandle::Rectangle mb = pdfPages[i].getMediaBox().getArrayAsRectangle();
			double sx = (mb.urx - mb.llx) / pixGetWidth(pages[i]->cur), sy = (mb.ury - mb.lly) / pixGetHeight(pages[i]->cur);
			QPDFObjectHandle annots = page.getKey("/Annots");
			if (!annots.isArray()) { annots = QPDFObjectHandle::newArray(); page.replaceKey("/Annots", annots); }
			for (const Field &f : form_fields(sid, pages[i])) {
				QPDFObjectHandle w = QPDFObjectHandle::parse("<< /Type /Annot /Subtype /Widget /FT /Tx /F 4 /DA (/Helv 10 Tf 0 g) >>");
				w.replaceKey("/T", QPDFObjectHandle::newUnicodeString(u8(f.name)));
				w.replaceKey("/V", QPDFObjectHandle::newUnicodeString(u8(f.value)));
				w.replaceKey("/Rect", QPDFObjectHandle::newArray(QPDFObjectHandle::Rectangle(mb.llx + f.box.left * sx, mb.ury - f.box.bottom * sy,
					mb.llx + f.box.right * sx, mb.ury - f.box.top * sy)));
				w.replaceKey("/P", page);
				w = pdf.makeIndirectObject(w);
				annots.appendItem(w);
				fields.appendItem(w);
			}
		}
		QPDFObjectHandle form = QPDFObjectHandle::parse("<< /DA (/Helv 0 Tf 0 g) /NeedAppearances true "
			"/DR << /Font << /Helv << /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >> >> >> >>");
		form.replaceKey("/Fields", fields);
		pdf.getRoot().replaceKey("/AcroForm", pdf.makeIndirectObject(form));
		QPDFWriter w(pdf, tmp.c_str());
		w.setObjectStreamMode(qpdf_o_disable);
		w.write();
	}
	catch (std::exception &e) {
		unlink(tmp.c_str());
		return fail(rc::L_ERROR_CONVERTER, 0, std::string("cannot add the form fields: ") + e.what());
	}
	if (rename(tmp.c_str(), file.c_str()) != 0) return fail(rc::L_ERROR_FILE_WRITE, errno, "cannot write " + file);
	return rc::REC_OK;
}

RECERR write_pdf(int sid, const std::vector<Page *> &pages, const std::string &file)
{
	int fmt = sint(sid, "Kernel.DTxt.Format");
	int child = kRecCreateSettingsCollection(sid);
	if (child < 0) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection for the PDF");
	RECERR r = sset_int(child, "Kernel.DTxt.Format", fmt == DTXT_PDFIOT_ || fmt == DTXT_IOTPDF_ || fmt == DTXT_IOTPDF_MRC_ ? fmt : DTXT_PDFIOT_);
	unlink(file.c_str());        /* the DTXT PDF adds pages to a PDF file: this one is new */
	if (!r) r = convert_dtxt(child, std::vector<const Page *>(pages.begin(), pages.end()), file, false);
	kRecDeleteSettingsCollection(child);
	if (!(r & 0x80000000u) && sint(sid, "Converters.Text.PDF.FillableForm"))
		if (RECERR f = add_form_fields(sid, pages, file)) r = f;
	return r;
}

} /* namespace */

RECERR write_bytes(const std::string &file, const std::string &data)
{
	FILE *f = fopen(file.c_str(), "wb");
	if (!f) return fail(rc::L_ERROR_FILE_OPEN, errno, "cannot create " + file);
	bool ok = fwrite(data.data(), 1, data.size(), f) == data.size();
	if (fclose(f) != 0 || !ok) return fail(rc::L_ERROR_FILE_WRITE, errno, "cannot write " + file);
	return rc::REC_OK;
}

/* the converters of this file: true if fmt is one of them (r: the result) */
bool formats_convert(int sid, std::vector<Page *> &pages, const std::string &file, const std::string &fmt, RECERR &r)
{
	int level = sint(sid, "APIPlus.OutputLevel");
	const char *f = fmt.c_str();
	if (!strcasecmp(f, "Converters.Text.DocX")) r = write_bytes(file, write_docx(format_pages(sid, pages, false), level, false));
	else if (!strcasecmp(f, "Converters.Text.DocXEssay")) r = write_bytes(file, write_docx(format_pages(sid, pages, true), OL_RETAINFONT, true));
	else if (!strcasecmp(f, "Converters.Text.Rtf2000Essay")) r = write_bytes(file, write_rtf(format_pages(sid, pages, true)));
	else if (!strcasecmp(f, "Converters.Text.Html50Essay")) r = write_bytes(file, write_html(format_pages(sid, pages, true)));
	else if (!strcasecmp(f, "Converters.Text.XlsX")) r = write_bytes(file, write_xlsx(pages, level));
	else if (!strcasecmp(f, "Converters.Text.PDF")) r = write_pdf(sid, pages, file);
	else if (!strcasecmp(f, "Converters.Text.PDFEdited")) {   /* the PDF of copies with the words marked for redaction redacted */
		std::vector<Page *> copies;
		for (Page *p : pages) {
			copies.push_back(page_copy(p));
			std::vector<int> marked;
			for (size_t i = 0; i < p->letters.size(); i++)
				if (p->letters[i].info & LI_REDACT) marked.push_back((int)i);
			redact_letters(copies.back(), marked);
		}
		r = write_pdf(sid, copies, file);
		for (Page *p : copies) page_free(p);
	}
	else return false;
	return true;
}

} /* namespace kst */
