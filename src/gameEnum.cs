/// <summary>
/// The PlayerPrefs keys of the cash-store packs: a key holds "true" once its pack is bought.
/// </summary>
public static class gameEnum
{
	public const string buy40 = "buy40", buy80 = "buy80", buy300 = "buy300", buy650 = "buy650";
}
