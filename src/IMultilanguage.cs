/*
 * Localised text source. It sets the language, reads strings from an XML resource, and returns
 * text by id or writes it into TextMesh objects.
 */
using UnityEngine;

public interface IMultilanguage {							//loaded presave
	void SetCurrentLanguage ( SuportedLanguages currentLang);
	void ReadXML(string xmlName = "GameTextXML");
	string GetText(string stringId);
	void GetTextWithoutFormating(string stringId, TextMesh mesh);
	void GetTextToMatchWidth(string stringId, TextMesh mesh, float width);
	void GetTextToMatchCollider(string stringId, TextMesh mesh);
}
