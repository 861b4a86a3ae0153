/*
 * kernelapi_image.cpp -- stand-in for the OCR engine's image handling (kernelapi): pages (HPAGE), image files,
 * loading and saving with a format and append, image information and areas, page files, and the image operations
 * (rotate, deskew, invert, despeckle, binarisation, preprocessing). NOT the maker's engine: the work is leptonica's.
 *
 * A page keeps its image as loaded (II_ORIGINAL) and the current image (II_CURRENT); the image operations change
 * both. II_BW is the current image binarised with the settings of the collection that asks for it
 * (Kernel.Img.Binarization/Brightness/Threshold); II_THUMBNAIL is a scaled copy (Kernel.Img.Thumbnail.*).
 *
 * Formats read: those leptonica reads (TIFF with its pages, JPEG, PNG, BMP, GIF, PNM, JPEG 2000, WebP), PCX and DCX.
 * Formats written (IMF_FORMAT): TIFF uncompressed, PackBits, RLE, G3, G4, LZW, JPEG (the FF_TIF* ones; append adds a
 * page), PCX and DCX (multi-page PCX; append adds a page) (written here: leptonica has no PCX), BMP, JPEG, PNG, GIF, JPEG 2000, and PDF (kernelapi_pdf.cpp: a page
 * with the image alone; append adds a page to any PDF file). G3/G4/RLE need a black-and-white image: other images are
 * binarised first.
 *
 * Page file (kRecCreatePageFileW, kRecOpenPageFileXW, kRecClosePageFile; documents use the same form), a text header
 * with the images as PNG blobs:
 *     GALTARIX-STANDIN-PAGE 1
 *     dpi <x> <y>
 *     image original <bytes>\n<PNG data>\n
 *     image current <bytes>\n<PNG data>\n
 *     recognized <0|1>
 *     stat <8 numbers of STATISTIC>
 *     langs <LANGUAGES...>
 *     form <0|1> <width> <height> <name>
 *     formzone|userzone|ocrzone <left> <top> <right> <bottom> <type> <fm> <rm> <filter> <chk_control> <userdata> <name>
 *     letter <left> <top> <width> <height> <zone> <cellNum> <code> <makeup> <info> <confidence>
 *     end
 * Zones and letters are written when the page's serialization flags (kRecSetSerializationFlag) ask for them.
 */
#include "engine.h"
#include <cstring>
#include <cstdlib>
#include <cerrno>
#include <cmath>
#include <chrono>
#include <sys/stat.h>
#include <unistd.h>

namespace kst {

int detect_orientation(int sid, Page *p);   /* kernelapi_ocr.cpp: ROT_* that puts the page upright */

/* ---- page registry: handles are numbers that are never reused ---- */
static std::map<uintptr_t, Page *> g_pages;
static uintptr_t g_nextPage = 0x1000;

Page *page_of(HPAGE h)
{
	auto it = g_pages.find((uintptr_t)h);
	return it == g_pages.end() ? nullptr : it->second;
}

HPAGE page_register(Page *p)
{
	uintptr_t id = g_nextPage;
	g_nextPage += 16;
	g_pages[id] = p;
	return (HPAGE)id;
}

static void drop(Pix *&p) { if (p) pixDestroy(&p); p = nullptr; }

void page_free(Page *p)
{
	if (!p) return;
	drop(p->orig);
	drop(p->cur);
	drop(p->bw);
	drop(p->thumb);
	delete p;
}

static void unregister(HPAGE h)
{
	auto it = g_pages.find((uintptr_t)h);
	if (it == g_pages.end()) return;
	page_free(it->second);
	g_pages.erase(it);
}

static void files_quit();

void pages_quit()
{
	for (auto &p : g_pages) page_free(p.second);
	g_pages.clear();
	files_quit();
}

Page *page_new(Pix *image, int dpix, int dpiy)
{
	Page *p = new Page();
	p->orig = image;
	p->cur = pixCopy(nullptr, image);
	p->dpix = dpix > 0 ? dpix : 300;
	p->dpiy = dpiy > 0 ? dpiy : p->dpix;
	return p;
}

Page *page_copy(const Page *s)
{
	Page *p = new Page(*s);
	p->orig = s->orig ? pixCopy(nullptr, s->orig) : nullptr;
	p->cur = s->cur ? pixCopy(nullptr, s->cur) : nullptr;
	p->bw = s->bw ? pixCopy(nullptr, s->bw) : nullptr;
	p->thumb = nullptr;
	p->pageFile.clear();
	return p;
}

void page_changed(Page *p)
{
	drop(p->bw);
	drop(p->thumb);
	p->bwKey[0] = -1;
	p->letters.clear();
	p->conf.clear();
	p->recognized = false;
}

/* ---- pixel formats: the engine keeps 1 bpp, 8 bpp (gray or palette) and 32 bpp RGB ---- */
static Pix *normalize(Pix *src)
{
	Pix *p = nullptr;
	int d = pixGetDepth(src);
	PIXCMAP *cmap = pixGetColormap(src);
	if (d == 1) p = cmap ? pixRemoveColormap(src, REMOVE_CMAP_TO_BINARY) : pixClone(src);
	else if (d == 2 || d == 4) p = pixConvertTo8(src, cmap ? 1 : 0);
	else if (d == 16) p = pixConvert16To8(src, L_MS_BYTE);
	else if (d == 32) p = pixGetSpp(src) == 4 ? pixRemoveAlpha(src) : pixClone(src);
	else p = pixClone(src);
	if (p && pixGetDepth(p) == 8 && (cmap = pixGetColormap(p))) {
		int color = 0;
		pixcmapHasColor(cmap, &color);
		if (!color) {
			Pix *g = pixRemoveColormap(p, REMOVE_CMAP_TO_GRAYSCALE);
			pixDestroy(&p);
			p = g;
		}
	}
	if (p) pixCopyResolution(p, src);
	return p;
}

static Pix *to_gray(Pix *src)
{
	int d = pixGetDepth(src);
	if (d == 8 && !pixGetColormap(src)) return pixClone(src);
	if (d == 32) return pixConvertRGBToLuminance(src);
	return pixConvertTo8(src, 0);
}

static int otsu(Pix *gray)
{
	NUMA *h = pixGetGrayHistogram(gray, 1);
	if (!h) return 128;
	double total = 0, sum = 0;
	for (int i = 0; i < 256; i++) { float v; numaGetFValue(h, i, &v); total += v; sum += i * (double)v; }
	double sumB = 0, wB = 0, best = -1;
	int t = 128;
	for (int i = 0; i < 256; i++) {
		float v;
		numaGetFValue(h, i, &v);
		wB += v;
		if (wB == 0) continue;
		double wF = total - wB;
		if (wF == 0) break;
		sumB += i * (double)v;
		double mB = sumB / wB, mF = (sum - sumB) / wF;
		double between = wB * wF * (mB - mF) * (mB - mF);
		if (between > best) { best = between; t = i + 1; }
	}
	numaDestroy(&h);
	return t;
}

/* black and white: CNV_SET thresholds at `threshold`; the others at Otsu's threshold moved by the brightness
   (50 neutral, lower is darker: each step moves the threshold by 2 gray levels) */
Pix *binarize(Pix *src, int conversion, int brightness, int threshold)
{
	if (pixGetDepth(src) == 1) return pixCopy(nullptr, src);
	Pix *gray = to_gray(src);
	int t;
	if (conversion == CNV_SET) t = threshold;
	else {
		if (brightness < 0 || brightness > 100) brightness = 50;
		t = otsu(gray) + (50 - brightness) * 2;
	}
	if (t < 1) t = 1;
	if (t > 255) t = 255;
	Pix *bw = pixThresholdToBinary(gray, t);
	pixDestroy(&gray);
	pixCopyResolution(bw, src);
	return bw;
}

Pix *page_image(Page *p, int ii, int sid)
{
	switch (ii) {
	case II_ORIGINAL:
		return p->orig;
	case II_BW: case II_OCR: case II_HANDPRINT_BW: {
		int key[3] = { sint(sid, "Kernel.Img.Binarization"), sint(sid, "Kernel.Img.Brightness"), sint(sid, "Kernel.Img.Threshold") };
		if (!p->bw || memcmp(key, p->bwKey, sizeof key) != 0) {
			drop(p->bw);
			p->bw = binarize(p->cur, key[0], key[1], key[2]);
			memcpy(p->bwKey, key, sizeof key);
		}
		return p->bw;
	}
	case II_THUMBNAIL: {
		if (!p->thumb) {
			int tw = sint(sid, "Kernel.Img.Thumbnail.Width"), th = sint(sid, "Kernel.Img.Thumbnail.Height");
			int w = pixGetWidth(p->cur), h = pixGetHeight(p->cur);
			if (tw <= 0 || th <= 0) { tw = 96; th = 128; }
			double s = std::min((double)tw / w, (double)th / h);
			Pix *g = pixGetDepth(p->cur) == 1 ? pixConvertTo8(p->cur, 0) : pixClone(p->cur);
			p->thumb = pixScale(g, (float)s, (float)s);
			pixDestroy(&g);
		}
		return p->thumb;
	}
	case II_CURRENT: case II_OUTPUT: case II_BGLAYER:
		return p->cur;
	default:
		return nullptr;
	}
}

/* applies an operation to the original and the current image */
template <class F> static RECERR both(Page *p, F op)
{
	Pix *o = op(p->orig), *c = op(p->cur);
	if (!o || !c) { if (o) pixDestroy(&o); if (c) pixDestroy(&c); return fail(rc::IMG_NOTENOUGHMEMORY_ERR, 0, "image operation failed"); }
	pixDestroy(&p->orig);
	pixDestroy(&p->cur);
	p->orig = o;
	p->cur = c;
	page_changed(p);
	return rc::REC_OK;
}

/* ---- PCX (ZSoft, RLE), read and written here ---- */
static void put16(uint8_t *b, int v) { b[0] = v & 0xFF; b[1] = (v >> 8) & 0xFF; }

static void rle_line(std::vector<uint8_t> &out, const uint8_t *line, int n)
{
	for (int i = 0; i < n;) {
		int run = 1;
		while (i + run < n && run < 63 && line[i + run] == line[i]) run++;
		if (run > 1 || (line[i] & 0xC0) == 0xC0) { out.push_back(0xC0 | run); out.push_back(line[i]); }
		else out.push_back(line[i]);
		i += run;
	}
}

static RECERR write_pcx(Pix *src, const std::string &file, int dpix, int dpiy, std::vector<uint8_t> *mem = nullptr)
{
	Pix *pix = normalize(src);
	int w = pixGetWidth(pix), h = pixGetHeight(pix), d = pixGetDepth(pix);
	PIXCMAP *cmap = pixGetColormap(pix);
	int planes = d == 32 ? 3 : 1, bpp = d == 1 ? 1 : 8;
	int bpl = ((w * bpp + 7) / 8 + 1) & ~1;
	uint8_t hdr[128] = {};
	hdr[0] = 0x0A; hdr[1] = 5; hdr[2] = 1; hdr[3] = bpp;
	put16(hdr + 8, w - 1); put16(hdr + 10, h - 1); put16(hdr + 12, dpix); put16(hdr + 14, dpiy);
	if (d == 1) { hdr[16 + 3] = hdr[16 + 4] = hdr[16 + 5] = 255; }   /* palette: 0 black, 1 white */
	hdr[65] = planes; put16(hdr + 66, bpl); put16(hdr + 68, d == 8 && !cmap ? 2 : 1);
	std::vector<uint8_t> out(hdr, hdr + 128), line(bpl);
	for (int y = 0; y < h; y++) {
		for (int pl = 0; pl < planes; pl++) {
			std::fill(line.begin(), line.end(), 0);
			for (int x = 0; x < w; x++) {
				l_uint32 v;
				pixGetPixel(pix, x, y, &v);
				if (d == 1) { if (!v) line[x >> 3] |= 0x80 >> (x & 7); }        /* leptonica: 1 is black */
				else if (d == 8) line[x] = (uint8_t)v;
				else { int r, g, b; extractRGBValues(v, &r, &g, &b); line[x] = (uint8_t)(pl == 0 ? r : pl == 1 ? g : b); }
			}
			rle_line(out, line.data(), bpl);
		}
	}
	if (d == 8) {
		out.push_back(0x0C);
		for (int i = 0; i < 256; i++) {
			int r = i, g = i, b = i;
			if (cmap && i < pixcmapGetCount(cmap)) pixcmapGetColor(cmap, i, &r, &g, &b);
			out.push_back(r); out.push_back(g); out.push_back(b);
		}
	}
	pixDestroy(&pix);
	if (mem) { mem->swap(out); return rc::REC_OK; }
	FILE *f = fopen(file.c_str(), "wb");
	if (!f) return fail(rc::IMF_CREATE_ERR, errno, "cannot create " + file);
	bool ok = fwrite(out.data(), 1, out.size(), f) == out.size();
	if (fclose(f) != 0 || !ok) return fail(rc::IMF_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

static bool is_pcx(const std::string &file)
{
	FILE *f = fopen(file.c_str(), "rb");
	if (!f) return false;
	uint8_t h[4] = {};
	bool ok = fread(h, 1, 4, f) == 4 && h[0] == 0x0A && h[1] <= 5 && h[2] == 1;
	fclose(f);
	return ok;
}

static Pix *read_pcx(const std::string &file, size_t from = 0, size_t to = SIZE_MAX)
{
	FILE *f = fopen(file.c_str(), "rb");
	if (!f) return nullptr;
	std::vector<uint8_t> data;
	uint8_t buf[65536];
	size_t n;
	while ((n = fread(buf, 1, sizeof buf, f)) > 0) data.insert(data.end(), buf, buf + n);
	fclose(f);
	data = std::vector<uint8_t>(data.begin() + std::min(from, data.size()), data.begin() + std::min(to, data.size()));
	if (data.size() < 128) return nullptr;
	const uint8_t *h = data.data();
	int bpp = h[3], w = (h[8] | h[9] << 8) - (h[4] | h[5] << 8) + 1, hh = (h[10] | h[11] << 8) - (h[6] | h[7] << 8) + 1;
	int planes = h[65], bpl = h[66] | h[67] << 8;
	if (w <= 0 || hh <= 0 || bpl <= 0 || !((bpp == 1 && planes == 1) || (bpp == 8 && (planes == 1 || planes == 3)))) return nullptr;
	int d = bpp == 1 ? 1 : planes == 3 ? 32 : 8;
	Pix *pix = pixCreate(w, hh, d);
	std::vector<uint8_t> line(bpl * planes);
	size_t pos = 128;
	for (int y = 0; y < hh; y++) {
		for (size_t i = 0; i < line.size();) {
			if (pos >= data.size()) { pixDestroy(&pix); return nullptr; }
			uint8_t b = data[pos++];
			int run = 1;
			if ((b & 0xC0) == 0xC0) { run = b & 0x3F; if (pos >= data.size()) { pixDestroy(&pix); return nullptr; } b = data[pos++]; }
			while (run-- > 0 && i < line.size()) line[i++] = b;
		}
		for (int x = 0; x < w; x++) {
			if (d == 1) pixSetPixel(pix, x, y, (line[x >> 3] & (0x80 >> (x & 7))) ? 0 : 1);
			else if (d == 8) pixSetPixel(pix, x, y, line[x]);
			else { l_uint32 v; composeRGBPixel(line[x], line[bpl + x], line[2 * bpl + x], &v); pixSetPixel(pix, x, y, v); }
		}
	}
	if (d == 8 && data.size() >= 769 && data[data.size() - 769] == 0x0C) {
		PIXCMAP *cmap = pixcmapCreate(8);
		const uint8_t *p = data.data() + data.size() - 768;
		for (int i = 0; i < 256; i++) pixcmapAddColor(cmap, p[3 * i], p[3 * i + 1], p[3 * i + 2]);
		pixSetColormap(pix, cmap);
	}
	pixSetResolution(pix, h[12] | h[13] << 8, h[14] | h[15] << 8);
	return pix;
}

/* ---- DCX: a header (987654321, the offsets of the PCX pages, 0), then the pages ---- */
static std::vector<uint32_t> dcx_offsets(const std::string &file, std::vector<uint8_t> *all = nullptr)
{
	std::vector<uint32_t> o;
	FILE *f = fopen(file.c_str(), "rb");
	if (!f) return o;
	std::vector<uint8_t> data;
	uint8_t buf[65536];
	for (size_t n; (n = fread(buf, 1, sizeof buf, f)) > 0;) data.insert(data.end(), buf, buf + n);
	fclose(f);
	uint32_t w = 0;
	for (size_t i = 0; i + 4 <= data.size() && i < 4 * 1025; i += 4) {
		memcpy(&w, data.data() + i, 4);
		if (i == 0 && w != 987654321u) break;
		if (i > 0 && (!w || w >= data.size())) break;
		if (i > 0) o.push_back(w);
	}
	if (all) all->swap(data);
	return o;
}

/* a page of a DCX file, or the PCX file */
static Pix *read_dcx(const std::string &file, int index)
{
	std::vector<uint32_t> o = dcx_offsets(file);
	if (o.empty()) return read_pcx(file);
	return index >= 0 && index < (int)o.size() ? read_pcx(file, o[index], index + 1 < (int)o.size() ? o[index + 1] : SIZE_MAX) : nullptr;
}

static RECERR write_dcx(Pix *pix, const std::string &file, int dpix, int dpiy, bool append)
{
	std::vector<uint8_t> all, page;
	std::vector<uint32_t> o = append ? dcx_offsets(file, &all) : std::vector<uint32_t>();
	if (append && o.empty()) return fail(rc::IMF_APPEND_ERR, 0, "cannot add a DCX page to " + file + ": it is no DCX file");
	if (o.size() >= 1023) return fail(rc::IMF_APPEND_ERR, 0, "a DCX file holds 1023 pages: " + file);
	if (RECERR r = write_pcx(pix, file, dpix, dpiy, &page)) return r;
	uint32_t head = 4 * (uint32_t)(o.size() + 3), shift = head - (o.empty() ? head : o[0]);
	std::vector<uint32_t> words = { 987654321u };
	for (uint32_t x : o) words.push_back(x + shift);
	words.push_back(o.empty() ? head : (uint32_t)all.size() + shift);
	words.push_back(0);
	FILE *f = fopen(file.c_str(), "wb");
	if (!f) return fail(rc::IMF_CREATE_ERR, errno, "cannot create " + file);
	bool ok = fwrite(words.data(), 4, words.size(), f) == words.size() && (o.empty() || fwrite(all.data() + o[0], 1, all.size() - o[0], f) == all.size() - o[0]) &&
		fwrite(page.data(), 1, page.size(), f) == page.size();
	if (fclose(f) != 0 || !ok) return fail(rc::IMF_WRITE_ERR, errno, "cannot write " + file);
	return rc::REC_OK;
}

/* ---- reading ---- */
static bool file_exists(const std::string &f, off_t *size = nullptr)
{
	struct stat st;
	if (stat(f.c_str(), &st) != 0 || !S_ISREG(st.st_mode)) return false;
	if (size) *size = st.st_size;
	return true;
}

static int lept_format(const std::string &file)
{
	int fmt = IFF_UNKNOWN;
	if (findFileFormat(file.c_str(), &fmt) != 0) fmt = IFF_UNKNOWN;
	return fmt;
}

static bool is_tiff(int fmt) { return fmt >= IFF_TIFF && fmt <= IFF_TIFF_ZIP; }

int image_file_pages(const std::string &file)
{
	if (StreamFile sf = stream_in(file); sf.stream) { int n = image_file_pages(sf.path); stream_done(sf, 0); return n; }
	int fmt = lept_format(file);
	if (is_tiff(fmt) || fmt == IFF_TIFF_JPEG) {
		FILE *f = fopen(file.c_str(), "rb");
		int n = 0;
		if (f) { tiffGetCount(f, &n); fclose(f); }
		return n;
	}
	if (fmt == IFF_UNKNOWN) return !dcx_offsets(file).empty() ? (int)dcx_offsets(file).size() : is_pcx(file) ? 1 : -1;
	if (fmt == IFF_LPDF) return pdf_page_count(file);
	return 1;
}

static bool pdf_file(const std::string &file)
{
	FILE *f = fopen(file.c_str(), "rb");
	char b[5] = {};
	bool pdf = f && fread(b, 1, 5, f) == 5 && memcmp(b, "%PDF-", 5) == 0;
	if (f) fclose(f);
	return pdf;
}

RECERR page_load(int sid, const std::string &file, int index, Page **out)
{
	if (StreamFile sf = stream_in(file); sf.stream) return stream_done(sf, page_load(sid, sf.path, index, out));
	off_t size = 0;
	if (!file_exists(file, &size)) return fail(rc::FILE_NOTFOUND_ERR, ENOENT, "image file not found: " + file);
	if (size == 0) return fail(rc::IMF_EMPTYHANDLE_WARN, 0, "the image file is empty: " + file);
	auto t0 = std::chrono::steady_clock::now();
	int pages = image_file_pages(file);
	if (pages < 0) return fail(rc::IMF_FILEFORMAT_ERR, 0, "unknown image file format: " + file);
	if (index < 0 || index >= pages) return fail(rc::IMF_PAGENUM_ERR, index, "no page " + std::to_string(index) + " in " + file);
	int fmt = lept_format(file);
	Pix *raw = (is_tiff(fmt) || fmt == IFF_TIFF_JPEG) ? pixReadTiff(file.c_str(), index) : fmt == IFF_LPDF ? pdf_render(sid, file, index)
		: fmt == IFF_UNKNOWN ? read_dcx(file, index) : pixRead(file.c_str());
	if (!raw) return fail(rc::IMF_READ_ERR, 0, "cannot read page " + std::to_string(index) + " of " + file);
	Pix *img = normalize(raw);
	int dx = pixGetXRes(raw), dy = pixGetYRes(raw);
	pixDestroy(&raw);
	if (!img) return fail(rc::IMF_READ_ERR, 0, "cannot convert the image of " + file);
	if (dx < 50) dx = 300;     /* no resolution in the file: taken as 300 dpi */
	if (dy < 50) dy = dx;
	pixSetResolution(img, dx, dy);
	*out = page_new(img, dx, dy);
	(*out)->origin = file;
	(*out)->originIndex = index;
	(*out)->stat.iReadingTime = (int)std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::steady_clock::now() - t0).count();
	(void)sid;
	return rc::REC_OK;
}

/* ---- writing ---- */
static RECERR write_image(int sid, Pix *src, const std::string &file, int format, bool append, int dpix, int dpiy)
{
	if (StreamFile sf = stream_out(file, append); sf.stream) return stream_done(sf, write_image(sid, src, sf.path, format, append, dpix, dpiy));
	Pix *pix = pixClone(src);
	pixSetResolution(pix, dpix, dpiy);
	auto bw = [&]() {
		if (pixGetDepth(pix) != 1) {
			Pix *b = binarize(pix, sint(sid, "Kernel.Img.Binarization"), sint(sid, "Kernel.Img.Brightness"), sint(sid, "Kernel.Img.Threshold"));
			pixDestroy(&pix);
			pix = b;
		}
	};
	auto noPalette = [&](bool gray1) {
		if (pixGetColormap(pix) || (gray1 && pixGetDepth(pix) == 1)) {
			Pix *c = pixGetDepth(pix) == 1 ? pixConvertTo8(pix, 0) : pixRemoveColormap(pix, REMOVE_CMAP_BASED_ON_SRC);
			pixCopyResolution(c, pix);
			pixDestroy(&pix);
			pix = c;
		}
	};
	off_t size = 0;
	bool exists = file_exists(file, &size) && size > 0;
	RECERR r = rc::REC_OK;
	int tiff = -1;
	switch (format) {
	case FF_TIFNO: tiff = IFF_TIFF; break;
	case FF_TIFPB: tiff = IFF_TIFF_PACKBITS; break;
	case FF_TIFHU: bw(); tiff = IFF_TIFF_RLE; break;
	case FF_TIFG31: case FF_TIFG32: bw(); tiff = IFF_TIFF_G3; break;
	case FF_TIFG4: bw(); tiff = IFF_TIFF_G4; break;
	case FF_TIFLZW: tiff = IFF_TIFF_LZW; break;
	case FF_TIFJPGNEW: noPalette(true); tiff = IFF_TIFF_JPEG; break;
	case FF_TIF: tiff = pixGetDepth(pix) == 1 ? IFF_TIFF_G4 : IFF_TIFF_LZW; break;
	}
	if (tiff >= 0) {
		if (append && exists && !is_tiff(lept_format(file)) && lept_format(file) != IFF_TIFF_JPEG)
			r = fail(rc::IMF_APPEND_ERR, 0, "cannot add a TIFF page to " + file + ": it is no TIFF file");
		else if (pixWriteTiff(file.c_str(), pix, tiff, append && exists ? "a" : "w") != 0)
			r = fail(rc::IMF_WRITE_ERR, errno, "cannot write " + file);
		pixDestroy(&pix);
		return r;
	}
	if (format == FF_DCX) {
		r = write_dcx(pix, file, dpix, dpiy, append && exists);
		pixDestroy(&pix);
		return r;
	}
	bool multi = format == FF_PDF || (format >= FF_PDF_MIN && format <= FF_PDF_MRC_SUPERB) || format == FF_PDF_MRC;
	if (append && exists && !multi) {
		pixDestroy(&pix);
		return fail(rc::IMF_APPEND_ERR, 0, "the format cannot hold more than one page: " + file);
	}
	int lept = -1;
	switch (format) {
	case FF_PCX:
		r = write_pcx(pix, file, dpix, dpiy);
		pixDestroy(&pix);
		return r;
	case FF_BMP_NO: case FF_BMP_RLE8: case FF_BMP_RLE4: lept = IFF_BMP; break;
	case FF_JPG_SUPERB: case FF_JPG_GOOD: case FF_JPG_MIN: case FF_JPG: {
		noPalette(true);
		int q = format == FF_JPG_SUPERB ? 95 : format == FF_JPG_MIN ? 40 : sint(sid, "Kernel.Imf.JPG.Quality");
		if (pixWriteJpeg(file.c_str(), pix, q, 0) != 0) r = fail(rc::IMF_WRITE_ERR, errno, "cannot write " + file);
		pixDestroy(&pix);
		return r;
	}
	case FF_PNG: lept = IFF_PNG; break;
	case FF_GIF: lept = IFF_GIF; break;
	case FF_JPG2K_SUPERB: case FF_JPG2K_GOOD: case FF_JPG2K_MIN: case FF_JPG2K:
		noPalette(true);
		if (pixWriteJp2k(file.c_str(), pix, jp2k_quality(sid), 0, 0, 0) != 0) r = fail(rc::IMF_WRITE_ERR, errno, "cannot write " + file);
		pixDestroy(&pix);
		return r;
	default:
		if (multi) {
			/* kernelapi_pdf.cpp: a page with the image alone, added to the PDF file when appending */
			if (!append || !exists) unlink(file.c_str());
			Page *tmp = page_new(pixClone(pix), dpix, dpiy);
			r = pdf_insert_pages(sid, file, (size_t)-1, std::vector<const Page *>(1, tmp), II_CURRENT, PDFK_IMAGE);
			page_free(tmp);
			pixDestroy(&pix);
			return r;
		}
		pixDestroy(&pix);
		return fail(rc::IMF_NOTSUP_ERR, format, "the engine stand-in does not write image format " + std::to_string(format));
	}
	if (pixWrite(file.c_str(), pix, lept) != 0) r = fail(rc::IMF_WRITE_ERR, errno, "cannot write " + file);
	pixDestroy(&pix);
	return r;
}

/* ---- image files ---- */
struct ImgFile {
	std::string path;
	int mode;          /* IMGF_READ 0, IMGF_RDWR 1, IMGF_RW_CREATE 2 */
	int format;
	int next = 0;      /* the page IMGF_NEXTPAGE (-1) loads */
};
static std::map<uintptr_t, ImgFile> g_files;
static uintptr_t g_nextFile = 0x10;

static void files_quit() { g_files.clear(); }

static ImgFile *file_of(HIMGFILE h)
{
	auto it = g_files.find((uintptr_t)h);
	return it == g_files.end() ? nullptr : &it->second;
}

static void fill_info(int sid, Pix *pix, int dpix, int dpiy, IMG_INFO *info)
{
	int w = pixGetWidth(pix), h = pixGetHeight(pix), d = pixGetDepth(pix);
	int bpp = d == 32 ? 24 : d;
	int pad = sint(sid, "Kernel.Img.Padding");
	if (pad != 2 && pad != 4) pad = 1;
	info->Size.cx = w;
	info->Size.cy = h;
	info->BitsPerPixel = (uint16_t)bpp;
	info->BytesPerLine = (uint32_t)(((w * bpp + 7) / 8 + pad - 1) / pad * pad);
	info->IsPalette = d == 8 && pixGetColormap(pix) != nullptr;
	info->DPI.cx = dpix;
	info->DPI.cy = dpiy;
	info->DummyS = nullptr;
}

static RECERR save_page(int sid, const std::string &file, int format, HPAGE hp, int ii, const RECT *rect, bool append)
{
	Page *p = page_of(hp);
	if (!p) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle");
	Pix *pix = page_image(p, ii, sid);
	if (!pix) return fail(rc::IMG_NOTFOUND_ERR, ii, "the page has no image " + std::to_string(ii));
	if (file.empty()) return fail(rc::API_PARAMETER_ERR, 0, "no file name");
	if (!rect) return write_image(sid, pix, file, format, append, p->dpix, p->dpiy);
	int w = pixGetWidth(pix), h = pixGetHeight(pix);
	int l = std::max(0, rect->left), t = std::max(0, rect->top), r = std::min(w, (int)rect->right), b = std::min(h, (int)rect->bottom);
	if (r <= l || b <= t) return fail(rc::IMG_RECT_ERR, 0, "the area is outside the image");
	BOX *box = boxCreate(l, t, r - l, b - t);
	Pix *area = pixClipRectangle(pix, box, nullptr);
	boxDestroy(&box);
	RECERR res = write_image(sid, area, file, format, append, p->dpix, p->dpiy);
	pixDestroy(&area);
	return res;
}

/* ---- page serialization ---- */
static std::string esc(const std::u16string &s)
{
	std::string o;
	for (char c : u8(s)) {
		if (c == '\\') o += "\\\\";
		else if (c == '\n') o += "\\n";
		else o += c;
	}
	return o;
}

static std::u16string unesc(const char *s)
{
	std::string o;
	for (; *s && *s != '\n'; s++) {
		if (*s == '\\' && s[1]) { s++; o += *s == 'n' ? '\n' : *s; }
		else o += *s;
	}
	return u16(o);
}

static void write_zone(FILE *f, const char *kind, const Zone &z)
{
	const ZONE &q = z.z;
	fprintf(f, "%s %d %d %d %d %d %d %d %u %d %u %s\n", kind, q.rectBBox.left, q.rectBBox.top, q.rectBBox.right, q.rectBBox.bottom,
		q.type, q.fm, q.rm, q.filter, q.chk_control, q.userdata, esc(z.rule.empty() ? z.name : z.name + u'\x1f' + z.rule).c_str());
}

static bool write_blob(FILE *f, const char *name, Pix *pix)
{
	uint8_t *data = nullptr;
	size_t n = 0;
	if (!pix || pixWriteMem(&data, &n, pix, IFF_PNG) != 0) return false;
	fprintf(f, "image %s %zu\n", name, n);
	bool ok = fwrite(data, 1, n, f) == n;
	fputc('\n', f);
	lept_free(data);
	return ok;
}

RECERR page_write(FILE *f, const Page *p, bool letters, bool zones)
{
	fprintf(f, "GALTARIX-STANDIN-PAGE 1\ndpi %d %d\n", p->dpix, p->dpiy);
	if (!write_blob(f, "original", p->orig) || !write_blob(f, "current", p->cur)) return fail(rc::FILE_WRITE_ERR, errno, "cannot write the page images");
	const STATISTIC &s = p->stat;
	fprintf(f, "recognized %d\nstat %d %d %d %d %d %d %d %d\nlangs", p->recognized && letters ? 1 : 0, s.iChrNumber, s.iWordNumber,
		s.iChrRejected, s.iRecognitionTime, s.iReadingTime, s.iScanTime, s.iPreprocTime, s.iDecompTime);
	for (int l : p->langs) fprintf(f, " %d", l);
	fprintf(f, "\nform %d %d %d %s\n", p->hasForm ? 1 : 0, p->formSize.cx, p->formSize.cy, esc(p->formName).c_str());
	for (const Zone &z : p->formZones) write_zone(f, "formzone", z);
	if (zones) {
		for (const Zone &z : p->user) write_zone(f, "userzone", z);
		for (const Zone &z : p->ocr) write_zone(f, "ocrzone", z);
	}
	if (letters)
		for (size_t i = 0; i < p->letters.size(); i++) {
			const LETTER &l = p->letters[i];
			fprintf(f, "letter %d %d %d %d %d %d %u %u %u %d\n", l.left, l.top, l.width, l.height, l.zone, l.cellNum, (unsigned)l.code,
				l.makeup, l.info, i < p->conf.size() ? p->conf[i] : 100);
		}
	fprintf(f, "end\n");
	return ferror(f) ? fail(rc::FILE_WRITE_ERR, errno, "cannot write the page") : (RECERR)rc::REC_OK;
}

static bool read_zone(const char *line, Zone &z)
{
	memset(&z.z, 0, sizeof z.z);
	int n = 0;
	ZONE &q = z.z;
	if (sscanf(line, "%*s %d %d %d %d %d %d %d %u %d %u %n", &q.rectBBox.left, &q.rectBBox.top, &q.rectBBox.right, &q.rectBBox.bottom,
			&q.type, &q.fm, &q.rm, &q.filter, &q.chk_control, &q.userdata, &n) < 10) return false;
	z.name = unesc(line + n);
	if (size_t k = z.name.find(u'\x1f'); k != std::u16string::npos) { z.rule = z.name.substr(k + 1); z.name.resize(k); }
	return true;
}

RECERR page_read(FILE *f, Page **out)
{
	char line[4096];
	if (!fgets(line, sizeof line, f) || strncmp(line, "GALTARIX-STANDIN-PAGE ", 22) != 0)
		return fail(rc::PAGE_NOTFOUND_ERR, 0, "not a page of this engine stand-in");
	Page *p = new Page();
	RECERR r = rc::REC_OK;
	while (fgets(line, sizeof line, f)) {
		char kind[32] = {};
		sscanf(line, "%31s", kind);
		if (!strcmp(kind, "end")) { *out = p; return rc::REC_OK; }
		if (!strcmp(kind, "dpi")) sscanf(line, "dpi %d %d", &p->dpix, &p->dpiy);
		else if (!strcmp(kind, "image")) {
			char name[32];
			size_t n = 0;
			sscanf(line, "image %31s %zu", name, &n);
			std::vector<uint8_t> data(n);
			if (fread(data.data(), 1, n, f) != n) { r = fail(rc::FILE_READ_ERR, 0, "truncated page image"); break; }
			fgetc(f);
			Pix *pix = pixReadMem(data.data(), n);
			if (!pix) { r = fail(rc::IMF_READ_ERR, 0, "bad page image"); break; }
			pixSetResolution(pix, p->dpix, p->dpiy);
			(strcmp(name, "original") == 0 ? p->orig : p->cur) = pix;
		}
		else if (!strcmp(kind, "recognized")) { int v = 0; sscanf(line, "recognized %d", &v); p->recognized = v != 0; }
		else if (!strcmp(kind, "stat")) {
			STATISTIC &s = p->stat;
			sscanf(line, "stat %d %d %d %d %d %d %d %d", &s.iChrNumber, &s.iWordNumber, &s.iChrRejected, &s.iRecognitionTime,
				&s.iReadingTime, &s.iScanTime, &s.iPreprocTime, &s.iDecompTime);
		}
		else if (!strcmp(kind, "langs")) {
			char *s = line + 5, *end;
			for (long v; (v = strtol(s, &end, 10)), end != s; s = end) p->langs.push_back((int)v);
		}
		else if (!strcmp(kind, "form")) {
			int has = 0, n = 0;
			sscanf(line, "form %d %d %d %n", &has, &p->formSize.cx, &p->formSize.cy, &n);
			p->hasForm = has != 0;
			p->formName = unesc(line + n);
		}
		else if (!strcmp(kind, "formzone") || !strcmp(kind, "userzone") || !strcmp(kind, "ocrzone")) {
			Zone z;
			if (!read_zone(line, z)) { r = fail(rc::PAGE_NOTFOUND_ERR, 0, "bad zone line"); break; }
			(kind[0] == 'f' ? p->formZones : kind[0] == 'u' ? p->user : p->ocr).push_back(z);
		}
		else if (!strcmp(kind, "letter")) {
			LETTER l = {};
			unsigned code = 0;
			int conf = 100;
			sscanf(line, "letter %d %d %d %d %d %d %u %u %u %d", &l.left, &l.top, &l.width, &l.height, &l.zone, &l.cellNum, &code,
				&l.makeup, &l.info, &conf);
			l.code = (WCH)code;
			p->letters.push_back(l);
			p->conf.push_back(conf);
		}
	}
	if (!r) r = fail(rc::FILE_READ_ERR, 0, "truncated page");
	page_free(p);
	return r;
}

static RECERR write_page_file(Page *p)
{
	std::string file = u8(p->pageFile);
	FILE *f = fopen(file.c_str(), "wb");
	if (!f) return fail(rc::FILE_CREATE_ERR, errno, "cannot create the page file " + file);
	RECERR r = page_write(f, p, p->sflags[0], p->sflags[1]);
	if (fclose(f) != 0 && !r) r = fail(rc::FILE_WRITE_ERR, errno, "cannot write the page file " + file);
	return r;
}

/* ---- preprocessing ---- */
static RECERR rotate(Page *p, int rot)
{
	if (rot == ROT_NO || rot == ROT_AUTO) return rc::REC_OK;
	bool flip = rot & 128;
	int quads = (rot & 127) == ROT_RIGHT ? 1 : (rot & 127) == ROT_DOWN ? 2 : (rot & 127) == ROT_LEFT ? 3 : 0;
	if ((rot & 127) < ROT_NO || (rot & 127) > ROT_LEFT) return fail(rc::API_PARAMETER_ERR, rot, "bad rotation");
	RECERR r = both(p, [&](Pix *s) {
		Pix *f = flip ? pixFlipLR(nullptr, s) : pixClone(s);
		Pix *o = quads ? pixRotateOrth(f, quads) : pixClone(f);
		pixDestroy(&f);
		return o;
	});
	if (!r && (quads & 1)) std::swap(p->dpix, p->dpiy);
	return r;
}

/* more dark than light pixels: an inverted page, whose rotation brings in black */
static bool mostly_dark(Pix *pix)
{
	if (pixGetDepth(pix) == 1) {
		l_int32 count = 0;
		pixCountPixels(pix, &count, nullptr);
		return count * 2 > pixGetWidth(pix) * pixGetHeight(pix);
	}
	Pix *g = to_gray(pix);
	NUMA *h = pixGetGrayHistogram(g, 4);
	double n = 0, sum = 0;
	for (int i = 0; h && i < 256; i++) { float v; numaGetFValue(h, i, &v); n += v; sum += i * (double)v; }
	if (h) numaDestroy(&h);
	pixDestroy(&g);
	return n > 0 && sum / n < 128;
}

/* the slope is the fall of a text line in pixels over 1000 pixels to the right (positive: the lines go down);
   deskewing turns the page back by atan(slope / 1000) */
static RECERR deskew(Page *p, int slope)
{
	if (slope == 0) return rc::REC_OK;
	float angle = -(float)atan(slope / 1000.0);     /* leptonica turns clockwise for a positive angle */
	int incolor = mostly_dark(p->cur) ? L_BRING_IN_BLACK : L_BRING_IN_WHITE;
	return both(p, [&](Pix *s) {
		int d = pixGetDepth(s);
		Pix *o = pixRotate(s, angle, d == 1 ? L_ROTATE_SAMPLING : L_ROTATE_AREA_MAP, incolor, 0, 0);
		if (o) pixCopyResolution(o, s);
		return o;
	});
}

/* leptonica's skew angle is the turn that straightens the page */
static int detect_slope(int sid, Page *p)
{
	float angle = 0, conf = 0;
	if (pixFindSkew(page_image(p, II_BW, sid), &angle, &conf) != 0 || conf < 2.5f || fabsf(angle) < 0.05f) return 0;
	return (int)lround(-tan(angle * M_PI / 180.0) * 1000.0);
}

static Pix *despeckle_pix(Pix *s, int level)
{
	int d = pixGetDepth(s);
	Pix *o;
	if (d == 1) {
		/* keep the connected components wider or taller than level: the specks go */
		o = pixSelectBySize(s, level, level, 8, L_SELECT_IF_EITHER, L_SELECT_IF_GT, nullptr);
	}
	else if (d == 8 && !pixGetColormap(s)) o = pixMedianFilter(s, 3, 3);
	else if (d == 32) o = pixRankFilterRGB(s, 3, 3, 0.5f);
	else {
		Pix *g = pixConvertTo8(s, 0);
		o = pixMedianFilter(g, 3, 3);
		pixDestroy(&g);
	}
	if (o) pixCopyResolution(o, s);
	return o;
}

static RECERR despeckle(Page *p, int level)
{
	if (level <= 0) level = std::max(2, (p->dpix * 3 + 150) / 300);     /* 3 pixels at 300 dpi */
	return both(p, [&](Pix *s) { return despeckle_pix(s, level); });
}

static RECERR invert(Page *p)
{
	return both(p, [](Pix *s) {
		Pix *n = pixGetColormap(s) ? pixRemoveColormap(s, REMOVE_CMAP_BASED_ON_SRC) : pixClone(s);
		Pix *o = pixInvert(nullptr, n);
		pixDestroy(&n);
		pixCopyResolution(o, s);
		return o;
	});
}

static double dark_fraction(int sid, Page *p)
{
	Pix *bw = page_image(p, II_BW, sid);
	l_int32 count = 0;
	pixCountPixels(bw, &count, nullptr);
	return (double)count / ((double)pixGetWidth(bw) * pixGetHeight(bw));
}

bool deskew_3d(int sid, Page *p);     /* kernelapi_recog.cpp */

RECERR preprocess(int sid, Page *p)
{
	auto t0 = std::chrono::steady_clock::now();
	RECERR r = rc::REC_OK;
	int rot = sint(sid, "Kernel.Img.Rotation");
	if (rot == ROT_AUTO) rot = detect_orientation(sid, p);
	if ((r = rotate(p, rot))) return r;
	int dsk = sint(sid, "Kernel.Img.Deskew");
	if (dsk == DSK_SET) r = deskew(p, sint(sid, "Kernel.Img.Slope"));
	else if ((dsk == DSK_3D || dsk == DSK_AUTO3D) && deskew_3d(sid, p)) r = rc::REC_OK;
	else if (dsk != DSK_NO) r = deskew(p, detect_slope(sid, p));
	if (r) return r;
	int inv = sint(sid, "Kernel.Img.Inversion");
	if (inv == INV_YES || (inv == INV_AUTO && dark_fraction(sid, p) > 0.5)) r = invert(p);
	if (!r && sint(sid, "Kernel.Img.Despeckle")) r = despeckle(p, 0);
	p->stat.iPreprocTime = (int)std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::steady_clock::now() - t0).count();
	return r;
}

} /* namespace kst */

using namespace kst;

#define PAGE_OR_FAIL(p, h) Page *p = page_of(h); if (!p) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle")
#define ENGINE_OR_FAIL() if (!inited()) return fail(rc::API_NOTINITIALIZED_ERR, 0, "the engine is not initialised")

/* ---- image files ---- */
KAPI RECERR kRecOpenImgFileW(const WCH *file, HIMGFILE *h, int32_t mode, int32_t format)
{
	KLOCK;
	ENGINE_OR_FAIL();
	if (!h) return fail(rc::API_PARAMETER_ERR, 0, "no handle output");
	*h = nullptr;
	std::string path = u8(file);
	if (path.empty()) return fail(rc::API_PARAMETER_ERR, 0, "no file name");
	if (mode == 2) {
		FILE *f = fopen(path.c_str(), "wb");
		if (!f) return fail(rc::IMF_CREATE_ERR, errno, "cannot create " + path);
		fclose(f);
	}
	else if (!file_exists(path)) {
		if (mode == 0) return fail(rc::FILE_NOTFOUND_ERR, ENOENT, "image file not found: " + path);
		FILE *f = fopen(path.c_str(), "ab");
		if (!f) return fail(rc::IMF_CREATE_ERR, errno, "cannot create " + path);
		fclose(f);
	}
	else if (mode == 0 && image_file_pages(path) < 0 && !pdf_file(path)) {
		off_t size = 0;
		file_exists(path, &size);
		if (size > 0) return fail(rc::IMF_FILEFORMAT_ERR, 0, "unknown image file format: " + path);
	}
	uintptr_t id = g_nextFile;
	g_nextFile += 16;
	g_files[id] = { path, mode, format, 0 };
	*h = (HIMGFILE)id;
	return rc::REC_OK;
}

KAPI RECERR kRecCloseImgFile(HIMGFILE h)
{
	KLOCK;
	if (!g_files.erase((uintptr_t)h)) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid image file handle");
	return rc::REC_OK;
}

KAPI RECERR kRecGetImgFilePageCount(HIMGFILE h, int32_t *count)
{
	KLOCK;
	ImgFile *f = file_of(h);
	if (!f) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid image file handle");
	if (!count) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	off_t size = 0;
	file_exists(f->path, &size);
	*count = 0;
	if (size == 0) return warn(rc::IMF_EMPTYHANDLE_WARN, "the image file is empty: " + f->path);
	int n = image_file_pages(f->path);
	if (n < 0) return fail(rc::IMF_FILEFORMAT_ERR, 0, "unknown image file format: " + f->path);
	*count = n;
	return rc::REC_OK;
}

KAPI RECERR kRecLoadImg(int32_t sid, HIMGFILE h, HPAGE *page, int32_t index)
{
	KLOCK;
	ENGINE_OR_FAIL();
	ImgFile *f = file_of(h);
	if (!f) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid image file handle");
	if (!page) return fail(rc::API_PARAMETER_ERR, 0, "no page output");
	if (index == -1) index = f->next;      /* IMGF_NEXTPAGE */
	Page *p = nullptr;
	if (RECERR r = page_load(sid, f->path, index, &p)) return r;
	f->next = index + 1;
	*page = page_register(p);
	return rc::REC_OK;
}

KAPI RECERR kRecLoadImgFW(int32_t sid, const WCH *file, HPAGE *page, int32_t index)
{
	KLOCK;
	ENGINE_OR_FAIL();
	if (!page) return fail(rc::API_PARAMETER_ERR, 0, "no page output");
	Page *p = nullptr;
	if (RECERR r = page_load(sid, u8(file), index < 0 ? 0 : index, &p)) return r;
	*page = page_register(p);
	return rc::REC_OK;
}

KAPI RECERR kRecSaveImgFW(int32_t sid, const WCH *file, int32_t format, HPAGE page, int32_t ii, BOOL32 append)
{
	KLOCK;
	return save_page(sid, u8(file), format, page, ii, nullptr, append != 0);
}

KAPI RECERR kRecSaveImgArea(int32_t sid, HIMGFILE h, int32_t format, HPAGE page, int32_t ii, const RECT *rect, BOOL32 append)
{
	KLOCK;
	ImgFile *f = file_of(h);
	if (!f) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid image file handle");
	if (f->mode == 0) return fail(rc::FILE_ACCESS_ERR, 0, "the image file is open for reading: " + f->path);
	return save_page(sid, f->path, format, page, ii, rect, append != 0);
}

KAPI RECERR kRecSaveImgAreaF(int32_t sid, const WCH *file, int32_t format, HPAGE page, int32_t ii, const RECT *rect, BOOL32 append)
{
	KLOCK;
	return save_page(sid, u8(file), format, page, ii, rect, append != 0);
}

/* ---- pages ---- */
KAPI RECERR kRecFreeImg(HPAGE h)
{
	KLOCK;
	if (!page_of(h)) return fail(rc::PAGE_HANDLE_ERR, 0, "invalid page handle");
	unregister(h);
	return rc::REC_OK;
}

KAPI RECERR kRecGetImgInfo(int32_t sid, HPAGE h, int32_t ii, IMG_INFO *info)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	Pix *pix = page_image(p, ii, sid);
	if (!pix) return fail(rc::IMG_NOTFOUND_ERR, ii, "the page has no image " + std::to_string(ii));
	if (!info) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	fill_info(sid, pix, p->dpix, p->dpiy, info);
	return rc::REC_OK;
}

/* the pixels of an area (the whole image without a rectangle), scaled to dst if given, in the collection's line
   order, padding and RGB order (Kernel.Img.LineOrder/Padding/RGBOrder); the buffer is freed with kRecFree */
KAPI RECERR kRecGetImgArea(int32_t sid, HPAGE h, int32_t ii, const RECT *rect, const SIZE *dst, IMG_INFO *info, uint8_t **bits)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	Pix *pix = page_image(p, ii, sid);
	if (!pix) return fail(rc::IMG_NOTFOUND_ERR, ii, "the page has no image " + std::to_string(ii));
	if (!info || !bits) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	Pix *a;
	if (rect) {
		BOX *box = boxCreate(rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top);
		a = pixClipRectangle(pix, box, nullptr);
		boxDestroy(&box);
		if (!a) return fail(rc::IMG_RECT_ERR, 0, "the area is outside the image");
	}
	else a = pixClone(pix);
	if (dst && dst->cx > 0 && dst->cy > 0 && (dst->cx != pixGetWidth(a) || dst->cy != pixGetHeight(a))) {
		Pix *s = pixScaleToSize(a, dst->cx, dst->cy);
		pixDestroy(&a);
		a = s;
	}
	fill_info(sid, a, p->dpix, p->dpiy, info);
	int w = info->Size.cx, hh = info->Size.cy, d = pixGetDepth(a);
	bool bottomUp = sint(sid, "Kernel.Img.LineOrder") == 1;
	int rgb = sint(sid, "Kernel.Img.RGBOrder");
	uint8_t *out = (uint8_t *)calloc((size_t)info->BytesPerLine * hh + 1, 1);
	if (!out) { pixDestroy(&a); return fail(rc::MEM_NOTENOUGH_ERR, 0, "no memory for the image area"); }
	for (int y = 0; y < hh; y++) {
		uint8_t *line = out + (size_t)info->BytesPerLine * (bottomUp ? hh - 1 - y : y);
		for (int x = 0; x < w; x++) {
			l_uint32 v;
			pixGetPixel(a, x, y, &v);
			if (d == 1) { if (!v) line[x >> 3] |= 0x80 >> (x & 7); }     /* the engine's 1 bpp: 1 is white */
			else if (d == 8) line[x] = (uint8_t)v;
			else {
				int r, g, b;
				extractRGBValues(v, &r, &g, &b);
				uint8_t *px = line + 3 * x;
				if (rgb == 1 || rgb == 2) { px[0] = b; px[1] = g; px[2] = r; }
				else { px[0] = r; px[1] = g; px[2] = b; }
			}
		}
	}
	pixDestroy(&a);
	*bits = out;
	return rc::REC_OK;
}

/* ---- page files ---- */
KAPI RECERR kRecCreatePageFileW(int32_t sid, HPAGE h, const WCH *file)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	(void)sid;
	if (!file || !*file) return fail(rc::API_PARAMETER_ERR, 0, "no page file name");
	p->pageFile = u16(file);
	return write_page_file(p);
}

KAPI RECERR kRecOpenPageFileXW(int32_t sid, const WCH *file, HPAGE *h, uint32_t flags)
{
	KLOCK;
	ENGINE_OR_FAIL();
	(void)sid; (void)flags;
	if (!h) return fail(rc::API_PARAMETER_ERR, 0, "no page output");
	std::string path = u8(file);
	FILE *f = fopen(path.c_str(), "rb");
	if (!f) return fail(rc::FILE_NOTFOUND_ERR, errno, "page file not found: " + path);
	Page *p = nullptr;
	RECERR r = page_read(f, &p);
	fclose(f);
	if (r) return r;
	p->pageFile = u16(file);
	*h = page_register(p);
	return rc::REC_OK;
}

/* writes the page file and ends the page's link to it; the page stays until kRecFreeImg */
KAPI RECERR kRecClosePageFile(int32_t sid, HPAGE h)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	(void)sid;
	if (p->pageFile.empty()) return fail(rc::PAGE_NOTFOUND_ERR, 0, "the page has no page file");
	RECERR r = write_page_file(p);
	p->pageFile.clear();
	return r;
}

KAPI RECERR kRecClosePageFileNoSave(int32_t sid, HPAGE h)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	(void)sid;
	p->pageFile.clear();
	return rc::REC_OK;
}

/* bits: 0 letters, 1 frames (zones) */
KAPI RECERR kRecSetSerializationFlag(HPAGE h, int32_t bit, BOOL32 value)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (bit < 0 || bit > 1) return fail(rc::API_PARAMETER_ERR, bit, "bad serialization flag");
	p->sflags[bit] = value != 0;
	return rc::REC_OK;
}

/* ---- image operations ---- */
KAPI RECERR kRecPreprocessImg(int32_t sid, HPAGE h)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection");
	return preprocess(sid, p);
}

/* a new page: the current image in black and white; RE_YES (resolution enhancement) doubles an image under 300 dpi */
KAPI RECERR kRecConvertImg2BW(int32_t sid, HPAGE h, int32_t conversion, int32_t brightness, int32_t threshold, int32_t resenh, HPAGE *out)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (!out) return fail(rc::API_PARAMETER_ERR, 0, "no page output");
	(void)sid;
	Pix *src = pixClone(p->cur);
	int dx = p->dpix, dy = p->dpiy;
	if (resenh == 1 && pixGetDepth(src) != 1 && dx < 300) {
		Pix *g = to_gray(src), *s = pixScaleGrayLI(g, 2.0f, 2.0f);
		pixDestroy(&g);
		pixDestroy(&src);
		src = s;
		dx *= 2;
		dy *= 2;
	}
	Pix *bw = binarize(src, conversion, brightness, threshold);
	pixDestroy(&src);
	if (!bw) return fail(rc::IMG_NOTENOUGHMEMORY_ERR, 0, "conversion failed");
	pixSetResolution(bw, dx, dy);
	*out = page_register(page_new(bw, dx, dy));
	return rc::REC_OK;
}

KAPI RECERR kRecRotateImg(int32_t sid, HPAGE h, int32_t rotation)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (rotation == ROT_AUTO) rotation = detect_orientation(sid, p);
	return rotate(p, rotation);
}

KAPI RECERR kRecDeskewImg(int32_t sid, HPAGE h, int32_t slope)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	if (slope == SPEC_VAL) slope = detect_slope(sid, p);
	return deskew(p, slope);
}

/* level: the largest speck in pixels (0: by the resolution); a rectangle limits the work to that area */
KAPI RECERR kRecForceDespeckleImg(int32_t sid, HPAGE h, const RECT *rect, int32_t method, int32_t level)
{
	KLOCK;
	PAGE_OR_FAIL(p, h);
	(void)sid; (void)method;
	if (!rect) return despeckle(p, level);
	if (level <= 0) level = std::max(2, (p->dpix * 3 + 150) / 300);
	return both(p, [&](Pix *s) {
		BOX *box = boxCreate(rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top);
		Pix *area = pixClipRectangle(s, box, nullptr), *o = pixCopy(nullptr, s);
		if (area) {
			Pix *clean = despeckle_pix(area, level);
			if (clean) pixRasterop(o, box->x, box->y, box->w, box->h, PIX_SRC, clean, 0, 0);
			pixDestroy(&clean);
			pixDestroy(&area);
		}
		boxDestroy(&box);
		return o;
	});
}

/* "force": the image is converted to what the format holds (e.g. black and white for G4); so does every save here */
KAPI RECERR kRecSaveImgForceFW(int32_t sid, const WCH *file, int32_t format, HPAGE page, int32_t ii, BOOL32 append)
{
	KLOCK;
	return save_page(sid, u8(file), format, page, ii, nullptr, append != 0);
}

/* an area (the whole image without a rectangle) inverted */
KAPI RECERR kRecInvertImgArea(int32_t sid, HPAGE h, const RECT *rect)
{
	KLOCK;
	(void)sid;
	PAGE_OR_FAIL(p, h);
	return both(p, [&](Pix *s) {
		Pix *n = pixGetColormap(s) ? pixRemoveColormap(s, REMOVE_CMAP_BASED_ON_SRC) : pixCopy(nullptr, s);
		int w = pixGetWidth(n), hh = pixGetHeight(n);
		int l = rect ? std::max(0, (int)rect->left) : 0, t = rect ? std::max(0, (int)rect->top) : 0;
		int r = rect ? std::min(w, (int)rect->right) : w, b = rect ? std::min(hh, (int)rect->bottom) : hh;
		if (r > l && b > t) pixRasterop(n, l, t, r - l, b - t, PIX_NOT(PIX_DST), nullptr, 0, 0);
		pixCopyResolution(n, s);
		return n;
	});
}
