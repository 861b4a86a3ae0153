/*
 * kernelapi_settings.cpp -- stand-in for the OCR engine's settings manager (kernelapi): settings collections, the
 * setting tree (kRecSetting*), the classic per-setting calls (kRecSetImgFormat...), code pages and languages.
 * NOT the maker's engine.
 *
 * The tree holds the settings that the .NET layers name (CAPI Settings.cs, DefaultValues.cs, the samples'
 * settings["..."]); a node's name is its full dotted name ("Kernel.Img.Deskew"). A settings collection (sid) keeps
 * only the values set in it; a value not set there comes from its base collection, and finally from the default.
 * Collection 0 exists from kRecInit to kRecQuit.
 *
 * Settings file (kRecSettingSaveW), plain UTF-8 text, one setting a line:
 *     # comment
 *     Kernel.Img.Deskew = DSK_AUTO
 *     Kernel.Img.Brightness = 50
 *     Kernel.Chr.FilterPlus = e.,
 *     Kernel.Languages = 1,0,0,...
 * int and bool values are decimal numbers, enums their element names, doubles decimal
 * numbers, strings the text to the end of the line (\\ and \n escaped), arrays comma-separated numbers.
 * Saving writes the settings under the given node: all of them, or only those whose value is not the default;
 * loading sets the values of the file's settings (settings it names that do not exist are left out).
 *
 * Code pages are converted with iconv; languages map to tesseract's data files (eng, deu, and any other
 * *.traineddata in the data folder).
 */
#include "engine.h"
#include <cstring>
#include <cstdlib>
#include <cerrno>
#include <iconv.h>
#include <algorithm>
#include <set>
#include <sys/stat.h>

namespace kst {

enum { STS_UNDEFINED = 0, STS_ENUM, STS_INT, STS_DOUBLE, STS_BOOL, STS_STRING, STS_USTRING, STS_ARRAY_INT, STS_ARRAY_DOUBLE,
	STS_ARRAY_ENUM, STS_ARRAY_BOOL, STS_SET, STS_REF };
enum : uint32_t { STSFLG_HIDDEN = 1, STSFLG_INFO = 2, STSFLG_DONTSAVE = 4, STSFLG_USER = 32, STSFLG_CLONEDBIT = 256, STSFLG_SLINK = 1024 };

typedef std::vector<std::pair<std::string, int>> EnumList;

struct Value {
	int i = 0;
	double d = 0;
	std::string s;
	std::u16string u;
	std::vector<int> ia;
	std::vector<double> da;
};

struct Node {
	std::string name, leaf;
	Node *parent = nullptr;
	std::vector<Node *> children;
	int type = STS_UNDEFINED;
	uint32_t flags = 0;
	Value def;
	const EnumList *enums = nullptr;
	EnumList ownEnums;
	Node *cloneOrigin = nullptr;
	Node *link = nullptr;      /* another name of the setting `link` */
};

struct Collection {
	int base = -1;
	std::map<Node *, Value> vals;
};

static Node g_root;
static std::set<Node *> g_nodes;
static std::map<int, Collection> g_colls;
static int g_nextSid = 1;
static bool g_treeBuilt = false;

static bool is_array(int t) { return t >= STS_ARRAY_INT && t <= STS_SET; }
static bool is_intlike(int t) { return t == STS_ENUM || t == STS_INT || t == STS_BOOL; }
static bool is_intarray(int t) { return t == STS_ARRAY_INT || t == STS_ARRAY_ENUM || t == STS_ARRAY_BOOL || t == STS_SET; }

static Node *target(Node *n) { return n && n->link ? n->link : n; }

static Node *child_named(Node *parent, const std::string &leaf)
{
	for (Node *c : parent->children)
		if (c->leaf == leaf) return c;
	return nullptr;
}

static Node *find_node(Node *root, const std::string &name)
{
	Node *n = root;
	size_t i = 0;
	while (n && i < name.size()) {
		size_t dot = name.find('.', i);
		std::string leaf = name.substr(i, dot == std::string::npos ? std::string::npos : dot - i);
		n = child_named(n, leaf);
		if (dot == std::string::npos) break;
		i = dot + 1;
	}
	return n;
}

static Node *make_node(Node *root, const std::string &name)
{
	Node *n = root;
	size_t i = 0;
	while (i <= name.size()) {
		size_t dot = name.find('.', i);
		std::string leaf = name.substr(i, dot == std::string::npos ? std::string::npos : dot - i);
		Node *c = child_named(n, leaf);
		if (!c) {
			c = new Node();
			c->leaf = leaf;
			c->name = n == &g_root ? leaf : n->name + "." + leaf;
			c->parent = n;
			n->children.push_back(c);
			g_nodes.insert(c);
		}
		n = c;
		if (dot == std::string::npos) break;
		i = dot + 1;
	}
	return n;
}

static Node *node_of(HSETTING h)
{
	if (!h) return &g_root;
	Node *n = (Node *)h;
	return g_nodes.count(n) ? n : nullptr;
}

/* ---- the built-in settings ---- */
static const EnumList E_CONV = { { "CNV_AUTO", 0 }, { "CNV_SET", 1 }, { "CNV_NO", 2 }, { "CNV_GLOBAL", 3 }, { "CNV_GRAY", 4 } };
static const EnumList E_INV = { { "INV_NO", 0 }, { "INV_YES", 1 }, { "INV_AUTO", 2 } };
static const EnumList E_DSK = { { "DSK_AUTO", 0 }, { "DSK_NO", 1 }, { "DSK_SET", 2 }, { "DSK_3D", 3 }, { "DSK_AUTO3D", 4 } };
static const EnumList E_ROT = { { "ROT_AUTO", 0 }, { "ROT_NO", 1 }, { "ROT_RIGHT", 2 }, { "ROT_DOWN", 3 }, { "ROT_LEFT", 4 },
	{ "ROT_FLIPPED", 129 }, { "ROT_RIGHT_FLIPPED", 130 }, { "ROT_DOWN_FLIPPED", 131 }, { "ROT_LEFT_FLIPPED", 132 } };
static const EnumList E_LINEORDER = { { "TOP_DOWN", 0 }, { "BOTTOM_UP", 1 } };
static const EnumList E_PADDING = { { "PAD_BYTEBOUNDARY", 1 }, { "PAD_WORDBOUNDARY", 2 }, { "PAD_DWORDBOUNDARY", 4 } };
static const EnumList E_RGBORDER = { { "COLOR_RGB", 0 }, { "COLOR_BGR", 1 }, { "COLOR_BGRA", 2 }, { "COLOR_ARGB", 3 } };
static const EnumList E_STRETCH = { { "STRETCH_DELETE", 0 }, { "STRETCH_OR", 1 }, { "STRETCH_AND", 2 }, { "STRETCH_AVG", 3 } };
static const EnumList E_RESENH = { { "RE_NO", 0 }, { "RE_YES", 1 }, { "RE_LEGACY", 2 }, { "RE_STANDARD", 3 }, { "RE_AUTO", 4 } };
static const EnumList E_DECOMP = { { "DCM_AUTO", 0 }, { "DCM_LEGACY", 1 }, { "DCM_STANDARD", 2 }, { "DCM_FAST", 3 } };
static const EnumList E_RM = { { "RM_AUTO", 0 }, { "RM_OMNIFONT_MTX", 1 }, { "RM_OMNIFONT_MOR", 2 }, { "RM_DOT", 3 }, { "RM_BAR", 4 },
	{ "RM_OMR", 5 }, { "RM_HNR", 6 }, { "RM_RER", 7 }, { "RM_BRA", 8 }, { "RM_MAT", 9 }, { "RM_RESERVED_P", 10 },
	{ "RM_OMNIFONT_PLUS2W", 11 }, { "RM_OMNIFONT_FRX", 12 }, { "RM_OMNIFONT_PLUS3W", 13 }, { "RM_ASIAN", 14 },
	{ "RM_RESERVED_M", 15 }, { "RM_RESERVED_A", 16 }, { "RM_ARABIC", 17 } };
static const EnumList E_TRADEOFF = { { "TO_ACCURATE", 0 }, { "TO_BALANCED", 1 }, { "TO_FAST", 2 } };
static const EnumList E_FM = { { "FM_DEFAULT", 0 }, { "FM_OMNIFONT", 1 }, { "FM_DRAFTDOT9", 2 }, { "FM_BARCODE", 3 }, { "FM_OMR", 4 },
	{ "FM_HANDPRINT", 5 }, { "FM_BRAILLE", 6 }, { "FM_DRAFTDOT24", 7 }, { "FM_OCRA", 8 }, { "FM_OCRB", 9 }, { "FM_MICR", 10 },
	{ "FM_BARCODE2D", 11 }, { "FM_DOTDIGIT", 12 }, { "FM_DASHDIGIT", 13 }, { "FM_RESERVED_2", 14 }, { "FM_CMC7", 15 },
	{ "FM_NO_OCR", 16 }, { "FM_AUTO_HAND", 17 }, { "FM_AUTO_BAR", 18 } };
static const EnumList E_RETAIN = { { "RETAINCOLOR_NO", 0 }, { "RETAINCOLOR_YES", 1 }, { "RETAINCOLOR_INVERTED", 2 } };
static const EnumList E_OMRFRAME = { { "FRAME_AUTO", 0 }, { "FRAME_NO", 1 }, { "FRAME_YES", 2 } };
static const EnumList E_OMRSENSE = { { "SENSE_NORMAL", 0 }, { "SENSE_LOW", 1 }, { "SENSE_LOWER", 2 }, { "SENSE_LOWEST", 3 } };
static const EnumList E_HNRSTYLE = { { "STYLE_EURO", 0 }, { "STYLE_US", 1 } };
static const EnumList E_DTXT = { { "DTXT_TXTS", 0 }, { "DTXT_TXTCSV", 1 }, { "DTXT_TXTF", 2 }, { "DTXT_PDFIOT", 3 },
	{ "DTXT_XMLCOORD", 4 }, { "DTXT_BINARY", 5 }, { "DTXT_IOTPDF", 6 }, { "DTXT_IOTPDF_MRC", 7 }, { "DTXT_ALTO", 8 }, { "DTXT_HOCR", 9 } };
static const EnumList E_PDFREC = { { "PDF_RM_ALWAYSRECOGNIZE", 0 }, { "PDF_RM_MOSTLYGETTEXT", 1 }, { "PDF_RM_ALWAYSGETTEXT", 2 } };
static const EnumList E_PDFPROC = { { "PDF_PM_AUTO", 0 }, { "PDF_PM_NORMAL", 1 }, { "PDF_PM_GRAPHICS_ONLY", 2 },
	{ "PDF_PM_TEXT_ONLY", 3 }, { "PDF_PM_TEXT_ONLY_EXT", 4 }, { "PDF_PM_AS_IMAGE", 5 } };
static const EnumList E_PDFENC = { { "IMF_PDFSECURITY_NONE", 0 }, { "IMF_PDFSECURITY_STANDARD", 1 }, { "IMF_PDFSECURITY_ENHANCED", 2 },
	{ "IMF_PDFSECURITY_AES", 3 }, { "IMF_PDFSECURITY_AES256", 4 }, { "IMF_PDFSECURITY_AES256X", 5 } };
static const EnumList E_QUALITY = { { "IMF_IMAGEQUALITY_MIN", 0 }, { "IMF_IMAGEQUALITY_GOOD", 1 }, { "IMF_IMAGEQUALITY_SUPERB", 2 } };
static const EnumList E_MRC = { { "IMF_MRCLEVEL_NO", 0 }, { "IMF_MRCLEVEL_MIN", 1 }, { "IMF_MRCLEVEL_GOOD", 2 }, { "IMF_MRCLEVEL_SUPERB", 3 } };
static const EnumList E_PDFCOMPAT = { { "IMF_PDF_FORCESIZE", 0 }, { "IMF_PDF_FORCEQUALITY", 1 }, { "IMF_PDF15", 2 }, { "IMF_PDF14", 3 },
	{ "IMF_PDF13", 4 }, { "IMF_PDF12", 5 }, { "IMF_PDF11", 6 }, { "IMF_PDF10", 7 }, { "IMF_PDFA", 8 }, { "IMF_PDF16", 9 },
	{ "IMF_PDF17", 10 }, { "IMF_PDFA2B", 11 }, { "IMF_PDFA2U", 12 }, { "IMF_PDFA1A", 13 }, { "IMF_PDFA2A", 14 }, { "IMF_PDFA3B", 15 },
	{ "IMF_PDFA3U", 16 }, { "IMF_PDFA3A", 17 }, { "IMF_PDF20", 18 }, { "IMF_PDFUA1", 19 }, { "IMF_PDFUA2", 20 }, { "IMF_PDFA4", 21 },
	{ "IMF_PDFA4E", 22 }, { "IMF_PDFA4F", 23 } };
static const EnumList E_OUTLEVEL = { { "OL_NOFORMAT", 0 }, { "OL_RETAINFONT", 1 }, { "OL_FLOWINGPAGE", 2 }, { "OL_TRUEPAGE", 3 } };

struct Def { const char *name; int type; const char *def; const EnumList *enums; };

static const Def k_defs[] = {
	{ "Kernel.OcrMgr.TimeOut", STS_INT, "-1", nullptr },
	{ "Kernel.OcrMgr.DefaultRM", STS_ENUM, "0", &E_RM },
	{ "Kernel.OcrMgr.TradeOff", STS_ENUM, "1", &E_TRADEOFF },
	{ "Kernel.OcrMgr.DefaultFillingMethod", STS_ENUM, "1", &E_FM },
	{ "Kernel.OcrMgr.TrainingFile", STS_STRING, "", nullptr },
	{ "Kernel.OcrMgr.Spell", STS_BOOL, "0", nullptr },
	{ "Kernel.OcrMgr.Correction", STS_BOOL, "0", nullptr },   /* IproPlus Document.Correction: a word that the user check rejects is rejected */
	{ "Kernel.OcrMgr.SpellLanguage", STS_INT, "-2", nullptr },
	{ "Kernel.OcrMgr.ThreadCount", STS_INT, "0", nullptr },
	{ "Kernel.OcrMgr.UserDictionary", STS_USTRING, "", nullptr },
	{ "Kernel.OcrMgr.PDF.RecognitionMode", STS_ENUM, "0", &E_PDFREC },
	{ "Kernel.OcrMgr.PDF.ProcessingMode", STS_ENUM, "0", &E_PDFPROC },
	{ "Kernel.Decomp.NonGriddedTableDetect", STS_BOOL, "1", nullptr },
	{ "Kernel.Decomp.ForceSingleColumn", STS_BOOL, "0", nullptr },
	{ "Kernel.Decomp.PageDescription", STS_INT, "263172", nullptr },   /* LZ_COLUMN_AUTO | LZ_TABLE_AUTO | LZ_GRAPHICS_AUTO */
	{ "Kernel.Decomp.Method", STS_ENUM, "0", &E_DECOMP },
	{ "Kernel.Img.Downsample", STS_BOOL, "0", nullptr },
	{ "Kernel.Img.KeepOriginalImage", STS_BOOL, "1", nullptr },
	{ "Kernel.Img.FaxCorrection", STS_BOOL, "0", nullptr },
	{ "Kernel.Img.Thumbnail.BitsPerPixel", STS_INT, "24", nullptr },
	{ "Kernel.Img.Thumbnail.Width", STS_INT, "96", nullptr },
	{ "Kernel.Img.Thumbnail.Height", STS_INT, "128", nullptr },
	{ "Kernel.Img.Thumbnail.Color", STS_INT, "16777215", nullptr },
	{ "Kernel.Img.Binarization", STS_ENUM, "0", &E_CONV },
	{ "Kernel.Img.Brightness", STS_INT, "50", nullptr },
	{ "Kernel.Img.Threshold", STS_INT, "128", nullptr },
	{ "Kernel.Img.Inversion", STS_ENUM, "0", &E_INV },
	{ "Kernel.Img.Deskew", STS_ENUM, "0", &E_DSK },
	{ "Kernel.Img.Slope", STS_INT, "0", nullptr },
	{ "Kernel.Img.Rotation", STS_ENUM, "0", &E_ROT },
	{ "Kernel.Img.LineOrder", STS_ENUM, "0", &E_LINEORDER },
	{ "Kernel.Img.Padding", STS_ENUM, "1", &E_PADDING },
	{ "Kernel.Img.RGBOrder", STS_ENUM, "0", &E_RGBORDER },
	{ "Kernel.Img.StretchMode", STS_ENUM, "0", &E_STRETCH },
	{ "Kernel.Img.ResEnhancement", STS_ENUM, "4", &E_RESENH },
	{ "Kernel.Img.Despeckle", STS_BOOL, "0", nullptr },
	{ "Kernel.Img.DropoutColorWeights.Red", STS_INT, "0", nullptr },
	{ "Kernel.Img.DropoutColorWeights.Green", STS_INT, "0", nullptr },
	{ "Kernel.Img.DropoutColorWeights.Blue", STS_INT, "0", nullptr },
	{ "Kernel.Img.RetainColor", STS_ENUM, "0", &E_RETAIN },
	{ "Kernel.OMR.Fill", STS_BOOL, "0", nullptr },
	{ "Kernel.OMR.Frame", STS_ENUM, "0", &E_OMRFRAME },
	{ "Kernel.OMR.Sense", STS_ENUM, "0", &E_OMRSENSE },
	{ "Kernel.HNR.Style", STS_ENUM, "0", &E_HNRSTYLE },
	{ "Kernel.HNR.Box.Width", STS_INT, "0", nullptr },
	{ "Kernel.HNR.Box.Height", STS_INT, "0", nullptr },
	{ "Kernel.HNR.Box.Depth", STS_INT, "0", nullptr },
	{ "Kernel.HNR.SpaceInclusion", STS_BOOL, "0", nullptr },
	{ "Kernel.Imf.JPG.Quality", STS_INT, "75", nullptr },
	{ "Kernel.Imf.JPG.GrayQualityMult", STS_DOUBLE, "1.0", nullptr },
	{ "Kernel.Imf.JPG.CodingFlags", STS_INT, "0", nullptr },
	{ "Kernel.Imf.JPG2K.QualityModeIsSlopeThrBased", STS_BOOL, "0", nullptr },
	{ "Kernel.Imf.JPG2K.AlternativeCfg", STS_BOOL, "0", nullptr },
	{ "Kernel.Imf.JPG2K.ColorSlopeThrMin", STS_INT, "0", nullptr },
	{ "Kernel.Imf.JPG2K.ColorSlopeThrMax", STS_INT, "0", nullptr },
	{ "Kernel.Imf.JPG2K.GraySlopeThrMin", STS_INT, "0", nullptr },
	{ "Kernel.Imf.JPG2K.GraySlopeThrMax", STS_INT, "0", nullptr },
	{ "Kernel.Imf.WMP.Quality", STS_INT, "75", nullptr },
	{ "Kernel.Imf.PDF.Encryption", STS_ENUM, "0", &E_PDFENC },
	{ "Kernel.Imf.PDF.Compatibility", STS_ENUM, "0", &E_PDFCOMPAT },
	{ "Kernel.Imf.DataStream.TryToLoad", STS_BOOL, "0", nullptr },
	{ "Kernel.Imf.LoadFlags", STS_INT, "0", nullptr },
	{ "Kernel.Imf.PDF.Resolution", STS_INT, "300", nullptr },
	{ "Kernel.Imf.Compression.Level", STS_INT, "3", nullptr },
	{ "Kernel.Imf.Compression.Tradeoff", STS_INT, "0", nullptr },
	{ "Kernel.BarTypes", STS_ARRAY_BOOL, "41:1", nullptr },
	{ "Kernel.UILanguage", STS_STRING, "en", nullptr },
	{ "Kernel.DTxt.Format", STS_ENUM, "0", &E_DTXT },
	{ "Kernel.DTxt.PDF.TagInfo", STS_BOOL, "0", nullptr },
	{ "Kernel.DTxt.PDF.BWImageQuality", STS_ENUM, "1", &E_QUALITY },
	{ "Kernel.DTxt.PDF.ColorImageQuality", STS_ENUM, "1", &E_QUALITY },
	{ "Kernel.DTxt.PDF.MRCLevel", STS_ENUM, "0", &E_MRC },
	{ "Kernel.Chr.DefaultFilter", STS_INT, "0", nullptr },
	{ "Kernel.Chr.FilterPlus", STS_USTRING, "", nullptr },
	{ "Kernel.Chr.Rejected", STS_INT, "126", nullptr },    /* '~' */
	{ "Kernel.Chr.Missing", STS_INT, "94", nullptr },      /* '^' */
	{ "Kernel.Chr.CodePage", STS_STRING, "Windows ANSI", nullptr },
	{ "Kernel.Languages", STS_ARRAY_BOOL, "127:0", nullptr },
	{ "Kernel.Languages.LanguagesPlus", STS_USTRING, "", nullptr },
	{ "Kernel.Languages.SingleLanguageDetection", STS_BOOL, "0", nullptr },
	{ "APIPlus.OutputLevel", STS_ENUM, "3", &E_OUTLEVEL },
	{ "APIPlus.OutputFormat", STS_STRING, "Converters.Text.RTF2000", nullptr },
	{ "APIPlus.HPageSaveFlags", STS_INT, "3", nullptr },
	{ "APIPlus.DocFormatterMode", STS_INT, "47", nullptr },
	{ "APIPlus.HWND", STS_INT, "0", nullptr },
	{ "Converters.Text.DocX.Styles", STS_BOOL, "0", nullptr },
	{ "Converters.Text.Text.CodePage", STS_INT, "0", nullptr },     /* the text converters' code page (0: Kernel.Chr.CodePage) */
	{ "Converters.Text.TextWithLinebreaks.CodePage", STS_INT, "0", nullptr },
	{ "Converters.Text.FormattedTxt.CodePage", STS_INT, "0", nullptr },
	{ "Converters.Text.PDF.FillableForm", STS_BOOL, "0", nullptr },
};
/* other names of the same settings */
static const char *const k_links[][2] = {
	{ "Kernel.Img.Conversion", "Kernel.Img.Binarization" },
	{ "Formatter.df.mode", "APIPlus.DocFormatterMode" },
};

static void parse_default(Node *n, const char *def)
{
	switch (n->type) {
	case STS_DOUBLE: n->def.d = atof(def); break;
	case STS_STRING: n->def.s = def; break;
	case STS_USTRING: n->def.u = u16(std::string(def)); break;
	case STS_ARRAY_BOOL: case STS_ARRAY_INT: {
		int size = 0, v = 0;
		sscanf(def, "%d:%d", &size, &v);
		n->def.ia.assign(size, v);
		break;
	}
	default: n->def.i = (int)strtol(def, nullptr, 0); break;
	}
}

static void build_tree()
{
	if (g_treeBuilt) return;
	g_treeBuilt = true;
	for (const Def &d : k_defs) {
		Node *n = make_node(&g_root, d.name);
		n->type = d.type;
		n->enums = d.enums;
		parse_default(n, d.def);
	}
	find_node(&g_root, "Kernel.Languages")->def.ia[0] = 1;     /* LANG_ENG */
	for (auto &l : k_links) {
		Node *n = make_node(&g_root, l[0]);
		Node *t = find_node(&g_root, l[1]);
		n->link = t;
		n->type = t->type;
		n->flags = STSFLG_SLINK;
	}
	/* the output converters' setting nodes (RecGetOutputSettingsHandle) */
	std::vector<std::string> conv;
	output_converter_names(conv);
	for (const std::string &c : conv) make_node(&g_root, c);
}

void settings_init()
{
	build_tree();
	g_colls.clear();
	g_colls[0] = Collection();
}

void settings_quit()
{
	g_colls.clear();
}

bool valid_sid(int sid) { return g_colls.count(sid) != 0; }

/* the value of n in sid: set there or in a base collection, else the default */
static const Value &value_of(int sid, Node *n)
{
	n = target(n);
	for (int s = sid; s >= 0;) {
		auto it = g_colls.find(s);
		if (it == g_colls.end()) break;
		auto v = it->second.vals.find(n);
		if (v != it->second.vals.end()) return v->second;
		s = it->second.base;
	}
	return n->def;
}

static Value &value_set(int sid, Node *n)
{
	n = target(n);
	Collection &c = g_colls[sid];
	auto it = c.vals.find(n);
	if (it == c.vals.end()) it = c.vals.emplace(n, value_of(sid, n)).first;
	return it->second;
}

static bool values_equal(int type, const Value &a, const Value &b)
{
	switch (type) {
	case STS_DOUBLE: return a.d == b.d;
	case STS_STRING: return a.s == b.s;
	case STS_USTRING: return a.u == b.u;
	case STS_ARRAY_DOUBLE: return a.da == b.da;
	default: return is_intarray(type) ? a.ia == b.ia : a.i == b.i;
	}
}

/* checks shared by the accessors: live node, a setting of the wanted kind, valid collection */
static RECERR check(int sid, Node *n, bool (*kind)(int), bool needSid = true)
{
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (needSid && !valid_sid(sid)) return fail(rc::STSMN_NOSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	if (target(n)->type == STS_UNDEFINED) return fail(rc::STSMN_NOSETTING_ERR, 0, "no setting at node " + n->name);
	if (kind && !kind(target(n)->type)) return fail(rc::STSMN_BADTYPE_ERR, 0, "setting " + n->name + " has another type");
	return rc::REC_OK;
}
static bool k_int(int t) { return is_intlike(t); }
static bool k_double(int t) { return t == STS_DOUBLE; }
static bool k_string(int t) { return t == STS_STRING; }
static bool k_ustring(int t) { return t == STS_USTRING; }
static bool k_intarray(int t) { return is_intarray(t); }
static bool k_doublearray(int t) { return t == STS_ARRAY_DOUBLE; }
static bool k_array(int t) { return is_array(t); }

static RECERR check_int_value(Node *n, int &v)
{
	n = target(n);
	if (n->type == STS_BOOL) v = v ? 1 : 0;
	if ((n->type == STS_ENUM || n->type == STS_ARRAY_ENUM) && n->enums && !n->enums->empty()) {
		for (auto &e : *n->enums)
			if (e.second == v) return rc::REC_OK;
		return fail(rc::STSMN_PARAMETER_ERR, v, "value " + std::to_string(v) + " is not an element of " + n->name);
	}
	return rc::REC_OK;
}

/* ---- named access for the engine ---- */
static Node *named(const char *name)
{
	Node *n = find_node(&g_root, name);
	return n ? target(n) : nullptr;
}
int sint(int sid, const char *name) { Node *n = named(name); return n ? value_of(valid_sid(sid) ? sid : 0, n).i : 0; }
std::string sstr(int sid, const char *name) { Node *n = named(name); return n ? value_of(valid_sid(sid) ? sid : 0, n).s : std::string(); }
std::u16string sustr(int sid, const char *name) { Node *n = named(name); return n ? value_of(valid_sid(sid) ? sid : 0, n).u : std::u16string(); }
std::vector<int> sarr(int sid, const char *name) { Node *n = named(name); return n ? value_of(valid_sid(sid) ? sid : 0, n).ia : std::vector<int>(); }
HSETTING shandle(const char *name) { return named(name); }

RECERR sset_int(int sid, const char *name, int v)
{
	Node *n = named(name);
	RECERR r = check(sid, n, k_int);
	if (r) return r;
	if ((r = check_int_value(n, v))) return r;
	value_set(sid, n).i = v;
	return rc::REC_OK;
}

RECERR sset_str(int sid, const char *name, const std::string &v)
{
	Node *n = named(name);
	RECERR r = check(sid, n, k_string);
	if (r) return r;
	value_set(sid, n).s = v;
	return rc::REC_OK;
}

RECERR sset_ustr(int sid, const char *name, const std::u16string &v)
{
	Node *n = named(name);
	RECERR r = check(sid, n, k_ustring);
	if (r) return r;
	value_set(sid, n).u = v;
	return rc::REC_OK;
}

static void subtree(Node *n, std::vector<Node *> &out)
{
	if (n->type != STS_UNDEFINED && !n->link) out.push_back(n);
	for (Node *c : n->children) subtree(c, out);
}

/* ---- settings file ---- */
static std::string symbolic(Node *n, const Value &v)
{
	n = target(n);
	char b[64];
	std::string out;
	switch (n->type) {
	case STS_ENUM:
		if (n->enums)
			for (auto &e : *n->enums)
				if (e.second == v.i) return e.first;
		return std::to_string(v.i);
	case STS_DOUBLE: snprintf(b, sizeof b, "%.17g", v.d); return b;
	case STS_STRING: return v.s;
	case STS_USTRING: return u8(v.u);
	case STS_ARRAY_DOUBLE:
		for (size_t i = 0; i < v.da.size(); i++) { snprintf(b, sizeof b, "%s%.17g", i ? "," : "", v.da[i]); out += b; }
		return out;
	default:
		if (is_intarray(n->type)) {
			for (size_t i = 0; i < v.ia.size(); i++) out += (i ? "," : "") + std::to_string(v.ia[i]);
			return out;
		}
		return std::to_string(v.i);
	}
}

static std::string escape(const std::string &s)
{
	std::string o;
	for (char c : s) {
		if (c == '\\') o += "\\\\";
		else if (c == '\n') o += "\\n";
		else if (c == '\r') o += "\\r";
		else o += c;
	}
	return o;
}

RECERR settings_save(int sid, HSETTING root, const std::string &file, bool all, bool append)
{
	if (!valid_sid(sid)) return fail(rc::STSMN_NOSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	Node *r = node_of(root);
	if (!r) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	FILE *f = fopen(file.c_str(), append ? "a" : "w");
	if (!f) return fail(rc::FILE_CREATE_ERR, errno, "cannot write " + file);
	if (!append || ftell(f) == 0) fprintf(f, "# OCR engine stand-in settings (collection %d)\n", sid);
	std::vector<Node *> nodes;
	subtree(r, nodes);
	for (Node *n : nodes) {
		if (n->flags & STSFLG_DONTSAVE) continue;
		const Value &v = value_of(sid, n);
		if (!all && values_equal(n->type, v, n->def)) continue;
		std::string s = symbolic(n, v);
		if (n->type == STS_STRING || n->type == STS_USTRING) s = escape(s);
		fprintf(f, "%s = %s\n", n->name.c_str(), s.c_str());
	}
	bool ok = !ferror(f);
	if (fclose(f) != 0 || !ok) return fail(rc::FILE_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

/* the values of a settings file (as settings_save writes it) set in sid; lines of settings that do not exist are left out */
static std::string unescape(const std::string &s)
{
	std::string o;
	for (size_t i = 0; i < s.size(); i++) {
		if (s[i] != '\\' || i + 1 == s.size()) { o += s[i]; continue; }
		char c = s[++i];
		o += c == 'n' ? '\n' : c == 'r' ? '\r' : c;
	}
	return o;
}

RECERR settings_load(int sid, const std::string &file)
{
	if (!valid_sid(sid)) return fail(rc::STSMN_NOSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	FILE *f = fopen(file.c_str(), "r");
	if (!f) return fail(rc::FILE_OPEN_ERR, errno, "cannot open " + file);
	char line[8192];
	while (fgets(line, sizeof line, f)) {
		std::string l = line;
		while (!l.empty() && (l.back() == '\n' || l.back() == '\r')) l.pop_back();
		size_t eq = l.find(" = ");
		if (l.empty() || l[0] == '#' || eq == std::string::npos) continue;
		Node *n = find_node(&g_root, l.substr(0, eq));
		std::string v = l.substr(eq + 3);
		if (!n || (n = target(n))->type == STS_UNDEFINED) continue;
		Value &x = value_set(sid, n);
		switch (n->type) {
		case STS_DOUBLE: x.d = atof(v.c_str()); break;
		case STS_STRING: x.s = unescape(v); break;
		case STS_USTRING: x.u = u16(unescape(v)); break;
		case STS_ARRAY_DOUBLE: x.da.clear(); for (char *p = &v[0], *e; *p; p = *e ? e + 1 : e) { x.da.push_back(strtod(p, &e)); if (e == p) break; } break;
		case STS_ENUM:
			x.i = (int)strtol(v.c_str(), nullptr, 0);
			for (auto &e : n->enums ? *n->enums : EnumList())
				if (e.first == v) x.i = e.second;
			break;
		default:
			if (!is_intarray(n->type)) { x.i = (int)strtol(v.c_str(), nullptr, 0); break; }
			x.ia.clear();
			for (char *p = &v[0], *e; *p; p = *e ? e + 1 : e) { x.ia.push_back((int)strtol(p, &e, 0)); if (e == p) break; }
		}
	}
	fclose(f);
	return rc::REC_OK;
}

/* ---- code pages ---- */
struct CodePage { const char *name, *iconv, *desc; int multibyte; };
static const CodePage k_codepages[] = {
	{ "Windows ANSI", "CP1252", "Windows Latin 1 (code page 1252)", 0 },
	{ "Windows Eastern", "CP1250", "Windows Central European (code page 1250)", 0 },
	{ "Windows Cyrillic", "CP1251", "Windows Cyrillic (code page 1251)", 0 },
	{ "Windows Greek", "CP1253", "Windows Greek (code page 1253)", 0 },
	{ "Windows Turkish", "CP1254", "Windows Turkish (code page 1254)", 0 },
	{ "Windows Hebrew", "CP1255", "Windows Hebrew (code page 1255)", 0 },
	{ "Windows Arabic", "CP1256", "Windows Arabic (code page 1256)", 0 },
	{ "Windows Baltic", "CP1257", "Windows Baltic (code page 1257)", 0 },
	{ "Code Page 437", "CP437", "MS-DOS United States (code page 437)", 0 },
	{ "Code Page 850", "CP850", "MS-DOS Multilingual Latin 1 (code page 850)", 0 },
	{ "Code Page 852", "CP852", "MS-DOS Latin 2 (code page 852)", 0 },
	{ "Code Page 866", "CP866", "MS-DOS Cyrillic (code page 866)", 0 },
	{ "ISO 8859-1", "ISO-8859-1", "ISO Latin 1", 0 },
	{ "ISO 8859-2", "ISO-8859-2", "ISO Latin 2", 0 },
	{ "ISO 8859-15", "ISO-8859-15", "ISO Latin 9", 0 },
	{ "Mac Roman", "MACINTOSH", "Macintosh Roman", 0 },
	{ "UTF-8", "UTF-8", "Unicode UTF-8", 1 },
	{ "Unicode", "UTF-16LE", "Unicode UTF-16 little endian", 1 },
};

static const CodePage *find_cp(const std::string &name)
{
	for (const CodePage &c : k_codepages)
		if (strcasecmp(c.name, name.c_str()) == 0) return &c;
	return nullptr;
}

std::string cp_iconv_name(const std::u16string &name)
{
	const CodePage *c = find_cp(u8(name));
	return c ? c->iconv : "CP1252";
}

/* text in the collection's code page; a character the code page does not have becomes the missing symbol */
std::string encode_cp(int sid, const std::u16string &text, int codePage)
{
	std::string cs = codePage ? "CP" + std::to_string(codePage) : cp_iconv_name(u16(sstr(sid, "Kernel.Chr.CodePage")));
	if (cs == "UTF-8") return u8(text);
	iconv_t cd = iconv_open(cs.c_str(), "UTF-16LE");
	if (cd == (iconv_t)-1) return u8(text);
	std::string out;
	char16_t missing = (char16_t)sint(sid, "Kernel.Chr.Missing");
	for (size_t i = 0; i < text.size(); i++) {
		char16_t ch[2] = { text[i], 0 };
		size_t inLen = 2;
		if (text[i] >= 0xD800 && text[i] < 0xDC00 && i + 1 < text.size()) { ch[1] = text[++i]; inLen = 4; }
		char buf[16], *in = (char *)ch, *o = buf;
		size_t outLeft = sizeof buf;
		if (iconv(cd, &in, &inLen, &o, &outLeft) == (size_t)-1) {
			iconv(cd, nullptr, nullptr, nullptr, nullptr);
			char16_t m[1] = { missing };
			in = (char *)m; inLen = 2; o = buf; outLeft = sizeof buf;
			if (iconv(cd, &in, &inLen, &o, &outLeft) == (size_t)-1) { o = buf; *o++ = '?'; }
		}
		out.append(buf, o - buf);
	}
	iconv_close(cd);
	return out;
}

/* ---- languages: LANGUAGES index -> English name and tesseract data name ---- */
struct Lang { const char *name; const char *tess; };
static const Lang k_langs[LANG_COUNT] = {
	{ "English", "eng" }, { "German", "deu" }, { "French", "fra" }, { "Dutch", "nld" }, { "Norwegian", "nor" }, { "Swedish", "swe" },
	{ "Finnish", "fin" }, { "Danish", "dan" }, { "Icelandic", "isl" }, { "Portuguese", "por" }, { "Spanish", "spa" }, { "Catalan", "cat" },
	{ "Galician", "glg" }, { "Italian", "ita" }, { "Maltese", "mlt" }, { "Greek", "ell" }, { "Polish", "pol" }, { "Czech", "ces" },
	{ "Slovak", "slk" }, { "Hungarian", "hun" }, { "Slovenian", "slv" }, { "Croatian", "hrv" }, { "Romanian", "ron" }, { "Albanian", "sqi" },
	{ "Turkish", "tur" }, { "Estonian", "est" }, { "Latvian", "lav" }, { "Lithuanian", "lit" }, { "Esperanto", "epo" },
	{ "Serbian (Latin)", "srp_latn" }, { "Serbian", "srp" }, { "Macedonian", "mkd" }, { "Moldavian", "ron" }, { "Bulgarian", "bul" },
	{ "Belarusian", "bel" }, { "Ukrainian", "ukr" }, { "Russian", "rus" }, { "Chechen", nullptr }, { "Kabardian", nullptr },
	{ "Afrikaans", "afr" }, { "Aymara", nullptr }, { "Basque", "eus" }, { "Bemba", nullptr }, { "Blackfoot", nullptr }, { "Breton", "bre" },
	{ "Brazilian", "por" }, { "Bugotu", nullptr }, { "Chamorro", nullptr }, { "Tswana", nullptr }, { "Corsican", "cos" }, { "Crow", nullptr },
	{ "Eskimo", "iku" }, { "Faroese", "fao" }, { "Fijian", nullptr }, { "Frisian", "fry" }, { "Friulian", nullptr }, { "Irish Gaelic", "gle" },
	{ "Scottish Gaelic", "gla" }, { "Ganda", nullptr }, { "Guarani", nullptr }, { "Hani", nullptr }, { "Hawaiian", nullptr }, { "Ido", nullptr },
	{ "Indonesian", "ind" }, { "Interlingua", nullptr }, { "Kashubian", nullptr }, { "Kawa", nullptr }, { "Kikuyu", nullptr },
	{ "Kongo", nullptr }, { "Kpelle", nullptr }, { "Kurdish", "kmr" }, { "Latin", "lat" }, { "Luba", nullptr }, { "Luxembourgish", "ltz" },
	{ "Malagasy", nullptr }, { "Malay", "msa" }, { "Malinke", nullptr }, { "Maori", "mri" }, { "Mayan", nullptr }, { "Miao", nullptr },
	{ "Minangkabau", nullptr }, { "Mohawk", nullptr }, { "Nahuatl", nullptr }, { "Nyanja", nullptr }, { "Occitan", "oci" },
	{ "Ojibway", nullptr }, { "Papiamento", nullptr }, { "Pidgin English", nullptr }, { "Provencal", "oci" }, { "Quechua", "que" },
	{ "Rhaetic", nullptr }, { "Romany", nullptr }, { "Ruanda", nullptr }, { "Rundi", nullptr }, { "Samoan", nullptr }, { "Sardinian", nullptr },
	{ "Shona", nullptr }, { "Sioux", nullptr }, { "Sami", nullptr }, { "Lule Sami", nullptr }, { "Northern Sami", nullptr },
	{ "Southern Sami", nullptr }, { "Somali", nullptr }, { "Sotho", nullptr }, { "Sundanese", "sun" }, { "Swahili", "swa" },
	{ "Swazi", nullptr }, { "Tagalog", "tgl" }, { "Tahitian", nullptr }, { "Pinyin", nullptr }, { "Tongan", "ton" }, { "Tun", nullptr },
	{ "Visayan", "ceb" }, { "Welsh", "cym" }, { "Sorbian", nullptr }, { "Wolof", nullptr }, { "Xhosa", nullptr }, { "Zapotec", nullptr },
	{ "Zulu", nullptr }, { "Japanese", "jpn" }, { "Chinese Simplified", "chi_sim" }, { "Chinese Traditional", "chi_tra" },
	{ "Korean", "kor" }, { "Thai", "tha" }, { "Arabic", "ara" }, { "Hebrew", "heb" }, { "Vietnamese", "vie" },
};

std::string tessdata_dir();

KINT const char *lang_tess(int lang) { return lang >= 0 && lang < LANG_COUNT ? k_langs[lang].tess : nullptr; }

KINT bool lang_available(int lang)
{
	const char *t = lang_tess(lang);
	if (!t) return false;
	struct stat st;
	return stat((tessdata_dir() + "/" + t + ".traineddata").c_str(), &st) == 0;
}

} /* namespace kst */

using namespace kst;

/* ---- collections ---- */
KAPI int32_t kRecCreateSettingsCollection(int32_t baseSid)
{
	KLOCK;
	if (!inited()) { fail(rc::API_NOTINITIALIZED_ERR, 0, "the engine is not initialised"); return -1; }
	if (!valid_sid(baseSid)) baseSid = 0;
	int sid = g_nextSid++;
	g_colls[sid].base = baseSid;
	return sid;
}

KAPI RECERR kRecDeleteSettingsCollection(int32_t sid)
{
	KLOCK;
	if (sid == 0 || !valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid) + " to delete");
	for (auto &c : g_colls)
		if (c.second.base == sid) c.second.base = g_colls[sid].base;
	g_colls.erase(sid);
	return rc::REC_OK;
}

/* ---- the tree ---- */
KAPI RECERR kRecSettingGetHandle(HSETTING root, const char *name, HSETTING *handle, BOOL32 *hasSetting)
{
	KLOCK;
	build_tree();
	Node *r = node_of(root);
	if (!r) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	Node *n = (name && *name) ? find_node(r, name) : r;
	if (handle) *handle = n == &g_root ? nullptr : n;
	if (!n) {
		if (hasSetting) *hasSetting = 0;
		return fail(rc::STSMN_NOTFOUND_ERR, 0, std::string("no setting node ") + (name ? name : ""));
	}
	if (hasSetting) *hasSetting = target(n)->type != STS_UNDEFINED;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingHasSetting(HSETTING h, BOOL32 *has)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (has) *has = target(n)->type != STS_UNDEFINED;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetName(HSETTING h, const char **name)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (name) *name = n->name.c_str();
	return rc::REC_OK;
}

/* the child after prev (the first one when prev is NULL); NULL after the last */
KAPI RECERR kRecSettingGetNextChild(HSETTING parent, HSETTING prev, HSETTING *child)
{
	KLOCK;
	build_tree();
	Node *p = node_of(parent);
	if (!p || !child) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	*child = nullptr;
	if (!prev) {
		if (!p->children.empty()) *child = p->children[0];
		return rc::REC_OK;
	}
	auto it = std::find(p->children.begin(), p->children.end(), (Node *)prev);
	if (it == p->children.end()) return fail(rc::STSMN_HANDLE_ERR, 0, "the previous node is not a child of " + p->name);
	if (++it != p->children.end()) *child = *it;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetType(HSETTING h, int32_t *type)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (type) *type = target(n)->type;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingIsFlagSet(HSETTING h, uint32_t flag, BOOL32 *isSet)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (isSet) *isSet = (n->flags & flag) == flag;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetNumberOfEnumElements(HSETTING h, int32_t *count)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(0, n, nullptr, false)) return r;
	n = target(n);
	if (n->type != STS_ENUM && n->type != STS_ARRAY_ENUM && n->type != STS_SET) return fail(rc::STSMN_BADTYPE_ERR, 0, n->name + " is not an enum");
	if (count) *count = n->enums ? (int32_t)n->enums->size() : 0;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetEnumElement(HSETTING h, int32_t index, const char **id, int32_t *val)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(0, n, nullptr, false)) return r;
	n = target(n);
	if (!n->enums || index < 0 || index >= (int)n->enums->size()) return fail(rc::STSMN_PARAMETER_ERR, index, "no enum element " + std::to_string(index) + " in " + n->name);
	if (id) *id = (*n->enums)[index].first.c_str();
	if (val) *val = (*n->enums)[index].second;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetSizeOfArray(HSETTING h, int32_t *size)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(0, n, k_array, false)) return r;
	n = target(n);
	if (size) *size = (int32_t)(n->type == STS_ARRAY_DOUBLE ? n->def.da.size() : n->def.ia.size());
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetSymbolic(int32_t sid, HSETTING h, char *buf, uint32_t *size)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, nullptr)) return r;
	if (!size) return fail(rc::STSMN_PARAMETER_ERR, 0, "kRecSettingGetSymbolic: no size");
	std::string s = symbolic(n, value_of(sid, n));
	if (!buf || *size < s.size() + 1) {
		*size = (uint32_t)s.size() + 1;
		return fail(rc::STSMN_PARAMETER_ERR, 0, "kRecSettingGetSymbolic: the buffer is too small");
	}
	memcpy(buf, s.c_str(), s.size() + 1);
	return rc::REC_OK;
}

#define GETTER(fn, T, kind, expr) \
	KAPI RECERR fn(int32_t sid, HSETTING h, T v) { KLOCK; Node *n = node_of(h); if (RECERR r = check(sid, n, kind)) { return r; } \
		if (v) { *v = expr; } return rc::REC_OK; }
#define DEFGETTER(fn, T, kind, expr) \
	KAPI RECERR fn(HSETTING h, T v) { KLOCK; Node *n = node_of(h); if (RECERR r = check(0, n, kind, false)) { return r; } \
		if (v) { *v = expr; } return rc::REC_OK; }

GETTER(kRecSettingGetInt, int32_t *, k_int, value_of(sid, n).i)
DEFGETTER(kRecSettingGetIntDefault, int32_t *, k_int, target(n)->def.i)
GETTER(kRecSettingGetDouble, double *, k_double, value_of(sid, n).d)
DEFGETTER(kRecSettingGetDoubleDefault, double *, k_double, target(n)->def.d)
GETTER(kRecSettingGetString, const char **, k_string, value_of(sid, n).s.c_str())
DEFGETTER(kRecSettingGetStringDefault, const char **, k_string, target(n)->def.s.c_str())
GETTER(kRecSettingGetUString, const WCH **, k_ustring, value_of(sid, n).u.c_str())
DEFGETTER(kRecSettingGetUStringDefault, const WCH **, k_ustring, target(n)->def.u.c_str())
GETTER(kRecSettingGetIntArray, const int32_t **, k_intarray, value_of(sid, n).ia.data())
DEFGETTER(kRecSettingGetIntArrayDefault, const int32_t **, k_intarray, target(n)->def.ia.data())
GETTER(kRecSettingGetDoubleArray, const double **, k_doublearray, value_of(sid, n).da.data())
DEFGETTER(kRecSettingGetDoubleArrayDefault, const double **, k_doublearray, target(n)->def.da.data())

KAPI RECERR kRecSettingSetInt(int32_t sid, HSETTING h, int32_t v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_int)) return r;
	if (RECERR r = check_int_value(n, v)) return r;
	value_set(sid, n).i = v;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetDouble(int32_t sid, HSETTING h, double v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_double)) return r;
	value_set(sid, n).d = v;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetString(int32_t sid, HSETTING h, const char *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_string)) return r;
	value_set(sid, n).s = v ? v : "";
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetUString(int32_t sid, HSETTING h, const WCH *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_ustring)) return r;
	value_set(sid, n).u = u16(v);
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetIntArray(int32_t sid, HSETTING h, const int32_t *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_intarray)) return r;
	if (!v) return fail(rc::STSMN_PARAMETER_ERR, 0, "no values");
	std::vector<int> a(v, v + target(n)->def.ia.size());
	for (int &x : a)
		if (RECERR r = check_int_value(n, x)) return r;
	value_set(sid, n).ia = a;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetDoubleArray(int32_t sid, HSETTING h, const double *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_doublearray)) return r;
	if (!v) return fail(rc::STSMN_PARAMETER_ERR, 0, "no values");
	value_set(sid, n).da.assign(v, v + target(n)->def.da.size());
	return rc::REC_OK;
}

static RECERR index_check(Node *n, int index)
{
	n = target(n);
	size_t size = n->type == STS_ARRAY_DOUBLE ? n->def.da.size() : n->def.ia.size();
	if (index < 0 || (size_t)index >= size) return fail(rc::STSMN_PARAMETER_ERR, index, "index " + std::to_string(index) + " outside " + n->name);
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetIntArrayAt(int32_t sid, HSETTING h, int32_t index, int32_t *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_intarray)) return r;
	if (RECERR r = index_check(n, index)) return r;
	if (v) *v = value_of(sid, n).ia[index];
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetIntArrayAt(int32_t sid, HSETTING h, int32_t index, int32_t v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_intarray)) return r;
	if (RECERR r = index_check(n, index)) return r;
	if (target(n)->type == STS_ARRAY_BOOL || target(n)->type == STS_SET) v = v ? 1 : 0;
	else if (RECERR r = check_int_value(n, v)) return r;
	value_set(sid, n).ia[index] = v;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetIntArrayDefaultAt(HSETTING h, int32_t index, int32_t *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(0, n, k_intarray, false)) return r;
	if (RECERR r = index_check(n, index)) return r;
	if (v) *v = target(n)->def.ia[index];
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetDoubleArrayAt(int32_t sid, HSETTING h, int32_t index, double *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_doublearray)) return r;
	if (RECERR r = index_check(n, index)) return r;
	if (v) *v = value_of(sid, n).da[index];
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetDoubleArrayAt(int32_t sid, HSETTING h, int32_t index, double v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_doublearray)) return r;
	if (RECERR r = index_check(n, index)) return r;
	value_set(sid, n).da[index] = v;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetDoubleArrayDefaultAt(HSETTING h, int32_t index, double *v)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(0, n, k_doublearray, false)) return r;
	if (RECERR r = index_check(n, index)) return r;
	if (v) *v = target(n)->def.da[index];
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetArrayToDefaultAt(int32_t sid, HSETTING h, int32_t index)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, k_array)) return r;
	if (RECERR r = index_check(n, index)) return r;
	Node *t = target(n);
	Value &v = value_set(sid, n);
	if (t->type == STS_ARRAY_DOUBLE) v.da[index] = t->def.da[index];
	else v.ia[index] = t->def.ia[index];
	return rc::REC_OK;
}

KAPI RECERR kRecSettingIsDefault(int32_t sid, HSETTING h, BOOL32 *isDefault)
{
	KLOCK;
	Node *n = node_of(h);
	if (RECERR r = check(sid, n, nullptr)) return r;
	if (isDefault) *isDefault = values_equal(target(n)->type, value_of(sid, n), target(n)->def);
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetToDefault(int32_t sid, HSETTING h, BOOL32 recursive)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (!valid_sid(sid)) return fail(rc::STSMN_NOSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	std::vector<Node *> nodes;
	if (recursive) subtree(n, nodes);
	else if (target(n)->type != STS_UNDEFINED) nodes.push_back(target(n));
	else return fail(rc::STSMN_NOSETTING_ERR, 0, "no setting at node " + n->name);
	Collection &c = g_colls[sid];
	for (Node *x : nodes) {
		if (c.base < 0) c.vals.erase(x);
		else c.vals[x] = x->def;
	}
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSetToDefaultPlusC(int32_t sid, HSETTING h, BOOL32 recursive)
{
	return kRecSettingSetToDefault(sid, h, recursive);
}

KAPI RECERR kRecSettingCopyValues(HSETTING h, int32_t from, int32_t to, BOOL32 whole)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (!valid_sid(from) || !valid_sid(to)) return fail(rc::STSMN_NOSESSION_ERR, 0, "no such settings collection");
	std::vector<Node *> nodes;
	if (whole) subtree(n, nodes);
	else if (target(n)->type != STS_UNDEFINED) nodes.push_back(target(n));
	for (Node *x : nodes) g_colls[to].vals[x] = value_of(from, x);
	return rc::REC_OK;
}

/* ---- user settings ---- */
static RECERR create(HSETTING *created, int type, HSETTING root, const char *name, uint32_t flags, Node **out)
{
	build_tree();
	Node *r = node_of(root);
	if (!r) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (!name || !*name) return fail(rc::STSMN_PARAMETER_ERR, 0, "a setting needs a name");
	Node *n = find_node(r, name);
	if (n && n->type != STS_UNDEFINED) return fail(rc::STSMN_OPNOTALLOWED_ERR, 0, "setting " + n->name + " exists");
	n = make_node(r, name);
	n->type = type;
	n->flags = flags | STSFLG_USER;
	if (created) *created = n;
	*out = n;
	return rc::REC_OK;
}

static void own_enums(Node *n, const SEnumTypeElement *e)
{
	for (; e && e->id; e++) n->ownEnums.push_back({ e->id, e->val });
	if (!n->ownEnums.empty()) n->enums = &n->ownEnums;
}

KAPI RECERR kRecSettingCreateInt(HSETTING *created, int32_t type, HSETTING root, const char *name, uint32_t flags, int32_t def, const SEnumTypeElement *elements)
{
	KLOCK;
	if (type != STS_INT && type != STS_BOOL && type != STS_ENUM) return fail(rc::STSMN_BADTYPE_ERR, type, "not an integer type");
	Node *n;
	if (RECERR r = create(created, type, root, name, flags, &n)) return r;
	own_enums(n, elements);
	n->def.i = type == STS_BOOL ? (def != 0) : def;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingCreateIntArray(HSETTING *created, int32_t type, HSETTING root, const char *name, int32_t size, uint32_t flags, const int32_t *defs, const SEnumTypeElement *elements)
{
	KLOCK;
	if (!is_intarray(type) || size < 0) return fail(rc::STSMN_BADTYPE_ERR, type, "not an integer array type");
	Node *n;
	if (RECERR r = create(created, type, root, name, flags, &n)) return r;
	own_enums(n, elements);
	n->def.ia.assign(size, 0);
	for (int i = 0; defs && i < size; i++) n->def.ia[i] = defs[i];
	return rc::REC_OK;
}

KAPI RECERR kRecSettingCreateDouble(HSETTING *created, HSETTING root, const char *name, uint32_t flags, double def)
{
	KLOCK;
	Node *n;
	if (RECERR r = create(created, STS_DOUBLE, root, name, flags, &n)) return r;
	n->def.d = def;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingCreateDoubleArray(HSETTING *created, HSETTING root, const char *name, int32_t size, uint32_t flags, const double *defs)
{
	KLOCK;
	if (size < 0) return fail(rc::STSMN_PARAMETER_ERR, size, "negative size");
	Node *n;
	if (RECERR r = create(created, STS_ARRAY_DOUBLE, root, name, flags, &n)) return r;
	n->def.da.assign(size, 0);
	for (int i = 0; defs && i < size; i++) n->def.da[i] = defs[i];
	return rc::REC_OK;
}

KAPI RECERR kRecSettingCreateString(HSETTING *created, HSETTING root, const char *name, uint32_t flags, const char *def)
{
	KLOCK;
	Node *n;
	if (RECERR r = create(created, STS_STRING, root, name, flags, &n)) return r;
	n->def.s = def ? def : "";
	return rc::REC_OK;
}

KAPI RECERR kRecSettingCreateUString(HSETTING *created, HSETTING root, const char *name, uint32_t flags, const WCH *def)
{
	KLOCK;
	Node *n;
	if (RECERR r = create(created, STS_USTRING, root, name, flags, &n)) return r;
	n->def.u = u16(def);
	return rc::REC_OK;
}

static void drop_values(Node *n)
{
	for (auto &c : g_colls) c.second.vals.erase(n);
}

/* only settings created by the application (STSFLG_USER) can be deleted */
KAPI RECERR kRecSettingDelete(HSETTING h)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n || n == &g_root) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (!(n->flags & STSFLG_USER)) return fail(rc::STSMN_OPNOTALLOWED_ERR, 0, n->name + " is a setting of the engine");
	drop_values(n);
	n->type = STS_UNDEFINED;
	n->def = Value();
	if (n->children.empty()) {
		auto &sib = n->parent->children;
		sib.erase(std::find(sib.begin(), sib.end(), n));
		g_nodes.erase(n);
		delete n;
	}
	return rc::REC_OK;
}

static bool all_user(Node *n)
{
	if (n->type != STS_UNDEFINED && !(n->flags & STSFLG_USER)) return false;
	for (Node *c : n->children)
		if (!all_user(c)) return false;
	return true;
}

static void delete_tree(Node *n)
{
	for (Node *c : n->children) delete_tree(c);
	drop_values(n);
	g_nodes.erase(n);
	delete n;
}

KAPI RECERR kRecSettingDeleteSubtree(HSETTING h)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n || n == &g_root) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (!all_user(n)) return fail(rc::STSMN_OPNOTALLOWED_ERR, 0, n->name + " holds settings of the engine");
	auto &sib = n->parent->children;
	sib.erase(std::find(sib.begin(), sib.end(), n));
	delete_tree(n);
	return rc::REC_OK;
}

static void clone_into(Node *src, Node *dst)
{
	dst->type = src->type;
	dst->flags = src->flags | STSFLG_USER | STSFLG_CLONEDBIT;
	dst->def = src->def;
	dst->ownEnums = src->enums ? *src->enums : EnumList();
	dst->enums = dst->ownEnums.empty() ? nullptr : &dst->ownEnums;
	dst->cloneOrigin = src;
	for (Node *c : src->children) clone_into(c, make_node(dst, c->leaf));
}

/* a copy of the node (and its subtree) beside it, under newName */
KAPI RECERR kRecSettingClone(HSETTING h, const char *newName)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n || n == &g_root) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (!newName || !*newName || strchr(newName, '.')) return fail(rc::STSMN_PARAMETER_ERR, 0, "a clone needs a simple name");
	if (child_named(n->parent, newName)) return fail(rc::STSMN_OPNOTALLOWED_ERR, 0, std::string("node ") + newName + " exists");
	clone_into(target(n), make_node(n->parent, newName));
	return rc::REC_OK;
}

KAPI RECERR kRecSettingGetCloneOrigin(HSETTING h, HSETTING *origin)
{
	KLOCK;
	Node *n = node_of(h);
	if (!n) return fail(rc::STSMN_HANDLE_ERR, 0, "invalid setting handle");
	if (!n->cloneOrigin) return fail(rc::STSMN_NOTFOUND_ERR, 0, n->name + " is not a clone");
	if (origin) *origin = n->cloneOrigin;
	return rc::REC_OK;
}

KAPI RECERR kRecSettingSaveW(int32_t sid, HSETTING root, const WCH *file, BOOL32 saveAll, BOOL32 append)
{
	KLOCK;
	return settings_save(sid, root, u8(file), saveAll != 0, append != 0);
}

/* ---- the classic per-setting calls ---- */
#define INTSETTING(setfn, getfn, T, name) \
	KAPI RECERR setfn(int32_t sid, T v) { KLOCK; return sset_int(sid, name, (int)v); } \
	KAPI RECERR getfn(int32_t sid, T *v) { KLOCK; if (!valid_sid(sid)) { return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection"); } \
		if (!v) { return fail(rc::API_PARAMETER_ERR, 0, "no output"); } *v = (T)sint(sid, name); return rc::REC_OK; }

INTSETTING(kRecSetSingleLanguageDetection, kRecGetSingleLanguageDetection, BOOL32, "Kernel.Languages.SingleLanguageDetection")

KAPI RECERR kRecSetImgFormat(int32_t sid, int32_t lineOrder, int32_t padding, int32_t rgbOrder)
{
	KLOCK;
	RECERR r = sset_int(sid, "Kernel.Img.LineOrder", lineOrder);
	if (!r) r = sset_int(sid, "Kernel.Img.Padding", padding);
	if (!r) r = sset_int(sid, "Kernel.Img.RGBOrder", rgbOrder);
	return r;
}

KAPI RECERR kRecGetImgFormat(int32_t sid, int32_t *lineOrder, int32_t *padding, int32_t *rgbOrder)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection");
	if (lineOrder) *lineOrder = sint(sid, "Kernel.Img.LineOrder");
	if (padding) *padding = sint(sid, "Kernel.Img.Padding");
	if (rgbOrder) *rgbOrder = sint(sid, "Kernel.Img.RGBOrder");
	return rc::REC_OK;
}

/* ---- code pages ---- */
static size_t g_cpEnum = 0;

static RECERR cp_enum(WCH *buf, int32_t bytes)
{
	if (g_cpEnum >= sizeof k_codepages / sizeof k_codepages[0]) {
		copyw(buf, bytes / 2, u"");
		return rc::CHR_NOMORE_WARN;
	}
	copyw(buf, bytes / 2, u16(std::string(k_codepages[g_cpEnum++].name)));
	return rc::REC_OK;
}

KAPI RECERR kRecGetFirstCodePage(WCH *buf, int32_t bytes) { KLOCK; g_cpEnum = 0; return cp_enum(buf, bytes); }
KAPI RECERR kRecGetNextCodePage(WCH *buf, int32_t bytes) { KLOCK; return cp_enum(buf, bytes); }

KAPI RECERR kRecSetCodePageW(int32_t sid, const WCH *name)
{
	KLOCK;
	const CodePage *c = find_cp(u8(name));
	if (!c) return fail(rc::CHR_ILLEGALSETTING_ERR, 0, "unknown code page " + u8(name));
	return sset_str(sid, "Kernel.Chr.CodePage", c->name);
}

KAPI RECERR kRecGetCodePage(int32_t sid, WCH *buf, int32_t bytes)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection");
	copyw(buf, bytes / 2, u16(sstr(sid, "Kernel.Chr.CodePage")));
	return rc::REC_OK;
}

KAPI RECERR kRecConvertCodePage2Unicode(int32_t sid, const uint8_t *bytes, size_t *len, WCH *code)
{
	KLOCK;
	if (!bytes || !len || !code || *len == 0) return fail(rc::API_PARAMETER_ERR, 0, "kRecConvertCodePage2Unicode: no input");
	std::string cs = cp_iconv_name(u16(sstr(sid, "Kernel.Chr.CodePage")));
	iconv_t cd = iconv_open("UTF-16LE", cs.c_str());
	if (cd == (iconv_t)-1) return fail(rc::CHR_ILLEGALSETTING_ERR, errno, "no converter for " + cs);
	/* the shortest prefix of the bytes that makes one character */
	for (size_t n = 1; n <= *len && n <= 4; n++) {
		char16_t out[2];
		char *in = (char *)bytes, *o = (char *)out;
		size_t inLeft = n, outLeft = sizeof out;
		iconv(cd, nullptr, nullptr, nullptr, nullptr);
		if (iconv(cd, &in, &inLeft, &o, &outLeft) != (size_t)-1 && outLeft < sizeof out) {
			*code = out[0];
			*len = n;
			iconv_close(cd);
			return rc::REC_OK;
		}
	}
	iconv_close(cd);
	return fail(rc::CHR_ILLEGALCODE_ERR, bytes[0], "the bytes are no character of " + cs);
}

KAPI RECERR kRecConvertUnicode2CodePage(int32_t sid, WCH code, uint8_t *bytes, size_t *len)
{
	KLOCK;
	if (!bytes || !len) return fail(rc::API_PARAMETER_ERR, 0, "kRecConvertUnicode2CodePage: no buffer");
	std::string cs = cp_iconv_name(u16(sstr(sid, "Kernel.Chr.CodePage")));
	iconv_t cd = iconv_open(cs.c_str(), "UTF-16LE");
	if (cd == (iconv_t)-1) return fail(rc::CHR_ILLEGALSETTING_ERR, errno, "no converter for " + cs);
	char16_t in16[1] = { code };
	char out[8], *in = (char *)in16, *o = out;
	size_t inLeft = 2, outLeft = sizeof out;
	size_t r = iconv(cd, &in, &inLeft, &o, &outLeft);
	iconv_close(cd);
	if (r == (size_t)-1) return fail(rc::CHR_MISSINGEXPORT_ERR, code, "the character is not in " + cs);
	size_t n = o - out;
	if (n > *len) { *len = n; return fail(rc::API_PARAMETER_ERR, 0, "the buffer is too small"); }
	memcpy(bytes, out, n);
	*len = n;
	return rc::REC_OK;
}

/* ---- languages ---- */
KAPI RECERR kRecSetLanguages(int32_t sid, const int32_t *ena)
{
	KLOCK;
	if (!ena) return fail(rc::API_PARAMETER_ERR, 0, "no languages");
	Node *n = named("Kernel.Languages");
	if (RECERR r = check(sid, n, k_intarray)) return r;
	std::vector<int> a(ena, ena + LANG_COUNT);
	for (int &x : a) x = x ? 1 : 0;
	value_set(sid, n).ia = a;
	return rc::REC_OK;
}

KAPI RECERR kRecGetLanguages(int32_t sid, int32_t *ena)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection");
	if (!ena) return fail(rc::API_PARAMETER_ERR, 0, "no languages");
	std::vector<int> a = sarr(sid, "Kernel.Languages");
	for (int i = 0; i < LANG_COUNT; i++) ena[i] = a[i];
	return rc::REC_OK;
}

/* MANAGE_LANG: SET_LANG 0 (only this one), ADD_LANG 1, REMOVE_LANG 2 */
KAPI RECERR kRecManageLanguages(int32_t sid, int32_t action, int32_t lang)
{
	KLOCK;
	Node *n = named("Kernel.Languages");
	if (RECERR r = check(sid, n, k_intarray)) return r;
	if (lang < 0 || lang >= LANG_COUNT || action < 0 || action > 2) return fail(rc::API_PARAMETER_ERR, lang, "bad language or action");
	Value &v = value_set(sid, n);
	if (action == 0) std::fill(v.ia.begin(), v.ia.end(), 0);
	v.ia[lang] = action != 2;
	return rc::REC_OK;
}

KAPI RECERR kRecSetLanguagesPlus(int32_t sid, const WCH *chars) { KLOCK; return sset_ustr(sid, "Kernel.Languages.LanguagesPlus", u16(chars)); }

KAPI RECERR kRecGetLanguagesPlus(int32_t sid, WCH *buf, int32_t bytes)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection");
	copyw(buf, bytes / 2, sustr(sid, "Kernel.Languages.LanguagesPlus"));
	return rc::REC_OK;
}

KAPI RECERR kRecGetLanguageInfo(int32_t lang, LANGUAGE_INFO *info)
{
	if (lang < 0 || lang >= LANG_COUNT || !info) return fail(rc::API_PARAMETER_ERR, lang, "no language " + std::to_string(lang));
	copyw(info->EnglishName, 64, u16(std::string(k_langs[lang].name)));
	return rc::REC_OK;
}

/* by English name or by tesseract's language code */
KAPI RECERR kRecFindLanguage(const WCH *name, int32_t *lang)
{
	std::string n = u8(name);
	for (int i = 0; i < LANG_COUNT; i++)
		if (strcasecmp(k_langs[i].name, n.c_str()) == 0 || (k_langs[i].tess && strcasecmp(k_langs[i].tess, n.c_str()) == 0)) {
			if (lang) *lang = i;
			return rc::REC_OK;
		}
	return fail(rc::CHR_LANG_NOTFOUND_ERR, 0, "no language " + n);
}

/* the spell languages: kernelapi_recog.cpp */

/* ---- bar code types (Kernel.BarTypes; the names are the BAR_TYPE names) ---- */
static const char *const k_barNames[41] = { "EAN13", "EAN8", "UPC_A", "UPC_E", "ITF", "C39", "C39_EXT", "C93", "C128", "UCC128",
	"CODABAR", "C11", "MSI", "2OF5", "MATRIX25", "C32", "ADD2", "ADD5", "PATCH", "POSTNET", "PLANET", "4STATE_USPS", "RM4SCC", "KIX",
	"AUSPOST", "DATABAR", "DATABAR_LTD", "DATABAR_EXP", "PDF417", "MICROPDF417", "DMATRIX", "QR", "MICROQR", "AZTEC", "MAXICODE",
	"ISBN10", "ISBN13", "PHARMA", "TELEPEN", "C16K", "C49" };

KAPI RECERR kRecGetBarTypes(int32_t sid, int32_t *ena)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection");
	if (!ena) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	std::vector<int> a = sarr(sid, "Kernel.BarTypes");
	for (int i = 0; i < 41; i++) ena[i] = a[i];
	return rc::REC_OK;
}

KAPI RECERR kRecSetBarTypes(int32_t sid, const int32_t *ena)
{
	KLOCK;
	Node *n = named("Kernel.BarTypes");
	if (RECERR r = check(sid, n, k_intarray)) return r;
	if (!ena) return fail(rc::API_PARAMETER_ERR, 0, "no bar types");
	std::vector<int> a(ena, ena + 41);
	for (int &x : a) x = x ? 1 : 0;
	value_set(sid, n).ia = a;
	return rc::REC_OK;
}

KAPI RECERR kRecGetBarTypeName(int32_t type, const char **name)
{
	if (type < 0 || type >= 41) return fail(rc::API_PARAMETER_ERR, type, "no bar code type " + std::to_string(type));
	if (name) *name = k_barNames[type];
	return rc::REC_OK;
}

KAPI RECERR kRecSetImfLoadFlags(int32_t sid, uint32_t flags) { KLOCK; return sset_int(sid, "Kernel.Imf.LoadFlags", (int)flags); }
