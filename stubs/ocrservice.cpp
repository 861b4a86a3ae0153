/*
 * ocrservice.cpp -- libOCRServiceProxyStub.so: stand-in for the in-process class of the maker's OCR service
 * (OCRServiceProxyStub.dll; NOT the maker's service), which the OCRService wrapper (004) creates through
 * DllGetClassObject off Windows and which runs IWR's workflow XML. Its IOCRService vtable in the order the wrapper
 * reads it; the object, Run, Ping, SetLicense and the Done and Ping events: ocrserver_com.cpp; the workflow XML:
 * ocrserver_workflow.cpp. The service's pool settings (CPU usage, users, lives, restart...) are not kept: no job
 * sets them.
 */
#include "ocrserver.h"

namespace {

const GUID CLSID_OCRServiceInProc = { 0x0905CA08, 0x293F, 0x4423, { 0x95, 0xFF, 0x85, 0x0C, 0x05, 0x04, 0xE6, 0x08 } };

#define NI (void *)srv_notimpl
/* IUnknown, IDispatch (4); CPUUsage get/put, UserCount get/put, PendingUsers, Lives get/put, LifeTime get/put,
   TimeOut get/put, Log get/put (slots 7-19), Run (20), Ping(Report) (21), Restart get/put, PingTime get/put, Cancel,
   SetLicense (27), RpcTimeOut get/put, WorkingDirectory get/put, Priority get/put, MemoryLimit get/put (28-35) */
const void *const vtbl[] = { (void *)srv_QueryInterface, (void *)srv_AddRef, (void *)srv_Release, NI, NI, NI, NI,
	NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, NI, (void *)srv_Run, (void *)srv_Ping,
	NI, NI, NI, NI, NI, (void *)srv_SetLicense, NI, NI, NI, NI, NI, NI, NI, NI };

/* IOCRService; events IOCRServiceEvents: Done at slot 3, Ping at slot 4 */
const ServerKind kind = { vtbl, { 0x4D5D0FE9, 0xA8DA, 0x4305, { 0xAE, 0x66, 0x39, 0x2C, 0x6A, 0xE1, 0xE9, 0x7C } },
	{ 0xEC04F3F3, 0xCDAD, 0x4F87, { 0x9C, 0x6C, 0xA6, 0x17, 0x28, 0x5D, 0x7C, 0x76 } }, 4 };

} /* namespace */

OCRS_API HRESULT DllGetClassObject(const GUID *clsid, const GUID *iid, void **out)
{
	return class_object(&kind, &CLSID_OCRServiceInProc, clsid, iid, out);
}
