/*
 * kernelapi_pdf.cpp -- stand-in for the OCR engine's PDF input and output (kernelapi). NOT the maker's engine: poppler
 * draws PDF pages, qpdf reads and writes PDF files, leptonica encodes the images.
 *
 * Input: a page of a PDF file is loaded as an image (kRecLoadImgFW, kRecLoadImg, kRecGetImgFilePageCount and every
 * other caller of page_load and image_file_pages). It is drawn at the resolution of the setting
 * Kernel.Imf.PDF.Resolution (dpi, 300 by default) without antialiasing; a drawing with only grey pixels becomes an
 * 8-bit grey image, one with only black and white pixels a black-and-white image. Annotations (Kernel.Imf.LoadFlags,
 * kRecSetImfLoadFlags): a page is drawn without its annotations unless the bit IMF_LOADFLAG_ANNOTATIONS (0x10) is
 * set; then they are drawn into the image.
 *
 * Output (also used by the recpdf stand-in): a PDF page holds the page's image (black and white: CCITT G4; grey and
 * colour: JPEG, or JPEG 2000) at the page's size (pixels / dpi), and the recognised text as invisible text (render mode
 * 3) laid over the words, in the glyph-less font that tesseract's PDF renderer uses (its pdf.ttf, Identity-H, the
 * codes are the Unicode values). Kernel.DTxt.Format:
 *   DTXT_PDFIOT      the image (JPEG or G4) with the text under it (a searchable PDF)
 *   DTXT_IOTPDF      the same with a JPEG 2000 image
 *   DTXT_IOTPDF_MRC  mixed raster content: the image at half resolution in JPEG 2000 as background, and as
 *                    foreground its darkest colours (5x5) at a quarter resolution in JPEG 2000 shown through the page's
 *                    black-and-white image (a G4 mask); and the text
 * kRecConvert2DTXT adds the pages to the file when it is a PDF already. kRecMakePagesSearchable lays the text of
 * each page over the page of the PDF file with the same number (from fromPage on), scaled to that page's box.
 * Quality: JPEG Kernel.Imf.JPG.Quality; JPEG 2000 a signal-to-noise target from 25 to 45 dB that follows it.
 * kRecSetCompressionLevel (1 best quality .. 5 smallest) and kRecSetCompressionTradeoff (ADVANCED_QUALITY: 5 better)
 * set Kernel.Imf.Compression.Level/.Tradeoff and from them Kernel.Imf.JPG.Quality: 90, 80, 70, 55, 40 (+5).
 *
 * Profiles (kRecUseProfile): a named group of settings set in the collection, listed in kernelapi_forms.cpp.
 */
#include "engine.h"
#include <poppler-document.h>
#include <poppler-page.h>
#include <poppler-page-renderer.h>
#define POINTERHOLDER_TRANSITION 4
#include <qpdf/QPDF.hh>
#include <qpdf/QPDFWriter.hh>
#include <qpdf/QPDFPageDocumentHelper.hh>
#include <qpdf/QPDFPageObjectHelper.hh>
#include <memory>
#include <cstring>
#include <cerrno>
#include <cmath>
#include <algorithm>
#include <sys/stat.h>
#include <unistd.h>

namespace kst {

static const uint32_t IMF_LOADFLAG_ANNOTATIONS = 0x10;

/* the PDF file without the annotations of its pages, in memory (empty if it has none or qpdf cannot read it) */
static std::vector<char> without_annotations(const std::string &file)
{
	try {
		QPDF pdf;
		pdf.setSuppressWarnings(true);
		pdf.processFile(file.c_str());
		bool any = false;
		for (QPDFPageObjectHelper &page : QPDFPageDocumentHelper(pdf).getAllPages())
			if (page.getObjectHandle().hasKey("/Annots")) {
				page.getObjectHandle().removeKey("/Annots");
				any = true;
			}
		if (!any) return {};
		QPDFWriter w(pdf);
		w.setOutputMemory();
		w.write();
		std::shared_ptr<Buffer> b = w.getBufferSharedPointer();
		const char *data = (const char *)b->getBuffer();
		return std::vector<char>(data, data + b->getSize());
	}
	catch (std::exception &) {
		return {};
	}
}

int pdf_page_count(const std::string &file)
{
	std::unique_ptr<poppler::document> doc(poppler::document::load_from_file(file));
	if (!doc || doc->is_locked()) return -1;
	return doc->pages();
}

Pix *pdf_render(int sid, const std::string &file, int index)
{
	int res = sint(sid, "Kernel.Imf.PDF.Resolution");
	if (res < 50) res = 300;
	std::vector<char> data;
	std::unique_ptr<poppler::document> doc;
	if (!((uint32_t)sint(sid, "Kernel.Imf.LoadFlags") & IMF_LOADFLAG_ANNOTATIONS)) {
		data = without_annotations(file);
		if (!data.empty()) doc.reset(poppler::document::load_from_raw_data(data.data(), (int)data.size()));
	}
	if (!doc) doc.reset(poppler::document::load_from_file(file));
	if (!doc || doc->is_locked() || index < 0 || index >= doc->pages()) return nullptr;
	std::unique_ptr<poppler::page> page(doc->create_page(index));
	if (!page) return nullptr;
	poppler::page_renderer r;
	r.set_render_hints(0);
	r.set_image_format(poppler::image::format_rgb24);
	poppler::image img = r.render_page(page.get(), res, res);
	if (!img.is_valid()) return nullptr;
	int w = img.width(), h = img.height(), bpl = img.bytes_per_row();
	const unsigned char *bits = (const unsigned char *)img.const_data();
	bool gray = true, bw = true;
	for (int y = 0; y < h && gray; y++)
		for (const unsigned char *p = bits + (size_t)y * bpl, *e = p + 3 * w; p < e; p += 3) {
			if (p[0] != p[1] || p[1] != p[2]) { gray = false; break; }
			if (p[0] != 0 && p[0] != 255) bw = false;
		}
	Pix *pix = pixCreate(w, h, !gray ? 32 : bw ? 1 : 8);
	for (int y = 0; y < h; y++) {
		const unsigned char *p = bits + (size_t)y * bpl;
		for (int x = 0; x < w; x++, p += 3) {
			l_uint32 v = p[0];
			if (!gray) composeRGBPixel(p[0], p[1], p[2], &v);
			else if (bw) v = p[0] ? 0 : 1;
			pixSetPixel(pix, x, y, v);
		}
	}
	pixSetResolution(pix, res, res);
	return pix;
}

/* ---- output ---- */
std::string tessdata_dir();   /* kernelapi_ocr.cpp */

int jp2k_quality(int sid)
{
	int q = sint(sid, "Kernel.Imf.JPG.Quality");
	return std::max(25, std::min(45, 25 + (q - 40) * 20 / 55));
}

static bool nonempty_file(const std::string &file)
{
	struct stat st;
	return stat(file.c_str(), &st) == 0 && S_ISREG(st.st_mode) && st.st_size > 0;
}

/* writes the PDF to a temporary file beside the target, then puts it in the target's place */
RECERR save_pdf(QPDF &pdf, const std::string &file, bool linearize)
{
	std::string tmp = file + ".tmp" + std::to_string(getpid());
	try {
		QPDFWriter w(pdf, tmp.c_str());
		w.setStaticID(false);
		w.setLinearization(linearize);
		w.write();
	}
	catch (std::exception &e) {
		unlink(tmp.c_str());
		return fail(rc::FILE_WRITE_ERR, 0, "cannot write " + file + ": " + e.what());
	}
	if (rename(tmp.c_str(), file.c_str()) != 0) {
		unlink(tmp.c_str());
		return fail(rc::FILE_WRITE_ERR, errno, "cannot write " + file);
	}
	return rc::REC_OK;
}

/* the glyph-less font of tesseract's PDF renderer: every code is one empty glyph 500 units wide */
static QPDFObjectHandle glyphless_font(QPDF &pdf)
{
	std::string ttf;
	if (FILE *f = fopen((tessdata_dir() + "/pdf.ttf").c_str(), "rb")) {
		char b[4096];
		size_t n;
		while ((n = fread(b, 1, sizeof b, f)) > 0) ttf.append(b, n);
		fclose(f);
	}
	std::string map(2 << 16, '\0');
	for (size_t i = 1; i < map.size(); i += 2) map[i] = 1;
	QPDFObjectHandle desc = QPDFObjectHandle::parse("<< /Type /FontDescriptor /FontName /GlyphLessFont /Flags 5 "
		"/FontBBox [ 0 0 500 1000 ] /ItalicAngle 0 /Ascent 1000 /Descent -1 /CapHeight 1000 /StemV 80 >>");
	if (!ttf.empty()) desc.replaceKey("/FontFile2", QPDFObjectHandle::newStream(&pdf, ttf));
	QPDFObjectHandle cid = QPDFObjectHandle::parse("<< /Type /Font /Subtype /CIDFontType2 /BaseFont /GlyphLessFont "
		"/CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >> /DW 500 >>");
	cid.replaceKey("/FontDescriptor", pdf.makeIndirectObject(desc));
	cid.replaceKey("/CIDToGIDMap", QPDFObjectHandle::newStream(&pdf, map));
	const char *cmap = "/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n"
		"/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n"
		"/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n"
		"1 beginbfrange\n<0000> <FFFF> <0000>\nendbfrange\nendcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n";
	QPDFObjectHandle font = QPDFObjectHandle::parse("<< /Type /Font /Subtype /Type0 /BaseFont /GlyphLessFont /Encoding /Identity-H >>");
	font.replaceKey("/DescendantFonts", QPDFObjectHandle::newArray({ pdf.makeIndirectObject(cid) }));
	font.replaceKey("/ToUnicode", QPDFObjectHandle::newStream(&pdf, cmap));
	return pdf.makeIndirectObject(font);
}

static std::string num(double v)
{
	char b[32];
	snprintf(b, sizeof b, "%.2f", v);
	return b;
}

/* invisible text over the words of a page: image pixels scaled by sx, sy to points, y up from the page's bottom */
static std::string text_layer(const Page *p, double sx, double sy, double pageH)
{
	std::string out;
	size_t i = 0, n = p->letters.size();
	while (i < n) {
		size_t end = i;
		while (end < n && !(p->letters[end].makeup & (R_ENDOFLINE | R_ENDOFZONE))) end++;
		if (end == n) end--;
		int top = INT32_MAX, bottom = INT32_MIN;
		for (size_t k = i; k <= end; k++)
			if (p->letters[k].code != u' ') {
				top = std::min(top, p->letters[k].top);
				bottom = std::max(bottom, p->letters[k].top + p->letters[k].height);
			}
		if (top < bottom) {
			double size = std::max(1.0, (bottom - top) * sy), y = pageH - bottom * sy;
			for (size_t k = i; k <= end; ) {
				if (p->letters[k].code == u' ') { k++; continue; }
				size_t w = k;
				int left = p->letters[k].left, right = left;
				std::string hex;
				for (; w <= end && p->letters[w].code != u' '; w++) {
					const LETTER &l = p->letters[w];
					char b[8];
					snprintf(b, sizeof b, "%04X", (unsigned)l.code);
					hex += b;
					right = std::max(right, l.left + l.width);
					if (l.makeup & R_ENDOFWORD) { w++; break; }
				}
				double natural = (hex.size() / 4) * 0.5 * size, width = std::max(1, right - left) * sx;
				out += "/GtxOcrF " + num(size) + " Tf " + num(100.0 * width / natural) + " Tz 1 0 0 1 " + num(left * sx) + " " +
					num(y) + " Tm <" + hex + "> Tj\n";
				k = w;
			}
		}
		i = end + 1;
	}
	return out.empty() ? out : "BT\n3 Tr\n" + out + "ET\n";
}

/* an image XObject from a Pix: L_G4_ENCODE (1 bpp), L_JPEG_ENCODE or L_JP2K_ENCODE (8 or 32 bpp); a G4 mask paints
   its black pixels in the fill colour */
static QPDFObjectHandle image_xobject(QPDF &pdf, Pix *src, int type, int quality, bool mask)
{
	Pix *pix = nullptr;
	if (type == L_G4_ENCODE) pix = pixGetDepth(src) == 1 ? pixClone(src) : binarize(src, 0, 50, 128);
	else if (pixGetDepth(src) == 1) pix = pixConvertTo8(src, 0);
	else if (pixGetColormap(src)) pix = pixRemoveColormap(src, REMOVE_CMAP_BASED_ON_SRC);
	else pix = pixClone(src);
	if (pixGetDepth(pix) == 32) pixSetSpp(pix, 3);
	L_COMP_DATA *cid = nullptr;
	if (!pix || pixGenerateCIData(pix, type, quality, 0, &cid) != 0 || !cid) {
		if (pix) pixDestroy(&pix);
		throw std::runtime_error("cannot encode an image");
	}
	QPDFObjectHandle img = QPDFObjectHandle::newStream(&pdf);
	QPDFObjectHandle dict = img.getDict();
	dict.replaceKey("/Type", QPDFObjectHandle::newName("/XObject"));
	dict.replaceKey("/Subtype", QPDFObjectHandle::newName("/Image"));
	dict.replaceKey("/Width", QPDFObjectHandle::newInteger(cid->w));
	dict.replaceKey("/Height", QPDFObjectHandle::newInteger(cid->h));
	if (mask) dict.replaceKey("/ImageMask", QPDFObjectHandle::newBool(true));
	else {
		dict.replaceKey("/BitsPerComponent", QPDFObjectHandle::newInteger(type == L_G4_ENCODE ? 1 : 8));
		dict.replaceKey("/ColorSpace", QPDFObjectHandle::newName(cid->spp == 3 ? "/DeviceRGB" : "/DeviceGray"));
	}
	std::string data((const char *)cid->datacomp, cid->nbytescomp);
	if (type == L_G4_ENCODE)
		img.replaceStreamData(data, QPDFObjectHandle::newName("/CCITTFaxDecode"), QPDFObjectHandle::parse("<< /K -1 /Columns " +
			std::to_string(cid->w) + " /Rows " + std::to_string(cid->h) + (cid->minisblack ? " /BlackIs1 true" : "") + " >>"));
	else
		img.replaceStreamData(data, QPDFObjectHandle::newName(type == L_JPEG_ENCODE ? "/DCTDecode" : "/JPXDecode"), QPDFObjectHandle::newNull());
	l_CIDataDestroy(&cid);
	pixDestroy(&pix);
	return img;
}

/* a new PDF page of an engine page: its image (ii) in the kind's encoding, and its text unless PDFK_IMAGE */
static QPDFObjectHandle new_page(QPDF &pdf, int sid, const Page *cp, int ii, int kind, QPDFObjectHandle &font)
{
	Page *p = const_cast<Page *>(cp);
	Pix *img = page_image(p, ii, sid);
	if (!img) img = p->cur;
	int w = pixGetWidth(img), h = pixGetHeight(img);
	double pw = 72.0 * w / p->dpix, ph = 72.0 * h / p->dpiy;
	std::string content = "q " + num(pw) + " 0 0 " + num(ph) + " 0 0 cm ";
	QPDFObjectHandle xobj = QPDFObjectHandle::newDictionary();
	if (kind == PDFK_SEARCHABLE_MRC) {
		/* background: the image at half resolution; foreground: its darkest colours at a quarter, shown through the mask */
		Pix *g = pixGetDepth(img) == 1 ? pixConvertTo8(img, 0) : pixClone(img);
		Pix *half = pixScale(g, 0.5f, 0.5f);
		Pix *dark = pixGetDepth(g) == 32 ? pixColorMorph(g, L_MORPH_ERODE, 5, 5) : pixErodeGray(g, 5, 5);
		Pix *quarter = pixScale(dark, 0.25f, 0.25f);
		int q = std::max(25, jp2k_quality(sid) - 4);
		xobj.replaceKey("/Bg", image_xobject(pdf, half, L_JP2K_ENCODE, q, false));
		QPDFObjectHandle fg = image_xobject(pdf, quarter, L_JP2K_ENCODE, q, false);
		fg.getDict().replaceKey("/Mask", image_xobject(pdf, page_image(p, II_BW, sid), L_G4_ENCODE, 0, true));
		xobj.replaceKey("/Fg", fg);
		pixDestroy(&g);
		pixDestroy(&half);
		pixDestroy(&dark);
		pixDestroy(&quarter);
		content += "/Bg Do /Fg Do Q\n";
	}
	else {
		int type = pixGetDepth(img) == 1 ? L_G4_ENCODE : kind == PDFK_SEARCHABLE_JPX ? L_JP2K_ENCODE : L_JPEG_ENCODE;
		xobj.replaceKey("/Im0", image_xobject(pdf, img, type, type == L_JP2K_ENCODE ? jp2k_quality(sid) : sint(sid, "Kernel.Imf.JPG.Quality"), false));
		content += "/Im0 Do Q\n";
	}
	QPDFObjectHandle res = QPDFObjectHandle::newDictionary();
	res.replaceKey("/XObject", xobj);
	if (kind != PDFK_IMAGE && p->recognized) {
		int cw = pixGetWidth(p->cur), ch = pixGetHeight(p->cur);
		std::string text = text_layer(p, pw / std::max(1, cw), ph / std::max(1, ch), ph);
		if (!text.empty()) {
			if (!font.isInitialized()) font = glyphless_font(pdf);
			res.replaceKey("/Font", QPDFObjectHandle::parse("<< >>"));
			res.getKey("/Font").replaceKey("/GtxOcrF", font);
			content += text;
		}
	}
	QPDFObjectHandle page = QPDFObjectHandle::parse("<< /Type /Page >>");
	page.replaceKey("/MediaBox", QPDFObjectHandle::newArray(std::vector<QPDFObjectHandle>{ QPDFObjectHandle::newInteger(0),
		QPDFObjectHandle::newInteger(0), QPDFObjectHandle::newReal(pw, 2), QPDFObjectHandle::newReal(ph, 2) }));
	page.replaceKey("/Resources", res);
	page.replaceKey("/Contents", QPDFObjectHandle::newStream(&pdf, content));
	return pdf.makeIndirectObject(page);
}

RECERR pdf_insert_pages(int sid, const std::string &file, size_t position, const std::vector<const Page *> &pages, int ii, int kind)
{
	try {
		QPDF pdf;
		pdf.setSuppressWarnings(true);
		if (nonempty_file(file)) pdf.processFile(file.c_str());
		else pdf.emptyPDF();
		QPDFPageDocumentHelper doc(pdf);
		std::vector<QPDFPageObjectHelper> all = doc.getAllPages();
		if (position != (size_t)-1 && position > all.size())
			return fail(rc::API_PARAMETER_ERR, (int)position, "no page " + std::to_string(position) + " in " + file);
		QPDFObjectHandle font;
		for (size_t i = 0; i < pages.size(); i++) {
			QPDFPageObjectHelper page(new_page(pdf, sid, pages[i], ii, kind, font));
			size_t at = position == (size_t)-1 ? (size_t)-1 : position + i;
			if (at == (size_t)-1 || at >= all.size()) { doc.addPage(page, false); all.push_back(page); }
			else { doc.addPageAt(page, true, all[at]); all.insert(all.begin() + at, page); }
		}
		return save_pdf(pdf, file);
	}
	catch (std::exception &e) {
		return fail(rc::IMF_READ_ERR, 0, "cannot add pages to the PDF file " + file + ": " + e.what());
	}
}

RECERR pdf_merge_text(const std::string &file, size_t position, const std::vector<const Page *> &pages)
{
	try {
		QPDF pdf;
		pdf.setSuppressWarnings(true);
		pdf.processFile(file.c_str());
		QPDFPageDocumentHelper doc(pdf);
		doc.pushInheritedAttributesToPage();
		std::vector<QPDFPageObjectHelper> all = doc.getAllPages();
		if (position == (size_t)-1) position = all.empty() ? 0 : all.size() - 1;
		if (position + pages.size() > all.size())
			return fail(rc::API_PARAMETER_ERR, (int)position, "no page " + std::to_string(position + pages.size()) + " in " + file);
		QPDFObjectHandle font;
		for (size_t i = 0; i < pages.size(); i++) {
			const Page *p = pages[i];
			QPDFPageObjectHelper &page = all[position + i];
			QPDFObjectHandle::Rectangle box = page.getMediaBox().getArrayAsRectangle();
			double pw = box.urx - box.llx, ph = box.ury - box.lly;
			int cw = pixGetWidth(p->cur), ch = pixGetHeight(p->cur);
			std::string text = text_layer(p, pw / std::max(1, cw), ph / std::max(1, ch), ph);
			if (text.empty()) continue;
			if (!font.isInitialized()) font = glyphless_font(pdf);
			QPDFObjectHandle res = page.getObjectHandle().getKey("/Resources");
			if (!res.isDictionary()) { res = QPDFObjectHandle::newDictionary(); page.getObjectHandle().replaceKey("/Resources", res); }
			QPDFObjectHandle fonts = res.getKey("/Font");
			if (!fonts.isDictionary()) { fonts = QPDFObjectHandle::newDictionary(); res.replaceKey("/Font", fonts); }
			fonts.replaceKey("/GtxOcrF", font);
			page.addPageContents(QPDFObjectHandle::newStream(&pdf, "q\n"), true);
			page.addPageContents(QPDFObjectHandle::newStream(&pdf, "Q\nq 1 0 0 1 " + num(box.llx) + " " + num(box.lly) + " cm\n" + text + "Q\n"), false);
		}
		return save_pdf(pdf, file);
	}
	catch (std::exception &e) {
		return fail(rc::IMF_READ_ERR, 0, "cannot merge text into the PDF file " + file + ": " + e.what());
	}
}

} /* namespace kst */

using namespace kst;

KAPI RECERR kRecMakePagesSearchable(int32_t sid, const WCH *file, int32_t fromPage, const HPAGE *pages, int32_t n, int32_t ii)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	if (!pages || n <= 0 || fromPage < 0) return fail(rc::API_PARAMETER_ERR, 0, "no pages");
	std::vector<const Page *> ps;
	for (int i = 0; i < n; i++) {
		Page *p = page_of(pages[i]);
		if (!p) return fail(rc::PAGE_HANDLE_ERR, i, "invalid page handle");
		ps.push_back(p);
	}
	std::string path = u8(file);
	if (!nonempty_file(path)) return pdf_insert_pages(sid, path, (size_t)-1, ps, ii, PDFK_SEARCHABLE);
	return pdf_merge_text(path, (size_t)fromPage, ps);
}

static RECERR set_quality(int sid)
{
	static const int q[] = { 90, 80, 70, 55, 40 };
	int level = std::max(1, std::min(5, sint(sid, "Kernel.Imf.Compression.Level")));
	return sset_int(sid, "Kernel.Imf.JPG.Quality", q[level - 1] + (sint(sid, "Kernel.Imf.Compression.Tradeoff") == 1 ? 5 : 0));
}

KAPI RECERR kRecSetCompressionLevel(int32_t sid, int32_t level)
{
	KLOCK;
	if (level < 1 || level > 5) return fail(rc::API_PARAMETER_ERR, level, "the compression level is 1 to 5");
	if (RECERR r = sset_int(sid, "Kernel.Imf.Compression.Level", level)) return r;
	return set_quality(sid);
}

KAPI RECERR kRecSetCompressionTradeoff(int32_t sid, int32_t tradeoff)
{
	KLOCK;
	if (RECERR r = sset_int(sid, "Kernel.Imf.Compression.Tradeoff", tradeoff)) return r;
	return set_quality(sid);
}

/* the profiles are those of kernelapi_forms.cpp */
KAPI RECERR kRecUseProfile(int32_t sid, const WCH *name)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::API_INVALIDSESSION_ERR, sid, "no settings collection " + std::to_string(sid));
	return use_document_profile(sid, u8(name));
}
