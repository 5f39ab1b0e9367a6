/*
 * Looks up localized text by key in the stringBag XML resource, using the cn, jp or kr attribute
 * on Chinese, Japanese or Korean systems and en otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public static class StringBag {
	private static Dictionary<string, string> key2string;

	public static string GetString(string key) {
		string language = "en";
		if (Application.systemLanguage == SystemLanguage.Chinese)
			language = "cn";
		else if (Application.systemLanguage == SystemLanguage.Japanese)
			language = "jp";
		else if (Application.systemLanguage == SystemLanguage.Korean)
			language = "kr";
		
		// The resource is parsed and the table rebuilt on every call; a key appearing twice makes
		// Add throw.
		key2string = new Dictionary<string, string>();
		TextAsset bytes = Resources.Load("stringBag") as TextAsset;
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, external entities and DTDs in the XML are not fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(bytes.text);
		
		foreach (XmlElement element in xmlDoc.GetElementsByTagName("string")) {
			if (element.HasAttribute(language)) {
				key2string.Add(element.GetAttribute("key"), element.GetAttribute(language));
			} else {
				// Elements lacking the chosen language fall back to their en text.
				key2string.Add(element.GetAttribute("key"), element.GetAttribute("en"));
			}
		}
		
		// Unknown keys return an empty string instead of throwing.
		if (!key2string.ContainsKey(key))
			return string.Empty;

		return key2string[key];
	}
}
