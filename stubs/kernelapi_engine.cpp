/*
 * kernelapi_engine.cpp -- stand-in for the OCR engine's kernel API (kernelapi): engine life cycle and information.
 * NOT the maker's engine. It covers kRecInit/kRecQuit, the licence calls (always refused: the stand-in has no
 * licence to validate or unlock, and initialising without one works), version, serial number, UI language, the
 * modules table (computed from what the machine has: tesseract and its data for the OCR modules, leptonica for the
 * image modules), temp paths, the last error of a thread and the error texts (from 018's RECERR.cs, see recerr.awk),
 * kRecFree and the trace hooks enter_/leave_recapiLogO (they append to the file named by $GALTARIX_RECAPI_LOG).
 */
#include "engine.h"
#include <tesseract/baseapi.h>
#include <cstdarg>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <atomic>
#include <unistd.h>
#include <sys/stat.h>
#include <dirent.h>
#include <fcntl.h>

namespace kst {

void settings_init();
void settings_quit();
void pages_quit();
void ocr_quit();
void barcodes_quit();
bool ocr_available(std::string &why);
void set_tessdata_dir(const std::string &dir);

static bool g_inited = false;
static std::string g_tmp;
static std::atomic<uint32_t> g_tmpCounter(0);

struct LastError {
	RECERR code = 0;
	int ext = 0;
	std::string text;
};
static thread_local LastError t_last;

std::recursive_mutex &lock()
{
	static std::recursive_mutex m;
	return m;
}

bool inited() { return g_inited; }

RECERR fail(RECERR code, int ext, const std::string &text)
{
	t_last.code = code;
	t_last.ext = ext;
	t_last.text = text;
	return code;
}

RECERR warn(RECERR code, const std::string &text) { return fail(code, 0, text); }

/* ---- strings ---- */
std::u16string u16(const WCH *s)
{
	return s ? std::u16string(s) : std::u16string();
}

std::string u8(const std::u16string &s)
{
	std::string out;
	for (size_t i = 0; i < s.size(); i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < s.size() && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) out += (char)c;
		else if (c < 0x800) { out += (char)(0xC0 | (c >> 6)); out += (char)(0x80 | (c & 0x3F)); }
		else if (c < 0x10000) { out += (char)(0xE0 | (c >> 12)); out += (char)(0x80 | ((c >> 6) & 0x3F)); out += (char)(0x80 | (c & 0x3F)); }
		else { out += (char)(0xF0 | (c >> 18)); out += (char)(0x80 | ((c >> 12) & 0x3F)); out += (char)(0x80 | ((c >> 6) & 0x3F)); out += (char)(0x80 | (c & 0x3F)); }
	}
	return out;
}

std::string u8(const WCH *s) { return s ? u8(std::u16string(s)) : std::string(); }

std::u16string u16(const std::string &s)
{
	std::u16string out;
	for (size_t i = 0; i < s.size();) {
		unsigned char b = s[i];
		uint32_t c;
		int n;
		if (b < 0x80) { c = b; n = 1; }
		else if ((b & 0xE0) == 0xC0) { c = b & 0x1F; n = 2; }
		else if ((b & 0xF0) == 0xE0) { c = b & 0x0F; n = 3; }
		else if ((b & 0xF8) == 0xF0) { c = b & 0x07; n = 4; }
		else { out += (char16_t)b; i++; continue; }   /* not UTF-8: take the byte as Latin-1 */
		if (i + n > s.size()) { out += (char16_t)b; i++; continue; }
		for (int k = 1; k < n; k++) c = (c << 6) | (s[i + k] & 0x3F);
		i += n;
		if (c >= 0x10000) { c -= 0x10000; out += (char16_t)(0xD800 + (c >> 10)); out += (char16_t)(0xDC00 + (c & 0x3FF)); }
		else out += (char16_t)c;
	}
	return out;
}

WCH *dupw(const std::u16string &s)
{
	WCH *p = (WCH *)malloc((s.size() + 1) * sizeof(WCH));
	if (!p) return nullptr;
	memcpy(p, s.data(), s.size() * sizeof(WCH));
	p[s.size()] = 0;
	return p;
}

void copyw(WCH *buf, size_t chars, const std::u16string &s)
{
	if (!buf || chars == 0) return;
	size_t n = s.size() < chars - 1 ? s.size() : chars - 1;
	memcpy(buf, s.data(), n * sizeof(WCH));
	buf[n] = 0;
}

/* ---- temp folder: one per process, removed by kRecQuit ---- */
std::string tmp_dir()
{
	if (g_tmp.empty()) {
		const char *t = getenv("TMPDIR");
		std::string base = (t && *t) ? t : "/tmp";
		if (base.back() != '/') base += '/';
		g_tmp = base + "galtarix-csdk-" + std::to_string(getpid()) + "/";
		mkdir(g_tmp.c_str(), 0700);
	}
	return g_tmp;
}

static void remove_tree(const std::string &dir)
{
	DIR *d = opendir(dir.c_str());
	if (!d) return;
	while (struct dirent *e = readdir(d)) {
		std::string n = e->d_name;
		if (n == "." || n == "..") continue;
		std::string p = dir + "/" + n;
		struct stat st;
		if (lstat(p.c_str(), &st) == 0 && S_ISDIR(st.st_mode)) remove_tree(p);
		else unlink(p.c_str());
	}
	closedir(d);
	rmdir(dir.c_str());
}

/* the temp folder goes with the process, also when the engine was not quit */
__attribute__((destructor)) static void remove_tmp_at_exit()
{
	if (!g_tmp.empty()) remove_tree(g_tmp.substr(0, g_tmp.size() - 1));
}

/* ---- modules: KRECMODULES order (INFO_API ... INFO_ARA) ---- */
static KRECMODULEINFO g_modules[26];

static int tess_version_number()
{
	int a = 0, b = 0, c = 0;
	sscanf(tesseract::TessBaseAPI::Version(), "%d.%d.%d", &a, &b, &c);
	return a * 100 + b * 10 + c;
}

void recog_modules(KRECMODULEINFO *m, int tess, RECERR ocr);     /* kernelapi_recog.cpp */

static void modules_init(bool ocrOk)
{
	int lept = 0, lmaj = 0, lmin = 0;
	char *lv = getLeptonicaVersion();
	if (lv) { sscanf(lv, "leptonica-%d.%d", &lmaj, &lmin); lept = lmaj * 100 + lmin; lept_free(lv); }
	int tess = tess_version_number();
	for (int i = 0; i < 26; i++) { g_modules[i].Version = 0; g_modules[i].InitError = rc::API_MODULEMISSING_ERR; }
	auto set = [](int i, int version, RECERR err) { g_modules[i].Version = version; g_modules[i].InitError = err; };
	RECERR ocr = ocrOk ? (RECERR)rc::REC_OK : (RECERR)rc::MOR_INIT_ERR;
	set(0, 2200, rc::REC_OK);        /* INFO_API */
	set(1, tess, ocr);               /* INFO_MOR: tesseract */
	set(6, tess, ocr);               /* INFO_DCM: tesseract's page layout */
	set(7, lept, rc::REC_OK);        /* INFO_IMG: leptonica */
	set(8, lept, rc::REC_OK);        /* INFO_IMF: leptonica */
	set(9, 2200, rc::REC_OK);        /* INFO_CHR: code pages through iconv */
	set(10, 2200, rc::REC_OK);       /* INFO_DTXT */
	set(14, 2200, rc::REC_OK);       /* INFO_MGR */
	set(15, tess, ocrOk ? (RECERR)rc::REC_OK : (RECERR)rc::MTX_INIT_ERR);   /* INFO_MTX: tesseract */
	set(20, tess, ocr);              /* INFO_PLUS3W: tesseract */
	recog_modules(g_modules, tess, ocr);   /* bar codes, OMR, spell checking, handprint */
}

static uint32_t g_processedPages = 0;
void count_processed_page() { g_processedPages++; }

static RECERR do_init()
{
	if (g_inited) return rc::REC_OK;
	setMsgSeverity(L_SEVERITY_NONE);     /* leptonica reports through the return codes, not on stderr */
	settings_init();
	tmp_dir();
	std::string why;
	bool ocrOk = ocr_available(why);
	modules_init(ocrOk);
	g_inited = true;
	if (!ocrOk) return warn(rc::API_INIT_WARN, "the OCR module did not initialise: " + why);
	return rc::REC_OK;
}

KINT RECERR engine_init() { KLOCK; return do_init(); }

KINT RECERR engine_quit()
{
	KLOCK;
	if (!g_inited) return rc::REC_OK;
	pages_quit();
	ocr_quit();
	barcodes_quit();
	settings_quit();
	if (!g_tmp.empty()) remove_tree(g_tmp.substr(0, g_tmp.size() - 1));
	g_tmp.clear();
	g_inited = false;
	return rc::REC_OK;
}

} /* namespace kst */

using namespace kst;

KAPI RECERR kRecInit(const WCH *, const WCH *) { return engine_init(); }
KAPI RECERR kRecInitW(const WCH *, const WCH *) { return engine_init(); }
KAPI RECERR kRecQuit(void) { return engine_quit(); }

KAPI RECERR kRecSetLicense(const WCH *, const WCH *)
{
	return fail(rc::API_LICENSE_ERR, 0, "the engine stand-in has no licences: a licence file or key cannot be set");
}

KAPI RECERR kRecSetLicenseExW(const WCH *, const WCH *, const WCH *)
{
	return fail(rc::API_LICENSE_ERR, 0, "the engine stand-in has no licences: a licence file or key cannot be set");
}

KAPI int32_t kRecGetVersion(void) { return 2200; }

/* no licence, so no serial number: the empty string */
KAPI RECERR kRecGetSerialNumber(WCH *buf, int32_t size)
{
	if (!buf || size <= 0) return fail(rc::API_PARAMETER_ERR, 0, "kRecGetSerialNumber: no buffer");
	copyw(buf, size, u"");
	return rc::REC_OK;
}

KAPI RECERR kRecGetUILang(WCH *buf, int32_t size)
{
	if (!buf || size <= 0) return fail(rc::API_PARAMETER_ERR, 0, "kRecGetUILang: no buffer");
	KLOCK;
	copyw(buf, size, u16(sstr(0, "Kernel.UILanguage")));
	return rc::REC_OK;
}

KAPI RECERR kRecGetProcessedPageCount(uint32_t *count)
{
	if (!count) return fail(rc::API_PARAMETER_ERR, 0, "kRecGetProcessedPageCount: no output");
	KLOCK;
	*count = g_processedPages;
	return rc::REC_OK;
}

KAPI RECERR kRecGetModulesInfo(KRECMODULEINFO **modules, size_t *count)
{
	KLOCK;
	if (!g_inited) return fail(rc::API_NOTINITIALIZED_ERR, 0, "the engine is not initialised");
	if (modules) *modules = g_modules;
	if (count) *count = 26;
	return rc::REC_OK;
}

KAPI RECERR kRecSetLibraryPath(const WCH *) { return rc::REC_OK; }

/* the data path is the folder of the tesseract data (*.traineddata) */
KAPI RECERR kRecSetDataPath(const WCH *path)
{
	KLOCK;
	std::string p = u8(path);
	struct stat st;
	if (!p.empty() && (stat(p.c_str(), &st) != 0 || !S_ISDIR(st.st_mode)))
		return fail(rc::FILE_NOTFOUND_ERR, errno, "data path not found: " + p);
	set_tessdata_dir(p);
	return rc::REC_OK;
}

KAPI RECERR kRecGetTmpPathW(WCH *buf, int32_t len)
{
	if (!buf || len <= 0) return fail(rc::API_PARAMETER_ERR, 0, "kRecGetTmpPathW: no buffer");
	KLOCK;
	copyw(buf, len, u16(tmp_dir()));
	return rc::REC_OK;
}

/* a new unique file name <path><prefix><n><postfix>; the file is created empty so that the name stays taken */
KAPI RECERR kRecGetTmpFileNameW(const WCH *path, const WCH *prefix, const WCH *postfix, WCH *buf, int32_t len)
{
	if (!buf || len <= 0) return fail(rc::API_PARAMETER_ERR, 0, "kRecGetTmpFileNameW: no buffer");
	KLOCK;
	std::string dir = path && *path ? u8(path) : tmp_dir();
	if (dir.back() != '/') dir += '/';
	for (int tries = 0; tries < 100000; tries++) {
		std::string name = dir + u8(prefix) + std::to_string(getpid()) + "_" + std::to_string(++g_tmpCounter) + u8(postfix);
		int fd = open(name.c_str(), O_CREAT | O_EXCL | O_WRONLY, 0600);
		if (fd >= 0) {
			close(fd);
			copyw(buf, len, u16(name));
			return rc::REC_OK;
		}
		if (errno != EEXIST) return fail(rc::FILE_CREATE_ERR, errno, "cannot create a file in " + dir);
	}
	return fail(rc::FILE_CREATE_ERR, 0, "no free temporary file name in " + dir);
}

/* texts of the codes the stand-in returns most, where RECERR.cs gives none */
static const struct { RECERR code; const char *text; } k_texts[] = {
	{ rc::FILE_OPEN_ERR, "The file cannot be opened" }, { rc::FILE_NOTFOUND_ERR, "File not found" },
	{ rc::FILE_READ_ERR, "The file cannot be read" }, { rc::FILE_WRITE_ERR, "The file cannot be written" },
	{ rc::FILE_ACCESS_ERR, "The file cannot be accessed" }, { rc::FILE_CREATE_ERR, "The file cannot be created" },
	{ rc::FILE_SEEK_ERR, "File positioning error" }, { rc::FILE_INVALIDHANDLE_ERR, "Invalid file handle" },
	{ rc::MEM_NOTENOUGH_ERR, "Not enough memory" }, { rc::CHR_NOMORE_WARN, "No more items" },
	{ rc::CHR_ILLEGALSETTING_ERR, "Invalid character setting" }, { rc::CHR_LANG_NOTFOUND_ERR, "Language not found" },
	{ rc::CHR_LANG_DISABLED_WARN, "A language is not available for recognition" },
	{ rc::API_INIT_WARN, "One or more recognition modules have not been initialized" },
	{ rc::API_LICENSE_ERR, "Licence error" }, { rc::API_PARAMETER_ERR, "Invalid parameter" },
	{ rc::API_LICENSEVALIDATION_WARN, "The licence cannot be validated now" }, { rc::API_FILEFORMAT_ERR, "Unsupported file format" },
	{ rc::API_INVALIDSESSION_ERR, "Invalid settings collection" }, { rc::API_NOTINITIALIZED_ERR, "The engine is not initialized" },
	{ rc::API_ERRORS_HAPPENED_WARN, "Errors happened during processing" }, { rc::API_ERROR_ERR, "Processing error" },
	{ rc::IMF_READ_ERR, "The image file cannot be read" }, { rc::IMF_WRITE_ERR, "The image file cannot be written" },
	{ rc::IMF_CREATE_ERR, "The image file cannot be created" }, { rc::IMF_NOTSUP_ERR, "Unsupported image file format" },
	{ rc::IMF_PAGENUM_ERR, "Invalid page number" }, { rc::IMF_FILEFORMAT_ERR, "Unknown image file format" },
	{ rc::IMF_APPEND_ERR, "The page cannot be appended to the image file" }, { rc::IMF_EMPTYHANDLE_WARN, "The image file is empty" },
	{ rc::IMG_RECT_ERR, "Invalid image area" }, { rc::IMG_NOTFOUND_ERR, "Image not found" }, { rc::PAGE_HANDLE_ERR, "Invalid page handle" },
	{ rc::PAGE_NOTFOUND_ERR, "Page not found" }, { rc::NO_TXT_WARN, "The page has no recognized text" },
	{ rc::ZONE_NOTFOUND_ERR, "Zone not found" }, { rc::ZONE_FILE_ERR, "Invalid zone file" },
	{ rc::ZONE_OUTOFTHEIMAGE_ERR, "The zone is outside the image" }, { rc::STSMN_HANDLE_ERR, "Invalid setting handle" },
	{ rc::STSMN_NOSETTING_ERR, "The node holds no setting" }, { rc::STSMN_BADTYPE_ERR, "The setting has another type" },
	{ rc::STSMN_PARAMETER_ERR, "Invalid setting value" }, { rc::STSMN_INVALIDFILE_ERR, "Invalid settings file" },
	{ rc::STSMN_NOTFOUND_ERR, "Setting not found" }, { rc::APIP_PARAM_ERR, "Invalid parameter" }, { rc::APIP_NOMORE_WARN, "No more items" },
	{ rc::SPL_NOMORE_WARN, "No more items" },
};

static const RecErrSym *find_sym(RECERR code)
{
	for (const RecErrSym &s : k_recerr)
		if (s.code == code) return &s;
	return nullptr;
}

KAPI RECERR kRecGetLastErrorExW(int32_t *ext, WCH **text, WCH **xml)
{
	const LastError &e = t_last;
	if (ext) *ext = e.ext;
	if (text) *text = dupw(u16(e.text));
	if (xml) {
		const RecErrSym *s = find_sym(e.code);
		char code[16];
		snprintf(code, sizeof code, "0x%08X", e.code);
		std::string x = std::string("<error code=\"") + code + "\" symbol=\"" + (s ? s->sym : "") + "\" extended=\"" +
			std::to_string(e.ext) + "\">" + xml_escape(u16(e.text)) + "</error>";
		*xml = dupw(u16(x));
	}
	return e.code;
}

/* RETCODEINFO from the code's module (bits 8..15, MODULEID) */
KAPI int32_t kRecGetErrorInfo(RECERR code, const char **symbol)
{
	const RecErrSym *s = find_sym(code);
	if (symbol) *symbol = s ? s->sym : nullptr;
	if (code == 0) return 0;                         /* RET_OK */
	if (!s) return -1;                               /* RET_UNKNOWN */
	if (!(code & 0x80000000u)) return 1;             /* RET_WARNING */
	switch ((code >> 8) & 0xFF) {
	case 0xC1: return 3;                             /* FILE: RET_FILE_ERROR */
	case 0xC2: return 2;                             /* MEM: RET_MEMORY_ERROR */
	case 0xC5: return 4;                             /* RSD: RET_SCANNER_ERROR */
	case 0xC6: case 0xC7: case 0xC8: return 5;       /* IMF, IMG, PAGE: RET_IMAGE_ERROR */
	case 0xC3: case 0xC9: case 0xCA: case 0xCB: case 0xCC: case 0xCD: case 0xCE: case 0xCF:
	case 0xD2: case 0xD3: case 0xD5: case 0xD6: case 0xD7: return 6;   /* recognition modules: RET_OCR_ERROR */
	case 0xD0: case 0xDA: case 0xDB: return 7;       /* SPL, output: RET_TEXT_ERROR */
	default: return 8;                               /* RET_OTHER_ERROR */
	}
}

/* the text: the code's description from RECERR.cs, else its symbol in words; text (if any) appended */
KAPI RECERR kRecGetErrorUIText(RECERR code, int32_t ext, const WCH *text, WCH *buf, int32_t *size)
{
	if (!size) return fail(rc::API_PARAMETER_ERR, 0, "kRecGetErrorUIText: no size");
	const RecErrSym *s = find_sym(code);
	std::string msg;
	for (auto &t : k_texts)
		if (t.code == code) msg = t.text;
	if (!msg.empty()) {}
	else if (s && *s->text) msg = s->text;
	else if (s) {
		std::string sym = s->sym;
		for (char &c : sym) c = c == '_' ? ' ' : (char)tolower((unsigned char)c);
		msg = sym;
		msg[0] = (char)toupper((unsigned char)msg[0]);
	}
	else {
		char b[48];
		snprintf(b, sizeof b, "Unknown code 0x%08X", code);
		msg = b;
	}
	if (ext) msg += " (" + std::to_string(ext) + ")";
	std::string t = u8(text);
	if (!t.empty()) msg += ": " + t;
	std::u16string w = u16(msg);
	int32_t need = (int32_t)w.size() + 1;
	if (!buf || *size < need) {
		*size = need;
		return buf ? (RECERR)rc::API_PARAMETER_ERR : (RECERR)rc::REC_OK;
	}
	copyw(buf, *size, w);
	*size = need;
	return rc::REC_OK;
}

KAPI RECERR kRecFree(void *p)
{
	free(p);
	return rc::REC_OK;
}

/* trace hooks: lines in the file that $GALTARIX_RECAPI_LOG names, nothing otherwise */
KAPI void *enter_recapiLogO(const WCH *function, const WCH *parameters)
{
	static std::atomic<uintptr_t> n(0);
	uintptr_t id = ++n;
	if (const char *log = getenv("GALTARIX_RECAPI_LOG")) {
		if (FILE *f = fopen(log, "a")) {
			fprintf(f, "%lu enter %s(%s)\n", (unsigned long)id, u8(function).c_str(), u8(parameters).c_str());
			fclose(f);
		}
	}
	return (void *)id;
}

KAPI void leave_recapiLogO(void *trace, const WCH *function, int32_t result)
{
	if (const char *log = getenv("GALTARIX_RECAPI_LOG")) {
		if (FILE *f = fopen(log, "a")) {
			fprintf(f, "%lu leave %s = 0x%08X\n", (unsigned long)(uintptr_t)trace, u8(function).c_str(), (unsigned)result);
			fclose(f);
		}
	}
}
