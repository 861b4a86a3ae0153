/* Stand-in for the Windows oleaut32 library (BSTR, SAFEARRAY and VARIANT functions) that the .NET marshalers of
   Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers import, and that the COM-style engine stand-ins use to build
   the values they hand back. BSTRs hold UTF-32 off Windows (the marshaler sends and reads UTF-32 bytes there). */
#ifndef STUB_OLEAUT32_H
#define STUB_OLEAUT32_H
#include <stdint.h>
#include <stddef.h>

typedef int32_t HRESULT;
typedef uint16_t VARTYPE;
typedef uint32_t *BSTR;                     /* UTF-32 code units, NUL-terminated, byte length stored before it */

enum { VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_BSTR = 8, VT_DISPATCH = 9,
       VT_ERROR = 10, VT_BOOL = 11, VT_VARIANT = 12, VT_UNKNOWN = 13, VT_DECIMAL = 14, VT_I1 = 16, VT_UI1 = 17,
       VT_UI2 = 18, VT_UI4 = 19, VT_I8 = 20, VT_UI8 = 21, VT_INT = 22, VT_UINT = 23, VT_RECORD = 36,
       VT_ARRAY = 0x2000, VT_BYREF = 0x4000 };

#define S_OK ((HRESULT)0)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_FAIL ((HRESULT)0x80004005)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define DISP_E_BADINDEX ((HRESULT)0x8002000B)

typedef struct { uint32_t cElements; int32_t lLbound; } SAFEARRAYBOUND;

/* Header of a SAFEARRAY; the element type and the record info stand before it, as in the Windows layout. */
typedef struct {
    uint16_t cDims;
    uint16_t fFeatures;
    uint32_t cbElements;
    uint32_t cLocks;
    void *pvData;
    SAFEARRAYBOUND rgsabound[1];
} SAFEARRAY;

typedef struct {
    VARTYPE vt;
    uint16_t wReserved1, wReserved2, wReserved3;
    union {
        int8_t cVal; uint8_t bVal; int16_t iVal; uint16_t uiVal; int32_t lVal; uint32_t ulVal; int64_t llVal;
        uint64_t ullVal; float fltVal; double dblVal; int16_t boolVal; HRESULT scode; BSTR bstrVal;
        void *punkVal; SAFEARRAY *parray; void *byref;
        struct { void *pvRecord; void *pRecInfo; } rec;
    };
} VARIANT;

BSTR SysAllocStringByteLen(const char *psz, uint32_t len);
uint32_t SysStringByteLen(BSTR bstr);
void SysFreeString(BSTR bstr);
void VariantClear(VARIANT *pvarg);
SAFEARRAY *SafeArrayCreateEx(VARTYPE vt, uint32_t cDims, const SAFEARRAYBOUND *rgsabound, void *pvExtra);
void SafeArrayDestroy(SAFEARRAY *psa);
HRESULT SafeArrayGetVartype(SAFEARRAY *psa, VARTYPE *pvt);
uint32_t SafeArrayGetDim(SAFEARRAY *psa);
int32_t SafeArrayGetElemsize(SAFEARRAY *psa);
HRESULT SafeArrayGetLBound(SAFEARRAY *psa, uint32_t nDim, int32_t *plLbound);
HRESULT SafeArrayGetUBound(SAFEARRAY *psa, uint32_t nDim, int32_t *plUbound);
HRESULT SafeArrayAccessData(SAFEARRAY *psa, void **ppvData);
HRESULT SafeArrayUnaccessData(SAFEARRAY *psa);
HRESULT SafeArrayGetRecordInfo(SAFEARRAY *psa, void **pprinfo);
#endif
