/*
 * kernelapi_ocr.cpp -- stand-in for the OCR engine's recognition (kernelapi): page layout (zones), recognition
 * with letters, positions and confidence, statistics, zone files, form templates, the text outputs (DTXT) and
 * kRecProcessPagesEx. NOT the maker's engine: the work is tesseract 5's (eng, deu and any other installed data).
 *
 * Recognition reads the page's user zones, or, without them, locates zones from the page layout (tesseract's layout
 * analysis, Kernel.Decomp.PageDescription); each text zone is recognised in the languages of Kernel.Languages with
 * the zone's character filter (Kernel.Chr.DefaultFilter, Kernel.Chr.FilterPlus, Kernel.Languages.LanguagesPlus).
 * A letter whose confidence is under 20 (of 100) is rejected: its code becomes the rejection symbol (Kernel.Chr.Rejected).
 * Letters include the spaces between words; makeup marks the ends of word, line, paragraph, zone and page. The
 * statistics of a collection (kRecGetStatistics) are those of its last recognition. kRecRecognize appends the text to
 * the DTXT file that it is given; kRecProcessPagesEx loads, preprocesses and recognises every page of its files.
 *
 * Zone file (kRecLoadZonesW/kRecSaveZonesW), plain text, one zone a line:
 *     # left top right bottom type [fillingmethod [recognitionmodule [filter [name]]]]
 *     120 80 1600 400 WT_FLOW FM_DEFAULT RM_AUTO 0x80000000 Title
 * coordinates in pixels of the image; type, filling method and recognition module by name (WT_FLOW, FM_OMNIFONT,
 * RM_AUTO...) or number; the filter is a number (CHR_FILTER flags; 0x80000000 is the default filter).
 *
 * Form template file (kRecSaveFormTemplateW; a library (.ftl) is one or more templates in a file), plain text:
 *     TEMPLATE <name>
 *     SIZE <width> <height> <dpi x> <dpi y>
 *     ZONE <left> <top> <right> <bottom> <type> <fm> <rm> <filter> <name>
 *     RULE <rule name>|<kind>|<argument>       (optional: the data rule of the zone above, see kernelapi_forms.cpp)
 *     END
 * Applying a template puts its zones on the page as user zones, scaled from the template's size to the page's.
 * kRecFindFormTemplateW rates each template 0..100 by how well its zones, scaled, overlap the zones located on the page.
 *
 * Text outputs (Kernel.DTxt.Format): DTXT_TXTS plain text in the code page of Kernel.Chr.CodePage (pages separated
 * by a form feed), DTXT_TXTF the text laid out with spaces as on the page, DTXT_TXTCSV the lines with their columns
 * (text runs apart by more than three letter widths) as comma-separated values, DTXT_XMLCOORD an XML file with the
 * pages, zones, lines and words with their coordinates and confidence (UTF-8).
 */
#include "engine.h"
#include <tesseract/baseapi.h>
#include <tesseract/resultiterator.h>
#include <tesseract/pageiterator.h>
#include <cstring>
#include <cerrno>
#include <cmath>
#include <chrono>
#include <algorithm>
#include <sys/stat.h>

namespace kst {

KINT const char *lang_tess(int lang);
KINT bool lang_available(int lang);
void count_processed_page();
/* kernelapi_recog.cpp: OMR, bar code and table zones; the checking subsystem */
bool recognize_special_zone(int sid, Page *p, tesseract::TessBaseAPI *api, int zi, const std::vector<int> &langs);
void check_words(int sid, Page *p);

enum { RM_AUTO = 0, RM_OMNIFONT_PLUS3W = 13, FM_DEFAULT = 0, FM_OMNIFONT = 1, FM_NO_OCR = 16, REJECT_CONFIDENCE = 20 };

/* ---- tesseract ---- */
static std::string g_tessdata;
static std::map<int, STATISTIC> g_stats;      /* the statistics of each collection's last recognition */
static std::map<std::string, tesseract::TessBaseAPI *> g_apis;

std::string tessdata_dir()
{
	if (g_tessdata.empty()) {
		const char *env = getenv("TESSDATA_PREFIX");
		struct stat st;
		if (env && *env && stat(env, &st) == 0) g_tessdata = env;
		else {
			const char *dirs[] = { "/usr/share/tesseract-ocr/5/tessdata", "/usr/share/tesseract-ocr/4.00/tessdata", "/usr/share/tessdata",
				"/usr/local/share/tessdata" };
			for (const char *d : dirs)
				if (stat((std::string(d) + "/eng.traineddata").c_str(), &st) == 0) { g_tessdata = d; break; }
			if (g_tessdata.empty()) g_tessdata = dirs[0];
		}
		while (g_tessdata.size() > 1 && g_tessdata.back() == '/') g_tessdata.pop_back();
	}
	return g_tessdata;
}

void set_tessdata_dir(const std::string &dir)
{
	for (auto &a : g_apis) delete a.second;
	g_apis.clear();
	g_tessdata = dir;
}

static tesseract::TessBaseAPI *api_for(const std::string &langs, tesseract::OcrEngineMode oem = tesseract::OEM_LSTM_ONLY)
{
	std::string key = langs + "/" + std::to_string((int)oem);
	auto it = g_apis.find(key);
	if (it != g_apis.end()) return it->second;
	tesseract::TessBaseAPI *api = new tesseract::TessBaseAPI();
	api->SetVariable("debug_file", "/dev/null");
	if (api->Init(tessdata_dir().c_str(), langs.c_str(), oem) != 0) {
		delete api;
		return nullptr;
	}
	api->SetVariable("debug_file", "/dev/null");
	g_apis[key] = api;
	return api;
}

bool ocr_available(std::string &why)
{
	if (!lang_available(0)) { why = "no eng.traineddata in " + tessdata_dir(); return false; }
	if (!api_for("eng")) { why = "tesseract did not start with " + tessdata_dir(); return false; }
	return true;
}

static void templates_quit();

void ocr_quit()
{
	for (auto &a : g_apis) delete a.second;
	g_apis.clear();
	g_stats.clear();
	rpp_clear();
	templates_quit();
}

/* the rotation that puts the page upright (tesseract's orientation detection; ROT_NO when unsure) */
int detect_orientation(int sid, Page *p)
{
	struct stat st;
	if (stat((tessdata_dir() + "/osd.traineddata").c_str(), &st) != 0) return ROT_NO;
	tesseract::TessBaseAPI *api = api_for("osd", tesseract::OEM_TESSERACT_ONLY);
	if (!api) return ROT_NO;
	api->SetPageSegMode(tesseract::PSM_OSD_ONLY);
	api->SetImage(page_image(p, II_BW, sid));
	api->SetSourceResolution(p->dpix);
	int deg = 0;
	float conf = 0, sconf = 0;
	const char *script = nullptr;
	bool ok = api->DetectOrientationScript(&deg, &conf, &script, &sconf);
	api->Clear();
	if (!ok || conf < 2.0f) return ROT_NO;
	/* deg: the clockwise rotation that the content shows; turning back undoes it */
	switch (deg) {
	case 90: return ROT_LEFT;
	case 180: return ROT_DOWN;
	case 270: return ROT_RIGHT;
	default: return ROT_NO;
	}
}


/* ---- layout ---- */
static Zone make_zone(int l, int t, int r, int b, int type)
{
	Zone z;
	memset(&z.z, 0, sizeof z.z);
	z.z.rectBBox = { l, t, r, b };
	z.z.type = type;
	z.z.fm = FM_DEFAULT;
	z.z.rm = RM_AUTO;
	z.z.filter = FILTER_DEFAULT;
	return z;
}

static std::string langs_of(int sid, std::vector<int> &used, bool &missing)
{
	std::vector<int> ena = sarr(sid, "Kernel.Languages");
	std::string s;
	missing = false;
	used.clear();
	for (int i = 0; i < (int)ena.size(); i++) {
		if (!ena[i]) continue;
		if (!lang_available(i)) { missing = true; continue; }
		std::string t = lang_tess(i);
		if (s.find(t) != std::string::npos) continue;
		s += (s.empty() ? "" : "+") + t;
		used.push_back(i);
	}
	if (s.empty()) { s = "eng"; used.push_back(0); }
	return s;
}

static Pix *ocr_image(int sid, Page *p)
{
	int conv = sint(sid, "Kernel.Img.Binarization");
	if ((conv == CNV_NO || conv == CNV_GRAY) && pixGetDepth(p->cur) != 1) return p->cur;
	return page_image(p, II_BW, sid);
}

RECERR locate_zones(int sid, Page *p)
{
	auto t0 = std::chrono::steady_clock::now();
	bool missing;
	std::vector<int> used;
	tesseract::TessBaseAPI *api = api_for(langs_of(sid, used, missing));
	if (!api) return fail(rc::MGR_ERR, 0, "the recognition engine did not start");
	Pix *img = page_image(p, II_BW, sid);
	int W = pixGetWidth(img), H = pixGetHeight(img);
	uint32_t pd = (uint32_t)sint(sid, "Kernel.Decomp.PageDescription");
	bool oneColumn = (pd & 0x2) || sint(sid, "Kernel.Decomp.ForceSingleColumn");
	bool noTables = pd & 0x100, noGraphics = pd & 0x10000, tablesOnly = (pd & 0x200) != 0;
	api->SetPageSegMode(tesseract::PSM_AUTO);
	api->SetImage(img);
	api->SetSourceResolution(p->dpix);
	std::vector<Zone> zones;
	tesseract::PageIterator *it = api->AnalyseLayout();
	int pad = std::max(2, p->dpix / 75);
	if (it) {
		do {
			int l, t, r, b;
			if (!it->BoundingBox(tesseract::RIL_BLOCK, &l, &t, &r, &b)) continue;
			int type;
			switch (it->BlockType()) {
			case tesseract::PT_FLOWING_TEXT: case tesseract::PT_HEADING_TEXT: case tesseract::PT_PULLOUT_TEXT:
			case tesseract::PT_CAPTION_TEXT: case tesseract::PT_EQUATION: case tesseract::PT_INLINE_EQUATION: type = WT_FLOW; break;
			case tesseract::PT_VERTICAL_TEXT: type = WT_VERTTEXT; break;
			case tesseract::PT_TABLE: type = noTables ? WT_FLOW : WT_TABLE; break;
			case tesseract::PT_FLOWING_IMAGE: case tesseract::PT_HEADING_IMAGE: case tesseract::PT_PULLOUT_IMAGE: type = WT_GRAPHIC; break;
			default: type = -1; break;
			}
			if (type < 0 || (type == WT_GRAPHIC && noGraphics)) continue;
			zones.push_back(make_zone(std::max(0, l - pad), std::max(0, t - pad), std::min(W, r + pad), std::min(H, b + pad), type));
		} while (it->Next(tesseract::RIL_BLOCK));
		delete it;
	}
	api->Clear();
	if (oneColumn || tablesOnly) {
		/* one zone around all the text */
		std::vector<Zone> merged;
		Zone all = make_zone(W, H, 0, 0, tablesOnly ? WT_TABLE : WT_FLOW);
		bool any = false;
		for (const Zone &z : zones) {
			if (z.z.type == WT_GRAPHIC) { merged.push_back(z); continue; }
			RECT &a = all.z.rectBBox;
			const RECT &q = z.z.rectBBox;
			a.left = std::min(a.left, q.left); a.top = std::min(a.top, q.top);
			a.right = std::max(a.right, q.right); a.bottom = std::max(a.bottom, q.bottom);
			any = true;
		}
		if (any) merged.insert(merged.begin(), all);
		zones = merged;
	}
	p->ocr = zones;
	p->stat.iDecompTime = (int)std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::steady_clock::now() - t0).count();
	return rc::REC_OK;
}

/* ---- character filters ---- */
static std::string whitelist(int sid, uint32_t filter, const std::vector<int> &langs)
{
	if (filter & FILTER_DEFAULT) filter = (uint32_t)sint(sid, "Kernel.Chr.DefaultFilter");
	filter &= ~FILTER_DEFAULT;
	if (filter == 0) return std::string();
	bool german = std::find(langs.begin(), langs.end(), 1) != langs.end();
	std::string w;
	if (filter & 1) w += "0123456789";
	if (filter & 2) w += std::string("ABCDEFGHIJKLMNOPQRSTUVWXYZ") + (german ? "\xC3\x84\xC3\x96\xC3\x9C" : "");
	if (filter & 4) w += std::string("abcdefghijklmnopqrstuvwxyz") + (german ? "\xC3\xA4\xC3\xB6\xC3\xBC\xC3\x9F" : "");
	if (filter & 8) w += ".,;:!?'\"-()[]{}/";
	if (filter & 16) w += "#$%&*+<=>@\\^_`|~";
	if (filter & 32) w += u8(sustr(sid, "Kernel.Chr.FilterPlus"));
	w += u8(sustr(sid, "Kernel.Languages.LanguagesPlus"));
	return w + " ";     /* tesseract 5 runs the words of a line together unless the space is allowed */
}

/* ---- recognition ---- */
struct Sym {
	std::u16string text;
	int l, t, r, b, conf;
	bool endWord, endLine, endPara;
};

void add_letter(Page *p, WCH code, int l, int t, int r, int b, int zone, uint32_t makeup, uint32_t info, int conf)
{
	LETTER x = {};
	x.left = l; x.top = t; x.width = std::max(1, r - l); x.height = std::max(1, b - t);
	x.zone = zone; x.cellNum = 0; x.code = code; x.makeup = makeup; x.info = info;
	p->letters.push_back(x);
	p->conf.push_back(conf);
}

/* Chinese, Japanese and Korean are written without spaces between words */
static bool cjk(char16_t c) { return (c >= 0x3000 && c <= 0x9FFF) || (c >= 0xAC00 && c <= 0xD7AF) || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFF00 && c <= 0xFFEF); }

void recognize_zone(int sid, Page *p, tesseract::TessBaseAPI *api, int zi, const std::vector<int> &langs)
{
	const ZONE &z = p->ocr[zi].z;
	int l = z.rectBBox.left, t = z.rectBBox.top, w = z.rectBBox.right - l, h = z.rectBBox.bottom - t;
	if (w <= 0 || h <= 0) return;
	api->SetPageSegMode(z.type == WT_VERTTEXT ? tesseract::PSM_SINGLE_BLOCK_VERT_TEXT : tesseract::PSM_SINGLE_BLOCK);
	api->SetVariable("tessedit_char_whitelist", whitelist(sid, z.filter, langs).c_str());
	api->SetRectangle(l, t, w, h);
	if (api->Recognize(nullptr) != 0) return;
	std::vector<Sym> syms;
	tesseract::ResultIterator *ri = api->GetIterator();
	if (ri && !ri->Empty(tesseract::RIL_SYMBOL)) {
		do {
			char *s = ri->GetUTF8Text(tesseract::RIL_SYMBOL);
			Sym y;
			y.text = u16(std::string(s ? s : ""));
			delete[] s;
			if (y.text.empty()) continue;
			ri->BoundingBox(tesseract::RIL_SYMBOL, &y.l, &y.t, &y.r, &y.b);
			y.conf = (int)lround(ri->Confidence(tesseract::RIL_SYMBOL));
			y.endWord = ri->IsAtFinalElement(tesseract::RIL_WORD, tesseract::RIL_SYMBOL);
			y.endLine = ri->IsAtFinalElement(tesseract::RIL_TEXTLINE, tesseract::RIL_SYMBOL);
			y.endPara = ri->IsAtFinalElement(tesseract::RIL_PARA, tesseract::RIL_SYMBOL);
			syms.push_back(y);
		} while (ri->Next(tesseract::RIL_SYMBOL));
	}
	delete ri;
	int rm = z.rm == RM_AUTO ? RM_OMNIFONT_PLUS3W : z.rm, fm = z.fm == FM_DEFAULT ? FM_OMNIFONT : z.fm;
	uint32_t info = ((uint32_t)rm << 5) | ((uint32_t)fm << 10);
	WCH rejected = (WCH)sint(sid, "Kernel.Chr.Rejected");
	size_t first = p->letters.size();
	for (size_t i = 0; i < syms.size(); i++) {
		const Sym &y = syms[i];
		/* a symbol of several characters (a ligature) shares its box among them */
		int n = (int)y.text.size(), cw = std::max(1, (y.r - y.l) / n);
		for (int k = 0; k < n; k++) {
			bool last = k == n - 1;
			uint32_t makeup = 0;
			if (last && y.endWord) makeup |= R_ENDOFWORD;
			if (last && y.endLine) makeup |= R_ENDOFLINE | BF_LASTCHAROFLINE;
			if (last && y.endPara) makeup |= R_ENDOFPARA;
			WCH code = y.conf < REJECT_CONFIDENCE ? rejected : y.text[k];
			add_letter(p, code, y.l + k * cw, y.t, last ? y.r : y.l + (k + 1) * cw, y.b, zi, makeup, info, y.conf);
		}
		if (y.endWord && !y.endLine && i + 1 < syms.size() && !(cjk(y.text.back()) && cjk(syms[i + 1].text[0]))) {
			const Sym &nx = syms[i + 1];
			add_letter(p, u' ', y.r, std::min(y.t, nx.t), std::max(y.r + 1, nx.l), std::max(y.b, nx.b), zi, 0, info, 100);
		}
	}
	if (p->letters.size() > first) p->letters.back().makeup |= R_ENDOFZONE | R_ENDOFLINE | BF_LASTCHAROFLINE;
}

static void fill_statistics(Page *p, int recognitionMs)
{
	STATISTIC &s = p->stat;
	s.iChrNumber = s.iWordNumber = s.iChrRejected = 0;
	bool inWord = false;
	for (size_t i = 0; i < p->letters.size(); i++) {
		const LETTER &l = p->letters[i];
		if (l.code == u' ') { inWord = false; continue; }
		s.iChrNumber++;
		if (p->conf[i] < REJECT_CONFIDENCE) s.iChrRejected++;
		if (!inWord) { s.iWordNumber++; inWord = true; }
		if (l.makeup & (R_ENDOFWORD | R_ENDOFLINE)) inWord = false;
	}
	s.iRecognitionTime = recognitionMs;
}

static RECERR apply_template_file(int sid, Page *p, const std::string &file);

RECERR recognize(int sid, Page *p, const std::u16string &dtxtFile)
{
	auto t0 = std::chrono::steady_clock::now();
	if (p->user.empty()) {
		/* the OCR zones of kRecLocateZones (updated or not) are read as they are, once */
		if (p->ocr.empty() || p->recognized)
			if (RECERR r = locate_zones(sid, p)) return r;
	}
	else p->ocr = p->user;
	bool missing;
	std::vector<int> langs;
	std::string lang = langs_of(sid, langs, missing);
	tesseract::TessBaseAPI *api = api_for(lang);
	if (!api) return fail(rc::MGR_ERR, 0, "the recognition engine did not start for " + lang);
	p->letters.clear();
	p->conf.clear();
	api->SetImage(ocr_image(sid, p));
	api->SetSourceResolution(p->dpix);
	for (size_t i = 0; i < p->ocr.size(); i++) {
		const ZONE &z = p->ocr[i].z;
		if (!recognize_special_zone(sid, p, api, (int)i, langs) && z.type != WT_GRAPHIC && z.type != WT_IGNORE && z.fm != FM_NO_OCR)
			recognize_zone(sid, p, api, (int)i, langs);
	}
	api->SetVariable("tessedit_char_whitelist", "");
	api->Clear();
	if (!p->letters.empty()) p->letters.back().makeup |= R_ENDOFPAGE;
	p->langs = langs;
	check_words(sid, p);
	p->recognized = true;
	fill_statistics(p, (int)std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::steady_clock::now() - t0).count());
	g_stats[sid] = p->stat;
	count_processed_page();
	if (!dtxtFile.empty())
		if (RECERR r = convert_dtxt(sid, std::vector<const Page *>(1, p), u8(dtxtFile), true)) return r;
	if (missing) return warn(rc::CHR_LANG_DISABLED_WARN, "a language has no recognition data here; recognised in " + lang);
	return rc::REC_OK;
}

/* ---- text of pages ---- */
std::u16string page_text(const Page *p, bool keepLineBreaks)
{
	std::u16string s;
	for (size_t i = 0; i < p->letters.size(); i++) {
		const LETTER &l = p->letters[i];
		s += l.code;
		if (l.makeup & R_ENDOFZONE) s += u"\n\n";
		else if (l.makeup & R_ENDOFPARA) s += u"\n";
		else if (l.makeup & R_ENDOFLINE) s += keepLineBreaks ? u"\n" : u" ";
	}
	while (s.size() >= 2 && s[s.size() - 1] == u'\n' && s[s.size() - 2] == u'\n') s.pop_back();
	return s;
}

/* lines of letters: [first, last] index ranges */
static std::vector<std::pair<size_t, size_t>> lines_of(const Page *p)
{
	std::vector<std::pair<size_t, size_t>> out;
	size_t start = 0;
	for (size_t i = 0; i < p->letters.size(); i++)
		if (p->letters[i].makeup & (R_ENDOFLINE | R_ENDOFZONE)) { out.push_back({ start, i }); start = i + 1; }
	if (start < p->letters.size()) out.push_back({ start, p->letters.size() - 1 });
	return out;
}

static int median(std::vector<int> v, int dflt)
{
	if (v.empty()) return dflt;
	std::nth_element(v.begin(), v.begin() + v.size() / 2, v.end());
	return std::max(1, v[v.size() / 2]);
}

std::u16string page_layout_text(const Page *p)
{
	auto lines = lines_of(p);
	std::vector<int> ws, hs;
	for (const LETTER &l : p->letters)
		if (l.code != u' ') ws.push_back(l.width);
	for (auto &ln : lines) {
		int t = INT32_MAX, b = 0;
		for (size_t i = ln.first; i <= ln.second; i++) { t = std::min(t, p->letters[i].top); b = std::max(b, p->letters[i].top + p->letters[i].height); }
		hs.push_back(b - t);
	}
	/* a text column is the median letter width, a text row the line pitch (about 1.25 times a line's height) */
	int cw = median(ws, std::max(1, p->dpix / 12)), lh = std::max(1, median(hs, std::max(1, p->dpiy / 6)) * 5 / 4);
	std::map<int, std::u16string> rows;
	for (auto &ln : lines) {
		const LETTER &f = p->letters[ln.first];
		int row = (int)lround((f.top + f.height / 2.0) / lh);
		while (rows.count(row) && !rows[row].empty() && (int)rows[row].size() * cw > f.left) row++;
		std::u16string &r = rows[row];
		int col = f.left / cw;
		if ((int)r.size() < col) r.append(col - r.size(), u' ');
		else if (!r.empty()) r += u' ';
		for (size_t i = ln.first; i <= ln.second; i++) r += p->letters[i].code;
	}
	std::u16string s;
	int prev = -1;
	for (auto &r : rows) {
		if (prev >= 0) s.append(std::min(2, r.first - prev), u'\n');
		std::u16string line = r.second;
		while (!line.empty() && line.back() == u' ') line.pop_back();
		s += line;
		prev = r.first;
	}
	return s + u"\n";
}

std::string xml_escape(const std::u16string &s)
{
	std::string o;
	for (char c : u8(s)) {
		switch (c) {
		case '<': o += "&lt;"; break;
		case '>': o += "&gt;"; break;
		case '&': o += "&amp;"; break;
		case '"': o += "&quot;"; break;
		default: if ((unsigned char)c >= 0x20 || c == '\t' || c == '\n') o += c; break;
		}
	}
	return o;
}

static const char *zone_type_name(int t)
{
	static const char *n[] = { "WT_FLOW", "WT_TABLE", "WT_GRAPHIC", "WT_AUTO", "WT_IGNORE", "WT_FORM", "WT_VERTTEXT", "WT_LEFTTEXT", "WT_RIGHTTEXT" };
	return t >= 0 && t < 9 ? n[t] : "WT_FLOW";
}

RECERR write_pages_xml(const std::vector<const Page *> &pages, const std::string &file)
{
	FILE *f = fopen(file.c_str(), "w");
	if (!f) return fail(rc::FILE_CREATE_ERR, errno, "cannot create " + file);
	fprintf(f, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<document>\n");
	for (size_t pi = 0; pi < pages.size(); pi++) {
		const Page *p = pages[pi];
		fprintf(f, " <page index=\"%zu\" width=\"%d\" height=\"%d\" dpix=\"%d\" dpiy=\"%d\">\n", pi, (int)pixGetWidth(p->cur),
			(int)pixGetHeight(p->cur), p->dpix, p->dpiy);
		auto lines = lines_of(p);
		size_t li = 0;
		for (size_t zi = 0; zi < p->ocr.size(); zi++) {
			const RECT &zr = p->ocr[zi].z.rectBBox;
			fprintf(f, "  <zone index=\"%zu\" type=\"%s\" left=\"%d\" top=\"%d\" right=\"%d\" bottom=\"%d\">\n", zi,
				zone_type_name(p->ocr[zi].z.type), zr.left, zr.top, zr.right, zr.bottom);
			for (; li < lines.size() && p->letters[lines[li].first].zone == (int)zi; li++) {
				auto ln = lines[li];
				int L = INT32_MAX, T = INT32_MAX, R = 0, B = 0;
				for (size_t i = ln.first; i <= ln.second; i++) {
					const LETTER &l = p->letters[i];
					L = std::min(L, l.left); T = std::min(T, l.top); R = std::max(R, l.left + l.width); B = std::max(B, l.top + l.height);
				}
				fprintf(f, "   <line left=\"%d\" top=\"%d\" right=\"%d\" bottom=\"%d\">\n", L, T, R, B);
				for (size_t i = ln.first; i <= ln.second;) {
					if (p->letters[i].code == u' ') { i++; continue; }
					std::u16string word;
					int wl = INT32_MAX, wt = INT32_MAX, wr = 0, wb = 0, conf = 100;
					for (; i <= ln.second && p->letters[i].code != u' '; i++) {
						const LETTER &l = p->letters[i];
						word += l.code;
						wl = std::min(wl, l.left); wt = std::min(wt, l.top); wr = std::max(wr, l.left + l.width); wb = std::max(wb, l.top + l.height);
						conf = std::min(conf, p->conf[i]);
					}
					fprintf(f, "    <word left=\"%d\" top=\"%d\" right=\"%d\" bottom=\"%d\" confidence=\"%d\">%s</word>\n", wl, wt, wr, wb, conf,
						xml_escape(word).c_str());
				}
				fprintf(f, "   </line>\n");
			}
			fprintf(f, "  </zone>\n");
		}
		fprintf(f, " </page>\n");
	}
	fprintf(f, "</document>\n");
	if (fclose(f) != 0) return fail(rc::FILE_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

static std::string csv_cell(const std::string &s)
{
	if (s.find_first_of(",\"\n") == std::string::npos) return s;
	std::string o = "\"";
	for (char c : s) { if (c == '"') o += '"'; o += c; }
	return o + "\"";
}

RECERR write_pages_csv(int sid, const std::vector<const Page *> &pages, const std::string &file)
{
	std::string out;
	for (size_t pi = 0; pi < pages.size(); pi++) {
		const Page *p = pages[pi];
		std::vector<int> ws;
		for (const LETTER &l : p->letters)
			if (l.code != u' ') ws.push_back(l.width);
		int gap = median(ws, std::max(1, p->dpix / 12)) * 3;
		int zone = -1;
		for (auto &ln : lines_of(p)) {
			if (zone >= 0 && p->letters[ln.first].zone != zone) out += "\r\n";
			zone = p->letters[ln.first].zone;
			std::vector<std::u16string> cells(1);
			for (size_t i = ln.first; i <= ln.second; i++) {
				const LETTER &l = p->letters[i];
				if (l.code == u' ' && l.width > gap) cells.emplace_back();
				else if (!(l.code == u' ' && cells.back().empty())) cells.back() += l.code;
			}
			for (size_t c = 0; c < cells.size(); c++) out += (c ? "," : "") + csv_cell(encode_cp(sid, cells[c]));
			out += "\r\n";
		}
		if (pi + 1 < pages.size()) out += "\r\n";
	}
	FILE *f = fopen(file.c_str(), "wb");
	if (!f) return fail(rc::FILE_CREATE_ERR, errno, "cannot create " + file);
	bool ok = fwrite(out.data(), 1, out.size(), f) == out.size();
	if (fclose(f) != 0 || !ok) return fail(rc::FILE_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

static RECERR write_text(const std::string &file, const std::string &data, bool append = false)
{
	FILE *f = fopen(file.c_str(), append ? "ab" : "wb");
	if (!f) return fail(rc::FILE_CREATE_ERR, errno, "cannot create " + file);
	bool ok = fwrite(data.data(), 1, data.size(), f) == data.size();
	if (fclose(f) != 0 || !ok) return fail(rc::FILE_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

RECERR convert_dtxt(int sid, const std::vector<const Page *> &pages, const std::string &file, bool append, int ii)
{
	if (StreamFile sf = stream_out(file, append); sf.stream) return stream_done(sf, convert_dtxt(sid, pages, sf.path, append, ii));
	int fmt = sint(sid, "Kernel.DTxt.Format");
	switch (fmt) {
	case DTXT_TXTS: case DTXT_TXTF: {
		std::u16string text;
		for (size_t i = 0; i < pages.size(); i++) {
			if (i) text += u"\f";
			text += fmt == DTXT_TXTS ? page_text(pages[i], true) : page_layout_text(pages[i]);
			if (text.empty() || text.back() != u'\n') text += u"\n";
		}
		return write_text(file, encode_cp(sid, text), append);
	}
	case DTXT_TXTCSV: return write_pages_csv(sid, pages, file);
	case DTXT_XMLCOORD: return write_pages_xml(pages, file);
	case DTXT_PDFIOT: case DTXT_IOTPDF: case DTXT_IOTPDF_MRC:
		return pdf_insert_pages(sid, file, (size_t)-1, pages, ii, fmt == DTXT_PDFIOT ? PDFK_SEARCHABLE : fmt == DTXT_IOTPDF ? PDFK_SEARCHABLE_JPX : PDFK_SEARCHABLE_MRC);
	default: return fail(rc::API_FILEFORMAT_ERR, fmt, "the engine stand-in does not write DTXT format " + std::to_string(fmt));
	}
}

/* ---- output converters of recapiplus (their names are also setting nodes) ---- */
struct Converter { const char *name, *desc, *ext; };
static const Converter k_converters[] = {
	{ "Converters.Text.Text", "Text", "txt" },
	{ "Converters.Text.TextWithLinebreaks", "Text with line breaks", "txt" },
	{ "Converters.Text.UText", "Unicode text", "txt" },
	{ "Converters.Text.FormattedTxt", "Formatted text", "txt" },
	{ "Converters.Text.CSV", "Comma-separated values", "csv" },
	{ "Converters.Text.RTF2000", "Rich Text Format (Word 2000)", "rtf" },
	{ "Converters.Text.HTML", "HTML", "htm" },
	{ "Converters.Text.XML", "XML", "xml" },
	{ "Converters.Text.DocX", "Word 2007 document (DOCX)", "docx" },
	{ "Converters.Text.DocXEssay", "Word 2007 document, essay mode", "docx" },
	{ "Converters.Text.Rtf2000Essay", "Rich Text Format, essay mode", "rtf" },
	{ "Converters.Text.Html50Essay", "HTML 5, essay mode", "htm" },
	{ "Converters.Text.XlsX", "Excel 2007 workbook (XLSX)", "xlsx" },
	{ "Converters.Text.PDF", "PDF, text on the page image", "pdf" },
	{ "Converters.Text.PDFEdited", "PDF with the text edits: words marked for redaction blacked out", "pdf" },
};

KINT void output_converter_names(std::vector<std::string> &names)
{
	for (const Converter &c : k_converters) names.push_back(c.name);
}

KINT bool converter_info(const std::string &name, std::string &desc, std::string &ext)
{
	for (const Converter &c : k_converters)
		if (strcasecmp(c.name, name.c_str()) == 0) { desc = c.desc; ext = c.ext; return true; }
	return false;
}

/* ---- RPP errors ---- */
static std::vector<RPPERRORS *> g_rpp;
static std::vector<WCH *> g_rppNames;

void rpp_clear()
{
	for (RPPERRORS *e : g_rpp) delete e;
	for (WCH *w : g_rppNames) free(w);
	g_rpp.clear();
	g_rppNames.clear();
}

void rpp_add(RECERR code, const std::u16string &obj, int page)
{
	RPPERRORS *e = new RPPERRORS();
	e->rc = code;
	e->obj = dupw(obj);
	e->page = page;
	e->next = nullptr;
	g_rppNames.push_back(e->obj);
	if (!g_rpp.empty()) g_rpp.back()->next = e;
	g_rpp.push_back(e);
}

RPPERRORS *rpp_list() { return g_rpp.empty() ? nullptr : g_rpp.front(); }

/* load every page of the files, preprocess and recognise them; a page that fails goes to the RPP error list */
RECERR process_files(int sid, const WCH *const *files, ONETOUCH_CB cb, void *ctx, std::vector<Page *> &pages)
{
	rpp_clear();
	std::vector<std::u16string> names;
	if (files)
		for (; *files; files++) names.push_back(*files);
	else if (cb) {
		WCH *name = nullptr;
		while (cb(ctx, 1, &name) && name) { names.push_back(name); name = nullptr; }
	}
	else if (RECERR r = scan_files(sid, names); r & 0x80000000u) return r;
	bool errors = false;
	for (const std::u16string &n : names) {
		std::string file = u8(n);
		int count = image_file_pages(file);
		if (count < 0) { rpp_add(fail(rc::IMF_FILEFORMAT_ERR, 0, "unknown image file format: " + file), n, 0); errors = true; continue; }
		for (int i = 0; i < count; i++) {
			Page *p = nullptr;
			RECERR r = page_load(sid, file, i, &p);
			if (!r) r = preprocess(sid, p);
			if (!r || !(r & 0x80000000u)) r = recognize(sid, p, std::u16string());
			if (r & 0x80000000u) {
				rpp_add(r, n, i);
				errors = true;
				page_free(p);
				continue;
			}
			pages.push_back(p);
		}
	}
	if (pages.empty() && errors) return fail(rc::API_ERROR_ERR, 0, "no page was processed (see the RPP error list)");
	return errors ? warn(rc::API_ERRORS_HAPPENED_WARN, "some pages were not processed (see the RPP error list)") : (RECERR)rc::REC_OK;
}

/* ---- form templates ---- */
struct Template {
	std::u16string name, path;
	int index = 0;
	SIZE size = { 0, 0 };
	int dpix = 300, dpiy = 300;
	std::vector<Zone> zones;
};
static std::map<uintptr_t, Template *> g_tmpls;
static uintptr_t g_nextTmpl = 0x100;

static void templates_quit()
{
	for (auto &t : g_tmpls) delete t.second;
	g_tmpls.clear();
}

static Template *tmpl_of(HFORMTEMPLATE h)
{
	auto it = g_tmpls.find((uintptr_t)h);
	return it == g_tmpls.end() ? nullptr : it->second;
}

static RECERR read_templates(const std::string &file, std::vector<Template> &out)
{
	FILE *f = fopen(file.c_str(), "r");
	if (!f) return fail(rc::FILE_NOTFOUND_ERR, errno, "form template file not found: " + file);
	char line[4096];
	Template *cur = nullptr;
	RECERR r = rc::REC_OK;
	while (fgets(line, sizeof line, f)) {
		char kind[32] = {};
		int n = 0;
		if (sscanf(line, "%31s %n", kind, &n) < 1 || kind[0] == '#') continue;
		std::string rest = line + n;
		while (!rest.empty() && (rest.back() == '\n' || rest.back() == '\r')) rest.pop_back();
		if (!strcmp(kind, "TEMPLATE")) { out.emplace_back(); cur = &out.back(); cur->name = u16(rest); cur->path = u16(file); cur->index = (int)out.size() - 1; }
		else if (!cur) { r = fail(rc::IMG_TEMPLATENOTMATCHED_ERR, 0, file + ": no TEMPLATE line"); break; }
		else if (!strcmp(kind, "SIZE")) sscanf(rest.c_str(), "%d %d %d %d", &cur->size.cx, &cur->size.cy, &cur->dpix, &cur->dpiy);
		else if (!strcmp(kind, "ZONE")) {
			Zone z = make_zone(0, 0, 0, 0, WT_FLOW);
			ZONE &q = z.z;
			int m = 0;
			if (sscanf(rest.c_str(), "%d %d %d %d %d %d %d %u %n", &q.rectBBox.left, &q.rectBBox.top, &q.rectBBox.right, &q.rectBBox.bottom,
					&q.type, &q.fm, &q.rm, &q.filter, &m) < 8) { r = fail(rc::IMG_TEMPLATENOTMATCHED_ERR, 0, file + ": bad ZONE line"); break; }
			z.name = u16(rest.substr(m));
			cur->zones.push_back(z);
		}
		else if (!strcmp(kind, "RULE") && !cur->zones.empty()) cur->zones.back().rule = u16(rest);
		else if (!strcmp(kind, "END")) cur = nullptr;
	}
	fclose(f);
	if (!r && out.empty()) r = fail(rc::IMG_TEMPLATENOTMATCHED_ERR, 0, file + " holds no form template");
	return r;
}

static RECERR apply_template(Page *p, const Template &t)
{
	int W = pixGetWidth(p->cur), H = pixGetHeight(p->cur);
	double sx = t.size.cx > 0 ? (double)W / t.size.cx : 1, sy = t.size.cy > 0 ? (double)H / t.size.cy : 1;
	p->user.clear();
	for (Zone z : t.zones) {
		RECT &r = z.z.rectBBox;
		r.left = std::max(0, (int)lround(r.left * sx)); r.right = std::min(W, (int)lround(r.right * sx));
		r.top = std::max(0, (int)lround(r.top * sy)); r.bottom = std::min(H, (int)lround(r.bottom * sy));
		if (r.right > r.left && r.bottom > r.top) p->user.push_back(z);
	}
	p->formName = t.name;
	p->formZones = t.zones;
	p->formSize = t.size;
	p->hasForm = true;
	return rc::REC_OK;
}

static RECERR apply_template_file(int sid, Page *p, const std::string &file)
{
	(void)sid;
	std::vector<Template> ts;
	if (RECERR r = read_templates(file, ts)) return r;
	return apply_template(p, ts[0]);
}

/* ---- zone files ---- */
static const char *k_types[] = { "WT_FLOW", "WT_TABLE", "WT_GRAPHIC", "WT_AUTO", "WT_IGNORE", "WT_FORM", "WT_VERTTEXT", "WT_LEFTTEXT", "WT_RIGHTTEXT" };
static const char *k_fms[] = { "FM_DEFAULT", "FM_OMNIFONT", "FM_DRAFTDOT9", "FM_BARCODE", "FM_OMR", "FM_HANDPRINT", "FM_BRAILLE", "FM_DRAFTDOT24",
	"FM_OCRA", "FM_OCRB", "FM_MICR", "FM_BARCODE2D", "FM_DOTDIGIT", "FM_DASHDIGIT", "FM_RESERVED_2", "FM_CMC7", "FM_NO_OCR", "FM_AUTO_HAND", "FM_AUTO_BAR" };
static const char *k_rms[] = { "RM_AUTO", "RM_OMNIFONT_MTX", "RM_OMNIFONT_MOR", "RM_DOT", "RM_BAR", "RM_OMR", "RM_HNR", "RM_RER", "RM_BRA", "RM_MAT",
	"RM_RESERVED_P", "RM_OMNIFONT_PLUS2W", "RM_OMNIFONT_FRX", "RM_OMNIFONT_PLUS3W", "RM_ASIAN", "RM_RESERVED_M", "RM_RESERVED_A", "RM_ARABIC" };

static bool word_value(const std::string &w, const char *const *names, int n, int &v)
{
	for (int i = 0; i < n; i++)
		if (w == names[i]) { v = i; return true; }
	char *end;
	long x = strtol(w.c_str(), &end, 0);
	if (end == w.c_str() || *end) return false;
	v = (int)x;
	return true;
}

static RECERR load_zones(Page *p, const std::string &file)
{
	FILE *f = fopen(file.c_str(), "r");
	if (!f) return fail(rc::FILE_NOTFOUND_ERR, errno, "zone file not found: " + file);
	std::vector<Zone> zones;
	char line[4096];
	int lineNo = 0;
	RECERR r = rc::REC_OK;
	while (fgets(line, sizeof line, f)) {
		lineNo++;
		char t[64] = "WT_FLOW", fm[64] = "FM_DEFAULT", rm[64] = "RM_AUTO", filter[64] = "0x80000000";
		int l, tp, rr, b, n = 0;
		const char *s = line + strspn(line, " \t");
		if (*s == '#' || *s == '\n' || *s == '\r' || !*s) continue;
		int got = sscanf(s, "%d %d %d %d %63s %n", &l, &tp, &rr, &b, t, &n);
		if (got < 4) { r = fail(rc::ZONE_FILE_ERR, lineNo, file + ": line " + std::to_string(lineNo) + " is no zone"); break; }
		Zone z = make_zone(l, tp, rr, b, WT_FLOW);
		std::string rest = got >= 5 ? s + n : "";
		int m = 0;
		if (sscanf(rest.c_str(), "%63s %63s %63s %n", fm, rm, filter, &m) < 3) m = (int)rest.size();
		std::string name = rest.size() > (size_t)m ? rest.substr(m) : "";
		while (!name.empty() && (name.back() == '\n' || name.back() == '\r' || name.back() == ' ')) name.pop_back();
		int filt = 0;
		if (!word_value(t, k_types, 9, z.z.type) || !word_value(fm, k_fms, 19, z.z.fm) || !word_value(rm, k_rms, 18, z.z.rm) ||
				!word_value(filter, nullptr, 0, filt) || rr <= l || b <= tp) {
			r = fail(rc::ZONE_FILE_ERR, lineNo, file + ": bad zone on line " + std::to_string(lineNo));
			break;
		}
		z.z.filter = (uint32_t)filt;
		z.name = u16(name);
		zones.push_back(z);
	}
	fclose(f);
	if (!r) p->user = zones;
	return r;
}

static RECERR save_zones(const std::vector<Zone> &zones, const std::string &file)
{
	FILE *f = fopen(file.c_str(), "w");
	if (!f) return fail(rc::FILE_CREATE_ERR, errno, "cannot create " + file);
	fprintf(f, "# zone file of the OCR engine stand-in: left top right bottom type fillingmethod recognitionmodule filter [name]\n");
	for (const Zone &z : zones) {
		const ZONE &q = z.z;
		fprintf(f, "%d %d %d %d %s %s %s 0x%X%s%s\n", q.rectBBox.left, q.rectBBox.top, q.rectBBox.right, q.rectBBox.bottom,
			q.type >= 0 && q.type < 9 ? k_types[q.type] : "WT_FLOW", q.fm >= 0 && q.fm < 19 ? k_fms[q.fm] : "FM_DEFAULT",
			q.rm >= 0 && q.rm < 18 ? k_rms[q.rm] : "RM_AUTO", q.filter, z.name.empty() ? "" : " ", u8(z.name).c_str());
	}
	if (fclose(f) != 0) return fail(rc::FILE_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

static RECERR save_template(Page *p, const std::string &file)
{
	if (!p->hasForm) {
		p->formZones = p->user.empty() ? p->ocr : p->user;
		p->formSize = { (int)pixGetWidth(p->cur), (int)pixGetHeight(p->cur) };
		p->hasForm = true;
	}
	if (p->formName.empty()) {
		std::string base = file.substr(file.find_last_of('/') + 1);
		p->formName = u16(base.substr(0, base.find_last_of('.')));
	}
	FILE *f = fopen(file.c_str(), "w");
	if (!f) return fail(rc::FILE_CREATE_ERR, errno, "cannot create " + file);
	fprintf(f, "# form template of the OCR engine stand-in\nTEMPLATE %s\nSIZE %d %d %d %d\n", u8(p->formName).c_str(), p->formSize.cx,
		p->formSize.cy, p->dpix, p->dpiy);
	for (const Zone &z : p->formZones) {
		const ZONE &q = z.z;
		fprintf(f, "ZONE %d %d %d %d %d %d %d %u %s\n", q.rectBBox.left, q.rectBBox.top, q.rectBBox.right, q.rectBBox.bottom, q.type, q.fm,
			q.rm, q.filter, u8(z.name).c_str());
	}
	fprintf(f, "END\n");
	if (fclose(f) != 0) return fail(rc::FILE_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

} /* namespace kst */

using namespace kst;

#define PAGE_OR_FAIL(p, h) Page *p = page_of(h); if (!p) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle")

/* dtxtFile (may be NULL): the page's text is appended to it in the DTXT format of the collection */
KAPI RECERR kRecRecognize(int32_t sid, HPAGE h, const WCH *dtxtFile)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	return recognize(sid, p, u16(dtxtFile));
}

KAPI RECERR kRecFreeRecognitionData(HPAGE h)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	p->letters.clear();
	p->conf.clear();
	p->recognized = false;
	return rc::REC_OK;
}

/* the letters (a copy freed with kRecFree); coordinates are the same for every image index */
KAPI RECERR kRecGetLetters(HPAGE h, int32_t ii, LETTER **letters, int32_t *count)
{
	KLOCK;
	(void)ii;
	if (letters) *letters = nullptr;
	if (count) *count = 0;
	PAGE_OR_FAIL(p, h);
	if (!letters || !count) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	if (!p->recognized) return warn(rc::NO_TXT_WARN, "the page is not recognised");
	size_t n = p->letters.size();
	*letters = (LETTER *)malloc(std::max<size_t>(1, n) * sizeof(LETTER));
	if (!*letters) return fail(rc::MEM_NOTENOUGH_ERR, 0, "no memory for the letters");
	if (n) memcpy(*letters, p->letters.data(), n * sizeof(LETTER));
	*count = (int32_t)n;
	return rc::REC_OK;
}

KAPI RECERR kRecGetStatistics(int32_t sid, STATISTIC *stat)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	if (!stat) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*stat = g_stats[sid];
	return rc::REC_OK;
}

KAPI RECERR kRecLocateZones(int32_t sid, HPAGE h)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	return locate_zones(sid, p);
}

KAPI RECERR kRecGetZoneCount(HPAGE h, int32_t *count)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (count) *count = (int32_t)p->user.size();
	return rc::REC_OK;
}

KAPI RECERR kRecGetOCRZoneCount(HPAGE h, int32_t *count)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (count) *count = (int32_t)p->ocr.size();
	return rc::REC_OK;
}

static RECERR get_zone(std::vector<Zone> &v, ZONE *zone, int index)
{
	if (index < 0 || index >= (int)v.size()) return fail(rc::ZONE_NOTFOUND_ERR, index, "no zone " + std::to_string(index));
	if (!zone) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*zone = v[index].z;
	return rc::REC_OK;
}

static RECERR check_zone(Page *p, const ZONE *zone)
{
	if (!zone) return fail(rc::API_PARAMETER_ERR, 0, "no zone");
	const RECT &r = zone->rectBBox;
	if (r.right <= r.left || r.bottom <= r.top) return fail(rc::ZONE_SIZE_ERR, 0, "the zone has no area");
	if (r.left < 0 || r.top < 0 || r.right > (int)pixGetWidth(p->cur) || r.bottom > (int)pixGetHeight(p->cur))
		return fail(rc::ZONE_OUTOFTHEIMAGE_ERR, 0, "the zone is outside the image");
	return rc::REC_OK;
}

KAPI RECERR kRecGetZoneInfo(HPAGE h, int32_t ii, ZONE *zone, int32_t index)
{
	KLOCK;
	(void)ii;
	PAGE_OR_FAIL(p, h);
	return get_zone(p->user, zone, index);
}

KAPI RECERR kRecGetOCRZoneInfo(HPAGE h, int32_t ii, ZONE *zone, int32_t index)
{
	KLOCK;
	(void)ii;
	PAGE_OR_FAIL(p, h);
	return get_zone(p->ocr, zone, index);
}

/* index: the position of the new zone (-1 or the count: at the end) */
KAPI RECERR kRecInsertZone(HPAGE h, int32_t ii, const ZONE *zone, int32_t index)
{
	KLOCK;
	(void)ii;
	PAGE_OR_FAIL(p, h);
	if (RECERR r = check_zone(p, zone)) return r;
	if (index < 0 || index > (int)p->user.size()) index = (int)p->user.size();
	Zone z;
	z.z = *zone;
	z.z.chk_fn = nullptr;
	p->user.insert(p->user.begin() + index, z);
	return rc::REC_OK;
}

KAPI RECERR kRecUpdateZone(HPAGE h, int32_t ii, const ZONE *zone, int32_t index)
{
	KLOCK;
	(void)ii;
	PAGE_OR_FAIL(p, h);
	if (index < 0 || index >= (int)p->user.size()) return fail(rc::ZONE_NOTFOUND_ERR, index, "no zone " + std::to_string(index));
	if (RECERR r = check_zone(p, zone)) return r;
	p->user[index].z = *zone;
	p->user[index].z.chk_fn = nullptr;
	return rc::REC_OK;
}

KAPI RECERR kRecUpdateOCRZone(HPAGE h, int32_t ii, const ZONE *zone, int32_t index)
{
	KLOCK;
	(void)ii;
	PAGE_OR_FAIL(p, h);
	if (index < 0 || index >= (int)p->ocr.size()) return fail(rc::ZONE_NOTFOUND_ERR, index, "no OCR zone " + std::to_string(index));
	if (RECERR r = check_zone(p, zone)) return r;
	p->ocr[index].z = *zone;
	p->ocr[index].z.chk_fn = nullptr;
	return rc::REC_OK;
}

KAPI RECERR kRecDeleteZone(HPAGE h, int32_t index)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (index < 0 || index >= (int)p->user.size()) return fail(rc::ZONE_NOTFOUND_ERR, index, "no zone " + std::to_string(index));
	p->user.erase(p->user.begin() + index);
	return rc::REC_OK;
}

KAPI RECERR kRecDeleteAllZones(HPAGE h) { KLOCK; PAGE_OR_FAIL(p, h); p->user.clear(); return rc::REC_OK; }
KAPI RECERR kRecCopyOCRZones(HPAGE h) { KLOCK; PAGE_OR_FAIL(p, h); p->user = p->ocr; return rc::REC_OK; }

KAPI RECERR kRecLoadZonesW(HPAGE h, const WCH *file) { KLOCK; PAGE_OR_FAIL(p, h); return load_zones(p, u8(file)); }
KAPI RECERR kRecSaveZonesW(HPAGE h, const WCH *file) { KLOCK; PAGE_OR_FAIL(p, h); return save_zones(p->user, u8(file)); }
KAPI RECERR kRecSaveOCRZonesW(HPAGE h, const WCH *file) { KLOCK; PAGE_OR_FAIL(p, h); return save_zones(p->ocr, u8(file)); }

/* the text of an OCR zone (freed with kRecFree); size: its length in characters */
KAPI RECERR kRecGetOCRZoneText(int32_t sid, HPAGE h, int32_t zone, WCH **text, int32_t *size)
{
	KLOCK;
	(void)sid;
	PAGE_OR_FAIL(p, h);
	if (zone < 0 || zone >= (int)p->ocr.size()) return fail(rc::ZONE_NOTFOUND_ERR, zone, "no OCR zone " + std::to_string(zone));
	std::u16string s;
	for (const LETTER &l : p->letters)
		if (l.zone == zone) {
			s += l.code;
			if ((l.makeup & R_ENDOFLINE) && !(l.makeup & R_ENDOFZONE)) s += u"\n";
		}
	if (text) *text = dupw(s);
	if (size) *size = (int32_t)s.size();
	return rc::REC_OK;
}

/* ---- finding the form template of a page: its located zones against each template's zones ---- */
namespace {
const uint32_t MATCH_MAGIC = 0x4D415443;   /* "MATC" */
struct MatchRec { uint32_t magic; uint32_t pad; HFORMTEMPLATE tmpl; int32_t confidence; int32_t index; };
struct MatchCollection { uint32_t magic; int32_t count; MatchRec m[1]; };

double overlap(const RECT &a, const RECT &b)
{
	double w = std::min(a.right, b.right) - std::max(a.left, b.left), h = std::min(a.bottom, b.bottom) - std::max(a.top, b.top);
	if (w <= 0 || h <= 0) return 0;
	double inter = w * h, ua = (double)(a.right - a.left) * (a.bottom - a.top) + (double)(b.right - b.left) * (b.bottom - b.top) - inter;
	return ua > 0 ? inter / ua : 0;
}

/* 0..100: how well the template's zones, scaled to the page, cover the zones located on the page */
int match_confidence(const Template &t, const std::vector<Zone> &located, int W, int H)
{
	double sx = t.size.cx > 0 ? (double)W / t.size.cx : 1, sy = t.size.cy > 0 ? (double)H / t.size.cy : 1, sum = 0;
	int n = 0;
	for (const Zone &tz : t.zones) {
		RECT r = { (int)lround(tz.z.rectBBox.left * sx), (int)lround(tz.z.rectBBox.top * sy), (int)lround(tz.z.rectBBox.right * sx),
			(int)lround(tz.z.rectBBox.bottom * sy) };
		double best = 0;
		for (const Zone &z : located) best = std::max(best, overlap(r, z.z.rectBBox));
		sum += best;
		n++;
	}
	return n ? (int)lround(100 * sum / n) : 0;
}

MatchRec *match_of(void *id)
{
	MatchRec *m = (MatchRec *)id;
	return (uintptr_t)id > 0x10000 && m->magic == MATCH_MAGIC ? m : nullptr;
}
}

/* the page's user zones (or its OCR zones) become the page's form template */
KAPI RECERR kRecCreateFormTemplate(int32_t sid, HPAGE h)
{
	KLOCK;
	(void)sid;
	PAGE_OR_FAIL(p, h);
	const std::vector<Zone> &z = p->user.empty() ? p->ocr : p->user;
	if (z.empty()) return fail(rc::ZONE_NOTFOUND_ERR, 0, "the page has no zones for a form template");
	p->formZones = z;
	p->formSize = { (int)pixGetWidth(p->cur), (int)pixGetHeight(p->cur) };
	p->hasForm = true;
	return rc::REC_OK;
}

KAPI RECERR kRecSaveFormTemplateW(int32_t sid, HPAGE h, const WCH *file)
{
	KLOCK;
	(void)sid;
	PAGE_OR_FAIL(p, h);
	return save_template(p, u8(file));
}

/* tmpl: a form template handle or a matching id of kRecFindFormTemplateW */
KAPI RECERR kRecApplyFormTemplateEx(int32_t sid, HPAGE h, void *tmpl)
{
	KLOCK;
	(void)sid;
	PAGE_OR_FAIL(p, h);
	Template *t = tmpl_of(tmpl);
	if (!t) {
		MatchRec *m = g_tmpls.count((uintptr_t)tmpl) ? nullptr : match_of(tmpl);
		t = m ? tmpl_of(m->tmpl) : nullptr;
	}
	if (!t) return fail(rc::API_PARAMETER_ERR, 0, "invalid form template or matching id");
	return apply_template(p, *t);
}

/* the templates of a file; the array is freed with kRecFree, the templates with kRecFreeFormTemplateArray */
KAPI RECERR kRecLoadFormTemplateLibraryW(int32_t sid, const WCH *file, BOOL32 loadSts, HFORMTEMPLATE **array, int32_t *count)
{
	KLOCK;
	(void)sid; (void)loadSts;
	if (!array || !count) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*array = nullptr;
	*count = 0;
	std::vector<Template> ts;
	if (RECERR r = read_templates(u8(file), ts)) return r;
	HFORMTEMPLATE *a = (HFORMTEMPLATE *)malloc(ts.size() * sizeof(HFORMTEMPLATE));
	for (size_t i = 0; i < ts.size(); i++) {
		uintptr_t id = g_nextTmpl;
		g_nextTmpl += 16;
		g_tmpls[id] = new Template(ts[i]);
		a[i] = (HFORMTEMPLATE)id;
	}
	*array = a;
	*count = (int32_t)ts.size();
	return rc::REC_OK;
}

KAPI RECERR kRecFreeFormTemplateArray(HFORMTEMPLATE *array, int32_t n, BOOL32 freeAll)
{
	KLOCK;
	(void)freeAll;
	for (int i = 0; array && i < n; i++) {
		auto it = g_tmpls.find((uintptr_t)array[i]);
		if (it == g_tmpls.end()) continue;
		delete it->second;
		g_tmpls.erase(it);
		array[i] = nullptr;
	}
	return rc::REC_OK;
}

/* the collection (freed with kRecFree) holds a match per template, best first; a match id points into it */
KAPI RECERR kRecFindFormTemplateW(int32_t sid, HPAGE h, const HFORMTEMPLATE *tmpls, int32_t n, const WCH *formPath, int32_t first, int32_t last,
	void **collection, void **best, int32_t *confidence, int32_t *matching)
{
	KLOCK;
	(void)formPath; (void)first; (void)last;
	PAGE_OR_FAIL(p, h);
	if (!tmpls || n <= 0 || !collection || !best) return fail(rc::API_PARAMETER_ERR, 0, "no form templates");
	std::vector<Zone> keep = p->ocr;
	int decomp = p->stat.iDecompTime;
	RECERR r = locate_zones(sid, p);
	std::vector<Zone> located = p->ocr;
	p->ocr = keep;
	p->stat.iDecompTime = decomp;
	if (r) return r;
	MatchCollection *c = (MatchCollection *)calloc(1, sizeof(MatchCollection) + (n - 1) * sizeof(MatchRec));
	c->magic = MATCH_MAGIC;
	int count = 0;
	for (int i = 0; i < n; i++) {
		Template *t = tmpl_of(tmpls[i]);
		if (!t) continue;
		c->m[count++] = { MATCH_MAGIC, 0, tmpls[i], match_confidence(*t, located, (int)pixGetWidth(p->cur), (int)pixGetHeight(p->cur)), i };
	}
	c->count = count;
	if (!count) { free(c); return fail(rc::API_PARAMETER_ERR, 0, "invalid form template handles"); }
	std::stable_sort(c->m, c->m + count, [](const MatchRec &a, const MatchRec &b) { return a.confidence > b.confidence; });
	*collection = c;
	*best = &c->m[0];
	if (confidence) *confidence = c->m[0].confidence;
	if (matching) {
		int k = 0;
		for (int i = 0; i < count; i++) k += c->m[i].confidence >= 30;
		*matching = k;
	}
	return rc::REC_OK;
}

KAPI RECERR kRecGetMatchingInfoW(void *id, WCH **fullName, WCH **formPath, int32_t *formPage, int32_t *pageCount)
{
	KLOCK;
	MatchRec *m = match_of(id);
	Template *t = m ? tmpl_of(m->tmpl) : nullptr;
	if (!t) return fail(rc::API_PARAMETER_ERR, 0, "invalid matching id (or its template library is freed)");
	if (fullName) *fullName = dupw(t->name);
	if (formPath) *formPath = dupw(t->path);
	if (formPage) *formPage = t->index;
	if (pageCount) *pageCount = 1;
	return rc::REC_OK;
}

static RECERR convert(int32_t sid, const HPAGE *pages, int32_t n, const WCH *file, int ii = II_CURRENT)
{
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	if (!pages || n <= 0) return fail(rc::API_PARAMETER_ERR, 0, "no pages");
	std::vector<const Page *> ps;
	bool unrecognized = false;
	for (int i = 0; i < n; i++) {
		Page *p = page_of(pages[i]);
		if (!p) return fail(rc::PAGE_HANDLE_ERR, i, "invalid page handle");
		unrecognized |= !p->recognized;
		ps.push_back(p);
	}
	RECERR r = convert_dtxt(sid, ps, u8(file), true, ii);
	if (!r && unrecognized) return warn(rc::NO_TXT_WARN, "a page is not recognised: it has no text");
	return r;
}

KAPI RECERR kRecConvert2DTXT(int32_t sid, const HPAGE *pages, int32_t n, const WCH *file) { KLOCK; return convert(sid, pages, n, file); }
KAPI RECERR kRecConvert2DTXTEx(int32_t sid, const HPAGE *pages, int32_t n, int32_t ii, const WCH *file) { KLOCK; return convert(sid, pages, n, file, ii); }

KAPI RECERR kRecProcessPagesEx(int32_t sid, const WCH *docFile, const WCH *const *files, ONETOUCH_CB cb, void *ctx, const WCH *templateFile)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	std::vector<Page *> pages;
	RECERR r = process_files(sid, files, cb, ctx, pages);
	if (templateFile && *templateFile)
		for (Page *p : pages) {
			RECERR t = apply_template_file(sid, p, u8(templateFile));
			if (!t) t = recognize(sid, p, std::u16string());
			if (t & 0x80000000u) r = t;
		}
	if (!(r & 0x80000000u)) {
		std::vector<const Page *> cp(pages.begin(), pages.end());
		RECERR w = convert_dtxt(sid, cp, u8(docFile), false);
		if (w) r = w;
	}
	for (Page *p : pages) page_free(p);
	return r;
}
