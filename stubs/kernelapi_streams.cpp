/*
 * kernelapi_streams.cpp -- stand-in for the OCR engine's stream I/O (kernelapi: kRecSetIOStreamCB). NOT the maker's
 * engine. The caller registers ten callbacks (open, read, write, tell, seek, close, access, commit, trim, is_stream);
 * from then on every file name that the engine reads or writes is first offered to is_stream: a name it knows is a
 * stream, read and written through the callbacks, every other name stays a file.
 *
 * A stream is read whole (open with FileMode.Open, FileAccess.Read, then read to its end) into a file of the engine's
 * temp folder, which the engine reads in its place. An output stream is written by the engine into a temp file, then
 * copied whole into the stream (open with FileMode.Create, FileAccess.Write; write; commit; close); where the engine
 * appends (a TIFF page, recognised text), the temp file first gets what the stream holds, if it can be opened.
 */
#include "engine.h"
#include <cstring>
#include <cerrno>
#include <unistd.h>

namespace kst {

/* IOSTREAM_CB: the callbacks of the C# class _IOSTREAM_CB, in its order; results are errno-like (0 = success) */
struct IOStreamCB {
	int32_t (*open)(const WCH *name, int32_t mode, int32_t access, int32_t share, uintptr_t *stream);
	int32_t (*read)(uintptr_t stream, void *buf, uint32_t size, uint32_t *read);
	int32_t (*write)(uintptr_t stream, const void *buf, uint32_t size, uint32_t *written);
	int32_t (*tell)(uintptr_t stream, int64_t *pos);
	int32_t (*seek)(uintptr_t stream, int64_t offset, int32_t origin, int64_t *pos);
	int32_t (*close)(uintptr_t stream);
	int32_t (*access)(const WCH *name, int32_t access);
	int32_t (*commit)(uintptr_t stream);
	int32_t (*trim)(uintptr_t stream, int64_t size);
	int32_t (*is_stream)(const WCH *name);
};

/* System.IO.FileMode, FileAccess, FileShare */
enum { FM_CREATE = 2, FM_OPEN = 3 };
enum { FA_READ = 1, FA_WRITE = 2 };
enum { FS_NONE = 0, FS_READ = 1 };

static IOStreamCB g_cb;
static bool g_hasCb = false;
static unsigned g_nextTmp = 0;

static bool is_stream(const std::string &name)
{
	if (!g_hasCb || name.empty() || !g_cb.is_stream) return false;
	std::u16string w = u16(name);
	return g_cb.is_stream(w.c_str()) != 0;
}

/* the content of a stream; false if it cannot be opened */
static bool read_stream(const std::string &name, std::string &data)
{
	std::u16string w = u16(name);
	uintptr_t s = 0;
	if (g_cb.open(w.c_str(), FM_OPEN, FA_READ, FS_READ, &s) != 0) return false;
	char buf[65536];
	for (;;) {
		uint32_t got = 0;
		if (g_cb.read(s, buf, sizeof buf, &got) != 0) { g_cb.close(s); return false; }
		if (got == 0) break;
		data.append(buf, got);
	}
	g_cb.close(s);
	return true;
}

static RECERR write_stream(const std::string &name, const std::string &data)
{
	std::u16string w = u16(name);
	uintptr_t s = 0;
	if (int e = g_cb.open(w.c_str(), FM_CREATE, FA_WRITE, FS_NONE, &s))
		return fail(rc::FILE_CREATE_ERR, e, "the stream handler cannot open the stream " + name);
	for (size_t done = 0; done < data.size();) {
		uint32_t n = (uint32_t)std::min<size_t>(data.size() - done, 1u << 20), put = 0;
		if (int e = g_cb.write(s, data.data() + done, n, &put); e || put == 0) {
			g_cb.close(s);
			return fail(rc::FILE_WRITE_ERR, e, "cannot write the stream " + name);
		}
		done += put;
	}
	if (g_cb.commit) g_cb.commit(s);
	if (int e = g_cb.close(s)) return fail(rc::FILE_WRITE_ERR, e, "cannot close the stream " + name);
	return rc::REC_OK;
}

static std::string tmp_name()
{
	return tmp_dir() + "stream" + std::to_string(getpid()) + "_" + std::to_string(g_nextTmp++);
}

static bool put_file(const std::string &file, const std::string &data)
{
	FILE *f = fopen(file.c_str(), "wb");
	if (!f) return false;
	bool ok = fwrite(data.data(), 1, data.size(), f) == data.size();
	return fclose(f) == 0 && ok;
}

StreamFile stream_in(const std::string &name)
{
	StreamFile sf;
	sf.name = sf.path = name;
	if (!is_stream(name)) return sf;
	std::string data;
	if (!read_stream(name, data)) return sf;    /* read as a file name: not found */
	sf.stream = true;
	sf.path = tmp_name();
	if (!put_file(sf.path, data)) sf.path = name;
	return sf;
}

StreamFile stream_out(const std::string &name, bool append)
{
	StreamFile sf;
	sf.name = sf.path = name;
	if (!is_stream(name)) return sf;
	sf.stream = sf.output = true;
	sf.path = tmp_name();
	std::string data;
	if (append) read_stream(name, data);
	if (!data.empty()) put_file(sf.path, data);
	return sf;
}

RECERR stream_done(StreamFile &sf, RECERR r)
{
	if (!sf.stream) return r;
	if (sf.output && !(r & 0x80000000u)) {
		std::string data;
		FILE *f = fopen(sf.path.c_str(), "rb");
		if (f) {
			char buf[65536];
			for (size_t n; (n = fread(buf, 1, sizeof buf, f)) > 0;) data.append(buf, n);
			fclose(f);
			if (RECERR w = write_stream(sf.name, data)) r = w;
		}
	}
	unlink(sf.path.c_str());
	sf.stream = false;
	return r;
}

} /* namespace kst */

using namespace kst;

/* cb: the callbacks (copied), or NULL to read and write files only */
KAPI RECERR kRecSetIOStreamCB(const IOStreamCB *cb)
{
	KLOCK;
	if (cb && (!cb->open || !cb->read || !cb->write || !cb->close || !cb->is_stream))
		return fail(rc::API_PARAMETER_ERR, 0, "a stream callback is missing");
	g_hasCb = cb != nullptr;
	if (cb) g_cb = *cb;
	return rc::REC_OK;
}
