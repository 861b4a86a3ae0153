/*
 * kernelapi_forms.cpp -- stand-in for parts of the OCR engine (kernelapi) around forms and documents: OCR zone names,
 * the data rules of form template zones (kRecGetOCRZoneFormRecognitionState), document classification projects
 * (kRecOpenDCProject, kRecClassifyDocument...), clean handwriting pages (kRecCreateHandwritingPage) and processing
 * profiles (kRecUseProfile). NOT the maker's engine.
 *
 * Data rule of a form template zone: a line under the ZONE line of a form template file (see kernelapi_ocr.cpp),
 *     RULE <rule name>|<kind>|<argument>
 * kinds: chars (every character of the zone's text is one of the argument's: letters, digits, punctuation, spaces, and
 * ranges such as A-Z; \s is a space), notchars (no character of the text is one of them), list (the text is one of the
 * argument's comma-separated items). The rule is checked on the recognised text of the zone, its ends trimmed: FRS_OK, or
 * FRS_DATARULENOTMATCHED with the count of characters that break the rule.
 *
 * Document classification project (.dcp), plain UTF-8 text:
 *     DCPROJECT 1
 *     THRESHOLD 50                 (optional, 0..100)
 *     CLASS <name>
 *     WORDS <word> <word> ...      (the words that mark the class; more WORDS lines add to them)
 * A page is classified by the words recognised on it (letters and digits, lower case): a class's confidence is the
 * share (0..100) of its words that the page holds. The best class is the one with the highest confidence, none if no
 * word of any class is found; the page is classified with confidence when the best reaches the project's threshold.
 *
 * Clean handwriting page (CHPM_CLEAN_HANDWRITING): within the rectangle, the ink of the colour that the printed form
 * uses (the hue that most coloured ink pixels have) is dropped and every other ink is kept, as black on white; the new
 * page's user zones are the areas of the kept ink. On a page without colour no ink can be told apart: all is kept.
 *
 * Processing profiles (kRecUseProfile, through use_document_profile) set a group of settings in the collection;
 * see k_profiles.
 */
#include "engine.h"
#include <cstring>
#include <cerrno>
#include <cmath>
#include <algorithm>
#include <set>

namespace kst {

enum { FRS_OK = 0, FRS_DATARULENOTMATCHED = 2 };
enum { FM_HANDPRINT = 5 };

/* ---- data rules ---- */
static std::u16string trim(const std::u16string &s)
{
	size_t a = s.find_first_not_of(u" \t\r\n"), b = s.find_last_not_of(u" \t\r\n");
	return a == std::u16string::npos ? std::u16string() : s.substr(a, b - a + 1);
}

/* the characters of a set: literal characters and ranges a-z */
static bool in_set(const std::u16string &set, char16_t c)
{
	for (size_t i = 0; i < set.size(); i++) {
		if (i + 2 < set.size() && set[i + 1] == u'-') {
			if (c >= set[i] && c <= set[i + 2]) return true;
			i += 2;
		}
		else if (set[i] == c) return true;
	}
	return false;
}

static std::u16string zone_text(const Page *p, int zone)
{
	std::u16string s;
	for (const LETTER &l : p->letters)
		if (l.zone == zone) {
			s += l.code;
			if ((l.makeup & R_ENDOFLINE) && !(l.makeup & R_ENDOFZONE)) s += u"\n";
		}
	return s;
}

/* the state of a zone's text under its rule "name|kind|argument" */
static int check_rule(const std::u16string &rule, const std::u16string &text, int &broken, std::u16string &name)
{
	broken = 0;
	size_t a = rule.find(u'|'), b = a == std::u16string::npos ? a : rule.find(u'|', a + 1);
	name = rule.substr(0, a);
	if (b == std::u16string::npos) return FRS_OK;
	std::u16string kind = rule.substr(a + 1, b - a - 1), arg = rule.substr(b + 1), t = trim(text);
	for (size_t k = arg.find(u"\\s"); k != std::u16string::npos; k = arg.find(u"\\s", k + 1)) arg.replace(k, 2, u" ");
	if (kind == u"chars" || kind == u"notchars") {
		bool want = kind == u"chars";
		for (char16_t c : t)
			if (c != u'\n' && in_set(arg, c) != want) broken++;
		return broken ? FRS_DATARULENOTMATCHED : FRS_OK;
	}
	if (kind == u"list") {
		for (size_t s = 0; s <= arg.size();) {
			size_t e = arg.find(u',', s);
			if (e == std::u16string::npos) e = arg.size();
			if (trim(arg.substr(s, e - s)) == t) return FRS_OK;
			s = e + 1;
		}
		broken = (int)t.size();
		return FRS_DATARULENOTMATCHED;
	}
	return FRS_OK;
}

/* ---- document classification ---- */
struct DCClassRec { std::u16string name; std::set<std::string> words; };
struct DCProjectRec { std::string file; int threshold = 50; std::vector<DCClassRec> classes; };
static std::map<uintptr_t, DCProjectRec *> g_projects;
static uintptr_t g_nextProject = 0x40000;
static const uintptr_t CLASS_STRIDE = 0x1000;   /* a class handle is its project's handle + 1 + its index */

static DCProjectRec *project_of(void *h)
{
	auto it = g_projects.find((uintptr_t)h);
	return it == g_projects.end() ? nullptr : it->second;
}

static DCClassRec *class_of(void *h)
{
	uintptr_t v = (uintptr_t)h, base = v / CLASS_STRIDE * CLASS_STRIDE;
	DCProjectRec *p = project_of((void *)base);
	size_t i = v - base - 1;
	return p && v > base && i < p->classes.size() ? &p->classes[i] : nullptr;
}

static std::vector<std::string> words_of(const std::string &utf8)
{
	std::vector<std::string> out;
	std::string w;
	for (size_t i = 0; i <= utf8.size(); i++) {
		unsigned char c = i < utf8.size() ? utf8[i] : ' ';
		if (isalnum(c) || c >= 0x80) w += (char)tolower(c);
		else if (!w.empty()) { out.push_back(w); w.clear(); }
	}
	return out;
}

static RECERR read_project(const std::string &file, DCProjectRec &p)
{
	FILE *f = fopen(file.c_str(), "r");
	if (!f) return fail(rc::FILE_NOTFOUND_ERR, errno, "classification project not found: " + file);
	char line[8192];
	bool head = false;
	RECERR r = rc::REC_OK;
	while (fgets(line, sizeof line, f)) {
		char kind[32] = {};
		int n = 0;
		if (sscanf(line, "%31s %n", kind, &n) < 1 || kind[0] == '#') continue;
		std::string rest = line + n;
		while (!rest.empty() && (rest.back() == '\n' || rest.back() == '\r' || rest.back() == ' ')) rest.pop_back();
		if (!strcmp(kind, "DCPROJECT")) head = true;
		else if (!head) break;
		else if (!strcmp(kind, "THRESHOLD")) p.threshold = atoi(rest.c_str());
		else if (!strcmp(kind, "CLASS")) { p.classes.emplace_back(); p.classes.back().name = u16(rest); }
		else if (!strcmp(kind, "WORDS") && !p.classes.empty())
			for (const std::string &w : words_of(rest)) p.classes.back().words.insert(w);
		else { r = fail(rc::DC_SYNTAX_ERR, 0, file + ": unknown line " + kind); break; }
	}
	fclose(f);
	if (!r && !head) r = fail(rc::DC_SYNTAX_ERR, 0, "not a classification project of this engine stand-in: " + file);
	if (!r && p.classes.empty()) r = fail(rc::DC_NOCLASS_ERR, 0, file + " has no class");
	return r;
}

/* ---- clean handwriting ---- */
static int hue_bin(int r, int g, int b, int &sat)
{
	int mx = std::max(r, std::max(g, b)), mn = std::min(r, std::min(g, b));
	sat = mx ? 255 * (mx - mn) / mx : 0;
	if (mx == mn) return 0;
	double h = mx == r ? fmod((g - b) / (double)(mx - mn), 6.0) : mx == g ? (b - r) / (double)(mx - mn) + 2 : (r - g) / (double)(mx - mn) + 4;
	if (h < 0) h += 6;
	return (int)(h * 2) % 12;    /* 12 bins of 30 degrees */
}

static bool is_ink(int r, int g, int b, int sat) { return (r * 30 + g * 59 + b * 11) / 100 < 150 || (sat > 90 && std::max(r, std::max(g, b)) < 240); }

static Pix *handwriting_ink(Pix *src, const RECT &area)
{
	Pix *rgb = pixConvertTo32(src);
	int W = pixGetWidth(rgb), H = pixGetHeight(rgb);
	int l = std::max(0, (int)area.left), t = std::max(0, (int)area.top), r = std::min(W, (int)area.right), b = std::min(H, (int)area.bottom);
	int bins[12] = {};
	for (int y = t; y < b; y++)
		for (int x = l; x < r; x++) {
			int cr, cg, cb, sat;
			pixGetRGBPixel(rgb, x, y, &cr, &cg, &cb);
			int h = hue_bin(cr, cg, cb, sat);
			if (sat > 90 && is_ink(cr, cg, cb, sat)) bins[h]++;
		}
	int form = -1;
	for (int i = 0, best = 0; i < 12; i++)
		if (bins[i] > best) { best = bins[i]; form = i; }
	Pix *out = pixCreate(W, H, 1);
	for (int y = t; y < b; y++)
		for (int x = l; x < r; x++) {
			int cr, cg, cb, sat;
			pixGetRGBPixel(rgb, x, y, &cr, &cg, &cb);
			int h = hue_bin(cr, cg, cb, sat);
			if (!is_ink(cr, cg, cb, sat)) continue;
			bool formInk = form >= 0 && sat > 60 && (h == form || (h + 1) % 12 == form || (form + 1) % 12 == h);
			if (!formInk) pixSetPixel(out, x, y, 1);
		}
	pixDestroy(&rgb);
	return out;
}

/* the areas of the ink: its parts joined over gaps of about a letter, small specks left out */
static std::vector<Zone> ink_areas(Pix *ink, int dpi)
{
	std::vector<Zone> zones;
	int gx = std::max(3, dpi / 6), gy = std::max(3, dpi / 15);
	Pix *joined = pixCloseBrick(nullptr, ink, gx, gy);
	BOXA *boxes = pixConnComp(joined, nullptr, 8);
	for (int i = 0; boxes && i < boxaGetCount(boxes); i++) {
		int x, y, w, h;
		boxaGetBoxGeometry(boxes, i, &x, &y, &w, &h);
		if (w < dpi / 20 || h < dpi / 20) continue;
		Zone z;
		memset(&z.z, 0, sizeof z.z);
		z.z.rectBBox = { x, y, x + w, y + h };
		z.z.type = WT_FLOW;
		z.z.fm = FM_HANDPRINT;
		z.z.filter = FILTER_DEFAULT;
		zones.push_back(z);
	}
	boxaDestroy(&boxes);
	pixDestroy(&joined);
	std::sort(zones.begin(), zones.end(), [](const Zone &a, const Zone &b) {
		return a.z.rectBBox.top != b.z.rectBBox.top ? a.z.rectBBox.top < b.z.rectBBox.top : a.z.rectBBox.left < b.z.rectBBox.left; });
	return zones;
}

/* ---- processing profiles: the settings each one sets ---- */
struct ProfileSetting { const char *name; int i; const char *s; };
struct Profile { const char *name; ProfileSetting settings[6]; };
enum { OL_RETAINFONT_ = 1, OL_FLOWINGPAGE_ = 2, OL_TRUEPAGE_ = 3, DF_ESSAY = 47 };
static const Profile k_profiles[] = {
	{ "ExtractContent2Doc", { { "APIPlus.OutputFormat", 0, "Converters.Text.DocXEssay" }, { "APIPlus.DocFormatterMode", DF_ESSAY, nullptr },
		{ "APIPlus.OutputLevel", OL_RETAINFONT_, nullptr } } },
	{ "TrueCopy2Doc", { { "APIPlus.OutputFormat", 0, "Converters.Text.DocX" }, { "APIPlus.OutputLevel", OL_TRUEPAGE_, nullptr } } },
	{ "Convert2EditableDoc", { { "APIPlus.OutputFormat", 0, "Converters.Text.DocX" }, { "APIPlus.OutputLevel", OL_FLOWINGPAGE_, nullptr } } },
	{ "ExtractTables", { { "APIPlus.OutputFormat", 0, "Converters.Text.XlsX" }, { "APIPlus.OutputLevel", OL_RETAINFONT_, nullptr } } },
	{ "CreateFillableForm", { { "APIPlus.OutputFormat", 0, "Converters.Text.PDF" }, { "Converters.Text.PDF.FillableForm", 1, nullptr } } },
	{ "Archive2PDF", { { "Kernel.Img.Rotation", 0, nullptr }, { "Kernel.Img.Deskew", 0, nullptr }, { "Kernel.OcrMgr.TradeOff", 1, nullptr },
		{ "Kernel.DTxt.Format", 7, nullptr }, { "Kernel.Imf.Compression.Level", 4, nullptr }, { "Kernel.Imf.JPG.Quality", 55, nullptr } } },
	{ "MakePDFSearchable", { { "Kernel.Img.Rotation", 0, nullptr }, { "Kernel.Img.Deskew", 0, nullptr }, { "Kernel.OcrMgr.TradeOff", 1, nullptr },
		{ "Kernel.OcrMgr.PDF.ProcessingMode", 2, nullptr }, { "Kernel.DTxt.Format", 3, nullptr } } },
	{ "ExtractContent2Text", { { "Kernel.Img.Rotation", 0, nullptr }, { "Kernel.Img.Deskew", 0, nullptr }, { "Kernel.OcrMgr.TradeOff", 0, nullptr },
		{ "Kernel.DTxt.Format", 0, nullptr } } },
};

RECERR use_document_profile(int sid, const std::string &name)
{
	for (const Profile &p : k_profiles) {
		if (name != p.name) continue;
		for (const ProfileSetting &s : p.settings) {
			if (!s.name) break;
			if (RECERR r = s.s ? sset_str(sid, s.name, s.s) : sset_int(sid, s.name, s.i)) return r;
		}
		return rc::REC_OK;
	}
	return fail(rc::STSMN_NOTFOUND_ERR, 0, "the engine stand-in has no profile named " + name);
}

} /* namespace kst */

using namespace kst;

#define PAGE_OR_FAIL(p, h) Page *p = page_of(h); if (!p) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle")

/* ---- zones of forms ---- */
KAPI RECERR kRecGetOCRZoneNameW(HPAGE h, int32_t zone, WCH **name)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (zone < 0 || zone >= (int)p->ocr.size()) return fail(rc::ZONE_NOTFOUND_ERR, zone, "no OCR zone " + std::to_string(zone));
	if (name) *name = dupw(p->ocr[zone].name);
	return rc::REC_OK;
}

/* state: FORMRECOGNITIONSTATE; broken (may be NULL): characters that break the rule; rule (may be NULL, freed with kRecFree) */
KAPI RECERR kRecGetOCRZoneFormRecognitionState(HPAGE h, int32_t zone, int32_t *state, int32_t *broken, WCH **rule)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (zone < 0 || zone >= (int)p->ocr.size()) return fail(rc::ZONE_NOTFOUND_ERR, zone, "no OCR zone " + std::to_string(zone));
	int n = 0;
	std::u16string name;
	int s = check_rule(p->ocr[zone].rule, zone_text(p, zone), n, name);
	if (state) *state = s;
	if (broken) *broken = n;
	if (rule) *rule = dupw(name);
	return rc::REC_OK;
}

/* ---- document classification projects ---- */
KAPI RECERR kRecOpenDCProject(int32_t sid, const WCH *file, int32_t type, void **project)
{
	KLOCK;
	(void)type;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	if (!project) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	DCProjectRec *p = new DCProjectRec();
	p->file = u8(file);
	if (RECERR r = read_project(p->file, *p)) { delete p; return r; }
	uintptr_t id = g_nextProject;
	g_nextProject += CLASS_STRIDE;
	g_projects[id] = p;
	*project = (void *)id;
	return rc::REC_OK;
}

KAPI RECERR kRecCloseDCProject(void *h)
{
	KLOCK;
	DCProjectRec *p = project_of(h);
	if (!p) return fail(rc::DC_HANDLE_ERR, 0, "invalid classification project handle");
	delete p;
	g_projects.erase((uintptr_t)h);
	return rc::REC_OK;
}

KAPI RECERR kRecGetDCClassCount(void *h, int32_t *count)
{
	KLOCK;
	DCProjectRec *p = project_of(h);
	if (!p) return fail(rc::DC_HANDLE_ERR, 0, "invalid classification project handle");
	if (count) *count = (int32_t)p->classes.size();
	return rc::REC_OK;
}

KAPI RECERR kRecGetDCClass(void *h, int32_t index, void **cls)
{
	KLOCK;
	DCProjectRec *p = project_of(h);
	if (!p) return fail(rc::DC_HANDLE_ERR, 0, "invalid classification project handle");
	if (index < 0 || index >= (int)p->classes.size()) return fail(rc::DC_NOSUCHCLASS_ERR, index, "no class " + std::to_string(index));
	if (cls) *cls = (void *)((uintptr_t)h + 1 + index);
	return rc::REC_OK;
}

KAPI RECERR kRecGetDCClassName(void *h, WCH **name)
{
	KLOCK;
	DCClassRec *c = class_of(h);
	if (!c) return fail(rc::DC_HANDLE_ERR, 0, "invalid class handle");
	if (name) *name = dupw(c->name);
	return rc::REC_OK;
}

KAPI RECERR kRecGetDCConfidenceThreshold(void *h, int32_t *threshold)
{
	KLOCK;
	DCProjectRec *p = project_of(h);
	if (!p) return fail(rc::DC_HANDLE_ERR, 0, "invalid classification project handle");
	if (threshold) *threshold = p->threshold;
	return rc::REC_OK;
}

KAPI RECERR kRecSetDCConfidenceThreshold(void *h, int32_t threshold)
{
	KLOCK;
	DCProjectRec *p = project_of(h);
	if (!p) return fail(rc::DC_HANDLE_ERR, 0, "invalid classification project handle");
	if (threshold < 0 || threshold > 100) return fail(rc::API_PARAMETER_ERR, threshold, "the threshold is 0..100");
	p->threshold = threshold;
	return rc::REC_OK;
}

/* CLASSIFY_INFO of the C# layer: a class handle and its confidence */
struct ClassifyInfo { void *cls; uint32_t confidence; };

/* infos: every class, best first (freed with kRecFree) */
KAPI RECERR kRecClassifyDocument(int32_t sid, void *h, const WCH *file, int32_t page, void **best, uint32_t *confidence,
	ClassifyInfo **infos, int32_t *count, BOOL32 *confident)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	DCProjectRec *proj = project_of(h);
	if (!proj) return fail(rc::DC_HANDLE_ERR, 0, "invalid classification project handle");
	if (best) *best = nullptr;
	if (confidence) *confidence = 0;
	if (infos) *infos = nullptr;
	if (count) *count = 0;
	if (confident) *confident = 0;
	Page *p = nullptr;
	RECERR r = page_load(sid, u8(file), page, &p);
	if (!r) r = preprocess(sid, p);
	if (!(r & 0x80000000u)) r = recognize(sid, p, std::u16string());
	std::set<std::string> words;
	if (p && !(r & 0x80000000u))
		for (const std::string &w : words_of(u8(page_text(p, false)))) words.insert(w);
	page_free(p);
	if (r & 0x80000000u) return r;
	if (words.empty()) return fail(rc::DC_NOTEXT_ERR, 0, "no text on page " + std::to_string(page) + " of " + u8(file));
	size_t n = proj->classes.size();
	ClassifyInfo *a = (ClassifyInfo *)malloc(n * sizeof(ClassifyInfo));
	for (size_t i = 0; i < n; i++) {
		const DCClassRec &c = proj->classes[i];
		size_t hits = 0;
		for (const std::string &w : c.words) hits += words.count(w);
		a[i].cls = (void *)((uintptr_t)h + 1 + i);
		a[i].confidence = c.words.empty() ? 0 : (uint32_t)lround(100.0 * hits / c.words.size());
	}
	std::stable_sort(a, a + n, [](const ClassifyInfo &x, const ClassifyInfo &y) { return x.confidence > y.confidence; });
	if (a[0].confidence > 0) {
		if (best) *best = a[0].cls;
		if (confidence) *confidence = a[0].confidence;
		if (confident) *confident = (int)a[0].confidence >= proj->threshold;
	}
	if (infos) *infos = a; else free(a);
	if (count) *count = (int32_t)n;
	return rc::REC_OK;
}

/* ---- clean handwriting: a new page (freed with kRecFreeImg) ---- */
KAPI RECERR kRecCreateHandwritingPage(int32_t sid, HPAGE h, HPAGE *out, int32_t mode, const RECT *rect)
{
	KLOCK;
	(void)sid;
	PAGE_OR_FAIL(p, h);
	if (!out) return fail(rc::API_PARAMETER_ERR, 0, "no output page");
	if (mode != 0) return fail(rc::API_PARAMETER_ERR, mode, "unknown handwriting page mode " + std::to_string(mode));
	RECT all = { 0, 0, (int)pixGetWidth(p->cur), (int)pixGetHeight(p->cur) };
	Pix *ink = handwriting_ink(p->cur, rect ? *rect : all);
	pixSetResolution(ink, p->dpix, p->dpiy);
	Page *q = page_new(ink, p->dpix, p->dpiy);
	q->user = ink_areas(ink, p->dpix);
	*out = page_register(q);
	return rc::REC_OK;
}
