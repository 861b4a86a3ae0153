namespace Galtarix.OmniPageCSDK.RecPDF
{
	public static class RecPDF
	{
		/// <summary>Initializes the RecPDF library; disposing the returned manager quits it.</summary>
		public static Manager Initialize()
		{
			ErrorCheck.RecAPI(PInvoke.rPdfInit());
			return new Manager();
		}
	}
}
