/// <summary>
/// Returns the IproPlusInterface of an IproPlusClass wrapper and returns any other object, null
/// included, unchanged.
/// </summary>
internal class GlobalInConverter
{
	public static object ObjectToObject(object obj)
	{
		bool flag = obj is Galtarix.OmniPageCSDK.IproPlus.IproPlusClass;
		object result;
		if (flag)
		{
			result = ((Galtarix.OmniPageCSDK.IproPlus.IproPlusClass)obj).IproPlusInterface;
		}
		else
		{
			result = obj;
		}
		return result;
	}
}
