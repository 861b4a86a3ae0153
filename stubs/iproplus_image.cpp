/*
 * iproplus_image.cpp -- stand-in for IproPlus.dll (see iproplus.h): images. The Image of a page and the image calls
 * of Page and Document (GetImage, SaveImage, SaveImageArea, ImagePreprocess, LoadBitmap; SaveImages is
 * iproplus_scan.cpp's), ImageInfo (also created by its CLSID), the engine's ImageFiles with their ImageFile objects,
 * the MemoryBitmaps with their MemoryBitmap objects, and the WorkflowInfo event of a failed workflow (WFInfoTag,
 * WFStep, WFObject). NOT the maker's engine: the work is leptonica's, through the engine stand-in core (kernelapi).
 *
 * An ImageFile is a file on disk: each operation reads the pages it needs and writes the file back (only TIFF files
 * are changed in place, as with the engine; a TIFF page is written G4 if black and white, LZW otherwise). A memory
 * bitmap holds the pixels as a Windows bitmap does: lines bottom to top, each DWORD-aligned, BGR byte order for 24
 * bits per pixel, 1 and 8 bits per pixel through a palette of RGBQUADs (0x00RRGGBB).
 */
#include "iproplus.h"
#include <cstring>
#include <cmath>

using namespace ipro;

namespace {

struct IproRect { int32_t top, left, width, height; };      /* IPRORECT as the wrapper lays it out */
struct IproSize { int32_t cx, cy; };

/* ---- ImageInfo ---- */
struct Info { int w = 0, h = 0, dpix = 0, dpiy = 0, bpp = 0; };
int bytes_per_line(const Info &i) { return (i.w * i.bpp + 31) / 32 * 4; }
Info info_of(Pix *pix, int dpix, int dpiy) { return Info{ pixGetWidth(pix), pixGetHeight(pix), dpix, dpiy, pixGetDepth(pix) == 32 ? 24 : pixGetDepth(pix) }; }
HR give_info(void **out, const Info &i) { return give(out, "ImageInfo", std::make_shared<Info>(i)); }

HR ii_getw(void *self, int32_t *v) { *v = st<Info>(self).w; return S_OK; }
HR ii_setw(void *self, int32_t v) { st<Info>(self).w = v; return S_OK; }
HR ii_geth(void *self, int32_t *v) { *v = st<Info>(self).h; return S_OK; }
HR ii_seth(void *self, int32_t v) { st<Info>(self).h = v; return S_OK; }
HR ii_getdx(void *self, int32_t *v) { *v = st<Info>(self).dpix; return S_OK; }
HR ii_setdx(void *self, int32_t v) { st<Info>(self).dpix = v; return S_OK; }
HR ii_getdy(void *self, int32_t *v) { *v = st<Info>(self).dpiy; return S_OK; }
HR ii_setdy(void *self, int32_t v) { st<Info>(self).dpiy = v; return S_OK; }
HR ii_bpl(void *self, int32_t *v) { *v = bytes_per_line(st<Info>(self)); return S_OK; }
HR ii_getbpp(void *self, int32_t *v) { *v = st<Info>(self).bpp; return S_OK; }
HR ii_setbpp(void *self, int32_t v)
{
	if (v != 1 && v != 8 && v != 24) return (HR)kst::fail(rc::API_PARAMETER_ERR, v, "bits per pixel must be 1, 8 or 24");
	st<Info>(self).bpp = v;
	return S_OK;
}
SLOT(ImageInfo, 7, ii_getw);
SLOT(ImageInfo, 8, ii_setw);
SLOT(ImageInfo, 9, ii_geth);
SLOT(ImageInfo, 10, ii_seth);
SLOT(ImageInfo, 11, ii_getdx);
SLOT(ImageInfo, 12, ii_setdx);
SLOT(ImageInfo, 13, ii_getdy);
SLOT(ImageInfo, 14, ii_setdy);
SLOT(ImageInfo, 15, ii_bpl);
SLOT(ImageInfo, 16, ii_getbpp);
SLOT(ImageInfo, 17, ii_setbpp);

int reg_imageinfo_ = (creatable()["1716BF98-D89E-45B4-9AF6-53E0CCD35141"] = [](void **out) { return give_info(out, Info{}); }, 0);

/* ---- MemoryBitmap(s): the engine's memory bitmaps ---- */
struct Bmp { Info info; std::vector<uint8_t> bits; std::vector<int32_t> palette; };
typedef std::shared_ptr<Bmp> BmpRef;
std::vector<BmpRef> g_bitmaps;

/* a Pix as a Windows bitmap */
BmpRef to_bitmap(Pix *pix, int dpix, int dpiy)
{
	BmpRef b = std::make_shared<Bmp>();
	b->info = info_of(pix, dpix, dpiy);
	int w = b->info.w, h = b->info.h, d = pixGetDepth(pix), bpl = bytes_per_line(b->info);
	PIXCMAP *cmap = pixGetColormap(pix);
	b->bits.assign((size_t)bpl * h, 0);
	for (int y = 0; y < h; y++) {
		uint8_t *line = b->bits.data() + (size_t)bpl * (h - 1 - y);
		for (int x = 0; x < w; x++) {
			l_uint32 v;
			pixGetPixel(pix, x, y, &v);
			if (d == 1) { if (!v) line[x >> 3] |= 0x80 >> (x & 7); }     /* leptonica: 1 is black; here index 1 is white */
			else if (d == 8) line[x] = (uint8_t)v;
			else { int r, g, bl; extractRGBValues(v, &r, &g, &bl); line[3 * x] = bl; line[3 * x + 1] = g; line[3 * x + 2] = r; }
		}
	}
	if (d == 1) b->palette = { 0, 0xFFFFFF };
	else if (d == 8)
		for (int i = 0; i < 256; i++) {
			int r = i, g = i, bl = i;
			if (cmap && i < pixcmapGetCount(cmap)) pixcmapGetColor(cmap, i, &r, &g, &bl);
			b->palette.push_back(r << 16 | g << 8 | bl);
		}
	return b;
}

/* a Windows bitmap as a Pix: 1 bpp by the brightness of its palette, 8 bpp gray or with a colour map */
Pix *from_bitmap(const Bmp &b)
{
	int w = b.info.w, h = b.info.h, bpp = b.info.bpp, bpl = bytes_per_line(b.info);
	if (w <= 0 || h <= 0 || (bpp != 1 && bpp != 8 && bpp != 24) || b.bits.size() < (size_t)bpl * h) return nullptr;
	auto lum = [&](int i) { int c = i < (int)b.palette.size() ? b.palette[i] : (bpp == 1 ? (i ? 0xFFFFFF : 0) : i * 0x010101);
		return ((c >> 16 & 255) * 3 + (c >> 8 & 255) * 6 + (c & 255)) / 10; };
	bool gray = true;
	for (size_t i = 0; i < b.palette.size(); i++) gray = gray && b.palette[i] == (int32_t)(i * 0x010101);
	Pix *pix = pixCreate(w, h, bpp == 24 ? 32 : bpp);
	if (bpp == 8 && !gray) {
		PIXCMAP *cmap = pixcmapCreate(8);
		for (int i = 0; i < 256; i++) { int c = i < (int)b.palette.size() ? b.palette[i] : 0; pixcmapAddColor(cmap, c >> 16 & 255, c >> 8 & 255, c & 255); }
		pixSetColormap(pix, cmap);
	}
	for (int y = 0; y < h; y++) {
		const uint8_t *line = b.bits.data() + (size_t)bpl * (h - 1 - y);
		for (int x = 0; x < w; x++) {
			if (bpp == 1) pixSetPixel(pix, x, y, lum((line[x >> 3] >> (7 - (x & 7))) & 1) < 128 ? 1 : 0);
			else if (bpp == 8) pixSetPixel(pix, x, y, line[x]);
			else { l_uint32 v; composeRGBPixel(line[3 * x + 2], line[3 * x + 1], line[3 * x], &v); pixSetPixel(pix, x, y, v); }
		}
	}
	pixSetResolution(pix, b.info.dpix, b.info.dpiy);
	return pix;
}

HR give_bitmap(void **out, const BmpRef &b)
{
	g_bitmaps.push_back(b);
	return give(out, "MemoryBitmap", b);
}

SAFEARRAY *new_array(VARTYPE vt, const void *data, uint32_t count, size_t size)
{
	SAFEARRAYBOUND bound = { count, 0 };
	SAFEARRAY *sa = SafeArrayCreateEx(vt, 1, &bound, nullptr);
	void *p = nullptr;
	SafeArrayAccessData(sa, &p);
	if (count) memcpy(p, data, count * size);
	SafeArrayUnaccessData(sa);
	return sa;
}

/* GetBitmap(out bits, out ImageInfo, out palette) */
HR mb_getbitmap(void *self, VARIANT *bits, void **info, VARIANT *palette)
{
	KLOCK;
	Bmp &b = st<Bmp>(self);
	memset(bits, 0, sizeof *bits);
	bits->vt = VT_ARRAY | VT_UI1;
	bits->parray = new_array(VT_UI1, b.bits.data(), (uint32_t)b.bits.size(), 1);
	memset(palette, 0, sizeof *palette);
	if (!b.palette.empty()) {
		palette->vt = VT_ARRAY | VT_I4;
		palette->parray = new_array(VT_I4, b.palette.data(), (uint32_t)b.palette.size(), 4);
	}
	return give_info(info, b.info);
}
SLOT(MemoryBitmap, 10, mb_getbitmap);

HR mbs_removeall(void *) { KLOCK; g_bitmaps.clear(); return S_OK; }
SLOT(MemoryBitmaps, 13, mbs_removeall);

/* ---- Image: the images of a page ---- */
PageObj &po(void *self) { return st<PageObj>(self); }
RECT to_rect(const IproRect &r) { return RECT{ r.left, r.top, r.left + r.width, r.top + r.height }; }

HR im_info(void *self, int32_t ii, void **out)
{
	KLOCK;
	Pix *pix = kst::page_image(po(self).page->p, ii, po(self).doc->sid);
	if (!pix) return (HR)kst::fail(rc::IMG_NOTFOUND_ERR, ii, "the page has no image " + std::to_string(ii));
	return give_info(out, info_of(pix, po(self).page->p->dpix, po(self).page->p->dpiy));
}
/* GetToMemory(image, rect, out bitmap): an empty rectangle is the whole image */
HR im_tomemory(void *self, int32_t ii, IproRect *rect, void **out)
{
	KLOCK;
	kst::Page *p = po(self).page->p;
	Pix *pix = kst::page_image(p, ii, po(self).doc->sid);
	if (!pix) return (HR)kst::fail(rc::IMG_NOTFOUND_ERR, ii, "the page has no image " + std::to_string(ii));
	Pix *area = pixClone(pix);
	if (rect && rect->width > 0 && rect->height > 0) {
		BOX *box = boxCreate(rect->left, rect->top, rect->width, rect->height);
		pixDestroy(&area);
		area = pixClipRectangle(pix, box, nullptr);
		boxDestroy(&box);
		if (!area) return (HR)kst::fail(rc::IMG_RECT_ERR, 0, "the area is outside the image");
	}
	BmpRef b = to_bitmap(area, p->dpix, p->dpiy);
	pixDestroy(&area);
	return give_bitmap(out, b);
}
HR im_deskew(void *self, int32_t slope) { KLOCK; return hr(kRecDeskewImg(po(self).doc->sid, po(self).page->handle(), slope)); }
HR im_despeckle(void *self) { KLOCK; return hr(kRecForceDespeckleImg(po(self).doc->sid, po(self).page->handle(), nullptr, 0, 0)); }
HR im_invert(void *self, IproRect *rect)
{
	KLOCK;
	RECT r = rect ? to_rect(*rect) : RECT{};
	return hr(kRecInvertImgArea(po(self).doc->sid, po(self).page->handle(), rect ? &r : nullptr));
}
HR im_rotate(void *self, int32_t rot) { KLOCK; return hr(kRecRotateImg(po(self).doc->sid, po(self).page->handle(), rot)); }
SLOT(Image, 7, im_info);
SLOT(Image, 14, im_tomemory);
SLOT(Image, 18, im_deskew);
SLOT(Image, 19, im_despeckle);
SLOT(Image, 20, im_invert);
SLOT(Image, 21, im_rotate);

/* ---- Page ---- */
HR p_image(void *self, void **out) { return give(out, "Image", ref<PageObj>(self)); }
HR p_saveimage(void *self, BSTR file, int32_t format, int32_t ii, int16_t append)
{
	KLOCK;
	return hr(kRecSaveImgFW(po(self).doc->sid, ws(file).c_str(), format, po(self).page->handle(), ii, append != 0));
}
HR p_saveimagearea(void *self, BSTR file, int32_t format, IproRect *rect, int32_t ii, int16_t append)
{
	KLOCK;
	RECT r = to_rect(*rect);
	return hr(kRecSaveImgAreaF(po(self).doc->sid, ws(file).c_str(), format, po(self).page->handle(), ii, &r, append != 0));
}
HR p_preprocess(void *self) { KLOCK; return hr(kst::preprocess(po(self).doc->sid, po(self).page->p)); }
SLOT(Page, 11, p_image);
SLOT(Page, 26, p_saveimage);
SLOT(Page, 27, p_saveimagearea);
SLOT(Page, 29, p_preprocess);

/* ---- Document ---- */
/* LoadBitmap(bitmap, insertPos, out page): a new page from a memory bitmap */
HR d_loadbitmap(void *self, void *bitmap, int32_t pos, void **page)
{
	KLOCK;
	if (!bitmap || strcmp(((Obj *)bitmap)->cls, "MemoryBitmap")) return (HR)kst::fail(rc::API_PARAMETER_ERR, 0, "no memory bitmap");
	const Bmp &b = st<Bmp>(bitmap);
	Pix *pix = from_bitmap(b);
	if (!pix) return (HR)kst::fail(rc::IMG_BITSPERPIXEL_ERR, b.info.bpp, "the memory bitmap holds no image");
	DocRef d = ref<DocState>(self);
	if (pos < 0 || pos > (int)d->pages.size()) pos = (int)d->pages.size();
	d->pages.insert(d->pages.begin() + pos, std::make_shared<PageBox>(kst::page_new(pix, b.info.dpix > 0 ? b.info.dpix : 300, b.info.dpiy > 0 ? b.info.dpiy : 300)));
	d->active = pos;
	return page ? page_obj(d, pos, page) : S_OK;
}
SLOT(Document, 115, d_loadbitmap);

/* ---- ImageFiles, ImageFile ---- */
struct ImgFileState { std::string path; };
typedef std::shared_ptr<ImgFileState> FileRef;
std::vector<FileRef> g_files;

HR give_file(void **out, const std::string &path)
{
	FileRef f = std::make_shared<ImgFileState>(ImgFileState{ path });
	g_files.push_back(f);
	return give(out, "ImageFile", f);
}

/* one page of an image file: its Pix (the caller's) and resolution */
struct PagePix { Pix *pix = nullptr; int dpix = 300, dpiy = 300; };
RECERR read_page(const std::string &path, int index, PagePix &out)
{
	kst::Page *p = nullptr;
	if (RECERR r = kst::page_load(engine_sid(), path, index, &p); r & 0x80000000u) return r;
	out.pix = pixClone(p->cur);
	out.dpix = p->dpix;
	out.dpiy = p->dpiy;
	kst::page_free(p);
	return rc::REC_OK;
}

/* writes a page through the kernel (format and append as kRecSaveImgFW does) */
RECERR write_page(const std::string &path, int format, const PagePix &pp, bool append)
{
	HPAGE h = kst::page_register(kst::page_new(pixClone(pp.pix), pp.dpix, pp.dpiy));
	RECERR r = kRecSaveImgFW(engine_sid(), kst::u16(path).c_str(), format, h, kst::II_CURRENT, append);
	kRecFreeImg(h);
	return r;
}

int page_count(const std::string &path) { return kst::image_file_pages(path); }

/* changes the page (or every page for -1) of a TIFF file with op and writes the file back */
template <class F> HR change(void *self, int page, F op)
{
	KLOCK;
	const std::string &path = st<ImgFileState>(self).path;
	l_int32 fmt = IFF_UNKNOWN;
	findFileFormat(path.c_str(), &fmt);
	if (fmt < IFF_TIFF || fmt > IFF_TIFF_ZIP) return (HR)kst::fail(rc::IMF_NOTSUP_ERR, 0, "image file operations are for TIFF files: " + path);
	int n = page_count(path);
	if (page < -1 || page >= n) return (HR)kst::fail(rc::IMF_PAGENUM_ERR, page, "no page " + std::to_string(page) + " in " + path);
	std::vector<PagePix> pages(n);
	RECERR r = rc::REC_OK;
	for (int i = 0; i < n && !(r & 0x80000000u); i++) {
		r = read_page(path, i, pages[i]);
		if (!(r & 0x80000000u) && (page == -1 || page == i)) r = op(pages[i]);
	}
	for (int i = 0; i < n && !(r & 0x80000000u); i++) r = write_page(path, kst::FF_TIF, pages[i], i > 0);
	for (PagePix &p : pages) pixDestroy(&p.pix);
	return hr(r);
}

HR fs_add(void *, BSTR file, void **out)
{
	KLOCK;
	if (HR r = engine_check()) return r;
	std::string path = s8(file);
	if (page_count(path) <= 0) {
		PagePix pp;
		if (RECERR r = read_page(path, 0, pp); r & 0x80000000u) return (HR)r;   /* the engine's error: not found, unknown format... */
		pixDestroy(&pp.pix);
	}
	return give_file(out, path);
}
HR fs_removeall(void *) { KLOCK; g_files.clear(); return S_OK; }
Coll files_coll()
{
	return Coll{ [] { KLOCK; return (int)g_files.size(); },
		[](int i, void **out) -> HR {
			KLOCK;
			if (i < 0 || i >= (int)g_files.size()) return DISP_E_BADINDEX;
			return give(out, "ImageFile", g_files[i]);
		} };
}
HR fs_enum(void *, void **out) { return new_enum(files_coll(), out); }
/* CreateImageFromPage(file, format, image, page, out newImage): a new file holding the page of an image file */
HR fs_frompage(void *, BSTR file, int32_t format, void *image, int32_t page, void **out)
{
	KLOCK;
	if (!image) return (HR)kst::fail(rc::API_PARAMETER_ERR, 0, "no image file");
	PagePix pp;
	RECERR r = read_page(st<ImgFileState>(image).path, page, pp);
	if (!(r & 0x80000000u)) r = write_page(s8(file), format, pp, false);
	pixDestroy(&pp.pix);
	if (r & 0x80000000u) return (HR)r;
	return give_file(out, s8(file));
}
SLOT(ImageFiles, 7, fs_enum);
SLOT(ImageFiles, 11, fs_add);
SLOT(ImageFiles, 13, fs_removeall);
SLOT(ImageFiles, 15, fs_frompage);

HR f_pagecount(void *self, int32_t *n) { KLOCK; *n = std::max(0, page_count(st<ImgFileState>(self).path)); return S_OK; }
HR f_info(void *self, int32_t page, void **out)
{
	KLOCK;
	PagePix pp;
	if (RECERR r = read_page(st<ImgFileState>(self).path, page, pp); r & 0x80000000u) return (HR)r;
	Info i = info_of(pp.pix, pp.dpix, pp.dpiy);
	pixDestroy(&pp.pix);
	return give_info(out, i);
}
HR f_paletted(void *self, int32_t page, VBOOL *v)
{
	KLOCK;
	PagePix pp;
	if (RECERR r = read_page(st<ImgFileState>(self).path, page, pp); r & 0x80000000u) return (HR)r;
	*v = vb(pixGetColormap(pp.pix) != nullptr);
	pixDestroy(&pp.pix);
	return S_OK;
}
/* SaveAs(file, format, page): the page, or every page for -1, in a new file */
HR f_saveas(void *self, BSTR file, int32_t format, int32_t page)
{
	KLOCK;
	const std::string &path = st<ImgFileState>(self).path;
	int n = page_count(path);
	RECERR r = rc::REC_OK;
	for (int i = page < 0 ? 0 : page, k = 0; i < (page < 0 ? n : page + 1) && !(r & 0x80000000u); i++, k++) {
		PagePix pp;
		r = read_page(path, i, pp);
		if (!(r & 0x80000000u)) r = write_page(s8(file), format, pp, k > 0);
		pixDestroy(&pp.pix);
	}
	return hr(r);
}
HR f_membitmap(void *self, int32_t page, void **out)
{
	KLOCK;
	PagePix pp;
	if (RECERR r = read_page(st<ImgFileState>(self).path, page, pp); r & 0x80000000u) return (HR)r;
	BmpRef b = to_bitmap(pp.pix, pp.dpix, pp.dpiy);
	pixDestroy(&pp.pix);
	return give_bitmap(out, b);
}
/* AppendPage(source, sourcePage, format): the source's page (every page for -1) added at the end of this file */
HR f_append(void *self, void *src, int32_t srcPage, int32_t format)
{
	KLOCK;
	if (!src) return (HR)kst::fail(rc::API_PARAMETER_ERR, 0, "no source image file");
	const std::string &from = st<ImgFileState>(src).path, &to = st<ImgFileState>(self).path;
	int n = page_count(from);
	RECERR r = rc::REC_OK;
	for (int i = srcPage < 0 ? 0 : srcPage; i < (srcPage < 0 ? n : srcPage + 1) && !(r & 0x80000000u); i++) {
		PagePix pp;
		r = read_page(from, i, pp);
		if (!(r & 0x80000000u)) r = write_page(to, format, pp, true);
		pixDestroy(&pp.pix);
	}
	return hr(r);
}
/* Transform(bitsPerPixel, size, page): scaled to the size (the resolution with it) and converted to 1, 8 or 24 bpp */
HR f_transform(void *self, int32_t bpp, IproSize *size, int32_t page)
{
	if (bpp != 1 && bpp != 8 && bpp != 24) return (HR)kst::fail(rc::API_PARAMETER_ERR, bpp, "bits per pixel must be 1, 8 or 24");
	return change(self, page, [&](PagePix &p) -> RECERR {
		int w = pixGetWidth(p.pix), h = pixGetHeight(p.pix);
		int cx = size && size->cx > 0 ? size->cx : w, cy = size && size->cy > 0 ? size->cy : h;
		Pix *s = (cx == w && cy == h) ? pixClone(p.pix) : pixScaleToSize(p.pix, cx, cy);
		Pix *o = bpp == 1 ? kst::binarize(s, kst::CNV_AUTO, 50, 128)
			: bpp == 8 ? (pixGetDepth(s) == 32 ? pixConvertRGBToLuminance(s) : pixConvertTo8(s, 0)) : pixConvertTo32(s);
		pixDestroy(&s);
		if (!o) return kst::fail(rc::IMG_NOTENOUGHMEMORY_ERR, 0, "transformation failed");
		p.dpix = (int)lround((double)p.dpix * cx / w);
		p.dpiy = (int)lround((double)p.dpiy * cy / h);
		pixDestroy(&p.pix);
		p.pix = o;
		return rc::REC_OK;
	});
}
/* the operation of a kernel page call on a page of the file */
template <class F> RECERR on_page(PagePix &p, F call)
{
	kst::Page *kp = kst::page_new(pixClone(p.pix), p.dpix, p.dpiy);
	HPAGE h = kst::page_register(kp);
	RECERR r = call(h, kp);
	if (!(r & 0x80000000u)) { pixDestroy(&p.pix); p.pix = pixClone(kp->cur); p.dpix = kp->dpix; p.dpiy = kp->dpiy; }
	kRecFreeImg(h);
	return r;
}
HR f_convert2bw(void *self, int32_t conversion, int32_t brightness, int32_t threshold, int32_t resenh, int32_t page)
{
	return change(self, page, [&](PagePix &p) {
		HPAGE bw = nullptr;
		RECERR r = on_page(p, [&](HPAGE h, kst::Page *) { return kRecConvertImg2BW(engine_sid(), h, conversion, brightness, threshold, resenh ? 1 : 0, &bw); });
		if (r & 0x80000000u) return r;
		kst::Page *b = kst::page_of(bw);
		pixDestroy(&p.pix);
		p.pix = pixClone(b->cur);
		p.dpix = b->dpix;
		p.dpiy = b->dpiy;
		kRecFreeImg(bw);
		return r;
	});
}
/* Deskew3D(page): leptonica's dewarp model of the text lines; a page without one is deskewed in 2D, as the
   engine's preprocessing does with DSK_AUTO3D */
HR f_deskew3d(void *self, int32_t page)
{
	return change(self, page, [&](PagePix &p) {
		return on_page(p, [&](HPAGE h, kst::Page *kp) {
			return kst::deskew_3d(engine_sid(), kp) ? rc::REC_OK : kRecDeskewImg(engine_sid(), h, kst::SPEC_VAL);
		});
	});
}
SLOT(ImageFile, 12, f_pagecount);
SLOT(ImageFile, 14, f_info);
SLOT(ImageFile, 15, f_paletted);
SLOT(ImageFile, 19, f_saveas);
SLOT(ImageFile, 21, f_membitmap);
SLOT(ImageFile, 26, f_append);
SLOT(ImageFile, 35, f_transform);
SLOT(ImageFile, 39, f_convert2bw);
SLOT(ImageFile, 42, f_deskew3d);

/* ---- Engine ---- */
HR e_imagefiles(void *, void **out) { if (HR r = engine_check()) return r; return give(out, "ImageFiles", std::make_shared<int>(0)); }
HR e_bitmaps(void *, void **out) { if (HR r = engine_check()) return r; return give(out, "MemoryBitmaps", std::make_shared<int>(0)); }
SLOT(Engine, 24, e_imagefiles);
SLOT(Engine, 25, e_bitmaps);

/* ---- the WorkflowInfo event: WFInfoTag, WFStep, WFObject ---- */
struct InfoTag { std::u16string text; std::string step; std::u16string object; };
struct Named { std::u16string name; };
HR t_text(void *self, BSTR *s) { *s = bstr(st<InfoTag>(self).text); return S_OK; }
HR t_object(void *self, void **out) { return give(out, "WFObject", std::make_shared<Named>(Named{ st<InfoTag>(self).object })); }
HR t_step(void *self, void **out) { return give(out, "WFStep", std::make_shared<Named>(Named{ kst::u16(st<InfoTag>(self).step) })); }
HR n_name(void *self, BSTR *s) { *s = bstr(st<Named>(self).name); return S_OK; }
SLOT(WFInfoTag, 7, t_text);
SLOT(WFInfoTag, 12, t_object);
SLOT(WFInfoTag, 13, t_step);
SLOT(WFStep, 7, n_name);
SLOT(WFObject, 7, n_name);

} /* namespace */

namespace ipro {

/* a workflow ended with an engine error: the WFHandler's sinks get WorkflowInfo(handler, WFS_ERROR, info) with the
   step and the object that the workflow was working on and the engine's text of the error */
void wf_report(const DocRef &d, void *handler)
{
	const char *iid = "9C9816D9-4520-4912-9AD3-2C24932C851B";
	if (sinks(d.get(), iid).empty()) return;
	int32_t ext = 0;
	WCH *text = nullptr;
	kRecGetLastErrorExW(&ext, &text, nullptr);
	void *tag = make("WFInfoTag", std::make_shared<InfoTag>(InfoTag{ kst::u16(text), d->wfstep, d->wfobject }));
	kRecFree(text);
	fire(d.get(), iid, 2, handler, (int32_t)4, tag);
	release(tag);
}

} /* namespace ipro */
