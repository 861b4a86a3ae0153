/*
 * iproplus_scan.cpp -- stand-in for IproPlus.dll (see iproplus.h): scanning. Engine.GetScanners, the Scanners
 * collection (the scanner wizard, Scanners.SaveSettings), the Scanner (its settings, Init, ScanPages),
 * Document.ScanImage, Document.SaveImages and the scan step of the workflows. NOT the maker's engine and no scanner
 * driver: the scanners are those of the kernel's scanning interface (kernelapi_scan.cpp), i.e. one virtual scanner
 * whose feeder holds the image files of the folder that the scanner settings file names (bin/SCANNER.INI: the
 * folder Samples/Inputs/Scanner); with no such folder no scanner is installed and Scanners.Count is 0.
 *
 * Engine.GetScanners starts the kernel's scanning interface (kRecScanInit with SCANNER.INI, SCINI_APPDATA) once.
 * The scanner's settings are the engine's (settings collection 0), which every document's scan uses. Scanner.Init
 * starts the scanning interface again: the feeder holds the folder's sheets again and the settings are the defaults.
 * Brightness and contrast are given in the scanner's units, 0 to its maximum (kRecGetScanBrightnessMaxVal,
 * kRecGetScanContrastMaxVal), or in percent. SetScanArea(left, top, width, height) is in 1/1200 inch. The scanner wizard has no window: it selects the
 * virtual scanner (kRecScannerWizard). A scan (Document.ScanImage, the workflow's scan step, Scanner.ScanPages) takes
 * every sheet of the ADF, or the one sheet of the flatbed; the workflow parameter SP_SCI_SCANNERNAME, when set, names
 * the scanner.
 *
 * Scanners.SaveSettings writes the installed scanners and their settings, plain text:
 *     ; scanner settings of the IproPlus stand-in (Scanners.SaveSettings)
 *     [<scanner name>]
 *     Model=<model>
 *     Initialized=<0|1>
 *     PaperSources=<RSDPS flags>  Resolutions=<RSDRS flags>  ColorModes=<RSDII flags>  Dropouts=<RSDLC flags>
 *     ScannerSize=<width> <height>                            (1/1200 inch)
 *     PaperSource=, Resolution=, ColorMode=, Brightness=, Contrast= (percent), Dropout=, ScanArea=<l> <t> <w> <h>
 *     (one key a line)
 *
 * Document.SaveImages(file, format, multiPage, range, numberingBase, numberingDigits, imageIndex): the images of the
 * pages of range (a page index or a list; empty: every page), image index II_CURRENT unless given; multiPage (the
 * default) puts them in one file (a format that holds one page only gets the first), otherwise each page goes to a
 * file of its own named <file name><number><extension>, numbered from numberingBase (1) with numberingDigits (3)
 * digits.
 */
#include "iproplus.h"
#include <cstring>
#include <cerrno>
#include <algorithm>
#include <unistd.h>

KAPI RECERR kRecScanInit(void *hWnd, const WCH *pScanIni, int32_t iniLoc, const WCH *pISIScustID);
KAPI RECERR kRecScanQuit();
KAPI RECERR kRecGetScanners(int32_t sid, int32_t *count, WCH **names);
KAPI RECERR kRecDeleteScannerNames(WCH *names);
KAPI RECERR kRecSetScannerSelected(int32_t sid, const WCH *scanner, void *reserved);
KAPI RECERR kRecScannerWizard(void *hWnd, const WCH *pProduct);
KAPI RECERR kRecGetScannerModel(int32_t sid, WCH *buf, int32_t size);
KAPI RECERR kRecGetScannerFlatbedSize(int32_t sid, SIZE *size);
KAPI RECERR kRecGetScanPaperSourceCapa(int32_t sid, int32_t *capa);
KAPI RECERR kRecSetScanPaperSource(int32_t sid, int32_t source);
KAPI RECERR kRecGetScanResolutionCapa(int32_t sid, int32_t *capa);
KAPI RECERR kRecSetScanResolution(int32_t sid, uint32_t resolution);
KAPI RECERR kRecGetScanBitsPerSampleCapa(int32_t sid, int32_t *capa);
KAPI RECERR kRecSetScanBitsPerSample(int32_t sid, int32_t bits);
KAPI RECERR kRecGetScanBrightnessMaxVal(int32_t sid, uint32_t *max);
KAPI RECERR kRecSetScanBrightness(int32_t sid, uint32_t percent);
KAPI RECERR kRecGetScanContrastMaxVal(int32_t sid, uint32_t *max);
KAPI RECERR kRecSetScanContrast(int32_t sid, uint32_t percent);
KAPI RECERR kRecGetScanDropoutCapa(int32_t sid, int32_t *capa);
KAPI RECERR kRecSetScanDropout(int32_t sid, int32_t dropout);
KAPI RECERR kRecSetScanArea(int32_t sid, const RECT *area);
KAPI RECERR kRecSetScanDefaults(int32_t sid);

using namespace ipro;

namespace {

const int SID = 0;                 /* the engine's settings collection: the scanner's settings */

/* the settings the scanner was given since its Init (the kernel keeps them but has no getters) */
struct Settings {
	int source = 0x10, resolution = 300, colorMode = 1, brightness = 50, contrast = 50, dropout = 0;
	int area[4] = { 0, 0, 0, 0 };
};
struct ScanState { std::u16string name; };
bool g_started = false;
std::map<std::u16string, bool> g_inited;
std::map<std::u16string, Settings> g_settings;

HR start()
{
	if (HR r = engine_check()) return r;
	if (!g_started) {
		if (RECERR r = kRecScanInit(nullptr, u"SCANNER.INI", 0, nullptr); r & 0x80000000u) return (HR)r;
		g_started = true;
	}
	return S_OK;
}

std::vector<std::u16string> names()
{
	std::vector<std::u16string> v;
	int32_t n = 0;
	WCH *list = nullptr;
	if (kRecGetScanners(SID, &n, &list) & 0x80000000u) return v;
	const WCH *s = list;
	for (int i = 0; i < n; i++) { v.push_back(kst::u16(s)); s += v.back().size() + 1; }
	kRecDeleteScannerNames(list);
	return v;
}

/* ---- Engine.GetScanners, Scanners ---- */
HR e_scanners(void *, void **out)
{
	KLOCK;
	if (HR r = start()) return r;
	return give(out, "Scanners", std::make_shared<int>(0));
}

HR sc_item_at(const std::u16string &name, void **out) { return give(out, "Scanner", std::make_shared<ScanState>(ScanState{ name })); }
Coll scanners_coll()
{
	return Coll{ [] { KLOCK; return (int)names().size(); },
		[](int i, void **out) -> HR {
			KLOCK;
			auto n = names();
			if (i < 0 || i >= (int)n.size()) return DISP_E_BADINDEX;
			return sc_item_at(n[i], out);
		} };
}
HR ss_enum(void *, void **out) { return new_enum(scanners_coll(), out); }
HR ss_count(void *, int32_t *n) { *n = scanners_coll().count(); return S_OK; }
HR ss_item(void *, VARIANT item, void **out)
{
	if (item.vt != VT_BSTR) return scanners_coll().item(v_int(item, -1), out);
	KLOCK;
	for (const std::u16string &n : names())
		if (n == ws(item.bstrVal)) return sc_item_at(n, out);
	return (HR)kst::fail(rc::RSD_NODRIVER, 0, "no scanner " + s8(item.bstrVal));
}
HR ss_wizard(void *, BSTR app, void *, int16_t)
{
	KLOCK;
	return hr(kRecScannerWizard(nullptr, kst::u16(s8(app)).c_str()));
}

HR scanner_write(FILE *f, const std::u16string &name)
{
	WCH model[512] = {};
	int32_t ps = 0, rs = 0, cm = 0, dr = 0;
	SIZE size = {};
	RECERR r = kRecGetScannerModel(SID, model, 512);
	if (!r) r = kRecGetScanPaperSourceCapa(SID, &ps);
	if (!r) r = kRecGetScanResolutionCapa(SID, &rs);
	if (!r) r = kRecGetScanBitsPerSampleCapa(SID, &cm);
	if (!r) r = kRecGetScanDropoutCapa(SID, &dr);
	if (!r) r = kRecGetScannerFlatbedSize(SID, &size);
	if (r) return (HR)r;
	const Settings &s = g_settings[name];
	fprintf(f, "[%s]\nModel=%s\nInitialized=%d\nPaperSources=%d\nResolutions=%d\nColorModes=%d\nDropouts=%d\nScannerSize=%d %d\n"
		"PaperSource=%d\nResolution=%d\nColorMode=%d\nBrightness=%d\nContrast=%d\nDropout=%d\nScanArea=%d %d %d %d\n",
		kst::u8(name).c_str(), kst::u8(model).c_str(), g_inited[name] ? 1 : 0, ps, rs, cm, dr, size.cx, size.cy, s.source,
		s.resolution, s.colorMode, s.brightness, s.contrast, s.dropout, s.area[0], s.area[1], s.area[2], s.area[3]);
	return S_OK;
}

HR ss_savesettings(void *, BSTR file)
{
	KLOCK;
	std::string path = s8(file);
	FILE *f = fopen(path.c_str(), "w");
	if (!f) return (HR)kst::fail(rc::FILE_OPEN_ERR, errno, "cannot write " + path);
	fprintf(f, "; scanner settings of the IproPlus stand-in (Scanners.SaveSettings)\n");
	HR r = S_OK;
	for (const std::u16string &n : names())
		if ((r = scanner_write(f, n))) break;
	if (fclose(f) != 0 && !r) r = (HR)kst::fail(rc::FILE_WRITE_ERR, errno, "cannot write " + path);
	return r;
}

SLOT(Engine, 18, e_scanners);
SLOT(Scanners, 7, ss_enum);
SLOT(Scanners, 8, ss_item);
SLOT(Scanners, 9, ss_count);
SLOT(Scanners, 13, ss_wizard);
SLOT(Scanners, 15, ss_savesettings);

/* ---- Scanner ---- */
const std::u16string &nm(void *self) { return st<ScanState>(self).name; }
Settings &set(void *self) { return g_settings[nm(self)]; }
/* the scanner's calls need its Init; the kernel answers for the selected scanner */
HR ready(void *self)
{
	if (HR r = start()) return r;
	if (!g_inited[nm(self)]) return (HR)kst::fail(rc::RSD_NOTLOADED, 0, "the scanner is not initialised (Scanner.Init): " + kst::u8(nm(self)));
	return S_OK;
}
#define READY KLOCK; if (HR r_ = ready(self)) return r_

HR s_name(void *self, BSTR *s) { *s = bstr(nm(self)); return S_OK; }
HR s_version(void *self, BSTR *s)
{
	READY;
	WCH model[512] = {};
	RECERR r = kRecGetScannerModel(SID, model, 512);
	*s = bstr(kst::u16(model) + u" " + kst::u16(std::to_string(kRecGetVersion())));
	return hr(r);
}
HR s_initialized(void *self, VBOOL *v) { KLOCK; *v = vb(g_inited[nm(self)]); return S_OK; }

HR s_init(void *self, int16_t async, BSTR)
{
	(void)async;
	KLOCK;
	if (HR r = start()) return r;
	kRecScanQuit();
	g_started = false;
	if (HR r = start()) return r;
	g_inited.clear();
	if (RECERR r = kRecSetScannerSelected(SID, nm(self).c_str(), nullptr)) return hr(r);
	g_inited[nm(self)] = true;
	set(self) = Settings();
	return S_OK;
}
HR s_setdefaults(void *self)
{
	READY;
	if (RECERR r = kRecSetScanDefaults(SID)) return hr(r);
	set(self) = Settings();
	return S_OK;
}

template <RECERR (*F)(int32_t, int32_t *)> HR capa(void *self, int32_t *v) { READY; return hr(F(SID, v)); }
HR s_size(void *self, int32_t *w, int32_t *h)
{
	READY;
	SIZE size = {};
	RECERR r = kRecGetScannerFlatbedSize(SID, &size);
	*w = size.cx;
	*h = size.cy;
	return hr(r);
}

HR s_getsource(void *self, int32_t *v) { READY; *v = set(self).source; return S_OK; }
HR s_setsource(void *self, int32_t v) { READY; if (RECERR r = kRecSetScanPaperSource(SID, v)) return hr(r); set(self).source = v; return S_OK; }
HR s_getres(void *self, int32_t *v) { READY; *v = set(self).resolution; return S_OK; }
HR s_setres(void *self, int32_t v) { READY; if (RECERR r = kRecSetScanResolution(SID, v)) return hr(r); set(self).resolution = v; return S_OK; }
HR s_getcolor(void *self, int32_t *v) { READY; *v = set(self).colorMode; return S_OK; }
HR s_setcolor(void *self, int32_t v) { READY; if (RECERR r = kRecSetScanBitsPerSample(SID, v)) return hr(r); set(self).colorMode = v; return S_OK; }
HR s_getdropout(void *self, int32_t *v) { READY; *v = set(self).dropout; return S_OK; }
HR s_setdropout(void *self, int32_t v) { READY; if (RECERR r = kRecSetScanDropout(SID, v)) return hr(r); set(self).dropout = v; return S_OK; }

template <RECERR (*Max)(int32_t, uint32_t *)> HR s_max(void *self, int32_t *v)
{
	READY;
	uint32_t m = 0;
	RECERR r = Max(SID, &m);
	*v = (int32_t)m;
	return hr(r);
}
/* Get/SetBrightness and Get/SetContrast(percent, value): value in percent or in the scanner's units (0..max) */
template <RECERR (*Max)(int32_t, uint32_t *), RECERR (*Set)(int32_t, uint32_t), bool Bright>
HR s_setlevel(void *self, int16_t percent, int32_t value)
{
	READY;
	uint32_t m = 0;
	if (RECERR r = Max(SID, &m)) return hr(r);
	int p = percent || !m ? value : (int)((value * 100LL + m / 2) / m);
	if (RECERR r = Set(SID, p < 0 ? 0xFFFFFFFFu : (uint32_t)p)) return hr(r);
	(Bright ? set(self).brightness : set(self).contrast) = p;
	return S_OK;
}
template <RECERR (*Max)(int32_t, uint32_t *), bool Bright> HR s_getlevel(void *self, int16_t percent, int32_t *value)
{
	READY;
	uint32_t m = 0;
	if (RECERR r = Max(SID, &m)) return hr(r);
	int p = Bright ? set(self).brightness : set(self).contrast;
	*value = percent ? p : (int)((p * (int64_t)m + 50) / 100);
	return S_OK;
}

HR s_setarea(void *self, int32_t l, int32_t t, int32_t w, int32_t h)
{
	READY;
	RECT a = { l, t, l + w, t + h };
	if (RECERR r = kRecSetScanArea(SID, &a)) return hr(r);
	int *v = set(self).area;
	v[0] = l; v[1] = t; v[2] = w; v[3] = h;
	return S_OK;
}

/* ScanPages(file, format, async, append): the scanned sheets, one after another, in an image file */
HR s_scanpages(void *self, BSTR file, int32_t format, int16_t async, int16_t append)
{
	(void)async;
	READY;
	std::vector<std::u16string> files;
	RECERR r = kst::scan_files(SID, files);
	for (size_t i = 0; i < files.size(); i++) {
		HPAGE h = nullptr;
		if (!(r & 0x80000000u)) r = kRecLoadImgFW(SID, files[i].c_str(), &h, 0);
		if (!(r & 0x80000000u)) r = kRecSaveImgFW(SID, ws(file).c_str(), format, h, kst::II_ORIGINAL, append || i > 0);
		if (h) kRecFreeImg(h);
		unlink(kst::u8(files[i]).c_str());
	}
	return hr(r);
}

SLOT(Scanner, 7, s_name);
SLOT(Scanner, 8, s_version);
SLOT(Scanner, 9, s_initialized);
SLOT(Scanner, 12, capa<kRecGetScanPaperSourceCapa>);
SLOT(Scanner, 13, s_getsource);
SLOT(Scanner, 14, s_setsource);
SLOT(Scanner, 21, capa<kRecGetScanResolutionCapa>);
SLOT(Scanner, 22, s_getres);
SLOT(Scanner, 23, s_setres);
SLOT(Scanner, 28, (s_max<kRecGetScanBrightnessMaxVal>));
SLOT(Scanner, 30, (s_getlevel<kRecGetScanBrightnessMaxVal, true>));
SLOT(Scanner, 31, (s_setlevel<kRecGetScanBrightnessMaxVal, kRecSetScanBrightness, true>));
SLOT(Scanner, 32, (s_max<kRecGetScanContrastMaxVal>));
SLOT(Scanner, 34, (s_getlevel<kRecGetScanContrastMaxVal, false>));
SLOT(Scanner, 35, (s_setlevel<kRecGetScanContrastMaxVal, kRecSetScanContrast, false>));
SLOT(Scanner, 36, capa<kRecGetScanBitsPerSampleCapa>);
SLOT(Scanner, 37, s_getcolor);
SLOT(Scanner, 38, s_setcolor);
SLOT(Scanner, 39, capa<kRecGetScanDropoutCapa>);
SLOT(Scanner, 40, s_getdropout);
SLOT(Scanner, 41, s_setdropout);
SLOT(Scanner, 44, s_init);
SLOT(Scanner, 45, s_setdefaults);
SLOT(Scanner, 53, s_size);
SLOT(Scanner, 60, s_setarea);
SLOT(Scanner, 65, s_scanpages);

/* ---- Document.ScanImage(scanner, insertPos, out firstPage) ---- */
HR d_scanimage(void *self, void *scanner, int32_t pos, void **first)
{
	KLOCK;
	DocRef d = ref<DocState>(self);
	std::u16string name = scanner ? st<ScanState>(scanner).name : u"";
	std::vector<int> added;
	if (HR r = scan_into(d, name, pos, added)) return r;
	if (first) return added.empty() ? (*first = nullptr, S_OK) : page_obj(d, added[0], first);
	return S_OK;
}

/* ---- Document.SaveImages ---- */
HR d_saveimages(void *self, BSTR file, int32_t format, VARIANT multi, VARIANT range, VARIANT base, VARIANT digits, VARIANT ii)
{
	KLOCK;
	DocState &d = st<DocState>(self);
	std::vector<int> which = v_ints(range);
	if (which.empty())
		for (int i = 0; i < (int)d.pages.size(); i++) which.push_back(i);
	if (which.empty()) return (HR)kst::fail(rc::PAGE_NOTFOUND_ERR, 0, "the document has no pages");
	std::u16string name = ws(file);
	bool one = v_int(multi, 1) != 0;
	size_t dot = name.rfind(u'.'), slash = name.rfind(u'/');
	if (dot == std::u16string::npos || (slash != std::u16string::npos && dot < slash)) dot = name.size();
	for (size_t k = 0; k < which.size(); k++) {
		if (which[k] < 0 || which[k] >= (int)d.pages.size()) return (HR)kst::fail(rc::PAGE_NOTFOUND_ERR, which[k], "no page " + std::to_string(which[k]));
		std::u16string out = name;
		if (!one) {
			std::string n = std::to_string(v_int(base, 1) + (int)k);
			while ((int)n.size() < v_int(digits, 3)) n = "0" + n;
			out = name.substr(0, dot) + kst::u16(n) + name.substr(dot);
		}
		RECERR r = kRecSaveImgFW(d.sid, out.c_str(), format, d.pages[which[k]]->handle(), v_int(ii, kst::II_CURRENT), one && k > 0);
		if (one && k > 0 && r == rc::IMF_APPEND_ERR) break;   /* the format holds one page */
		if (r & 0x80000000u) return (HR)r;
	}
	return S_OK;
}

SLOT(Document, 114, d_scanimage);
SLOT(Document, 116, d_saveimages);

} /* namespace */

namespace ipro {

/* the sheets that the scanner (name; empty: the selected one) scans, loaded into the document before pos (-1: after
   the last page); added: their indices */
HR scan_into(const DocRef &d, const std::u16string &name, int pos, std::vector<int> &added)
{
	KLOCK;
	if (HR r = start()) return r;
	if (!name.empty()) {
		auto n = names();
		if (std::find(n.begin(), n.end(), name) == n.end()) return (HR)kst::fail(rc::RSD_NODRIVER, 0, "no scanner " + kst::u8(name));
	}
	std::vector<std::u16string> files;
	RECERR r = kst::scan_files(SID, files);
	if (pos < 0 || pos > (int)d->pages.size()) pos = (int)d->pages.size();
	for (const std::u16string &file : files) {
		kst::Page *p = nullptr;
		if (!(r & 0x80000000u)) r = kst::page_load(d->sid, kst::u8(file), 0, &p);
		if (p) {
			d->pages.insert(d->pages.begin() + pos, std::make_shared<PageBox>(p));
			added.push_back(pos++);
		}
		unlink(kst::u8(file).c_str());
	}
	if (!added.empty()) d->active = added[0];
	return hr(r);
}

} /* namespace ipro */
