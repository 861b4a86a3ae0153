/* Stand-in for the Windows oleaut32 library: the BSTR, SAFEARRAY and VARIANT functions that the marshalers of
   Galtarix.OmniPageCSDK.NET.IproPlus.NativeMarshalers (folder 009) import, written from those callers.
   A BSTR is a 4-byte byte count, then the characters (UTF-32 off Windows), then a 4-byte NUL.
   A SAFEARRAY keeps the Windows header; its element type and record info stand in a block just before it.
   Bounds are kept in the order of the dimensions (nDim 1 is rgsabound[0]). */
#include <stdlib.h>
#include <string.h>
#include "oleaut32.h"

typedef struct IRecordInfoVtbl {
    HRESULT (*QueryInterface)(void *, const void *, void **);
    uint32_t (*AddRef)(void *);
    uint32_t (*Release)(void *);
    HRESULT (*RecordInit)(void *, void *);
    HRESULT (*RecordClear)(void *, void *);
    HRESULT (*RecordCopy)(void *, void *, void *);
    HRESULT (*GetGuid)(void *, void *);
    HRESULT (*GetName)(void *, BSTR *);
    HRESULT (*GetSize)(void *, uint32_t *);
} IRecordInfoVtbl;
#define RECINFO_VTBL(p) (*(IRecordInfoVtbl **)(p))

typedef struct { VARTYPE vt; void *recinfo; } ArrayExtra;
#define EXTRA(psa) ((ArrayExtra *)((char *)(psa) - sizeof(ArrayExtra)))

BSTR SysAllocStringByteLen(const char *psz, uint32_t len)
{
    char *p = malloc(sizeof(uint32_t) + len + sizeof(uint32_t));
    if (!p)
        return NULL;
    memcpy(p, &len, sizeof len);
    if (psz)
        memcpy(p + sizeof(uint32_t), psz, len);
    else
        memset(p + sizeof(uint32_t), 0, len);
    memset(p + sizeof(uint32_t) + len, 0, sizeof(uint32_t));
    return (BSTR)(p + sizeof(uint32_t));
}

uint32_t SysStringByteLen(BSTR bstr)
{
    return bstr ? ((uint32_t *)bstr)[-1] : 0;
}

void SysFreeString(BSTR bstr)
{
    if (bstr)
        free((uint32_t *)bstr - 1);
}

static uint32_t elem_size(VARTYPE vt, void *recinfo)
{
    uint32_t size = 0;
    switch (vt) {
    case VT_I1: case VT_UI1: return 1;
    case VT_I2: case VT_UI2: case VT_BOOL: return 2;
    case VT_I4: case VT_UI4: case VT_INT: case VT_UINT: case VT_R4: case VT_ERROR: return 4;
    case VT_I8: case VT_UI8: case VT_R8: return 8;
    case VT_BSTR: case VT_DISPATCH: case VT_UNKNOWN: return sizeof(void *);
    case VT_VARIANT: return sizeof(VARIANT);
    case VT_DECIMAL: return 16;
    case VT_RECORD:
        if (recinfo)
            RECINFO_VTBL(recinfo)->GetSize(recinfo, &size);
        return size;
    default: return 0;
    }
}

SAFEARRAY *SafeArrayCreateEx(VARTYPE vt, uint32_t cDims, const SAFEARRAYBOUND *rgsabound, void *pvExtra)
{
    if (cDims == 0 || (vt == VT_RECORD && !pvExtra))
        return NULL;
    uint32_t cb = elem_size(vt, pvExtra);
    if (cb == 0)
        return NULL;
    size_t count = 1;
    for (uint32_t i = 0; i < cDims; i++)
        count *= rgsabound[i].cElements;
    char *block = calloc(1, sizeof(ArrayExtra) + sizeof(SAFEARRAY) + (cDims - 1) * sizeof(SAFEARRAYBOUND));
    if (!block)
        return NULL;
    SAFEARRAY *psa = (SAFEARRAY *)(block + sizeof(ArrayExtra));
    EXTRA(psa)->vt = vt;
    psa->cDims = (uint16_t)cDims;
    psa->cbElements = cb;
    memcpy(psa->rgsabound, rgsabound, cDims * sizeof(SAFEARRAYBOUND));
    psa->pvData = calloc(count ? count : 1, cb);
    if (vt == VT_RECORD) {
        EXTRA(psa)->recinfo = pvExtra;
        RECINFO_VTBL(pvExtra)->AddRef(pvExtra);
    }
    return psa;
}

static size_t elem_count(SAFEARRAY *psa)
{
    size_t count = 1;
    for (uint32_t i = 0; i < psa->cDims; i++)
        count *= psa->rgsabound[i].cElements;
    return count;
}

void SafeArrayDestroy(SAFEARRAY *psa)
{
    if (!psa)
        return;
    VARTYPE vt = EXTRA(psa)->vt;
    size_t n = elem_count(psa);
    for (size_t i = 0; i < n; i++) {
        char *e = (char *)psa->pvData + i * psa->cbElements;
        if (vt == VT_BSTR)
            SysFreeString(*(BSTR *)e);
        else if (vt == VT_VARIANT)
            VariantClear((VARIANT *)e);
        else if (vt == VT_RECORD)
            RECINFO_VTBL(EXTRA(psa)->recinfo)->RecordClear(EXTRA(psa)->recinfo, e);
    }
    if (vt == VT_RECORD)
        RECINFO_VTBL(EXTRA(psa)->recinfo)->Release(EXTRA(psa)->recinfo);
    free(psa->pvData);
    free(EXTRA(psa));
}

HRESULT SafeArrayGetVartype(SAFEARRAY *psa, VARTYPE *pvt)
{
    if (!psa || !pvt)
        return E_INVALIDARG;
    *pvt = EXTRA(psa)->vt;
    return S_OK;
}

uint32_t SafeArrayGetDim(SAFEARRAY *psa)
{
    return psa ? psa->cDims : 0;
}

int32_t SafeArrayGetElemsize(SAFEARRAY *psa)
{
    return psa ? (int32_t)psa->cbElements : 0;
}

HRESULT SafeArrayGetLBound(SAFEARRAY *psa, uint32_t nDim, int32_t *plLbound)
{
    if (!psa || !plLbound)
        return E_INVALIDARG;
    if (nDim < 1 || nDim > psa->cDims)
        return DISP_E_BADINDEX;
    *plLbound = psa->rgsabound[nDim - 1].lLbound;
    return S_OK;
}

HRESULT SafeArrayGetUBound(SAFEARRAY *psa, uint32_t nDim, int32_t *plUbound)
{
    if (!psa || !plUbound)
        return E_INVALIDARG;
    if (nDim < 1 || nDim > psa->cDims)
        return DISP_E_BADINDEX;
    *plUbound = psa->rgsabound[nDim - 1].lLbound + (int32_t)psa->rgsabound[nDim - 1].cElements - 1;
    return S_OK;
}

HRESULT SafeArrayAccessData(SAFEARRAY *psa, void **ppvData)
{
    if (!psa || !ppvData)
        return E_INVALIDARG;
    psa->cLocks++;
    *ppvData = psa->pvData;
    return S_OK;
}

HRESULT SafeArrayUnaccessData(SAFEARRAY *psa)
{
    if (!psa)
        return E_INVALIDARG;
    if (psa->cLocks == 0)
        return E_FAIL;
    psa->cLocks--;
    return S_OK;
}

HRESULT SafeArrayGetRecordInfo(SAFEARRAY *psa, void **pprinfo)
{
    if (!psa || !pprinfo || EXTRA(psa)->vt != VT_RECORD)
        return E_INVALIDARG;
    *pprinfo = EXTRA(psa)->recinfo;
    RECINFO_VTBL(*pprinfo)->AddRef(*pprinfo);
    return S_OK;
}

void VariantClear(VARIANT *pvarg)
{
    if (!pvarg)
        return;
    VARTYPE vt = pvarg->vt;
    if (!(vt & VT_BYREF)) {
        if (vt & VT_ARRAY)
            SafeArrayDestroy(pvarg->parray);
        else if (vt == VT_BSTR)
            SysFreeString(pvarg->bstrVal);
        else if ((vt == VT_UNKNOWN || vt == VT_DISPATCH) && pvarg->punkVal)
            (*(IRecordInfoVtbl **)pvarg->punkVal)->Release(pvarg->punkVal);
        else if (vt == VT_RECORD && pvarg->rec.pRecInfo) {
            RECINFO_VTBL(pvarg->rec.pRecInfo)->RecordClear(pvarg->rec.pRecInfo, pvarg->rec.pvRecord);
            RECINFO_VTBL(pvarg->rec.pRecInfo)->Release(pvarg->rec.pRecInfo);
        }
    }
    memset(pvarg, 0, sizeof *pvarg);
}
