/*
 * kernelapi.h -- the C surface of the stand-in for the OCR engine's C API (kernelapi, recapiplus).
 *
 * NOT the maker's engine: a plain stand-in that does the work through Debian's leptonica (image files and image
 * operations) and tesseract 5 with its eng/deu data (recognition). It has the entry points that the .NET layers
 * (018 RecAPI/RecAPIPlus, 014 Objects) P/Invoke, with the signatures as the C# declarations give them:
 *  - strings: an entry point ending in W takes UTF-16 (char16_t); a C# declaration that names it without the W is
 *    CharSet.Unicode, for which Mono tries "<name>W" first. Entry points whose C# declaration fixes the string type
 *    (kRecInit, kRecSaveImgAreaF, kRecRecognize, kRecGetErrorUIText, the kRecSetting* family...) exist once, with that
 *    type.
 *  - integers are 32 bits (a Windows long), BOOL is a 4-byte int, handles are pointers.
 *  - structs have the layouts of the C# ArgTypes (RECT, SIZE, IMG_INFO, ZONE, LETTER, STATISTIC...).
 * One engine state lives in libkernelapi.so; librecapiplus.so links to it (rpath $ORIGIN).
 */
#ifndef GALTARIX_KERNELAPI_H
#define GALTARIX_KERNELAPI_H

#include <stdint.h>
#include <stddef.h>

#ifdef __cplusplus
#define KAPI extern "C" __attribute__((visibility("default")))
#else
#define KAPI __attribute__((visibility("default")))
typedef uint16_t char16_t;
#endif

typedef uint32_t RECERR;
typedef int32_t BOOL32;
typedef char16_t WCH;
typedef void *HPAGE, *HIMGFILE, *HSETTING, *HDOC, *HFORMTEMPLATE, *HFORMTMPLCOLLECTION;

typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { int32_t cx, cy; } SIZE;
typedef struct { int32_t x, y; } POINT;

/* IMG_INFO: Size, BytesPerLine, BitsPerPixel, IsPalette (BOOL), DPI, DummyS -- 40 bytes on 64-bit */
typedef struct { SIZE Size; uint32_t BytesPerLine; uint16_t BitsPerPixel; int32_t IsPalette; SIZE DPI; void *DummyS; } IMG_INFO;

/* ZONE (marshaling form _ZONE): chk_sect is 16 UTF-16 characters -- 80 bytes on 64-bit */
typedef struct {
	RECT rectBBox;
	int32_t type;       /* ZONETYPE: WT_FLOW 0, WT_TABLE 1, WT_GRAPHIC 2, WT_AUTO 3, WT_IGNORE 4, WT_FORM 5, WT_VERTTEXT 6... */
	int32_t fm;         /* FILLINGMETHOD */
	int32_t rm;         /* RECOGNITIONMODULE */
	uint32_t filter;    /* CHR_FILTER */
	void *chk_fn;
	WCH chk_sect[16];
	int32_t chk_control;
	uint32_t userdata;
} ZONE;

/* LETTER: 36 bytes */
typedef struct { int32_t left, top, width, height, zone, cellNum; WCH code; uint32_t makeup; uint32_t info; } LETTER;

typedef struct { int32_t iChrNumber, iWordNumber, iChrRejected, iRecognitionTime, iReadingTime, iScanTime, iPreprocTime, iDecompTime; } STATISTIC;
typedef struct { int32_t Version; RECERR InitError; } KRECMODULEINFO;
typedef struct { WCH EnglishName[64]; } LANGUAGE_INFO;
typedef struct { WCH description[256]; WCH extension[16]; } OUTPUTCONVERTERINFO;
typedef struct { int32_t page, position, foundStart, foundLen; WCH text[256]; } FoundText;
typedef struct RPPERRORS { RECERR rc; WCH *obj; int32_t page; struct RPPERRORS *next; } RPPERRORS;
#pragma pack(push, 2)
typedef struct { const char *id; int32_t val; } SEnumTypeElement;
#pragma pack(pop)

/* LETTER.makeup flags (R_ENDOF* as the IproPlus enums give them; BF_LASTCHAROFLINE as ArgTypes.LineEndTypes) */
#define R_ENDOFLINE 0x1u
#define R_ENDOFPARA 0x2u
#define R_ENDOFWORD 0x4u
#define R_ENDOFZONE 0x8u
#define R_ENDOFPAGE 0x10u
#define BF_LASTCHAROFLINE 0x1000u

/* ONETOUCH_CB.CallBackDelegate: bool (IntPtr context, bool bMore, out IntPtr fileName) */
typedef int32_t (*ONETOUCH_CB)(void *context, int32_t bMore, WCH **fileName);

/* ---- engine: init, quit, information, errors, memory (kernelapi_engine.cpp) ---- */
KAPI RECERR kRecInit(const WCH *company, const WCH *product);
KAPI RECERR kRecInitW(const WCH *company, const WCH *product);
KAPI RECERR kRecQuit(void);
KAPI RECERR kRecSetLicense(const WCH *file, const WCH *key);
KAPI RECERR kRecSetLicenseExW(const WCH *file, const WCH *version, const WCH *key);
KAPI int32_t kRecGetVersion(void);
KAPI RECERR kRecGetSerialNumber(WCH *buf, int32_t size);
KAPI RECERR kRecGetUILang(WCH *buf, int32_t size);
KAPI RECERR kRecGetProcessedPageCount(uint32_t *count);
KAPI RECERR kRecGetModulesInfo(KRECMODULEINFO **modules, size_t *count);
KAPI RECERR kRecSetLibraryPath(const WCH *path);
KAPI RECERR kRecSetDataPath(const WCH *path);
KAPI RECERR kRecGetTmpPathW(WCH *buf, int32_t len);
KAPI RECERR kRecGetTmpFileNameW(const WCH *path, const WCH *prefix, const WCH *postfix, WCH *buf, int32_t len);
KAPI RECERR kRecGetLastErrorExW(int32_t *ext, WCH **text, WCH **xml);
KAPI int32_t kRecGetErrorInfo(RECERR rc, const char **symbol);
KAPI RECERR kRecGetErrorUIText(RECERR rc, int32_t ext, const WCH *text, WCH *buf, int32_t *size);
KAPI RECERR kRecFree(void *p);
KAPI void *enter_recapiLogO(const WCH *function, const WCH *parameters);
KAPI void leave_recapiLogO(void *trace, const WCH *function, int32_t result);

/* ---- settings collections and the setting tree (kernelapi_settings.cpp) ---- */
KAPI int32_t kRecCreateSettingsCollection(int32_t baseSid);
KAPI RECERR kRecDeleteSettingsCollection(int32_t sid);
KAPI RECERR kRecSettingGetHandle(HSETTING root, const char *name, HSETTING *handle, BOOL32 *hasSetting);
KAPI RECERR kRecSettingHasSetting(HSETTING h, BOOL32 *hasSetting);
KAPI RECERR kRecSettingGetName(HSETTING h, const char **name);
KAPI RECERR kRecSettingGetNextChild(HSETTING parent, HSETTING prev, HSETTING *child);
KAPI RECERR kRecSettingGetType(HSETTING h, int32_t *type);
KAPI RECERR kRecSettingIsFlagSet(HSETTING h, uint32_t flag, BOOL32 *isSet);
KAPI RECERR kRecSettingGetNumberOfEnumElements(HSETTING h, int32_t *n);
KAPI RECERR kRecSettingGetEnumElement(HSETTING h, int32_t index, const char **id, int32_t *val);
KAPI RECERR kRecSettingGetSizeOfArray(HSETTING h, int32_t *size);
KAPI RECERR kRecSettingGetSymbolic(int32_t sid, HSETTING h, char *buf, uint32_t *size);
KAPI RECERR kRecSettingGetInt(int32_t sid, HSETTING h, int32_t *v);
KAPI RECERR kRecSettingSetInt(int32_t sid, HSETTING h, int32_t v);
KAPI RECERR kRecSettingGetIntDefault(HSETTING h, int32_t *v);
KAPI RECERR kRecSettingGetDouble(int32_t sid, HSETTING h, double *v);
KAPI RECERR kRecSettingSetDouble(int32_t sid, HSETTING h, double v);
KAPI RECERR kRecSettingGetDoubleDefault(HSETTING h, double *v);
KAPI RECERR kRecSettingGetString(int32_t sid, HSETTING h, const char **v);
KAPI RECERR kRecSettingSetString(int32_t sid, HSETTING h, const char *v);
KAPI RECERR kRecSettingGetStringDefault(HSETTING h, const char **v);
KAPI RECERR kRecSettingGetUString(int32_t sid, HSETTING h, const WCH **v);
KAPI RECERR kRecSettingSetUString(int32_t sid, HSETTING h, const WCH *v);
KAPI RECERR kRecSettingGetUStringDefault(HSETTING h, const WCH **v);
KAPI RECERR kRecSettingGetIntArray(int32_t sid, HSETTING h, const int32_t **v);
KAPI RECERR kRecSettingSetIntArray(int32_t sid, HSETTING h, const int32_t *v);
KAPI RECERR kRecSettingGetIntArrayDefault(HSETTING h, const int32_t **v);
KAPI RECERR kRecSettingGetIntArrayAt(int32_t sid, HSETTING h, int32_t index, int32_t *v);
KAPI RECERR kRecSettingSetIntArrayAt(int32_t sid, HSETTING h, int32_t index, int32_t v);
KAPI RECERR kRecSettingGetIntArrayDefaultAt(HSETTING h, int32_t index, int32_t *v);
KAPI RECERR kRecSettingGetDoubleArray(int32_t sid, HSETTING h, const double **v);
KAPI RECERR kRecSettingSetDoubleArray(int32_t sid, HSETTING h, const double *v);
KAPI RECERR kRecSettingGetDoubleArrayDefault(HSETTING h, const double **v);
KAPI RECERR kRecSettingGetDoubleArrayAt(int32_t sid, HSETTING h, int32_t index, double *v);
KAPI RECERR kRecSettingSetDoubleArrayAt(int32_t sid, HSETTING h, int32_t index, double v);
KAPI RECERR kRecSettingGetDoubleArrayDefaultAt(HSETTING h, int32_t index, double *v);
KAPI RECERR kRecSettingSetArrayToDefaultAt(int32_t sid, HSETTING h, int32_t index);
KAPI RECERR kRecSettingIsDefault(int32_t sid, HSETTING h, BOOL32 *isDefault);
KAPI RECERR kRecSettingSetToDefault(int32_t sid, HSETTING h, BOOL32 recursive);
KAPI RECERR kRecSettingSetToDefaultPlusC(int32_t sid, HSETTING h, BOOL32 recursive);
KAPI RECERR kRecSettingCopyValues(HSETTING h, int32_t sidFrom, int32_t sidTo, BOOL32 subtree);
KAPI RECERR kRecSettingCreateInt(HSETTING *created, int32_t type, HSETTING root, const char *name, uint32_t flags, int32_t def, const SEnumTypeElement *elements);
KAPI RECERR kRecSettingCreateIntArray(HSETTING *created, int32_t type, HSETTING root, const char *name, int32_t size, uint32_t flags, const int32_t *defs, const SEnumTypeElement *elements);
KAPI RECERR kRecSettingCreateDouble(HSETTING *created, HSETTING root, const char *name, uint32_t flags, double def);
KAPI RECERR kRecSettingCreateDoubleArray(HSETTING *created, HSETTING root, const char *name, int32_t size, uint32_t flags, const double *defs);
KAPI RECERR kRecSettingCreateString(HSETTING *created, HSETTING root, const char *name, uint32_t flags, const char *def);
KAPI RECERR kRecSettingCreateUString(HSETTING *created, HSETTING root, const char *name, uint32_t flags, const WCH *def);
KAPI RECERR kRecSettingDelete(HSETTING h);
KAPI RECERR kRecSettingDeleteSubtree(HSETTING h);
KAPI RECERR kRecSettingClone(HSETTING h, const char *newName);
KAPI RECERR kRecSettingGetCloneOrigin(HSETTING h, HSETTING *origin);
KAPI RECERR kRecSettingSaveW(int32_t sid, HSETTING root, const WCH *file, BOOL32 saveAll, BOOL32 append);
/* the classic per-setting functions, each one a setting of the tree */
KAPI RECERR kRecSetSingleLanguageDetection(int32_t sid, BOOL32 v); KAPI RECERR kRecGetSingleLanguageDetection(int32_t sid, BOOL32 *v);
KAPI RECERR kRecSetImgFormat(int32_t sid, int32_t lineOrder, int32_t padding, int32_t rgbOrder);
KAPI RECERR kRecGetImgFormat(int32_t sid, int32_t *lineOrder, int32_t *padding, int32_t *rgbOrder);
/* code pages (names as the engine gives them: "Windows ANSI", "Code Page 437", ...) */
KAPI RECERR kRecSetCodePageW(int32_t sid, const WCH *name);
KAPI RECERR kRecGetCodePage(int32_t sid, WCH *buf, int32_t bytes);
KAPI RECERR kRecGetFirstCodePage(WCH *buf, int32_t bytes);
KAPI RECERR kRecGetNextCodePage(WCH *buf, int32_t bytes);
KAPI RECERR kRecConvertCodePage2Unicode(int32_t sid, const uint8_t *bytes, size_t *len, WCH *code);
KAPI RECERR kRecConvertUnicode2CodePage(int32_t sid, WCH code, uint8_t *bytes, size_t *len);
/* languages (LANGUAGES index; tesseract data: eng, deu, and any other *.traineddata installed) */
KAPI RECERR kRecSetLanguages(int32_t sid, const int32_t *ena127);
KAPI RECERR kRecGetLanguages(int32_t sid, int32_t *ena127);
KAPI RECERR kRecManageLanguages(int32_t sid, int32_t action, int32_t language);
KAPI RECERR kRecSetLanguagesPlus(int32_t sid, const WCH *chars);
KAPI RECERR kRecGetLanguagesPlus(int32_t sid, WCH *buf, int32_t bytes);
KAPI RECERR kRecGetLanguageInfo(int32_t lang, LANGUAGE_INFO *info);
KAPI RECERR kRecFindLanguage(const WCH *name, int32_t *lang);
KAPI RECERR kRecGetBarTypes(int32_t sid, int32_t *ena41);
KAPI RECERR kRecSetBarTypes(int32_t sid, const int32_t *ena41);
KAPI RECERR kRecGetAutoBarTypes(int32_t sid, int32_t *ena41);
KAPI RECERR kRecGetBarTypeName(int32_t type, const char **name);
KAPI RECERR kRecSetImfLoadFlags(int32_t sid, uint32_t flags);
KAPI RECERR kRecGetFirstSpellLanguage(int32_t *lang);
KAPI RECERR kRecGetNextSpellLanguage(int32_t *lang);

/* ---- image files, pages, page files, image operations (kernelapi_image.cpp) ---- */
KAPI RECERR kRecOpenImgFileW(const WCH *file, HIMGFILE *h, int32_t mode, int32_t format);
KAPI RECERR kRecCloseImgFile(HIMGFILE h);
KAPI RECERR kRecGetImgFilePageCount(HIMGFILE h, int32_t *count);
KAPI RECERR kRecLoadImg(int32_t sid, HIMGFILE h, HPAGE *page, int32_t index);
KAPI RECERR kRecLoadImgFW(int32_t sid, const WCH *file, HPAGE *page, int32_t index);
KAPI RECERR kRecSaveImgFW(int32_t sid, const WCH *file, int32_t format, HPAGE page, int32_t ii, BOOL32 append);
KAPI RECERR kRecSaveImgForceFW(int32_t sid, const WCH *file, int32_t format, HPAGE page, int32_t ii, BOOL32 append);
KAPI RECERR kRecSaveImgArea(int32_t sid, HIMGFILE h, int32_t format, HPAGE page, int32_t ii, const RECT *rect, BOOL32 append);
KAPI RECERR kRecSaveImgAreaF(int32_t sid, const WCH *file, int32_t format, HPAGE page, int32_t ii, const RECT *rect, BOOL32 append);
KAPI RECERR kRecFreeImg(HPAGE page);
KAPI RECERR kRecGetImgInfo(int32_t sid, HPAGE page, int32_t ii, IMG_INFO *info);
KAPI RECERR kRecGetImgArea(int32_t sid, HPAGE page, int32_t ii, const RECT *rect, const SIZE *dst, IMG_INFO *info, uint8_t **bits);
KAPI RECERR kRecCreatePageFileW(int32_t sid, HPAGE page, const WCH *file);
KAPI RECERR kRecOpenPageFileXW(int32_t sid, const WCH *file, HPAGE *page, uint32_t flags);
KAPI RECERR kRecClosePageFile(int32_t sid, HPAGE page);
KAPI RECERR kRecClosePageFileNoSave(int32_t sid, HPAGE page);
KAPI RECERR kRecSetSerializationFlag(HPAGE page, int32_t bit, BOOL32 value);
KAPI RECERR kRecPreprocessImg(int32_t sid, HPAGE page);
KAPI RECERR kRecConvertImg2BW(int32_t sid, HPAGE page, int32_t conversion, int32_t brightness, int32_t threshold, int32_t resenh, HPAGE *out);
KAPI RECERR kRecRotateImg(int32_t sid, HPAGE page, int32_t rotation);
KAPI RECERR kRecDeskewImg(int32_t sid, HPAGE page, int32_t slope);
KAPI RECERR kRecForceDespeckleImg(int32_t sid, HPAGE page, const RECT *rect, int32_t method, int32_t level);
KAPI RECERR kRecInvertImgArea(int32_t sid, HPAGE page, const RECT *rect);

/* ---- recognition, letters, statistics, zones, zone files, form templates, output (kernelapi_ocr.cpp) ---- */
KAPI RECERR kRecRecognize(int32_t sid, HPAGE page, const WCH *dtxtFile);
KAPI RECERR kRecFreeRecognitionData(HPAGE page);
KAPI RECERR kRecGetLetters(HPAGE page, int32_t ii, LETTER **letters, int32_t *count);
KAPI RECERR kRecGetStatistics(int32_t sid, STATISTIC *stat);
KAPI RECERR kRecLocateZones(int32_t sid, HPAGE page);
KAPI RECERR kRecGetZoneCount(HPAGE page, int32_t *count);
KAPI RECERR kRecGetOCRZoneCount(HPAGE page, int32_t *count);
KAPI RECERR kRecGetZoneInfo(HPAGE page, int32_t ii, ZONE *zone, int32_t index);
KAPI RECERR kRecGetOCRZoneInfo(HPAGE page, int32_t ii, ZONE *zone, int32_t index);
KAPI RECERR kRecInsertZone(HPAGE page, int32_t ii, const ZONE *zone, int32_t index);
KAPI RECERR kRecUpdateZone(HPAGE page, int32_t ii, const ZONE *zone, int32_t index);
KAPI RECERR kRecUpdateOCRZone(HPAGE page, int32_t ii, const ZONE *zone, int32_t index);
KAPI RECERR kRecDeleteZone(HPAGE page, int32_t index);
KAPI RECERR kRecDeleteAllZones(HPAGE page);
KAPI RECERR kRecCopyOCRZones(HPAGE page);
KAPI RECERR kRecLoadZonesW(HPAGE page, const WCH *file);
KAPI RECERR kRecSaveZonesW(HPAGE page, const WCH *file);
KAPI RECERR kRecSaveOCRZonesW(HPAGE page, const WCH *file);
KAPI RECERR kRecGetOCRZoneText(int32_t sid, HPAGE page, int32_t zone, WCH **text, int32_t *size);
KAPI RECERR kRecCreateFormTemplate(int32_t sid, HPAGE page);
KAPI RECERR kRecSaveFormTemplateW(int32_t sid, HPAGE page, const WCH *file);
KAPI RECERR kRecApplyFormTemplateEx(int32_t sid, HPAGE page, void *templateOrMatchingId);
KAPI RECERR kRecFindFormTemplateW(int32_t sid, HPAGE page, const HFORMTEMPLATE *tmpls, int32_t n, const WCH *formPath, int32_t first, int32_t last,
	void **collection, void **bestMatchingId, int32_t *confidence, int32_t *matching);
KAPI RECERR kRecGetMatchingInfoW(void *matchingId, WCH **fullName, WCH **formPath, int32_t *formPage, int32_t *pageCount);
KAPI RECERR kRecLoadFormTemplateLibraryW(int32_t sid, const WCH *file, BOOL32 loadSts, HFORMTEMPLATE **array, int32_t *count);
KAPI RECERR kRecFreeFormTemplateArray(HFORMTEMPLATE *array, int32_t n, BOOL32 freeAll);
KAPI RECERR kRecConvert2DTXT(int32_t sid, const HPAGE *pages, int32_t n, const WCH *file);
KAPI RECERR kRecConvert2DTXTEx(int32_t sid, const HPAGE *pages, int32_t n, int32_t ii, const WCH *file);
KAPI RECERR kRecProcessPagesEx(int32_t sid, const WCH *docFile, const WCH *const *files, ONETOUCH_CB cb, void *ctx, const WCH *templateFile);

/* ---- tables of user zones, anchor info, user dictionaries (kernelapi_recog.cpp; the spell languages above are there too) ---- */
KAPI RECERR kRecLocateTable(int32_t sid, HPAGE page, int32_t zone, BOOL32 force);
KAPI RECERR kRecGetHSplitters(HPAGE page, int32_t ii, int32_t zone, int32_t **splitters, int32_t *count);
KAPI RECERR kRecGetVSplitters(HPAGE page, int32_t ii, int32_t zone, int32_t **splitters, int32_t *count);
KAPI RECERR kRecGetCellCount(HPAGE page, int32_t zone, int32_t *count);
KAPI RECERR kRecGetCellInfo(HPAGE page, int32_t ii, int32_t zone, int32_t cell, RECT *info);
KAPI RECERR kRecGetZoneAnchorInfo(HPAGE page, int32_t zone, int32_t *content, int32_t *type);
KAPI RECERR kRecSetUserDictionary(int32_t sid, const WCH *file, void *reserved);
KAPI RECERR kRecGetUserDictionary(int32_t sid, WCH *file, int32_t fileChars, WCH *section, int32_t sectionChars);
KAPI RECERR kRecOpenUD(int32_t sid, const WCH *file);
KAPI RECERR kRecAddItemUD(int32_t sid, const WCH *section, const WCH *item, uint32_t attributes);
KAPI RECERR kRecSaveUDas(int32_t sid, const WCH *file, int32_t style);
KAPI RECERR kRecCloseUD(int32_t sid);

/* ---- recapiplus (recapiplus.cpp, librecapiplus.so) ---- */
KAPI RECERR RecInitPlusW(const WCH *company, const WCH *product);
KAPI RECERR RecQuitPlus(void);
KAPI RECERR RecCreateDocW(int32_t sid, const WCH *file, HDOC *doc, int32_t mode);
KAPI RECERR RecOpenDocW(int32_t sid, const WCH *file, HDOC *doc);
KAPI RECERR RecCloseDoc(int32_t sid, HDOC doc);
KAPI RECERR RecSaveDocW(int32_t sid, HDOC doc, const WCH *file);
KAPI RECERR RecGetPageCount(int32_t sid, HDOC doc, int32_t *n);
KAPI RECERR RecInsertPage(int32_t sid, HDOC doc, HPAGE page, int32_t index);
KAPI RECERR RecUpdatePage(int32_t sid, HDOC doc, int32_t index, HPAGE page);
KAPI RECERR RecGetPage(int32_t sid, HDOC doc, int32_t index, HPAGE *page);
KAPI RECERR RecDeletePage(int32_t sid, HDOC doc, int32_t index);
KAPI RECERR RecConvert2DocW(int32_t sid, HDOC doc, const WCH *file);
KAPI RECERR RecProcessPagesExW(int32_t sid, const WCH *docFile, const WCH *const *files, ONETOUCH_CB cb, void *ctx);
KAPI RECERR RecGetRPPErrorList(RPPERRORS **list);
KAPI RECERR RecSetOutputFormatW(int32_t sid, const WCH *name);
KAPI RECERR RecGetOutputFormatW(int32_t sid, WCH *buf, int32_t bytes);
KAPI RECERR RecGetFirstOutputFormatW(WCH *buf, int32_t bytes);
KAPI RECERR RecGetNextOutputFormatW(WCH *buf, int32_t bytes);
KAPI RECERR RecGetOutputFormatInfoW(const WCH *name, OUTPUTCONVERTERINFO *info);
KAPI RECERR RecGetOutputSettingsHandle(int32_t sid, HSETTING *h);
KAPI RECERR RecSetOutputLevel(int32_t sid, int32_t level);
KAPI RECERR RecGetOutputLevel(int32_t sid, int32_t *level);

#endif
