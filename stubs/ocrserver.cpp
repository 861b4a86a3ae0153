/*
 * ocrserver.cpp -- libOCRServer.so: stand-in for the maker's in-process OCR server OCRServer.dll (NOT the maker's
 * server), which the OCRServer wrapper (007) creates through DllGetClassObject and which runs IWR_InProcCore's
 * workflow XML. Its IOCRServer vtable in the order the wrapper reads it; the object, Run, Ping, SetLicense and the
 * Done event: ocrserver_com.cpp; the workflow XML: ocrserver_workflow.cpp.
 */
#include "ocrserver.h"

namespace {

const GUID CLSID_OCRServer = { 0xA1D5F163, 0x1460, 0x437C, { 0xA8, 0xFD, 0x03, 0xD4, 0x44, 0x9D, 0xC5, 0x13 } };

/* IUnknown, IDispatch (4), ProcessID, Run, CPUUsage, Ping(KickIdle), TimeOut, Log, SetLicense, WorkingDirectory,
   PriorityClass, SetIdentityAndLicense */
const void *const vtbl[] = { (void *)srv_QueryInterface, (void *)srv_AddRef, (void *)srv_Release,
	(void *)srv_notimpl, (void *)srv_notimpl, (void *)srv_notimpl, (void *)srv_notimpl,
	(void *)srv_notimpl, (void *)srv_Run, (void *)srv_notimpl, (void *)srv_Ping, (void *)srv_notimpl, (void *)srv_notimpl,
	(void *)srv_SetLicense, (void *)srv_notimpl, (void *)srv_notimpl, (void *)srv_notimpl };

/* IOCRServer; events IOCRServerEvents: Done at slot 3 */
const ServerKind kind = { vtbl, { 0xC17BE532, 0x86E8, 0x4CE5, { 0x85, 0x12, 0x7A, 0xB7, 0x9D, 0xA0, 0xA8, 0x13 } },
	{ 0x5768CC7A, 0x1F7C, 0x47E4, { 0xA5, 0x58, 0x2F, 0x60, 0x6A, 0xD4, 0xCB, 0x6E } }, -1 };

} /* namespace */

OCRS_API HRESULT DllGetClassObject(const GUID *clsid, const GUID *iid, void **out)
{
	return class_object(&kind, &CLSID_OCRServer, clsid, iid, out);
}
