/*
 * kernelapi_recog.cpp -- stand-in for the OCR engine's special recognition (kernelapi): check boxes (OMR), bar codes,
 * tables (cells and splitters), the checking subsystem (spell languages and user dictionaries) and the 3D deskew of
 * camera images. NOT the maker's engine: bar codes are zbar's, the page model of the 3D deskew is leptonica's dewarp,
 * the spell languages are the word lists of /usr/share/dict (Debian's wamerican, wngerman...).
 *
 * OMR zone (filling method FM_OMR or module RM_OMR): one letter, '1' when the box is filled, '0' when it is empty. The
 * frame of the box (rows and columns of the zone that are more than half dark; Kernel.OMR.Frame FRAME_NO: none) is left
 * out; the box is filled when more than 10% of the pixels inside are dark (5% more for each step of less sensitivity,
 * Kernel.OMR.Sense). With Kernel.OMR.Fill on, a box between half that and that is neither: its letter is rejected.
 *
 * Bar code zone (FM_BARCODE, FM_BARCODE2D or RM_BAR): zbar reads the zone with the bar code types of Kernel.BarTypes;
 * each code gives its characters as letters spread over the code, the BAR_TYPE in LETTER.info (RH_BARTYPE_MASK).
 * With UPC_A on, an EAN-13 code with a leading 0 is a UPC-A code (its 12 digits), as readers report it.
 * kRecGetAutoBarTypes gives the types of the codes read since kRecInit.
 *
 * Table zone (WT_TABLE): its splitters are the ruling lines inside the zone (rows and columns more than half dark);
 * where there are none, the white gaps between the text lines and between columns wider than a sixth of an inch. The
 * cells (row by row) are recognised one by one: LETTER.cellNum is the cell, makeup R_INTABLE, R_ENDOFCELL, R_ENDOFROW.
 * Splitters are image coordinates; kRecLocateTable finds them, the recognition of a table zone without them too.
 *
 * Checking subsystem (Kernel.OcrMgr.Spell): every word of the recognised text is looked up in the word list of the
 * spell language (Kernel.OcrMgr.SpellLanguage; LANG_AUTO: the recognition languages, LANG_NO: none) and in the user
 * dictionary (Kernel.OcrMgr.UserDictionary), case-insensitively; the letters of a word found get RR_DICTIONARY_WORD
 * in LETTER.info. A spell language is one whose word list is on the machine.
 *
 * User dictionary file (kRecOpenUD, kRecSaveUDas, kRecSetUserDictionary), plain UTF-8 text, one item a line:
 *     # user dictionary of the OCR engine stand-in
 *     fella
 *     /.*@.*\.(com|org)/
 * an item between slashes is a regular expression (an item added with attribute 1, WAREGEXP): a word that it matches
 * whole (case-insensitively) is a dictionary word.
 *
 * 3D deskew (Kernel.Img.Deskew DSK_3D, DSK_AUTO3D): leptonica's dewarp builds the page model from the text lines of
 * the binarised page (it needs about 15 of them) and straightens the original and the current image with it; a page
 * without enough lines is deskewed as a flat page.
 */
#include "engine.h"
#include <tesseract/baseapi.h>
#include <zbar.h>     /* C++: the C API lies in namespace zbar */
#include <cstring>
#include <cerrno>
#include <cmath>
#include <algorithm>
#include <set>
#include <unordered_set>
#include <regex>
#include <sys/stat.h>

using namespace zbar;

namespace kst {

void recognize_zone(int sid, Page *p, tesseract::TessBaseAPI *api, int zi, const std::vector<int> &langs);

enum { FM_BARCODE = 3, FM_OMR = 4, FM_NO_OCR = 16, FM_BARCODE2D = 11, RM_BAR = 4, RM_OMR = 5 };
const uint32_t R_ENDOFCELL = 0x20, R_ENDOFROW = 0x40, R_INTABLE = 0x80, RR_DICTIONARY_WORD = 0x40000000u;
const int LANG_AUTO = -2, LANG_NO = -1;

void add_letter(Page *p, WCH code, int l, int t, int r, int b, int zone, uint32_t makeup, uint32_t info, int conf);   /* kernelapi_ocr.cpp */

/* the zone clipped to the image; false if nothing is left */
static bool clip(Pix *pix, RECT r, RECT &out)
{
	out.left = std::max(0, r.left); out.top = std::max(0, r.top);
	out.right = std::min((int)pixGetWidth(pix), r.right); out.bottom = std::min((int)pixGetHeight(pix), r.bottom);
	return out.right > out.left && out.bottom > out.top;
}

/* dark pixels of each row and each column of a rectangle of a 1 bpp image */
static void profiles(Pix *bw, const RECT &r, std::vector<int> &rows, std::vector<int> &cols)
{
	rows.assign(r.bottom - r.top, 0);
	cols.assign(r.right - r.left, 0);
	l_uint32 *data = pixGetData(bw);
	int wpl = pixGetWpl(bw);
	for (int y = r.top; y < r.bottom; y++) {
		l_uint32 *line = data + y * wpl;
		for (int x = r.left; x < r.right; x++)
			if (GET_DATA_BIT(line, x)) { rows[y - r.top]++; cols[x - r.left]++; }
	}
}

/* ---- OMR ---- */
static void recognize_omr(int sid, Page *p, int zi)
{
	const ZONE &z = p->ocr[zi].z;
	Pix *bw = page_image(p, II_BW, sid);
	RECT r;
	if (!clip(bw, z.rectBBox, r)) return;
	std::vector<int> rows, cols;
	profiles(bw, r, rows, cols);
	int W = r.right - r.left, H = r.bottom - r.top;
	/* the frame: the dark rows and columns nearest to the zone's edges */
	int top = 0, bottom = H, left = 0, right = W;
	if (sint(sid, "Kernel.OMR.Frame") != 1) {
		auto inner = [](const std::vector<int> &v, int full, int &lo, int &hi) {
			int n = (int)v.size(), a = -1, b = -1;
			for (int i = 0; i < n / 2 && a < 0; i++) if (v[i] * 2 > full) a = i;
			for (int i = n - 1; i >= n / 2 && b < 0; i--) if (v[i] * 2 > full) b = i;
			if (a < 0 || b < 0) return;
			while (a < n / 2 && v[a] * 2 > full) a++;
			while (b > n / 2 && v[b] * 2 > full) b--;
			lo = a; hi = b + 1;
		};
		inner(rows, W, top, bottom);
		inner(cols, H, left, right);
	}
	/* a margin keeps the rest of the frame's line out */
	int m = std::max(1, p->dpix / 100);
	RECT in = { r.left + left + m, r.top + top + m, r.left + right - m, r.top + bottom - m };
	double fill = 0;
	if (in.right > in.left && in.bottom > in.top) {
		l_int32 dark = 0;
		Box *box = boxCreate(in.left, in.top, in.right - in.left, in.bottom - in.top);
		pixCountPixelsInRect(bw, box, &dark, nullptr);
		boxDestroy(&box);
		fill = (double)dark / ((in.right - in.left) * (in.bottom - in.top));
	}
	double thr = 0.10 + 0.05 * std::max(0, std::min(3, sint(sid, "Kernel.OMR.Sense")));
	WCH code = fill >= thr ? u'1' : u'0';
	int conf = (int)std::min(100.0, 100.0 * fabs(fill - thr) / thr);
	if (sint(sid, "Kernel.OMR.Fill") && fill < thr && fill >= thr / 2) { code = (WCH)sint(sid, "Kernel.Chr.Rejected"); conf = 0; }
	uint32_t info = ((uint32_t)RM_OMR << 5) | ((uint32_t)FM_OMR << 10);
	add_letter(p, code, r.left, r.top, r.right, r.bottom, zi, R_ENDOFWORD | R_ENDOFLINE | BF_LASTCHAROFLINE | R_ENDOFZONE, info, conf);
}

/* ---- bar codes ---- */
/* BAR_TYPE index -> zbar symbology (ZBAR_NONE: zbar does not read it) */
static const zbar_symbol_type_t k_zbar[41] = { ZBAR_EAN13, ZBAR_EAN8, ZBAR_UPCA, ZBAR_UPCE, ZBAR_I25, ZBAR_CODE39, ZBAR_CODE39,
	ZBAR_CODE93, ZBAR_CODE128, ZBAR_CODE128, ZBAR_CODABAR, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE,
	ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_DATABAR, ZBAR_NONE,
	ZBAR_DATABAR_EXP, ZBAR_PDF417, ZBAR_NONE, ZBAR_NONE, ZBAR_QRCODE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_ISBN10, ZBAR_ISBN13,
	ZBAR_NONE, ZBAR_NONE, ZBAR_NONE, ZBAR_NONE };

/* the bar code types read since kRecInit (kRecGetAutoBarTypes) */
static int32_t g_autoBar[41];
void barcodes_quit() { std::fill(g_autoBar, g_autoBar + 41, 0); }

static void recognize_barcode(int sid, Page *p, int zi)
{
	const ZONE &z = p->ocr[zi].z;
	RECT r;
	if (!clip(p->cur, z.rectBBox, r)) return;
	std::vector<int> ena = sarr(sid, "Kernel.BarTypes");
	zbar_image_scanner_t *scanner = zbar_image_scanner_create();
	zbar_image_scanner_set_config(scanner, ZBAR_NONE, ZBAR_CFG_ENABLE, 0);
	for (int i = 0; i < 41 && i < (int)ena.size(); i++)
		if (ena[i] && k_zbar[i] != ZBAR_NONE) {
			zbar_image_scanner_set_config(scanner, k_zbar[i], ZBAR_CFG_ENABLE, 1);
			/* zbar reads UPC-A as the EAN-13 codes with a leading 0: it needs EAN-13 on (other EAN-13 codes are left out below) */
			if (k_zbar[i] == ZBAR_UPCA) zbar_image_scanner_set_config(scanner, ZBAR_EAN13, ZBAR_CFG_ENABLE, 1);
		}
	Box *box = boxCreate(r.left, r.top, r.right - r.left, r.bottom - r.top);
	Pix *area = pixClipRectangle(p->cur, box, nullptr);
	boxDestroy(&box);
	Pix *gray = area ? pixConvertTo8(area, 0) : nullptr;
	pixDestroy(&area);
	if (!gray) { zbar_image_scanner_destroy(scanner); return; }
	int w = pixGetWidth(gray), h = pixGetHeight(gray);
	std::vector<uint8_t> buf((size_t)w * h);
	for (int y = 0; y < h; y++)
		for (int x = 0; x < w; x++) { l_uint32 v; pixGetPixel(gray, x, y, &v); buf[(size_t)y * w + x] = (uint8_t)v; }
	pixDestroy(&gray);
	zbar_image_t *img = zbar_image_create();
	zbar_image_set_format(img, zbar_fourcc('Y', '8', '0', '0'));
	zbar_image_set_size(img, w, h);
	zbar_image_set_data(img, buf.data(), buf.size(), nullptr);
	zbar_scan_image(scanner, img);
	size_t first = p->letters.size();
	for (const zbar_symbol_t *s = zbar_image_first_symbol(img); s; s = zbar_symbol_next(s)) {
		std::u16string text = u16(std::string(zbar_symbol_get_data(s), zbar_symbol_get_data_length(s)));
		if (text.empty()) continue;
		int type = -1;
		zbar_symbol_type_t zt = zbar_symbol_get_type(s);
		for (int i = 0; i < 41; i++) if (k_zbar[i] == zt && (i >= (int)ena.size() || ena[i])) { type = i; break; }
		if (type < 0) continue;
		g_autoBar[type] = 1;
		int L = w, T = h, R = 0, B = 0;
		for (unsigned i = 0; i < zbar_symbol_get_loc_size(s); i++) {
			int x = zbar_symbol_get_loc_x(s, i), y = zbar_symbol_get_loc_y(s, i);
			L = std::min(L, x); R = std::max(R, x + 1); T = std::min(T, y); B = std::max(B, y + 1);
		}
		if (R <= L || B <= T) { L = 0; T = 0; R = w; B = h; }
		int quality = zbar_symbol_get_quality(s);
		uint32_t info = ((uint32_t)RM_BAR << 5) | ((uint32_t)FM_BARCODE << 10) | ((uint32_t)type << 24);
		int n = (int)text.size(), cw = std::max(1, (R - L) / n);
		for (int k = 0; k < n; k++) {
			uint32_t makeup = k == n - 1 ? R_ENDOFWORD | R_ENDOFLINE | BF_LASTCHAROFLINE : 0;
			add_letter(p, text[k], r.left + L + k * cw, r.top + T, r.left + (k == n - 1 ? R : L + (k + 1) * cw), r.top + B, zi, makeup, info,
				quality > 0 ? 100 : 50);
		}
	}
	/* DataMatrix, which zbar does not read (kernelapi_datamatrix.cpp) */
	if (p->letters.size() == first && (int)ena.size() > BAR_DMATRIX && ena[BAR_DMATRIX])
		for (const BarHit &b : read_datamatrix(buf.data(), w, h)) {
			g_autoBar[BAR_DMATRIX] = 1;
			uint32_t info = ((uint32_t)RM_BAR << 5) | ((uint32_t)FM_BARCODE << 10) | ((uint32_t)BAR_DMATRIX << 24);
			int n = (int)b.text.size(), cw = std::max(1, (b.right - b.left) / n);
			for (int k = 0; k < n; k++)
				add_letter(p, b.text[k], r.left + b.left + k * cw, r.top + b.top, r.left + (k == n - 1 ? b.right : b.left + (k + 1) * cw),
					r.top + b.bottom, zi, k == n - 1 ? R_ENDOFWORD | R_ENDOFLINE | BF_LASTCHAROFLINE : 0, info, 100);
		}
	zbar_image_destroy(img);
	zbar_image_scanner_destroy(scanner);
	if (p->letters.size() > first) p->letters.back().makeup |= R_ENDOFZONE;
}

/* ---- tables ---- */
/* centres of the runs of true values, runs touching the ends left out */
static std::vector<int> run_centres(const std::vector<bool> &v, int edge, int minLen, int offset)
{
	std::vector<int> out;
	int n = (int)v.size();
	for (int i = 0; i < n;) {
		if (!v[i]) { i++; continue; }
		int j = i;
		while (j < n && v[j]) j++;
		if (j - i >= minLen && i > edge && j < n - edge) out.push_back(offset + (i + j) / 2);
		i = j;
	}
	return out;
}

static void find_splitters(int sid, Page *p, const RECT &zone, std::vector<int> &hs, std::vector<int> &vs)
{
	hs.clear();
	vs.clear();
	Pix *bw = page_image(p, II_BW, sid);
	RECT r;
	if (!clip(bw, zone, r)) return;
	int W = r.right - r.left, H = r.bottom - r.top, edge = std::max(4, p->dpix / 20);
	std::vector<int> rows, cols;
	profiles(bw, r, rows, cols);
	std::vector<bool> ruleRow(H), ruleCol(W);
	for (int y = 0; y < H; y++) ruleRow[y] = rows[y] * 2 > W;
	for (int x = 0; x < W; x++) ruleCol[x] = cols[x] * 2 > H;
	hs = run_centres(ruleRow, edge, 1, r.top);
	vs = run_centres(ruleCol, edge, 1, r.left);
	if (!hs.empty() && !vs.empty()) return;
	/* no ruling lines: the white gaps of the text without the ruling lines */
	std::vector<int> textRows(H, 0), textCols(W, 0);
	l_uint32 *data = pixGetData(bw);
	int wpl = pixGetWpl(bw);
	for (int y = 0; y < H; y++) {
		if (ruleRow[y]) continue;
		l_uint32 *line = data + (r.top + y) * wpl;
		for (int x = 0; x < W; x++)
			if (!ruleCol[x] && GET_DATA_BIT(line, r.left + x)) { textRows[y]++; textCols[x]++; }
	}
	auto gaps = [](const std::vector<int> &v, int minGap, int offset) {
		std::vector<int> out;
		int n = (int)v.size(), i = 0;
		while (i < n && !v[i]) i++;
		while (i < n) {
			while (i < n && v[i]) i++;
			int j = i;
			while (j < n && !v[j]) j++;
			if (j < n && j - i >= minGap) out.push_back(offset + (i + j) / 2);
			i = j;
		}
		return out;
	};
	if (hs.empty()) hs = gaps(textRows, 2, r.top);
	if (vs.empty()) vs = gaps(textCols, std::max(2, p->dpix / 6), r.left);
}

/* the splitters of a zone that lie inside it, and its cells row by row */
static std::vector<RECT> cells_of(const Zone &z)
{
	const RECT &r = z.z.rectBBox;
	std::vector<int> ys(1, r.top), xs(1, r.left);
	for (int y : z.hsplit) if (y > r.top && y < r.bottom) ys.push_back(y);
	for (int x : z.vsplit) if (x > r.left && x < r.right) xs.push_back(x);
	ys.push_back(r.bottom);
	xs.push_back(r.right);
	std::vector<RECT> cells;
	for (size_t i = 0; i + 1 < ys.size(); i++)
		for (size_t j = 0; j + 1 < xs.size(); j++) cells.push_back({ xs[j], ys[i], xs[j + 1], ys[i + 1] });
	return cells;
}

static void recognize_table(int sid, Page *p, tesseract::TessBaseAPI *api, int zi, const std::vector<int> &langs)
{
	Zone &z = p->ocr[zi];
	if (z.hsplit.empty() && z.vsplit.empty()) find_splitters(sid, p, z.z.rectBBox, z.hsplit, z.vsplit);
	std::vector<RECT> cells = cells_of(z);
	size_t columns = 1;
	for (int x : z.vsplit) columns += x > z.z.rectBBox.left && x < z.z.rectBBox.right;
	RECT whole = z.z.rectBBox;
	int m = std::max(2, p->dpix / 50);     /* keeps the ruling lines of the splitters out of the cells */
	size_t first = p->letters.size();
	for (size_t c = 0; c < cells.size(); c++) {
		const RECT &cr = cells[c];
		RECT in = { cr.left == whole.left ? cr.left : cr.left + m, cr.top == whole.top ? cr.top : cr.top + m,
			cr.right == whole.right ? cr.right : cr.right - m, cr.bottom == whole.bottom ? cr.bottom : cr.bottom - m };
		p->ocr[zi].z.rectBBox = in;
		size_t from = p->letters.size();
		if (in.right > in.left && in.bottom > in.top) recognize_zone(sid, p, api, zi, langs);
		for (size_t i = from; i < p->letters.size(); i++) {
			p->letters[i].cellNum = (int)c;
			p->letters[i].makeup |= R_INTABLE;
		}
		if (p->letters.size() > from) {
			uint32_t &mk = p->letters.back().makeup;
			mk = (mk & ~R_ENDOFZONE) | R_ENDOFCELL;
			if ((c + 1) % columns == 0) mk |= R_ENDOFROW;
		}
	}
	p->ocr[zi].z.rectBBox = whole;
	if (p->letters.size() > first) p->letters.back().makeup |= R_ENDOFZONE;
}

/* OMR, bar code and table zones; false for the zones that recognize_zone reads */
bool recognize_special_zone(int sid, Page *p, tesseract::TessBaseAPI *api, int zi, const std::vector<int> &langs)
{
	const ZONE &z = p->ocr[zi].z;
	if (z.type == WT_GRAPHIC || z.type == WT_IGNORE || z.fm == FM_NO_OCR) return false;
	if (z.fm == FM_OMR || z.rm == RM_OMR) recognize_omr(sid, p, zi);
	else if (z.fm == FM_BARCODE || z.fm == FM_BARCODE2D || z.rm == RM_BAR) recognize_barcode(sid, p, zi);
	else if (z.type == WT_TABLE) recognize_table(sid, p, api, zi, langs);
	else return false;
	return true;
}

/* ---- the checking subsystem ---- */
typedef std::unordered_set<std::u16string> WordSet;

struct WordList { const char *file; int lang; };
static const WordList k_lists[] = { { "american-english", 0 }, { "british-english", 0 }, { "canadian-english", 0 }, { "ngerman", 1 },
	{ "ogerman", 1 }, { "swiss", 1 }, { "french", 2 }, { "dutch", 3 }, { "bokmaal", 4 }, { "nynorsk", 4 }, { "swedish", 5 },
	{ "finnish", 6 }, { "danish", 7 }, { "portuguese", 9 }, { "spanish", 10 }, { "catalan", 11 }, { "italian", 13 }, { "polish", 16 },
	{ "bulgarian", 33 }, { "ukrainian", 35 }, { "brazilian", 45 } };
static const char *k_dictDir = "/usr/share/dict/";

static std::map<int, WordSet> g_langWords;
struct UdCache { std::string file; time_t mtime = 0; WordSet words; std::vector<std::regex> res; };
static UdCache g_ud;
static std::map<int, std::vector<std::u16string>> g_openUd;    /* the user dictionaries being edited, by collection */
static std::vector<int> g_spellLangs;
static size_t g_spellNext = 0;

static WCH lower(WCH c)
{
	if (c >= u'A' && c <= u'Z') return c + 32;
	if (c >= 0xC0 && c <= 0xDE && c != 0xD7) return c + 32;
	return c;
}

static std::u16string lowered(std::u16string s)
{
	for (WCH &c : s) c = lower(c);
	return s;
}

static bool file_present(const std::string &f, time_t *mtime = nullptr)
{
	struct stat st;
	if (stat(f.c_str(), &st) != 0 || !S_ISREG(st.st_mode)) return false;
	if (mtime) *mtime = st.st_mtime;
	return true;
}

static void read_words(const std::string &file, WordSet &out, std::vector<std::regex> *res = nullptr)
{
	FILE *f = fopen(file.c_str(), "r");
	if (!f) return;
	char line[1024];
	while (fgets(line, sizeof line, f)) {
		std::string s = line;
		while (!s.empty() && (s.back() == '\n' || s.back() == '\r' || s.back() == ' ')) s.pop_back();
		if (res && s.size() > 2 && s[0] == '/' && s.back() == '/') {
			try { res->emplace_back(s.substr(1, s.size() - 2), std::regex::ECMAScript | std::regex::icase); } catch (const std::regex_error &) {}
		}
		else if (!s.empty() && s[0] != '#') out.insert(lowered(u16(s)));
	}
	fclose(f);
}

static std::vector<int> spell_languages()
{
	std::set<int> s;
	for (const WordList &w : k_lists)
		if (file_present(std::string(k_dictDir) + w.file)) s.insert(w.lang);
	return std::vector<int>(s.begin(), s.end());
}

static const WordSet &lang_words(int lang)
{
	auto it = g_langWords.find(lang);
	if (it != g_langWords.end()) return it->second;
	WordSet &ws = g_langWords[lang];
	for (const WordList &w : k_lists)
		if (w.lang == lang) read_words(std::string(k_dictDir) + w.file, ws);
	return ws;
}

static const WordSet &ud_words(const std::string &file)
{
	time_t mt = 0;
	if (!file_present(file, &mt)) { g_ud = UdCache(); return g_ud.words; }
	if (g_ud.file != file || g_ud.mtime != mt) {
		g_ud = UdCache();
		g_ud.file = file;
		g_ud.mtime = mt;
		read_words(file, g_ud.words, &g_ud.res);
	}
	return g_ud.words;
}

static bool word_char(WCH c)
{
	return (c >= u'0' && c <= u'9') || (c >= u'A' && c <= u'Z') || (c >= u'a' && c <= u'z') || (c >= 0xC0 && c <= 0x24F && c != 0xD7 && c != 0xF7);
}

static bool known(const std::u16string &w, const std::vector<const WordSet *> &dicts)
{
	for (const WordSet *d : dicts)
		if (d->count(w)) return true;
	return false;
}

void check_words(int sid, Page *p)
{
	if (!sint(sid, "Kernel.OcrMgr.Spell")) return;
	int spell = sint(sid, "Kernel.OcrMgr.SpellLanguage");
	std::vector<int> langs = spell == LANG_AUTO ? p->langs : spell == LANG_NO ? std::vector<int>() : std::vector<int>(1, spell);
	std::vector<int> have = spell_languages();
	std::vector<const WordSet *> dicts;
	for (int l : langs)
		if (std::find(have.begin(), have.end(), l) != have.end()) dicts.push_back(&lang_words(l));
	std::string ud = u8(sustr(sid, "Kernel.OcrMgr.UserDictionary"));
	if (!ud.empty()) dicts.push_back(&ud_words(ud));
	if (dicts.empty()) return;
	std::vector<LETTER> &ls = p->letters;
	for (size_t i = 0; i < ls.size();) {
		if (ls[i].code == u' ' || ((ls[i].info >> 10) & 0x1F) == FM_OMR || ((ls[i].info >> 10) & 0x1F) == FM_BARCODE) { i++; continue; }
		size_t j = i;
		while (j < ls.size() && ls[j].code != u' ' && !(ls[j].makeup & (R_ENDOFWORD | R_ENDOFLINE | R_ENDOFZONE))) j++;
		if (j < ls.size() && ls[j].code != u' ') j++;
		/* the word without the punctuation around it */
		size_t a = i, b = j;
		while (a < b && !word_char(ls[a].code)) a++;
		while (b > a && !word_char(ls[b - 1].code)) b--;
		std::u16string w;
		bool letters = false;
		for (size_t k = a; k < b; k++) { w += lower(ls[k].code); letters |= !(ls[k].code >= u'0' && ls[k].code <= u'9'); }
		bool found = letters && known(w, dicts);
		for (size_t r = 0; letters && !found && !ud.empty() && r < g_ud.res.size(); r++) found = std::regex_match(u8(w), g_ud.res[r]);
		if (letters && !found && w.find(u'-') != std::u16string::npos) {
			found = true;
			for (size_t s = 0, e; s <= w.size(); s = e + 1) {
				e = std::min(w.find(u'-', s), w.size());
				if (e > s && !known(w.substr(s, e - s), dicts)) found = false;
			}
		}
		if (found)
			for (size_t k = i; k < j; k++) ls[k].info |= RR_DICTIONARY_WORD;
		i = std::max(j, i + 1);
	}
}

/* ---- 3D deskew ---- */
/* false when the page has too few text lines for a page model: it is left as it is */
bool deskew_3d(int sid, Page *p)
{
	Pix *bw = page_image(p, II_BW, sid);
	L_DEWARPA *dewa = dewarpaCreate(1, 0, 1, 0, -1);
	if (!dewa) return false;
	dewarpaUseBothArrays(dewa, 1);
	Pix *o = nullptr, *c = nullptr;
	dewarpSinglePageRun(p->orig, bw, dewa, &o, 0);
	dewarpSinglePageRun(p->cur, bw, dewa, &c, 0);
	l_int32 vsuccess = 0;
	dewarpaModelStatus(dewa, 0, &vsuccess, nullptr);
	dewarpaDestroy(&dewa);
	if (!vsuccess || !o || !c) {
		pixDestroy(&o);
		pixDestroy(&c);
		return false;
	}
	pixCopyResolution(o, p->orig);
	pixCopyResolution(c, p->cur);
	pixDestroy(&p->orig);
	pixDestroy(&p->cur);
	p->orig = o;
	p->cur = c;
	page_changed(p);
	return true;
}

/* the modules of this file in the modules table (KRECMODULES order) */
void recog_modules(KRECMODULEINFO *m, int tess, RECERR ocr)
{
	unsigned major = 0, minor = 0, patch = 0;
	zbar_version(&major, &minor, &patch);
	m[3].Version = (int)(major * 10000 + minor * 100 + patch); m[3].InitError = rc::REC_OK;      /* INFO_BAR: zbar */
	m[4].Version = 2200; m[4].InitError = rc::REC_OK;                                            /* INFO_OMR */
	m[5].Version = tess; m[5].InitError = ocr;                                                   /* INFO_HNR: tesseract, digits */
	m[11].Version = 2200; m[11].InitError = rc::REC_OK;                                          /* INFO_SPL: word lists */
	m[13].Version = tess; m[13].InitError = ocr;                                                 /* INFO_RER: tesseract */
}

} /* namespace kst */

using namespace kst;

#define PAGE_OR_FAIL(p, h) Page *p = page_of(h); if (!p) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle")

/* ---- tables of user zones ---- */
static RECERR user_zone(Page *p, int zi, Zone **z)
{
	if (zi < 0 || zi >= (int)p->user.size()) return fail(rc::ZONE_NOTFOUND_ERR, zi, "no zone " + std::to_string(zi));
	*z = &p->user[zi];
	return rc::REC_OK;
}

KAPI RECERR kRecLocateTable(int32_t sid, HPAGE h, int32_t zi, BOOL32 force)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	Zone *z;
	if (RECERR r = user_zone(p, zi, &z)) return r;
	if (!force && (!z->hsplit.empty() || !z->vsplit.empty())) return rc::REC_OK;
	find_splitters(sid, p, z->z.rectBBox, z->hsplit, z->vsplit);
	z->z.type = WT_TABLE;
	return rc::REC_OK;
}

static RECERR splitters(HPAGE h, int32_t zi, bool horizontal, int32_t **out, int32_t *count)
{
	PAGE_OR_FAIL(p, h);
	Zone *z;
	if (RECERR r = user_zone(p, zi, &z)) return r;
	if (!out || !count) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	const RECT &r = z->z.rectBBox;
	std::vector<int> v;
	for (int s : horizontal ? z->hsplit : z->vsplit)
		if (horizontal ? (s > r.top && s < r.bottom) : (s > r.left && s < r.right)) v.push_back(s);
	*count = (int32_t)v.size();
	*out = (int32_t *)malloc(std::max<size_t>(1, v.size()) * sizeof(int32_t));
	if (!v.empty()) memcpy(*out, v.data(), v.size() * sizeof(int32_t));
	return rc::REC_OK;
}

KAPI RECERR kRecGetHSplitters(HPAGE h, int32_t ii, int32_t zi, int32_t **out, int32_t *count) { KLOCK; (void)ii; return splitters(h, zi, true, out, count); }
KAPI RECERR kRecGetVSplitters(HPAGE h, int32_t ii, int32_t zi, int32_t **out, int32_t *count) { KLOCK; (void)ii; return splitters(h, zi, false, out, count); }

/* a table zone has its cells; another zone none */
KAPI RECERR kRecGetCellCount(HPAGE h, int32_t zi, int32_t *count)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	Zone *z;
	if (RECERR r = user_zone(p, zi, &z)) return r;
	if (count) *count = z->z.type == WT_TABLE ? (int32_t)cells_of(*z).size() : 0;
	return rc::REC_OK;
}

KAPI RECERR kRecGetCellInfo(HPAGE h, int32_t ii, int32_t zi, int32_t cell, RECT *info)
{
	KLOCK;
	(void)ii;
	PAGE_OR_FAIL(p, h);
	Zone *z;
	if (RECERR r = user_zone(p, zi, &z)) return r;
	std::vector<RECT> cells = z->z.type == WT_TABLE ? cells_of(*z) : std::vector<RECT>();
	if (cell < 0 || cell >= (int)cells.size()) return fail(rc::API_PARAMETER_ERR, cell, "no cell " + std::to_string(cell));
	if (!info) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*info = cells[cell];
	return rc::REC_OK;
}

/* the stand-in makes no anchor zones */
KAPI RECERR kRecGetZoneAnchorInfo(HPAGE h, int32_t zi, int32_t *content, int32_t *type)
{
	KLOCK;
	(void)content; (void)type;
	PAGE_OR_FAIL(p, h);
	Zone *z;
	if (RECERR r = user_zone(p, zi, &z)) return r;
	return rc::IMG_ANCHORNOTEXIST_ERR;
}

KAPI RECERR kRecGetAutoBarTypes(int32_t sid, int32_t *ena)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection");
	if (!ena) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	std::copy(g_autoBar, g_autoBar + 41, ena);
	return rc::REC_OK;
}

/* ---- spell languages and user dictionaries ---- */
KAPI RECERR kRecGetFirstSpellLanguage(int32_t *lang)
{
	KLOCK;
	g_spellLangs = spell_languages();
	g_spellNext = 0;
	return kRecGetNextSpellLanguage(lang);
}

KAPI RECERR kRecGetNextSpellLanguage(int32_t *lang)
{
	KLOCK;
	if (lang) *lang = LANG_NO;
	if (g_spellNext >= g_spellLangs.size()) return rc::SPL_NOMORE_WARN;
	if (lang) *lang = g_spellLangs[g_spellNext];
	g_spellNext++;
	return rc::REC_OK;
}

KAPI RECERR kRecSetUserDictionary(int32_t sid, const WCH *file, void *reserved)
{
	KLOCK;
	(void)reserved;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	std::string f = u8(file);
	if (!f.empty() && !file_present(f)) return fail(rc::SPL_FOPEN_ERR, ENOENT, "user dictionary not found: " + f);
	return sset_ustr(sid, "Kernel.OcrMgr.UserDictionary", u16(file ? file : u""));
}

KAPI RECERR kRecGetUserDictionary(int32_t sid, WCH *file, int32_t fileSize, WCH *section, int32_t sectSize)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	if (file && fileSize > 0) copyw(file, fileSize, sustr(sid, "Kernel.OcrMgr.UserDictionary"));
	if (section && sectSize > 0) copyw(section, sectSize, u"");
	return rc::REC_OK;
}

/* file NULL or empty: a new, empty dictionary */
KAPI RECERR kRecOpenUD(int32_t sid, const WCH *file)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	std::vector<std::u16string> items;
	std::string f = u8(file);
	if (!f.empty()) {
		FILE *in = fopen(f.c_str(), "r");
		if (!in) return fail(rc::SPL_FOPEN_ERR, errno, "user dictionary not found: " + f);
		char line[1024];
		while (fgets(line, sizeof line, in)) {
			std::string s = line;
			while (!s.empty() && (s.back() == '\n' || s.back() == '\r')) s.pop_back();
			if (!s.empty() && s[0] != '#') items.push_back(u16(s));
		}
		fclose(in);
	}
	g_openUd[sid] = items;
	return rc::REC_OK;
}

KAPI RECERR kRecAddItemUD(int32_t sid, const WCH *section, const WCH *item, uint32_t attributes)
{
	KLOCK;
	(void)section;
	auto it = g_openUd.find(sid);
	if (it == g_openUd.end()) return fail(rc::SPL_NOINIT_ERR, sid, "no user dictionary is open in collection " + std::to_string(sid));
	std::u16string s = u16(item ? item : u"");
	if (s.empty()) return fail(rc::SPL_BADWORD_ERR, 0, "empty user dictionary item");
	if (attributes & 1) s = u"/" + s + u"/";   /* WAREGEXP */
	if (std::find(it->second.begin(), it->second.end(), s) == it->second.end()) it->second.push_back(s);
	return rc::REC_OK;
}

KAPI RECERR kRecSaveUDas(int32_t sid, const WCH *file, int32_t style)
{
	KLOCK;
	(void)style;
	auto it = g_openUd.find(sid);
	if (it == g_openUd.end()) return fail(rc::SPL_NOINIT_ERR, sid, "no user dictionary is open in collection " + std::to_string(sid));
	std::string f = u8(file);
	FILE *out = fopen(f.c_str(), "w");
	if (!out) return fail(rc::SPL_FWRITE_ERR, errno, "cannot create " + f);
	fprintf(out, "# user dictionary of the OCR engine stand-in\n");
	for (const std::u16string &s : it->second) fprintf(out, "%s\n", u8(s).c_str());
	if (fclose(out) != 0) return fail(rc::SPL_FWRITE_ERR, errno, "cannot write " + f);
	return rc::REC_OK;
}

KAPI RECERR kRecCloseUD(int32_t sid)
{
	KLOCK;
	if (!g_openUd.erase(sid)) return fail(rc::SPL_NOINIT_ERR, sid, "no user dictionary is open in collection " + std::to_string(sid));
	return rc::REC_OK;
}
