namespace Galtarix.OmniPageCSDK.IproPlus
{
	/// <summary>
	/// Результат классификации
	/// </summary>
	public struct DOCCLASSIFICATIONINFO
	{
		/// <summary>
		/// Название класса
		/// </summary>
		public string ClassName;
		/// <summary>
		/// Уверенность
		/// </summary>
		public int ConfidenceLevel;
	}
}
