/*
 * Text output format codes numbered 0 to 9 with no gaps, including CSV, PDF, XML coordinate,
 * binary, ALTO and hOCR outputs.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	public enum DTXTOUTPUTFORMATS
	{
		DTXT_TXTS = (0),
		DTXT_TXTCSV = (1),
		DTXT_TXTF = (2),
		DTXT_PDFIOT = (3),
		DTXT_XMLCOORD = (4),
		DTXT_BINARY = (5),
		DTXT_IOTPDF = (6),
		DTXT_IOTPDF_MRC = (7),
		DTXT_ALTO = (8),
		DTXT_HOCR = (9),
	}
}
