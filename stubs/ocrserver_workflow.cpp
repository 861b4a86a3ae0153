/*
 * ocrserver_workflow.cpp -- how the OCR server stand-ins (libOCRServer.so, libOCRServiceProxyStub.so; NOT the
 * maker's servers) run a workflow XML: with the engine stand-in's own calls (libkernelapi.so, librecapiplus.so, one
 * engine state with every other front end), on the worker thread of Run. libxml2 reads and writes the XML.
 *
 * The workflow XML (UTF-8; what IWR and IWR_InProcCore rewrite and XWFToXML's conversion writes):
 *     <Workflow>                                                            root: any name
 *       <JobItem clsid="{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}" name="...">  the built-in CSDK job item
 *         <Type type="string" value="CWFF_LOADIMG|CWFF_RECOGNIZE|CWFF_EXPORTDOC"/>   its steps, '|' separated
 *         <Inputs type="array">
 *           <Input type="string" value="in.tif">                            an image file (TIF, JPG, PNG, BMP, PDF...)
 *             <Pages type="array"><Page type="integer" value="0"/></Pages>  optional: page indexes, zero based
 *           </Input>                                                         (IWR's <start:count>); none: every page
 *         </Inputs>
 *         <Output type="string" value="out.rtf"/>                           the file of CWFF_EXPORTDOC
 *         <Converter type="string" value="Converters.Text.RTF2000">         the output format by name (none: the
 *           <Properties><Property propertyname="..." type="..." value="..."/></Properties>   default RTF); optional
 *         </Converter>                                                       properties: settings <converter>.<name>
 *         <Parameters>
 *           <Parameter parametername="SP_ATM_TEMPFILENAME" type="string" value="zones.zon"/>   zone file of the pages
 *         </Parameters>
 *         <Settings><Setting settingname="Kernel.Languages" type="string" value="English,German"/></Settings>
 *         <OutputXML type="string" value="response.xml"/>                  the job response file (optional)
 *       </JobItem>
 *     </Workflow>
 * Every JobItem element of the document is a job item, run in document order, each in a settings collection of its
 * own with its Settings (integer/boolean/double/string by the setting's type, enums also by element name, arrays as
 * comma-separated values; Kernel.Languages also as language names). The steps run in the workflow's order:
 * CWFF_LOADIMG loads the input pages, CWFF_PREPROCIMG preprocesses them, CWFF_ZONEIMG gives them the zones of
 * SP_ATM_TEMPFILENAME (or locates zones), CWFF_RECOGNIZE preprocesses (if not done) and recognises them,
 * CWFF_PROOFREAD keeps the text as recognised (the proofreading dialog has no window here), CWFF_EXPORTDOC converts
 * them into Output. Other steps are not run by the stand-in: the job item answers WORKFLOW_INVALID_ERR.
 * A job item of another clsid is not created (no COM registry here): it answers the runtime error
 * REGDB_E_CLASSNOTREG ("Class not registered"). An engine error stops its job item and is its runtime error.
 * The job response file (015's shape):
 *     <JobResponse><JobRequest>(the JobItem)</JobRequest><JobResult><RuntimeErrors>
 *       <RuntimeError token="FILE_NOTFOUND_ERR" code="-2147172092"><Description/><Operation/><Parameter/></RuntimeError>
 *     </RuntimeErrors></JobResult></JobResponse>
 */
#include "ocrserver.h"
#include "engine.h"
#include <libxml/parser.h>
#include <libxml/tree.h>
#include <libxml/xpath.h>
#include <cstring>
#include <cstdlib>
#include <mutex>
#include <sstream>

using namespace kst;

namespace {

enum { STS_ENUM = 1, STS_INT, STS_DOUBLE, STS_BOOL, STS_STRING, STS_USTRING, STS_ARRAY_INT, STS_ARRAY_DOUBLE, STS_ARRAY_ENUM, STS_ARRAY_BOOL };
const char *const CSDK_CLSID = "{14ABDDC9-0DF7-4D1C-9687-0AE5F2AD1C3D}";
const int32_t REGDB_E_CLASSNOTREG = (int32_t)0x80040154;
const struct { const char *name; uint32_t flag; } k_steps[] = { { "CWFF_LOADIMG", 0x4 }, { "CWFF_PREPROCIMG", 0x8 },
	{ "CWFF_ZONEIMG", 0x10 }, { "CWFF_RECOGNIZE", 0x20 }, { "CWFF_PROOFREAD", 0x40 }, { "CWFF_EXPORTDOC", 0x80 } };
enum : uint32_t { LOADIMG = 0x4, PREPROCIMG = 0x8, ZONEIMG = 0x10, RECOGNIZE = 0x20, EXPORTDOC = 0x80 };

bool failed(RECERR r) { return r & 0x80000000u; }

std::vector<xmlNodePtr> nodes(xmlXPathContextPtr ctx, xmlNodePtr at, const char *path)
{
	std::vector<xmlNodePtr> v;
	xmlXPathObjectPtr o = xmlXPathNodeEval(at, (const xmlChar *)path, ctx);
	if (o && o->nodesetval)
		for (int i = 0; i < o->nodesetval->nodeNr; i++) v.push_back(o->nodesetval->nodeTab[i]);
	xmlXPathFreeObject(o);
	return v;
}

std::string attr(xmlNodePtr n, const char *name)
{
	xmlChar *v = xmlGetProp(n, (const xmlChar *)name);
	std::string s = v ? (const char *)v : "";
	xmlFree(v);
	return s;
}

std::string value_at(xmlXPathContextPtr ctx, xmlNodePtr at, const char *path)
{
	std::vector<xmlNodePtr> v = nodes(ctx, at, path);
	return v.empty() ? std::string() : attr(v[0], "value");
}

std::vector<std::string> split(const std::string &s, const char *seps)
{
	std::vector<std::string> v;
	for (size_t b = s.find_first_not_of(seps); b != std::string::npos; b = s.find_first_not_of(seps, b)) {
		size_t e = s.find_first_of(seps, b);
		v.push_back(s.substr(b, e == std::string::npos ? std::string::npos : e - b));
		b = e;
	}
	return v;
}

/* an integer, a boolean (true/false) or, for an enum setting h, an element's name */
bool int_value(HSETTING h, const std::string &s, int32_t &v)
{
	char *end = nullptr;
	v = (int32_t)strtol(s.c_str(), &end, 0);
	if (!s.empty() && !*end) return true;
	if (!strcasecmp(s.c_str(), "true") || !strcasecmp(s.c_str(), "false")) return v = !strcasecmp(s.c_str(), "true"), true;
	int32_t n = 0;
	const char *id = nullptr;
	kRecSettingGetNumberOfEnumElements(h, &n);
	for (int32_t i = 0; i < n; i++)
		if (!kRecSettingGetEnumElement(h, i, &id, &v) && !strcasecmp(id, s.c_str())) return true;
	return false;
}

RECERR set_setting(int32_t sid, const std::string &name, const std::string &value)
{
	HSETTING h = nullptr;
	BOOL32 has = 0;
	int32_t type = 0, v = 0;
	if (RECERR r = kRecSettingGetHandle(nullptr, name.c_str(), &h, &has)) return r;
	kRecSettingGetType(h, &type);
	std::vector<std::string> items = split(value, ",");
	switch (type) {
	case STS_ENUM: case STS_INT: case STS_BOOL:
		return int_value(h, value, v) ? kRecSettingSetInt(sid, h, v) : fail(rc::STSMN_PARAMETER_ERR, 0, "not a value of " + name + ": " + value);
	case STS_DOUBLE: return kRecSettingSetDouble(sid, h, strtod(value.c_str(), nullptr));
	case STS_STRING: return kRecSettingSetString(sid, h, value.c_str());
	case STS_USTRING: return kRecSettingSetUString(sid, h, u16(value).c_str());
	case STS_ARRAY_INT: case STS_ARRAY_ENUM: case STS_ARRAY_BOOL: case STS_ARRAY_DOUBLE:
		if (name == "Kernel.Languages" && !items.empty() && !int_value(h, items[0], v)) {
			int32_t ena[LANG_COUNT] = {}, lang = 0;
			for (const std::string &l : items) {
				if (RECERR r = kRecFindLanguage(u16(l).c_str(), &lang)) return r;
				ena[lang] = 1;
			}
			return kRecSetLanguages(sid, ena);
		}
		for (size_t i = 0; i < items.size(); i++) {
			RECERR r = type == STS_ARRAY_DOUBLE ? kRecSettingSetDoubleArrayAt(sid, h, (int32_t)i, strtod(items[i].c_str(), nullptr))
				: int_value(h, items[i], v) ? kRecSettingSetIntArrayAt(sid, h, (int32_t)i, v)
				: fail(rc::STSMN_PARAMETER_ERR, (int)i, "not a value of " + name + ": " + items[i]);
			if (r) return r;
		}
		return rc::REC_OK;
	default: return fail(rc::STSMN_NOSETTING_ERR, 0, "the node holds no setting: " + name);
	}
}

/* one built-in CSDK job item being run */
struct Job {
	xmlXPathContextPtr ctx;
	xmlNodePtr item;
	JobItemResult &res;
	int32_t sid = -1;
	std::vector<HPAGE> pages;

	~Job()
	{
		for (HPAGE h : pages) kRecFreeImg(h);
		if (sid >= 0) kRecDeleteSettingsCollection(sid);
	}

	/* the engine's last error of this thread (code r) as the job item's runtime error */
	bool error(RECERR r, const std::string &operation, const std::string &parameter)
	{
		const char *sym = nullptr;
		int32_t ext = 0;
		WCH *text = nullptr;
		kRecGetErrorInfo(r, &sym);
		std::string desc = kRecGetLastErrorExW(&ext, &text, nullptr) == r && text ? u8(text) : std::string(sym ? sym : "");
		kRecFree(text);
		res.errors.push_back({ (int32_t)r, sym ? sym : "", desc, parameter, operation });
		return false;
	}

	bool settings(const char *path, const std::string &prefix)
	{
		for (xmlNodePtr s : nodes(ctx, item, path)) {
			std::string name = prefix + attr(s, prefix.empty() ? "settingname" : "propertyname"), value = attr(s, "value");
			if (RECERR r = set_setting(sid, name, value); failed(r)) return error(r, "Settings", name + "=" + value);
		}
		return true;
	}

	bool load()
	{
		for (xmlNodePtr in : nodes(ctx, item, "Inputs/Input")) {
			std::string file = attr(in, "value");
			HIMGFILE f = nullptr;
			int32_t count = 0;
			if (RECERR r = kRecOpenImgFileW(u16(file).c_str(), &f, 0, 0); failed(r)) return error(r, "CWFF_LOADIMG", file);
			RECERR r = kRecGetImgFilePageCount(f, &count);
			std::vector<int32_t> indexes;
			for (xmlNodePtr p : nodes(ctx, in, "Pages/Page")) indexes.push_back(atoi(attr(p, "value").c_str()));
			for (int32_t i = 0, all = indexes.empty(); all && i < count; i++) indexes.push_back(i);
			for (size_t i = 0; i < indexes.size() && !failed(r); i++) {
				HPAGE h = nullptr;
				if (!failed(r = kRecLoadImg(sid, f, &h, indexes[i]))) pages.push_back(h);
				else file += " page " + std::to_string(indexes[i]);
			}
			kRecCloseImgFile(f);
			if (failed(r)) return error(r, "CWFF_LOADIMG", file);
			if (indexes.empty()) return error(fail(rc::WORKFLOW_INPUT_ERR, 0, "no page in " + file), "CWFF_LOADIMG", file);
		}
		return true;
	}

	bool each_page(const char *operation, RECERR (*step)(int32_t, HPAGE))
	{
		for (size_t i = 0; i < pages.size(); i++)
			if (RECERR r = step(sid, pages[i]); failed(r)) return error(r, operation, "page " + std::to_string(i));
		return true;
	}

	bool zones()
	{
		std::string zon = value_at(ctx, item, "Parameters/Parameter[@parametername='SP_ATM_TEMPFILENAME']");
		if (zon.empty()) return each_page("CWFF_ZONEIMG", kRecLocateZones);
		for (HPAGE h : pages)
			if (RECERR r = kRecLoadZonesW(h, u16(zon).c_str()); failed(r)) return error(r, "CWFF_ZONEIMG", zon);
		return true;
	}

	bool export_doc()
	{
		std::string out = value_at(ctx, item, "Output"), conv = value_at(ctx, item, "Converter");
		if (out.empty()) return error(fail(rc::WORKFLOW_OUTPUT_ERR, 0, "the job item names no output file"), "CWFF_EXPORTDOC", "");
		if (pages.empty()) return error(fail(rc::WORKFLOW_DOCUMENT_ERR, 0, "no page to export"), "CWFF_EXPORTDOC", out);
		if (!conv.empty())
			if (RECERR r = RecSetOutputFormatW(sid, u16(conv).c_str()); failed(r)) return error(r, "CWFF_EXPORTDOC", conv);
		HDOC doc = nullptr;
		RECERR r = RecCreateDocW(sid, u"", &doc, 0);
		for (size_t p = 0; p < pages.size() && !failed(r); p++) r = RecInsertPage(sid, doc, pages[p], (int32_t)p);
		if (!failed(r)) r = RecConvert2DocW(sid, doc, u16(out).c_str());
		if (failed(r)) error(r, "CWFF_EXPORTDOC", out);
		if (doc) RecCloseDoc(sid, doc);
		return !failed(r);
	}

	void run()
	{
		uint32_t flags = 0;
		for (const std::string &name : split(value_at(ctx, item, "Type"), "| ,")) {
			uint32_t f = 0;
			for (auto &s : k_steps) if (name == s.name) f = s.flag;
			if (!f) return (void)error(fail(rc::WORKFLOW_INVALID_ERR, 0, "the engine stand-in does not run the step " + name), "Type", name);
			flags |= f;
		}
		if ((sid = kRecCreateSettingsCollection(0)) < 0) return (void)error(rc::API_NOTINITIALIZED_ERR, "Settings", "");
		if (!settings("Settings/Setting", "")) return;
		std::string conv = value_at(ctx, item, "Converter");
		if (!conv.empty() && !settings("Converter/Properties/Property", conv + ".")) return;
		if ((flags & LOADIMG) && !load()) return;
		if ((flags & PREPROCIMG) && !each_page("CWFF_PREPROCIMG", kRecPreprocessImg)) return;
		if ((flags & ZONEIMG) && !zones()) return;
		if ((flags & RECOGNIZE) && !(flags & PREPROCIMG) && !each_page("CWFF_RECOGNIZE", kRecPreprocessImg)) return;
		if ((flags & RECOGNIZE) && !each_page("CWFF_RECOGNIZE", [](int32_t sid, HPAGE h) { return kRecRecognize(sid, h, nullptr); })) return;
		if (flags & EXPORTDOC) export_doc();
	}
};

/* the job response file of a job item */
void write_response(xmlNodePtr item, JobItemResult &res, const std::string &file)
{
	xmlDocPtr d = xmlNewDoc((const xmlChar *)"1.0");
	xmlNodePtr root = xmlNewNode(nullptr, (const xmlChar *)"JobResponse");
	xmlDocSetRootElement(d, root);
	xmlAddChild(xmlNewChild(root, nullptr, (const xmlChar *)"JobRequest", nullptr), xmlDocCopyNode(item, d, 1));
	xmlNodePtr errors = xmlNewChild(xmlNewChild(root, nullptr, (const xmlChar *)"JobResult", nullptr), nullptr, (const xmlChar *)"RuntimeErrors", nullptr);
	for (const RuntimeError &e : res.errors) {
		xmlNodePtr n = xmlNewChild(errors, nullptr, (const xmlChar *)"RuntimeError", nullptr);
		xmlNewProp(n, (const xmlChar *)"token", (const xmlChar *)e.token.c_str());
		xmlNewProp(n, (const xmlChar *)"code", (const xmlChar *)std::to_string(e.code).c_str());
		xmlNewTextChild(n, nullptr, (const xmlChar *)"Description", (const xmlChar *)e.description.c_str());
		xmlNewTextChild(n, nullptr, (const xmlChar *)"Operation", (const xmlChar *)e.operation.c_str());
		xmlNewTextChild(n, nullptr, (const xmlChar *)"Parameter", (const xmlChar *)e.parameter.c_str());
	}
	if (xmlSaveFormatFileEnc(file.c_str(), d, "UTF-8", 1) < 0)
		res.errors.push_back({ (int32_t)rc::FILE_CREATE_ERR, "FILE_CREATE_ERR", "the job response file cannot be written", file, "OutputXML" });
	else
		res.responseFile = file;
	xmlFreeDoc(d);
}

} /* namespace */

RunResult run_workflow_xml(const std::string &xml)
{
	static std::once_flag once;
	std::call_once(once, xmlInitParser);
	RunResult result;
	if (RECERR r = kRecInit(nullptr, nullptr); failed(r)) return result.startError = (int32_t)r, result;
	xmlDocPtr doc = xmlReadMemory(xml.data(), (int)xml.size(), "workflow.xml", "UTF-8", XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
	xmlXPathContextPtr ctx = doc ? xmlXPathNewContext(doc) : nullptr;
	std::vector<xmlNodePtr> items = ctx ? nodes(ctx, xmlDocGetRootElement(doc), "descendant-or-self::JobItem") : std::vector<xmlNodePtr>();
	if (items.empty()) result.startError = (int32_t)rc::WORKFLOW_INVALID_ERR;
	for (xmlNodePtr item : items) {
		result.items.emplace_back();
		JobItemResult &res = result.items.back();
		std::string clsid = attr(item, "clsid");
		if (strcasecmp(clsid.c_str(), CSDK_CLSID)) {
			res.errors.push_back({ REGDB_E_CLASSNOTREG, "REGDB_E_CLASSNOTREG", "Class not registered", clsid, "CreateJobItem" });
			continue;
		}
		Job { ctx, item, res }.run();
		if (std::string file = value_at(ctx, item, "OutputXML"); !file.empty()) write_response(item, res, file);
	}
	xmlXPathFreeContext(ctx);
	xmlFreeDoc(doc);
	return result;
}
