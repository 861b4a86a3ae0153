/*
 * ocrserver.h -- shared by the stand-ins of the OCR server (libOCRServer.so, ocrserver.cpp) and of the OCR service's
 * in-process class (libOCRServiceProxyStub.so, ocrservice.cpp). NOT the maker's servers: both are the same plain
 * COM-style object (ocrserver_com.cpp) with the vtable of their interface, and run a workflow XML with the engine
 * stand-in (ocrserver_workflow.cpp, which describes the workflow XML format at its top).
 */
#ifndef GALTARIX_OCRSERVER_H
#define GALTARIX_OCRSERVER_H

#include <cstdint>
#include <string>
#include <vector>
extern "C" {
#include "oleaut32.h"
}

#define OCRS_API extern "C" __attribute__((visibility("default")))

struct GUID { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; };
bool same_guid(const GUID *a, const GUID *b);

/* ---- the result of one run (ocrserver_workflow.cpp), as Done carries it ---- */
struct RuntimeError {
	int32_t code;
	std::string token, description, parameter, operation;   /* 015's order in a string[3, n]: description, parameter, operation */
};
struct JobItemResult {
	int32_t startError = 0;
	std::vector<RuntimeError> errors;
	std::string responseFile;          /* the job response XML written ("" if the job item names none) */
};
struct RunResult {
	int32_t startError = 0;            /* the workflow XML could not be read or holds no job item */
	std::vector<JobItemResult> items;  /* one per JobItem, in document order */
};
RunResult run_workflow_xml(const std::string &xml);

/* ---- the COM-style object (ocrserver_com.cpp) ---- */
struct ServerKind {
	const void *const *vtbl;           /* the interface's vtable: slots 0-2 IUnknown, 3-6 IDispatch, then its methods */
	GUID iid, events;                  /* the interface and its events interface (connection point) */
	int pingSlot;                      /* slot of Ping in the events interface, -1: it has none */
};
/* DllGetClassObject of a library whose class is clsid */
HRESULT class_object(const ServerKind *kind, const GUID *clsid, const GUID *asked, const GUID *iid, void **out);

/* vtable entries shared by both interfaces */
HRESULT srv_QueryInterface(void *self, const GUID *iid, void **out);
uint32_t srv_AddRef(void *self);
uint32_t srv_Release(void *self);
HRESULT srv_notimpl();                                   /* every slot that no job calls */
HRESULT srv_Run(void *self, BSTR xml, BSTR id);          /* runs the workflow XML on a worker thread, then fires Done */
HRESULT srv_Ping(void *self, int16_t report);            /* answers at once, also while a run is busy */
HRESULT srv_SetLicense(void *self, BSTR file, BSTR key); /* no licence: works; a file or key: the engine's licence error */

#endif
