/// <summary>
/// Which store this build is for.
/// </summary>
public class SKUHelper
{
	public enum Store
	{
		GooglePlay,
		Amazon,
		OUYA
	}

	public static Store store = Store.GooglePlay;

	public static bool IsGooglePlay()
	{
		return store == Store.GooglePlay;
	}

	public static bool IsAmazon()
	{
		return store == Store.Amazon;
	}

	public static bool IsOUYA()
	{
		return store == Store.OUYA;
	}
}
