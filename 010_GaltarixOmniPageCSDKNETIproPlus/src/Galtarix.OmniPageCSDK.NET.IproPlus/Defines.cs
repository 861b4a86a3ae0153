/*
 * Holds the library's named values as public static fields: the version 1.0, the FindTextPosition
 * values 0 and -1, brace-enclosed CLSID strings for workflow objects and workflow steps, and
 * parameter name strings for workflow objects. As fields rather than const, they are read at run
 * time instead of being copied into callers.
 */
namespace Galtarix.OmniPageCSDK.IproPlus
{
	public static class IPROPLUSVERSION
	{
		public static ushort IPROPLUSLIB_VERSION_MAJOR = 1;
		public static ushort IPROPLUSLIB_VERSION_MINOR = 0;
	}

	public static class FindTextPosition
	{
		public static int FINDTEXT_FIRST = 0;
		public static int FINDTEXT_LAST = -1;
	}

	public static class WFObjectCLSIDs
	{
		/// <summary>
		/// Each value is in the braced form that Guid's string constructor parses.
		/// </summary>
		public static string CLSID_FileName = "{65C4702A-DC6A-409E-8EAC-4A554B35E532}";
		public static string CLSID_FilePages = "{A394A48D-F362-44FE-BDA3-113D53F835CB}";
		public static string CLSID_DocFilePages = "{E1290E0C-BD5D-4725-B40D-3875AABC7A59}";
	}

	public static class WFStepCLSIDs
	{
		public static string CLSID_LoadImage = "{221A7B32-9C16-4AE0-8A4F-6539B853D52C}";
		public static string CLSID_LoadCameraImage = "{FA99C662-B08C-4888-AD57-9DB07141370D}";
		public static string CLSID_LoadOmnipageDocument = "{DE104246-2137-467E-A88B-AFCD636460A0}";
		public static string CLSID_ScanImage = "{A0D767F1-9E96-443E-A4F0-15A071C2A172}";
		public static string CLSID_EnhanceImage = "{FBC367BD-4F73-4691-B2EC-20FE34C26715}";
		public static string CLSID_ZoneImage = "{77BC6B3E-D129-4175-BD0A-F044648680F8}";
		public static string CLSID_RecognizeImage = "{DF660695-81F7-467E-8EA5-5384DF5A0C59}";
		/// <summary>
		/// Guid parsing ignores case, so this mixed-case value parses like the others.
		/// </summary>
		public static string CLSID_FormDataExtraction = "{CEC57644-0BC9-4ab0-B7AE-869488C8AA5D}";
		public static string CLSID_ProofReadPage = "{1E72F0DB-6536-4466-955E-7CB162B8A77A}";
		public static string CLSID_SavePages = "{47AE6BF1-79C2-44F4-8F67-737337BCD141}";
		public static string CLSID_SaveOmnipageDocument = "{27A369BB-140B-472D-A421-78AAC3C9CD74}";
		public static string CLSID_MarkText = "{70AFC496-7D25-4B02-80A6-3B213AD13E34}";
		public static string CLSID_ClassifyPage = "{08C8AD8B-4927-48C2-9674-348BF969926C}";
	}

	public static class WFObjectParameters
	{
		public static string OP_FO_FILENAME = "fname";
		public static string OP_FO_FILETYPE = "ftype";
		public static string OP_FP_PAGES = "pindex";
		public static string OP_DFP_BARCODETEXT = "barcodetexts";
		public static string OP_DFP_BARCODEINDICES = "barcodeindices";
		public static string OP_DFP_BARCODETYPES = "barcodetypes";
		public static string OP_DFP_BARCODERECTQUADS = "barcoderectquads";
		public static string OP_DFP_BARCODEPAGEINDEX = "barcodepageindex";
		public static string OP_DFP_BARCODEPAGEID = "barcodepageid";
		public static string OP_DFP_BARCODEPAGEDPIX = "barcodepagedpix";
		public static string OP_DFP_BARCODEPAGEDPIY = "barcodepagedpiy";
		public static string OP_DFP_SOURCEPAGECOUNT = "sourcepagecount";
	}
}
