/*
 * recapiplus_workflow.cpp -- stand-in for the workflows of the OCR engine's "API Plus" library (RecExecuteWorkflowW
 * in recapiplus). NOT the maker's engine: a workflow file (.xwf, made by the Visual Toolbox for the real engine) is
 * here a plain text file of steps that this stand-in runs with the engine's own calls.
 *
 * Workflow file, UTF-8 text, one step a line (a # line is a comment):
 *     GALTARIX-STANDIN-WORKFLOW 1
 *     LOAD [PROMPT] <image file>                            every page of the file, into the workflow's document
 *     RECOGNIZE [<language>[,<language>...]]                preprocess and recognise the pages (languages by their
 *                                                           English or tesseract name; none: the collection's)
 *     PROOFREAD                                             proofreading
 *     EXPORT [PROMPT] <output format> <file> [LAUNCH]       convert the document (an output format name of
 *                                                           RecSetOutputFormatW, e.g. Converters.Text.PDF)
 * A relative file name is taken from the folder of the workflow file; "~/" at its start is the user's home folder.
 * The engine's dialogs have no window here (APIPlus.HWND names no window to them): a PROMPT step takes the file that
 * the workflow gives as the dialog's default, proofreading keeps the text as it was recognised, and LAUNCH (open the
 * result in its program) opens nothing. The workflow runs in a settings collection of its own based on the caller's.
 */
#include "engine.h"
#include <cstring>
#include <cstdlib>
#include <sstream>
#include <filesystem>

using namespace kst;

namespace {

std::string trim(const std::string &s)
{
	size_t b = s.find_first_not_of(" \t\r\n"), e = s.find_last_not_of(" \t\r\n");
	return b == std::string::npos ? std::string() : s.substr(b, e - b + 1);
}

std::string resolve(const std::string &name, const std::string &folder)
{
	if (name.compare(0, 2, "~/") == 0) return std::string(getenv("HOME") ? getenv("HOME") : "") + name.substr(1);
	return name.empty() || name[0] == '/' ? name : folder + "/" + name;
}

/* the words of a step; the flags PROMPT and LAUNCH are taken off */
std::vector<std::string> words_of(const std::string &line, bool &prompt, bool &launch)
{
	std::istringstream in(line);
	std::vector<std::string> w;
	for (std::string s; in >> s;)
		if (!strcasecmp(s.c_str(), "PROMPT") && w.size() == 1) prompt = true;
		else if (!strcasecmp(s.c_str(), "LAUNCH") && w.size() >= 3) launch = true;
		else w.push_back(s);
	return w;
}

RECERR run(int sid, const std::string &file, std::vector<HPAGE> &pages)
{
	FILE *f = fopen(file.c_str(), "r");
	if (!f) return fail(rc::WORKFLOW_START_ERR, 0, "cannot open the workflow " + file);
	std::vector<std::string> lines;
	char buf[4096];
	while (fgets(buf, sizeof buf, f)) lines.push_back(trim(buf));
	fclose(f);
	std::string folder = file.find('/') == std::string::npos ? "." : file.substr(0, file.rfind('/'));
	size_t first = 0;
	while (first < lines.size() && (lines[first].empty() || lines[first][0] == '#')) first++;
	if (first == lines.size() || lines[first] != "GALTARIX-STANDIN-WORKFLOW 1")
		return fail(rc::WORKFLOW_INVALID_ERR, 0, "not a workflow of the engine stand-in: " + file);
	for (size_t i = first + 1; i < lines.size(); i++) {
		if (lines[i].empty() || lines[i][0] == '#') continue;
		bool prompt = false, launch = false;
		std::vector<std::string> w = words_of(lines[i], prompt, launch);
		std::string step = w[0], where = file + ":" + std::to_string(i + 1) + ": ";
		if (!strcasecmp(step.c_str(), "LOAD") && w.size() == 2) {
			std::string image = resolve(w[1], folder);
			int count = image_file_pages(image);
			if (count <= 0) return fail(rc::WORKFLOW_INPUT_ERR, 0, where + "no image in " + image);
			for (int p = 0; p < count; p++) {
				HPAGE h = nullptr;
				if (RECERR r = kRecLoadImgFW(sid, u16(image).c_str(), &h, p); r & 0x80000000u) return r;
				pages.push_back(h);
			}
		}
		else if (!strcasecmp(step.c_str(), "RECOGNIZE")) {
			std::string langs = trim(lines[i].substr(step.size()));
			if (!langs.empty()) {
				int32_t ena[LANG_COUNT] = {};
				std::istringstream in(langs);
				for (std::string name; std::getline(in, name, ',');) {
					int32_t l = -1;
					if (kRecFindLanguage(u16(trim(name)).c_str(), &l)) return fail(rc::WORKFLOW_INVALID_ERR, 0, where + "no language " + name);
					ena[l] = 1;
				}
				if (RECERR r = kRecSetLanguages(sid, ena); r & 0x80000000u) return r;
			}
			for (HPAGE h : pages) {
				if (RECERR r = kRecPreprocessImg(sid, h); r & 0x80000000u) return r;
				if (RECERR r = kRecRecognize(sid, h, nullptr); r & 0x80000000u) return r;
			}
		}
		else if (!strcasecmp(step.c_str(), "PROOFREAD") && w.size() == 1) {
		}
		else if (!strcasecmp(step.c_str(), "EXPORT") && w.size() == 3) {
			if (pages.empty()) return fail(rc::WORKFLOW_DOCUMENT_ERR, 0, where + "no page to export");
			std::error_code ec;   /* the save dialog's default file: in its folder, made if missing */
			if (prompt) std::filesystem::create_directories(std::filesystem::path(resolve(w[2], folder)).parent_path(), ec);
			if (RECERR r = RecSetOutputFormatW(sid, u16(w[1]).c_str()); r & 0x80000000u) return r;
			HDOC doc = nullptr;
			if (RECERR r = RecCreateDocW(sid, u"", &doc, 0); r & 0x80000000u) return r;
			RECERR r = rc::REC_OK;
			for (size_t p = 0; p < pages.size() && !(r & 0x80000000u); p++) r = RecInsertPage(sid, doc, pages[p], (int32_t)p);
			if (!(r & 0x80000000u)) r = RecConvert2DocW(sid, doc, u16(resolve(w[2], folder)).c_str());
			RecCloseDoc(sid, doc);
			if (r & 0x80000000u) return r;
		}
		else return fail(rc::WORKFLOW_INVALID_ERR, 0, where + "no such step: " + lines[i]);
	}
	return rc::REC_OK;
}

} /* namespace */

KINT RECERR kst::run_workflow(int sid, const std::string &file, std::vector<HPAGE> &pages) { return run(sid, file, pages); }

KAPI RECERR RecExecuteWorkflowW(int32_t sid, const WCH *file)
{
	KLOCK;
	if (!valid_sid(sid)) return fail(rc::APIP_PARAM_ERR, sid, "no settings collection " + std::to_string(sid));
	if (!file || !*file) return fail(rc::WORKFLOW_START_ERR, 0, "no workflow file");
	int32_t wsid = kRecCreateSettingsCollection(sid);
	std::vector<HPAGE> pages;
	RECERR r = run(wsid, u8(file), pages);
	for (HPAGE h : pages) kRecFreeImg(h);
	kRecDeleteSettingsCollection(wsid);
	return r;
}
