using System;

namespace Galtarix.OmniPageCSDK.RecPDF
{
	/// <summary>Clockwise page rotation.</summary>
	public enum Rotation
	{
		None = 0,
		Rotate90 = 1,
		Rotate180 = 2,
		Rotate270 = 3
	}

	/// <summary>Encryption of a PDF file (the values of IMF_PDFENCRYPTION).</summary>
	public enum Encryption
	{
		None = 0,
		Standard = 1,
		Enhanced = 2,
		AES = 3,
		AES256 = 4,
		AES256X = 5
	}

	/// <summary>Restrictions set in a PDF file (the bits of PDF_RESTRICTIONS).</summary>
	[Flags]
	public enum Restrictions
	{
		None = 0,
		NoPrint = 0x100,
		NoHighResolutionPrint = 0x200,
		NoCopy = 0x400,
		NoExtractText = 0x800,
		NoExtractPages = 0x1000,
		NoChange = 0x2000,
		NoAssemble = 0x4000,
		NoAcroForm = 0x8000,
		NoAnnotation = 0x10000
	}
}
