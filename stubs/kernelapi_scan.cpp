/*
 * kernelapi_scan.cpp -- stand-in for the OCR engine's scanning interface (kernelapi: kRecScanInit, kRecGetScanners,
 * kRecScan*, the scanner wizard). NOT the maker's engine and no scanner driver: there is one virtual scanner whose
 * feeder holds the image files of a folder that the scanner settings file names.
 *
 * Scanner settings file (kRecScanInit's pScanIni, "SCANNER.INI" in the samples), plain text:
 *     ; comment
 *     [Scanner]
 *     Feeder=../Samples/Inputs/Scanner
 * Feeder is the folder of the feeder's images; a relative folder is taken from the folder of the settings file.
 * Where kRecScanInit reads the file (iniLoc, SCAN_INI; the samples' SCAN_INI_REINIT, SCAN_INI_NONE, INI_RESET and
 * READ_INI_VISUAL are SCINI_APPDATA):
 *     SCINI_APPDATA      $XDG_CONFIG_HOME (or ~/.config) + /Galtarix/CSDK22/ + the file's name
 *     SCINI_COMMAPPDATA  /etc/xdg/Galtarix/CSDK22/ + the file's name
 *     SCINI_INSTALL      the folder of libkernelapi.so + the file's name
 *     SCINI_CURRENT      pScanIni as it is given (a relative name from the current directory)
 * When SCINI_APPDATA or SCINI_COMMAPPDATA has no such file, the engine's default beside libkernelapi.so is read: the
 * build installs stubs/SCANNER.INI there (bin/SCANNER.INI), whose feeder is Samples/Inputs/Scanner of this tree.
 * With no settings file, or no Feeder in it, no scanner is installed: kRecGetScanners lists none and the scanner
 * calls answer RSD_NODRIVER. A Feeder folder that does not exist is a scanner that is not connected.
 *
 * The feeder: kRecScanInit loads it with every page of the folder's image files in the order of their names (a
 * multi-page TIFF gives one sheet a page); the ADF takes them one after another, the flatbed always scans the first.
 * The paper sources are the flatbed, the ADF and RSDPS_ADF_AUTO (the ADF while it holds sheets, else the flatbed).
 * A scan lays the sheet at the top left corner of the 8.5 x 14 inch bed (the bed and the scanning area are in 1200 dpi
 * units), keeps the part of it in the scanning area, takes the dropout colour's channel as the gray of a black-and-
 * white or gray scan, scales it to the scanning resolution, applies brightness and contrast (percent, 50 is neutral),
 * makes it 1-bit (at the middle gray), 8-bit gray or 24-bit colour and writes it in the image format asked for.
 * The scan parameters are kept per settings collection (kRecSetScanDefaults sets them back: ADF, 300 dpi, 1-bit).
 * kRecProcessPagesEx/RecProcessPagesExW with no image files scan from the collection's selected scanner: the ADF all
 * its sheets, the flatbed one page. The scanner wizard has no window: it selects the virtual scanner for the
 * collections that select none.
 */
#include "engine.h"
#include <cstring>
#include <cstdlib>
#include <algorithm>
#include <dirent.h>
#include <dlfcn.h>
#include <sys/stat.h>

namespace kst {

/* RSDPS, RSDAS, RSDII, RSDRS, RSDLC (the C# ArgTypes) */
enum { RSDPS_FLATBED = 1 << 0, RSDPS_ADF_AUTO = 1 << 2, RSDPS_ADF = 1 << 4 };
enum { RSDAS_ADF_EMPTY = 1, RSDAS_ADF_READY = 2, RSDAS_NOTCONNECTED = 7 };
enum { RSDII_BW = 1 << 0, RSDII_GRAY8 = 1 << 3, RSDII_COLOR8 = 1 << 7 };
enum { RSDLC_RED = 1 << 1, RSDLC_GREEN = 1 << 2, RSDLC_BLUE = 1 << 3 };
enum { SCINI_APPDATA = 0, SCINI_COMMAPPDATA = 1, SCINI_INSTALL = 2, SCINI_CURRENT = 3 };

static const char16_t k_name[] = u"Galtarix Virtual Scanner";
static const int k_bedWidth = 10200, k_bedHeight = 16800;    /* 8.5 x 14 inch in 1200 dpi */
static const int k_resolutions[] = { 75, 100, 150, 200, 240, 300, 400, 600 };

struct Sheet { std::string file; int index; };

struct ScanParams {
	int source = RSDPS_ADF;
	int resolution = 300;
	int bits = RSDII_BW;
	int brightness = 50, contrast = 50;    /* percent */
	int dropout = 0;
	RECT area = { 0, 0, 0, 0 };            /* empty: the whole sheet */
};

static int g_initCount = 0;
static bool g_installed = false, g_connected = false, g_wizard = false;
static std::string g_feeder;
static std::vector<Sheet> g_sheets;
static size_t g_next = 0;
static std::map<int, std::u16string> g_selected;
static std::map<int, ScanParams> g_params;
static int g_scanFile = 0;

static std::string dir_of(const std::string &path)
{
	size_t slash = path.rfind('/');
	return slash == std::string::npos ? std::string(".") : path.substr(0, slash);
}

static std::string engine_dir()
{
	Dl_info info;
	if (dladdr((void *)&engine_dir, &info) && info.dli_fname) return dir_of(info.dli_fname);
	return ".";
}

static bool file_there(const std::string &f)
{
	struct stat st;
	return stat(f.c_str(), &st) == 0 && S_ISREG(st.st_mode);
}

static std::string settings_file(const WCH *pScanIni, int iniLoc)
{
	std::string given = pScanIni && *pScanIni ? u8(pScanIni) : "SCANNER.INI";
	if (iniLoc == SCINI_CURRENT) return given;
	std::string name = given.substr(given.rfind('/') + 1), install = engine_dir() + "/" + name;
	if (iniLoc == SCINI_INSTALL) return install;
	std::string dir;
	if (iniLoc == SCINI_COMMAPPDATA) dir = "/etc/xdg";
	else if (const char *x = getenv("XDG_CONFIG_HOME"); x && *x) dir = x;
	else dir = std::string(getenv("HOME") ? getenv("HOME") : "") + "/.config";
	std::string file = dir + "/Galtarix/CSDK22/" + name;
	return file_there(file) ? file : install;
}

/* the Feeder of the settings file, "" if it names none */
static std::string read_feeder(const std::string &file)
{
	FILE *f = fopen(file.c_str(), "r");
	if (!f) return "";
	char line[4096];
	std::string section, feeder;
	while (fgets(line, sizeof line, f)) {
		std::string s(line);
		while (!s.empty() && strchr(" \t\r\n", s.back())) s.pop_back();
		size_t b = s.find_first_not_of(" \t");
		if (b == std::string::npos || s[b] == ';' || s[b] == '#') continue;
		s = s.substr(b);
		if (s[0] == '[') { section = s.substr(1, s.find(']') - 1); continue; }
		size_t eq = s.find('=');
		if (eq == std::string::npos || strcasecmp(section.c_str(), "Scanner") != 0) continue;
		std::string key = s.substr(0, eq), value = s.substr(eq + 1);
		while (!key.empty() && strchr(" \t", key.back())) key.pop_back();
		value.erase(0, value.find_first_not_of(" \t"));
		if (!strcasecmp(key.c_str(), "Feeder")) feeder = value;
	}
	fclose(f);
	if (!feeder.empty() && feeder[0] != '/') feeder = dir_of(file) + "/" + feeder;
	if (char *real = feeder.empty() ? nullptr : realpath(feeder.c_str(), nullptr)) { feeder = real; free(real); }
	return feeder;
}

static void load_feeder()
{
	g_sheets.clear();
	g_next = 0;
	DIR *d = opendir(g_feeder.c_str());
	g_connected = d != nullptr;
	if (!d) return;
	std::vector<std::string> names;
	while (dirent *e = readdir(d))
		if (e->d_name[0] != '.') names.push_back(e->d_name);
	closedir(d);
	std::sort(names.begin(), names.end());
	for (const std::string &n : names) {
		std::string path = g_feeder + "/" + n;
		if (!file_there(path)) continue;
		int pages = image_file_pages(path);
		for (int i = 0; i < pages; i++) g_sheets.push_back({ path, i });
	}
}

static RECERR scanner_of(int sid, ScanParams **params)
{
	if (g_initCount == 0) return fail(rc::RSD_NOTLOADED, 0, "the scanning interface is not initialised (kRecScanInit)");
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	auto s = g_selected.find(sid);
	bool selected = s != g_selected.end() ? s->second == k_name : g_wizard;
	if (!g_installed || !selected) return fail(rc::RSD_NODRIVER, 0, "no scanner is selected (no feeder folder in the scanner settings)");
	if (params) *params = &g_params[sid];
	return rc::REC_OK;
}

#define SCANNER_OR_FAIL(sid, pa) ScanParams *pa = nullptr; if (RECERR e_ = scanner_of(sid, &pa)) return e_

/* the sheet that a scan with the paper source takes (and takes off the feeder) */
static RECERR take_sheet(const ScanParams &pa, Sheet &out)
{
	if (!g_connected) return fail(rc::RSD_NOTCONNECTED, 0, "the feeder folder is not there: " + g_feeder);
	bool adf = pa.source == RSDPS_ADF || (pa.source == RSDPS_ADF_AUTO && g_next < g_sheets.size());
	if (adf) {
		if (g_next >= g_sheets.size()) return fail(rc::RSD_NOPAPER, 0, "the feeder is empty: " + g_feeder);
		out = g_sheets[g_next++];
		return rc::REC_OK;
	}
	if (g_sheets.empty()) return fail(rc::RSD_NOPAPER, 0, "no sheet on the flatbed: the feeder folder has no image " + g_feeder);
	out = g_sheets[0];
	return rc::REC_OK;
}

static int adjust(int v, const ScanParams &pa)
{
	double k = pa.contrast <= 50 ? pa.contrast / 50.0 : 50.0 / std::max(1, 100 - pa.contrast);
	double o = (v - 128) * k + 128 + (pa.brightness - 50) * 2.55;
	return o < 0 ? 0 : o > 255 ? 255 : (int)(o + 0.5);
}

static Pix *scan_image(const ScanParams &pa, Pix *sheet, int dpix, int dpiy)
{
	/* the scanning area (1200 dpi) on the sheet, within the bed */
	RECT a = pa.area;
	if (a.right <= a.left || a.bottom <= a.top) a = { 0, 0, k_bedWidth, k_bedHeight };
	int l = a.left * dpix / 1200, t = a.top * dpiy / 1200;
	int r = std::min(pixGetWidth(sheet), (int)a.right * dpix / 1200), b = std::min(pixGetHeight(sheet), (int)a.bottom * dpiy / 1200);
	if (r <= l || b <= t) return nullptr;
	BOX *box = boxCreate(l, t, r - l, b - t);
	Pix *area = pixClipRectangle(sheet, box, nullptr);
	boxDestroy(&box);
	Pix *img;
	if (pa.bits == RSDII_COLOR8) img = pixConvertTo32(area);
	else if (pixGetDepth(area) == 32 || pixGetColormap(area)) {
		Pix *rgb = pixConvertTo32(area);
		int channel = pa.dropout == RSDLC_RED ? COLOR_RED : pa.dropout == RSDLC_GREEN ? COLOR_GREEN : pa.dropout == RSDLC_BLUE ? COLOR_BLUE : -1;
		img = channel < 0 ? pixConvertRGBToLuminance(rgb) : pixGetRGBComponent(rgb, channel);
		pixDestroy(&rgb);
	}
	else img = pixConvertTo8(area, 0);
	pixDestroy(&area);
	float sx = (float)pa.resolution / dpix, sy = (float)pa.resolution / dpiy;
	Pix *scaled = (sx == 1.0f && sy == 1.0f) ? pixClone(img) : pixScale(img, sx, sy);
	pixDestroy(&img);
	if (pa.brightness != 50 || pa.contrast != 50) {
		int lut[256];
		for (int i = 0; i < 256; i++) lut[i] = adjust(i, pa);
		int w = pixGetWidth(scaled), h = pixGetHeight(scaled), wpl = pixGetWpl(scaled), depth = pixGetDepth(scaled);
		l_uint32 *data = pixGetData(scaled);
		for (int y = 0; y < h; y++) {
			l_uint32 *line = data + y * wpl;
			for (int x = 0; x < w; x++)
				if (depth == 8) SET_DATA_BYTE(line, x, lut[GET_DATA_BYTE(line, x)]);
				else {
					l_int32 cr, cg, cb;
					extractRGBValues(line[x], &cr, &cg, &cb);
					composeRGBPixel(lut[cr], lut[cg], lut[cb], &line[x]);
				}
		}
	}
	Pix *out = pa.bits == RSDII_BW ? pixThresholdToBinary(scaled, 128) : pixClone(scaled);
	pixDestroy(&scaled);
	pixSetResolution(out, pa.resolution, pa.resolution);
	return out;
}

/* scans one sheet into an image file */
static RECERR scan_to_file(int sid, const ScanParams &pa, const std::u16string &file, int format)
{
	Sheet sheet;
	if (RECERR r = take_sheet(pa, sheet)) return r;
	Page *src = nullptr;
	if (RECERR r = page_load(sid, sheet.file, sheet.index, &src); r & 0x80000000u) return r;
	Pix *img = scan_image(pa, src->orig, src->dpix, src->dpiy);
	page_free(src);
	if (!img) return fail(rc::RSD_BADMARGIN, 0, "the scanning area is outside the sheet " + sheet.file);
	HPAGE h = page_register(page_new(img, pa.resolution, pa.resolution));
	RECERR r = kRecSaveImgFW(sid, file.c_str(), format, h, II_ORIGINAL, 0);
	kRecFreeImg(h);
	return r;
}

/* kRecProcessPagesEx and RecProcessPagesExW with no image files: the sheets of the collection's scanner, in temp files */
RECERR scan_files(int sid, std::vector<std::u16string> &files)
{
	SCANNER_OR_FAIL(sid, pa);
	bool feed = pa->source == RSDPS_ADF || (pa->source == RSDPS_ADF_AUTO && g_next < g_sheets.size());
	do {
		std::u16string file = u16(tmp_dir() + "scan" + std::to_string(++g_scanFile) + ".tif");
		if (RECERR r = scan_to_file(sid, *pa, file, FF_TIFLZW); r & 0x80000000u) return r;
		files.push_back(file);
	} while (feed && g_next < g_sheets.size());
	return rc::REC_OK;
}

} /* namespace kst */

using namespace kst;

KAPI RECERR kRecScanInit(void *hWnd, const WCH *pScanIni, int32_t iniLoc, const WCH *pISIScustID)
{
	KLOCK;
	(void)hWnd;
	(void)pISIScustID;
	if (!inited()) return fail(rc::API_NOTINITIALIZED_ERR, 0, "the engine is not initialised (kRecInit)");
	std::string file = settings_file(pScanIni, iniLoc);
	g_feeder = read_feeder(file);
	g_installed = !g_feeder.empty();
	if (g_installed) load_feeder();
	else { g_sheets.clear(); g_connected = false; }
	g_initCount++;
	return rc::REC_OK;
}

KAPI RECERR kRecScanQuit()
{
	KLOCK;
	if (g_initCount == 0) return fail(rc::RSD_NOTLOADED, 0, "the scanning interface is not initialised");
	if (--g_initCount == 0) {
		g_selected.clear();
		g_params.clear();
		g_sheets.clear();
		g_wizard = g_installed = false;
	}
	return rc::REC_OK;
}

/* the names, one after another, each with its terminator */
KAPI RECERR kRecGetScanners(int32_t sid, int32_t *count, WCH **names)
{
	KLOCK;
	(void)sid;
	if (!count || !names) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*count = 0;
	*names = nullptr;
	if (g_initCount == 0) return fail(rc::RSD_NOTLOADED, 0, "the scanning interface is not initialised (kRecScanInit)");
	if (!g_installed) return rc::REC_OK;
	*names = dupw(k_name);
	*count = 1;
	return rc::REC_OK;
}

KAPI RECERR kRecDeleteScannerNames(WCH *names)
{
	free(names);
	return rc::REC_OK;
}

KAPI RECERR kRecSetScannerSelected(int32_t sid, const WCH *scanner, void *reserved)
{
	KLOCK;
	(void)reserved;
	if (g_initCount == 0) return fail(rc::RSD_NOTLOADED, 0, "the scanning interface is not initialised (kRecScanInit)");
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	if (!g_installed || !scanner || u16(scanner) != k_name) return fail(rc::RSD_NODRIVER, 0, "no such scanner: " + u8(scanner));
	g_selected[sid] = k_name;
	return rc::REC_OK;
}

KAPI RECERR kRecGetScannerSelected(int32_t sid, const WCH **scanner)
{
	KLOCK;
	if (!scanner) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*scanner = nullptr;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	*scanner = k_name;
	return rc::REC_OK;
}

KAPI RECERR kRecScannerWizard(void *hWnd, const WCH *pProduct)
{
	KLOCK;
	(void)hWnd;
	(void)pProduct;
	if (g_initCount == 0) return fail(rc::RSD_NOTLOADED, 0, "the scanning interface is not initialised (kRecScanInit)");
	if (!g_installed) return fail(rc::RSD_NODRIVER, 0, "no scanner to set up: no feeder folder in the scanner settings");
	g_wizard = true;
	return rc::REC_OK;
}

KAPI RECERR kRecScannerWizardByName(void *hWnd, const WCH *pScanner, const WCH *pProduct, BOOL32 bSilent)
{
	KLOCK;
	(void)bSilent;
	if (pScanner && *pScanner && u16(pScanner) != k_name) return fail(rc::RSD_NODRIVER, 0, "no such scanner: " + u8(pScanner));
	return kRecScannerWizard(hWnd, pProduct);
}

KAPI RECERR kRecGetScannerManufacturer(int32_t sid, WCH *buf, int32_t size)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	copyw(buf, size, u"Galtarix");
	return rc::REC_OK;
}

KAPI RECERR kRecGetScannerModel(int32_t sid, WCH *buf, int32_t size)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	copyw(buf, size, u"Virtual scanner (feeder: " + u16(g_feeder) + u")");
	return rc::REC_OK;
}

KAPI RECERR kRecGetScannerFlatbedSize(int32_t sid, SIZE *size)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	if (size) *size = { k_bedWidth, k_bedHeight };
	return rc::REC_OK;
}

KAPI RECERR kRecGetScannerADFSize(int32_t sid, SIZE *size)
{
	return kRecGetScannerFlatbedSize(sid, size);
}

KAPI RECERR kRecGetScanPaperSourceCapa(int32_t sid, int32_t *capa)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	if (capa) *capa = RSDPS_FLATBED | RSDPS_ADF | RSDPS_ADF_AUTO;
	return rc::REC_OK;
}

KAPI RECERR kRecSetScanPaperSource(int32_t sid, int32_t source)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (source != RSDPS_FLATBED && source != RSDPS_ADF && source != RSDPS_ADF_AUTO)
		return fail(rc::RSD_BADPAPERSOURCE, source, "the virtual scanner has no paper source " + std::to_string(source));
	pa->source = source;
	return rc::REC_OK;
}

KAPI RECERR kRecGetScanADF(int32_t sid, int32_t *status)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	if (status) *status = !g_connected ? RSDAS_NOTCONNECTED : g_next < g_sheets.size() ? RSDAS_ADF_READY : RSDAS_ADF_EMPTY;
	return rc::REC_OK;
}

KAPI RECERR kRecGetScanResolutionCapa(int32_t sid, int32_t *capa)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	/* RSDRS bits: 75 (1<<0), 100 (1<<1), 150 (1<<2), 200 (1<<3), 240 (1<<4), 300 (1<<5), 400 (1<<6), 600 (1<<8) */
	if (capa) *capa = (1 << 0) | (1 << 1) | (1 << 2) | (1 << 3) | (1 << 4) | (1 << 5) | (1 << 6) | (1 << 8);
	return rc::REC_OK;
}

KAPI RECERR kRecSetScanResolution(int32_t sid, uint32_t resolution)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (std::find(std::begin(k_resolutions), std::end(k_resolutions), (int)resolution) == std::end(k_resolutions))
		return fail(rc::RSD_BADRESOLUTION, (int)resolution, "the virtual scanner does not scan at " + std::to_string(resolution) + " dpi");
	pa->resolution = (int)resolution;
	return rc::REC_OK;
}

KAPI RECERR kRecGetScanBitsPerSampleCapa(int32_t sid, int32_t *capa)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	if (capa) *capa = RSDII_BW | RSDII_GRAY8 | RSDII_COLOR8;
	return rc::REC_OK;
}

KAPI RECERR kRecSetScanBitsPerSample(int32_t sid, int32_t bits)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (bits != RSDII_BW && bits != RSDII_GRAY8 && bits != RSDII_COLOR8)
		return fail(rc::RSD_BADIMAGEINTERP, bits, "the virtual scanner scans 1-bit, 8-bit gray or 24-bit colour");
	pa->bits = bits;
	return rc::REC_OK;
}

KAPI RECERR kRecGetScanBrightnessMaxVal(int32_t sid, uint32_t *max)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	if (max) *max = 255;
	return rc::REC_OK;
}

KAPI RECERR kRecSetScanBrightness(int32_t sid, uint32_t percent)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (percent > 100) return fail(rc::RSD_BADBRIGHTNESS, (int)percent, "brightness is a percent");
	pa->brightness = (int)percent;
	return rc::REC_OK;
}

KAPI RECERR kRecGetScanContrastMaxVal(int32_t sid, uint32_t *max)
{
	return kRecGetScanBrightnessMaxVal(sid, max);
}

KAPI RECERR kRecSetScanContrast(int32_t sid, uint32_t percent)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (percent > 100) return fail(rc::RSD_BADCONTRAST, (int)percent, "contrast is a percent");
	pa->contrast = (int)percent;
	return rc::REC_OK;
}

KAPI RECERR kRecGetScanDropoutCapa(int32_t sid, int32_t *capa)
{
	KLOCK;
	if (RECERR r = scanner_of(sid, nullptr)) return r;
	if (capa) *capa = RSDLC_RED | RSDLC_GREEN | RSDLC_BLUE;
	return rc::REC_OK;
}

KAPI RECERR kRecSetScanDropout(int32_t sid, int32_t dropout)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (dropout != 0 && dropout != RSDLC_RED && dropout != RSDLC_GREEN && dropout != RSDLC_BLUE)
		return fail(rc::RSD_BADLAMPCOLOR, dropout, "the virtual scanner drops out red, green or blue");
	pa->dropout = dropout;
	return rc::REC_OK;
}

KAPI RECERR kRecSetScanArea(int32_t sid, const RECT *area)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (!area || area->left < 0 || area->top < 0 || area->right <= area->left || area->bottom <= area->top ||
		area->right > k_bedWidth || area->bottom > k_bedHeight)
		return fail(rc::RSD_BADMARGIN, 0, "the scanning area is not within the 8.5 x 14 inch bed");
	pa->area = *area;
	return rc::REC_OK;
}

KAPI RECERR kRecSetScanDefaults(int32_t sid)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	*pa = ScanParams();
	return rc::REC_OK;
}

KAPI RECERR kRecScanPage(int32_t sid, const WCH *file, int32_t format)
{
	KLOCK;
	SCANNER_OR_FAIL(sid, pa);
	if (!file || !*file) return fail(rc::API_PARAMETER_ERR, 0, "no image file name");
	return scan_to_file(sid, *pa, file, format);
}
