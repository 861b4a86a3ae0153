/*
 * recdiag.c -- stand-in for the OCR engine's diagnostics file library (recdiag), NOT the maker's: the four cdecl
 * file calls that the Objects layer's Engine declares (kRecOpenW, kRecWrite, kRecClose, kRecRemoveW) on plain
 * stdio files. File names are UTF-16. Flags of kRecOpenW: RC_CREATE 1 (create or truncate), RC_READ 2, RC_WRITE 4.
 */
#include "kernelapi.h"
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <unistd.h>

#define FILE_OPEN_ERR 0x8004C103u
#define FILE_NOTFOUND_ERR 0x8004C104u
#define FILE_WRITE_ERR 0x8004C106u
#define FILE_REMOVE_ERR 0x8004C108u
#define FILE_INVALIDPARAMETER_ERR 0x8004C111u
#define FILE_INVALIDHANDLE_ERR 0x8004C114u

static char *utf8(const WCH *s)
{
	size_t n = 0, i, o = 0;
	char *out;
	if (!s) return NULL;
	while (s[n]) n++;
	out = (char *)malloc(n * 4 + 1);
	if (!out) return NULL;
	for (i = 0; i < n; i++) {
		unsigned c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) out[o++] = (char)c;
		else if (c < 0x800) { out[o++] = (char)(0xC0 | (c >> 6)); out[o++] = (char)(0x80 | (c & 0x3F)); }
		else if (c < 0x10000) { out[o++] = (char)(0xE0 | (c >> 12)); out[o++] = (char)(0x80 | ((c >> 6) & 0x3F)); out[o++] = (char)(0x80 | (c & 0x3F)); }
		else { out[o++] = (char)(0xF0 | (c >> 18)); out[o++] = (char)(0x80 | ((c >> 12) & 0x3F)); out[o++] = (char)(0x80 | ((c >> 6) & 0x3F)); out[o++] = (char)(0x80 | (c & 0x3F)); }
	}
	out[o] = 0;
	return out;
}

KAPI RECERR kRecOpenW(const WCH *file, uint32_t flags, void **handle)
{
	char *name = utf8(file);
	const char *mode;
	FILE *f;
	if (!name || !handle) { free(name); return FILE_INVALIDPARAMETER_ERR; }
	if (flags & 1) mode = (flags & 2) ? "w+b" : "wb";
	else mode = (flags & 4) ? "r+b" : "rb";
	f = fopen(name, mode);
	free(name);
	*handle = f;
	if (!f) return errno == ENOENT ? FILE_NOTFOUND_ERR : FILE_OPEN_ERR;
	return 0;
}

KAPI RECERR kRecClose(void *handle)
{
	if (!handle) return FILE_INVALIDHANDLE_ERR;
	return fclose((FILE *)handle) == 0 ? 0 : FILE_WRITE_ERR;
}

KAPI RECERR kRecWrite(void *handle, const uint8_t *buf, uint32_t len, uint32_t *written)
{
	size_t n;
	if (!handle) return FILE_INVALIDHANDLE_ERR;
	n = len ? fwrite(buf, 1, len, (FILE *)handle) : 0;
	if (written) *written = (uint32_t)n;
	return n == len ? 0 : FILE_WRITE_ERR;
}

/* removes the file; bytes and length receive the size it had */
KAPI RECERR kRecRemoveW(const WCH *file, intptr_t *bytes, intptr_t *length)
{
	char *name = utf8(file);
	struct stat st;
	intptr_t size = 0;
	int r;
	if (!name) return FILE_INVALIDPARAMETER_ERR;
	if (stat(name, &st) == 0) size = (intptr_t)st.st_size;
	r = unlink(name);
	free(name);
	if (bytes) *bytes = size;
	if (length) *length = size;
	if (r != 0) return errno == ENOENT ? FILE_NOTFOUND_ERR : FILE_REMOVE_ERR;
	return 0;
}
