/*
 * recpdf.cpp -- stand-in for the OCR engine's PDF library (recpdf): PDF documents, operations that change them, and
 * the optimizer. NOT the maker's library: qpdf reads and writes the files; it links to libkernelapi.so (rpath
 * $ORIGIN), so the pages (HPAGE) it puts into PDF files are the engine's, and so are the errors (kRecGetLastErrorExW).
 *
 * A document (rPdfOpenW) is a PDF file; its page count is read from the file each time it is asked. An operation
 * (rPdfOpStart) holds documents (rPdfOpAddFile; a document is in one operation at a time, rPdfGetOp tells which, or
 * NULL) and the changes asked for them, in order: delete pages, copy pages of a document before a page of another,
 * insert page images (HPAGE; with their recognised text unless image-only), merge the recognised text of pages onto
 * pages. The page images are copied when they are asked for. rPdfOpExecute applies the changes one after the other to
 * the files and forgets them; rPdfOpCancel frees the operation, executed or not. Positions count from 0; (size_t)-1
 * means after the last page (for a merge: the last page). Only documents added to the operation are changed.
 * Passwords are not supported: a file that needs one cannot be read.
 *
 * Optimizer (rPdfOptOpenW, closed with rPdfClose): rPdfOptAddCommandStrW collects commands; rPdfOptimizeW writes the
 * file with them to a new file. Commands: "Linearize" (for fast web view).
 */
#include "engine.h"
#define POINTERHOLDER_TRANSITION 4
#include <qpdf/QPDF.hh>
#include <qpdf/QPDFPageDocumentHelper.hh>
#include <qpdf/QPDFPageObjectHelper.hh>
#include <algorithm>
#include <strings.h>
#include <unistd.h>

using namespace kst;

namespace {

typedef uint8_t BOOL8;

struct Op;

struct PdfDoc {
	std::string path;
	Op *op = nullptr;
	bool optimizer = false;
	std::vector<std::string> commands;
};

struct Step {
	enum { DELETE, COPY, INSERT, MERGE } kind;
	PdfDoc *doc, *src;
	size_t position;
	std::vector<size_t> pages;
	std::vector<const Page *> images;
	bool imageOnly;
};

struct Op {
	std::vector<PdfDoc *> docs;
	std::vector<Step> steps;
};

struct Enumerator {
	Op *op;
	size_t next;
};

std::map<uintptr_t, PdfDoc *> g_docs;
std::map<uintptr_t, Op *> g_ops;
std::map<uintptr_t, Enumerator> g_enums;
uintptr_t g_next = 0x5000;
const size_t END = (size_t)-1;

uintptr_t new_handle() { return g_next += 16; }

PdfDoc *doc_of(void *h)
{
	auto it = g_docs.find((uintptr_t)h);
	return it == g_docs.end() ? nullptr : it->second;
}

Op *op_of(void *h)
{
	auto it = g_ops.find((uintptr_t)h);
	return it == g_ops.end() ? nullptr : it->second;
}

void free_steps(Op *op)
{
	for (Step &s : op->steps)
		for (const Page *p : s.images) page_free(const_cast<Page *>(p));
	op->steps.clear();
}

void free_op(uintptr_t h)
{
	Op *op = g_ops[h];
	for (PdfDoc *d : op->docs) d->op = nullptr;
	free_steps(op);
	for (auto it = g_enums.begin(); it != g_enums.end();)
		it = it->second.op == op ? g_enums.erase(it) : std::next(it);
	delete op;
	g_ops.erase(h);
}

RECERR read_pdf(QPDF &pdf, const std::string &path)
{
	try {
		pdf.setSuppressWarnings(true);
		pdf.processFile(path.c_str());
	}
	catch (std::exception &e) {
		return fail(access(path.c_str(), R_OK) != 0 ? rc::FILE_NOTFOUND_ERR : rc::IMF_FILEFORMAT_ERR, 0, "cannot read the PDF file " + path + ": " + e.what());
	}
	return rc::REC_OK;
}

RECERR bad_page(size_t page, const std::string &path)
{
	return fail(rc::API_PARAMETER_ERR, (int)page, "no page " + std::to_string(page) + " in " + path);
}

RECERR delete_pages(const Step &s)
{
	QPDF pdf;
	if (RECERR r = read_pdf(pdf, s.doc->path)) return r;
	QPDFPageDocumentHelper doc(pdf);
	std::vector<QPDFPageObjectHelper> all = doc.getAllPages();
	for (size_t p : s.pages)
		if (p >= all.size()) return bad_page(p, s.doc->path);
	std::vector<size_t> pages = s.pages;
	std::sort(pages.begin(), pages.end());
	pages.erase(std::unique(pages.begin(), pages.end()), pages.end());
	for (size_t p : pages) doc.removePage(all[p]);
	return save_pdf(pdf, s.doc->path, false);
}

RECERR copy_pages(const Step &s)
{
	QPDF dst, src;
	if (RECERR r = read_pdf(dst, s.doc->path)) return r;
	if (RECERR r = read_pdf(src, s.src->path)) return r;
	QPDFPageDocumentHelper ddoc(dst);
	QPDFPageDocumentHelper(src).pushInheritedAttributesToPage();
	std::vector<QPDFPageObjectHelper> all = ddoc.getAllPages(), from = QPDFPageDocumentHelper(src).getAllPages();
	if (s.position != END && s.position > all.size()) return bad_page(s.position, s.doc->path);
	for (size_t p : s.pages)
		if (p >= from.size()) return bad_page(p, s.src->path);
	size_t at = s.position == END ? all.size() : s.position;
	for (size_t i = 0; i < s.pages.size(); i++, at++) {
		/* a page copied twice into one file must be a new object each time */
		QPDFPageObjectHelper page(dst.copyForeignObject(from[s.pages[i]].getObjectHandle()).shallowCopy());
		page = QPDFPageObjectHelper(dst.makeIndirectObject(page.getObjectHandle()));
		if (at >= all.size()) { ddoc.addPage(page, false); all.push_back(page); }
		else { ddoc.addPageAt(page, true, all[at]); all.insert(all.begin() + at, page); }
	}
	return save_pdf(dst, s.doc->path, false);
}

RECERR execute(Op *op)
{
	RECERR r = rc::REC_OK;
	for (const Step &s : op->steps) {
		switch (s.kind) {
		case Step::DELETE: r = delete_pages(s); break;
		case Step::COPY: r = copy_pages(s); break;
		case Step::INSERT: r = pdf_insert_pages(0, s.doc->path, s.position, s.images, II_CURRENT, s.imageOnly ? PDFK_IMAGE : PDFK_SEARCHABLE); break;
		case Step::MERGE: r = pdf_merge_text(s.doc->path, s.position, s.images); break;
		}
		if (r & 0x80000000u) break;
	}
	free_steps(op);
	return r;
}

/* the checks every change makes: a live operation, a document of it */
RECERR step_target(void *hop, void *hdoc, Op **op, PdfDoc **doc)
{
	*op = op_of(hop);
	*doc = doc_of(hdoc);
	if (!*op) return fail(rc::API_PARAMETER_ERR, 0, "invalid PDF operation handle");
	if (!*doc || (*doc)->optimizer) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF document handle");
	if ((*doc)->op != *op) return fail(rc::API_PARAMETER_ERR, 0, "the PDF document is not in the operation: " + (*doc)->path);
	return rc::REC_OK;
}

RECERR page_copies(const HPAGE *pages, size_t n, std::vector<const Page *> &out)
{
	if (!pages || n == 0) return fail(rc::API_PARAMETER_ERR, 0, "no pages");
	for (size_t i = 0; i < n; i++)
		if (!page_of(pages[i])) return fail(rc::PAGE_HANDLE_ERR, (int)i, "invalid page handle");
	for (size_t i = 0; i < n; i++) out.push_back(page_copy(page_of(pages[i])));
	return rc::REC_OK;
}

RECERR open_doc(const WCH *file, const WCH *password, void **h, bool optimizer)
{
	if (!h) return fail(rc::API_PARAMETER_ERR, 0, "no handle output");
	*h = nullptr;
	if (password && *password) return fail(rc::IMF_PASSWORD_ERR, 0, "the stand-in opens no password-protected PDF files");
	std::string path = u8(file);
	if (path.empty()) return fail(rc::API_PARAMETER_ERR, 0, "no file name");
	if (path[0] != '/') {
		char cwd[4096];
		if (getcwd(cwd, sizeof cwd)) path = std::string(cwd) + "/" + path;
	}
	QPDF pdf;
	if (RECERR r = read_pdf(pdf, path)) return r;
	PdfDoc *d = new PdfDoc();
	d->path = path;
	d->optimizer = optimizer;
	uintptr_t id = new_handle();
	g_docs[id] = d;
	*h = (void *)id;
	return rc::REC_OK;
}

} /* namespace */

KAPI RECERR rPdfInit(void) { return rc::REC_OK; }

KAPI RECERR rPdfQuit(void)
{
	KLOCK;
	while (!g_ops.empty()) free_op(g_ops.begin()->first);
	for (auto &d : g_docs) delete d.second;
	g_docs.clear();
	return rc::REC_OK;
}

KAPI RECERR rPdfOpenW(const WCH *file, const WCH *password, void **h) { KLOCK; return open_doc(file, password, h, false); }

KAPI RECERR rPdfOptOpenW(const WCH *file, const WCH *password, void **h) { KLOCK; return open_doc(file, password, h, true); }

KAPI RECERR rPdfClose(void *h)
{
	KLOCK;
	PdfDoc *d = doc_of(h);
	if (!d) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF document handle");
	if (d->op) {
		std::vector<PdfDoc *> &docs = d->op->docs;
		docs.erase(std::remove(docs.begin(), docs.end(), d), docs.end());
		for (Step &s : d->op->steps)
			if (s.doc == d || s.src == d) s.doc = nullptr;
		auto &steps = d->op->steps;
		for (auto it = steps.begin(); it != steps.end();) {
			if (it->doc) { ++it; continue; }
			for (const Page *p : it->images) page_free(const_cast<Page *>(p));
			it = steps.erase(it);
		}
	}
	delete d;
	g_docs.erase((uintptr_t)h);
	return rc::REC_OK;
}

KAPI RECERR rPdfGetPageCount(void *h, size_t *count)
{
	KLOCK;
	PdfDoc *d = doc_of(h);
	if (!d) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF document handle");
	if (!count) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	QPDF pdf;
	if (RECERR r = read_pdf(pdf, d->path)) return r;
	*count = QPDFPageDocumentHelper(pdf).getAllPages().size();
	return rc::REC_OK;
}

KAPI RECERR rPdfGetPathW(void *h, WCH *buf, size_t cap)
{
	KLOCK;
	PdfDoc *d = doc_of(h);
	if (!d) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF document handle");
	std::u16string p = u16(d->path);
	if (!buf || cap <= p.size()) return fail(rc::API_PARAMETER_ERR, (int)p.size() + 1, "the buffer is too small");
	copyw(buf, cap, p);
	return rc::REC_OK;
}

KAPI RECERR rPdfGetOp(void *h, void **op)
{
	KLOCK;
	PdfDoc *d = doc_of(h);
	if (!d) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF document handle");
	if (!op) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*op = nullptr;
	for (auto &o : g_ops)
		if (o.second == d->op) *op = (void *)o.first;
	return rc::REC_OK;
}

KAPI RECERR rPdfOpStart(void **h)
{
	KLOCK;
	if (!h) return fail(rc::API_PARAMETER_ERR, 0, "no handle output");
	uintptr_t id = new_handle();
	g_ops[id] = new Op();
	*h = (void *)id;
	return rc::REC_OK;
}

KAPI RECERR rPdfOpAddFile(void *hop, void *hdoc)
{
	KLOCK;
	Op *op = op_of(hop);
	PdfDoc *d = doc_of(hdoc);
	if (!op) return fail(rc::API_PARAMETER_ERR, 0, "invalid PDF operation handle");
	if (!d || d->optimizer) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF document handle");
	if (d->op == op) return rc::REC_OK;
	if (d->op) return fail(rc::API_PARAMETER_ERR, 0, "the PDF document is in another operation: " + d->path);
	d->op = op;
	op->docs.push_back(d);
	return rc::REC_OK;
}

KAPI RECERR rPdfOpGetFirstFile(void *hop, void **doc, size_t *count, void **enumerator)
{
	KLOCK;
	Op *op = op_of(hop);
	if (!op) return fail(rc::API_PARAMETER_ERR, 0, "invalid PDF operation handle");
	if (!doc || !count || !enumerator) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*count = op->docs.size();
	*doc = nullptr;
	for (auto &d : g_docs)
		if (!op->docs.empty() && d.second == op->docs[0]) *doc = (void *)d.first;
	uintptr_t id = new_handle();
	g_enums[id] = { op, 1 };
	*enumerator = (void *)id;
	return rc::REC_OK;
}

KAPI RECERR rPdfOpGetNextFile(void *enumerator, void **doc)
{
	KLOCK;
	auto it = g_enums.find((uintptr_t)enumerator);
	if (it == g_enums.end()) return fail(rc::API_PARAMETER_ERR, 0, "invalid file enumeration handle");
	if (!doc) return fail(rc::API_PARAMETER_ERR, 0, "no output");
	*doc = nullptr;
	Enumerator &e = it->second;
	if (e.next >= e.op->docs.size()) return warn(rc::FILE_NOMORE_WARN, "no more documents in the operation");
	PdfDoc *d = e.op->docs[e.next++];
	for (auto &x : g_docs)
		if (x.second == d) *doc = (void *)x.first;
	return rc::REC_OK;
}

KAPI RECERR rPdfOpCloseFileEnumeration(void *enumerator)
{
	KLOCK;
	if (!g_enums.erase((uintptr_t)enumerator)) return fail(rc::API_PARAMETER_ERR, 0, "invalid file enumeration handle");
	return rc::REC_OK;
}

KAPI RECERR rPdfOpDeletePages(void *hop, void *hdoc, const size_t *pages, size_t n)
{
	KLOCK;
	Op *op;
	PdfDoc *d;
	if (RECERR r = step_target(hop, hdoc, &op, &d)) return r;
	if (!pages || n == 0) return fail(rc::API_PARAMETER_ERR, 0, "no pages");
	op->steps.push_back({ Step::DELETE, d, nullptr, 0, std::vector<size_t>(pages, pages + n), {}, false });
	return rc::REC_OK;
}

KAPI RECERR rPdfOpCopyPages(void *hop, void *hdst, size_t position, void *hsrc, const size_t *pages, size_t n)
{
	KLOCK;
	Op *op;
	PdfDoc *d, *s = doc_of(hsrc);
	if (RECERR r = step_target(hop, hdst, &op, &d)) return r;
	if (!s || s->optimizer) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF document handle");
	if (!pages || n == 0) return fail(rc::API_PARAMETER_ERR, 0, "no pages");
	op->steps.push_back({ Step::COPY, d, s, position, std::vector<size_t>(pages, pages + n), {}, false });
	return rc::REC_OK;
}

KAPI RECERR rPdfOpInsertHPAGEs(void *hop, void *hdoc, size_t position, const HPAGE *pages, size_t n, BOOL8 imageOnly)
{
	KLOCK;
	Op *op;
	PdfDoc *d;
	if (RECERR r = step_target(hop, hdoc, &op, &d)) return r;
	Step s = { Step::INSERT, d, nullptr, position, {}, {}, imageOnly != 0 };
	if (RECERR r = page_copies(pages, n, s.images)) return r;
	op->steps.push_back(s);
	return rc::REC_OK;
}

KAPI RECERR rPdfOpMergeTextToPages(void *hop, void *hdoc, size_t position, const HPAGE *pages, size_t n)
{
	KLOCK;
	Op *op;
	PdfDoc *d;
	if (RECERR r = step_target(hop, hdoc, &op, &d)) return r;
	Step s = { Step::MERGE, d, nullptr, position, {}, {}, false };
	if (RECERR r = page_copies(pages, n, s.images)) return r;
	for (const Page *p : s.images)
		if (!p->recognized) {
			for (const Page *q : s.images) page_free(const_cast<Page *>(q));
			return fail(rc::API_PARAMETER_ERR, 0, "a page to merge is not recognised");
		}
	op->steps.push_back(s);
	return rc::REC_OK;
}

KAPI RECERR rPdfOpExecute(void *hop)
{
	KLOCK;
	Op *op = op_of(hop);
	if (!op) return fail(rc::API_PARAMETER_ERR, 0, "invalid PDF operation handle");
	return execute(op);
}

KAPI RECERR rPdfOpCancel(void *hop)
{
	KLOCK;
	if (!op_of(hop)) return fail(rc::API_PARAMETER_ERR, 0, "invalid PDF operation handle");
	free_op((uintptr_t)hop);
	return rc::REC_OK;
}

KAPI RECERR rPdfOptAddCommandStrW(void *h, const WCH *command)
{
	KLOCK;
	PdfDoc *d = doc_of(h);
	if (!d || !d->optimizer) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF optimizer handle");
	std::string c = u8(command);
	if (strcasecmp(c.c_str(), "Linearize") != 0) return fail(rc::IMF_NOTSUP_ERR, 0, "the stand-in's optimizer has no command " + c);
	d->commands.push_back(c);
	return rc::REC_OK;
}

KAPI RECERR rPdfOptimizeW(void *h, const WCH *file)
{
	KLOCK;
	PdfDoc *d = doc_of(h);
	if (!d || !d->optimizer) return fail(rc::FILE_INVALIDHANDLE_ERR, 0, "invalid PDF optimizer handle");
	std::string out = u8(file);
	if (out.empty()) return fail(rc::API_PARAMETER_ERR, 0, "no file name");
	QPDF pdf;
	if (RECERR r = read_pdf(pdf, d->path)) return r;
	return save_pdf(pdf, out, !d->commands.empty());
}
