/*
 * kernelapi_datamatrix.cpp -- stand-in for the OCR engine's reading of DataMatrix bar codes (kernelapi), which zbar
 * does not read. NOT the maker's engine: libdmtx finds and decodes the codes; the bar code zones of
 * kernelapi_recog.cpp ask for them when Kernel.BarTypes enables DMATRIX.
 */
#include "engine.h"
#include <dmtx.h>
#include <algorithm>
#include <cmath>

namespace kst {

std::vector<BarHit> read_datamatrix(const uint8_t *gray, int w, int h)
{
	std::vector<BarHit> out;
	std::vector<unsigned char> pxl(gray, gray + (size_t)w * h);
	DmtxImage *img = dmtxImageCreate(pxl.data(), w, h, DmtxPack8bppK);
	if (!img) return out;
	dmtxImageSetProp(img, DmtxPropImageFlip, DmtxFlipNone);
	DmtxDecode *dec = dmtxDecodeCreate(img, 1);
	DmtxTime timeout = dmtxTimeAdd(dmtxTimeNow(), 2000);
	while (DmtxRegion *reg = dmtxRegionFindNext(dec, &timeout)) {
		if (DmtxMessage *msg = dmtxDecodeMatrixRegion(dec, reg, DmtxUndefined)) {
			BarHit b;
			b.text = u16(std::string((const char *)msg->output, msg->outputIdx));
			double l = w, t = h, r = 0, bt = 0;
			const double corners[4][2] = { { 0, 0 }, { 1, 0 }, { 1, 1 }, { 0, 1 } };
			for (const auto &c : corners) {
				DmtxVector2 v = { c[0], c[1] };
				dmtxMatrix3VMultiplyBy(&v, reg->fit2raw);
				/* libdmtx counts rows from the bottom of the image */
				l = std::min(l, v.X); r = std::max(r, v.X); t = std::min(t, h - 1 - v.Y); bt = std::max(bt, h - 1 - v.Y);
			}
			b.left = std::max(0, (int)floor(l));
			b.top = std::max(0, (int)floor(t));
			b.right = std::min(w, (int)ceil(r) + 1);
			b.bottom = std::min(h, (int)ceil(bt) + 1);
			if (!b.text.empty()) out.push_back(b);
			dmtxMessageDestroy(&msg);
		}
		dmtxRegionDestroy(&reg);
	}
	dmtxDecodeDestroy(&dec);
	dmtxImageDestroy(&img);
	return out;
}

} /* namespace kst */
