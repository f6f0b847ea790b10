// Stand-in for the localisation package: it keeps the language switched to and translates nothing.
public static class Language
{
	public static string CurrentLanguage { get; private set; }

	public static void SwitchLanguage(string language)
	{
		CurrentLanguage = language;
	}
}
