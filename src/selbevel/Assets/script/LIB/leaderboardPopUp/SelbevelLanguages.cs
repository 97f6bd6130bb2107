using System.Xml;

public enum SelbevelLanguage { NONE, SPANISH, ENGLISH }

// The current language and its document, loaded from the language's XML file (shipped in the assembly).
public class SelbevelLanguages 
{
	private static SelbevelLanguage lang = SelbevelLanguage.SPANISH;
	public static XmlDocument lang_current = Load(lang);
	
	public static SelbevelLanguage currentLang
	{
		get { return lang; }
		set 
		{
			lang_current = Load(value);
			lang = value;
		}
	}
	
	static XmlDocument Load(SelbevelLanguage language)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(typeof(SelbevelLanguages).Assembly.GetManifestResourceStream(language.ToString().ToLower() + ".xml"));
		return doc;
	}
}
