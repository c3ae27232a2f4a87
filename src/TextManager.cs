/*
 * Looks up localized strings from an XML-backed table and lays them out on Unity TextMesh objects.
 * ReadXML must run first: it fills the static table that GetText scans for a StringID, picking the
 * translation for the static currentLanguage. The layout methods call GetText, then wrap the text
 * by repeatedly assigning partial strings to the mesh and measuring its rendered width, per word
 * or, for JA and ZH, per character, and finally shrink characterSize until the text fits the
 * object's collider. Because the table and language are static, every instance shares them.
 */
using System;
using UnityEngine;

public class TextManager : IMultilanguage
{
    /// <summary>
    /// Read on every lookup and layout call; changing it affects later calls on all instances.
    /// </summary>
    public static SuportedLanguages currentLanguage = SuportedLanguages.EN;
    /// <summary>
    /// Stays unset until ReadXML runs; each lookup tests it first and throws if unset.
    /// </summary>
    private static LanguageXMLManager languages;

    /// <summary>
    /// Indexed by the language's integer value in the two GetTextWithFormatedMesh methods, so that
    /// value must stay below the 14 entries; with every entry 1f the size is left unchanged.
    /// </summary>
    private static float[] languageSizeAdjustment = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };

    public TextManager()
    {

    }

    /// <summary>
    /// Replaces any previously loaded table, then calls CheckXML, whose body is empty.
    /// </summary>
    public void ReadXML(string xmlName = "GameTextXML")
    {
        languages = LanguageXMLManager.Load(xmlName);
        CheckXML();
    }

    /// <summary>
    /// Matches by enum name, so the result equals currentLang whenever it is a named member; a
    /// value with no name, such as an out-of-range cast, leaves currentLanguage unchanged.
    /// </summary>
    public void SetCurrentLanguage(SuportedLanguages currentLang)
    {
        Array values = System.Enum.GetValues(typeof(SuportedLanguages));
        foreach (SuportedLanguages s in values)
        {
            if (s.ToString() == currentLang.ToString())
            {
                currentLanguage = s;
                break;
            }
        }
    }

    private static void CheckXML()
    {
    }

    /// <summary>
    /// Scans the table in order and returns the first entry whose StringID matches, so a duplicate
    /// ID after it is never read. Missing tables, unknown IDs and null translations all surface as
    /// NullReferenceException, with a message naming the case.
    /// </summary>
    public string GetText(string stringId)
    {
        if (languages)
        {
            for (int i = 0; i < languages.SavedItems.Count; i++)
            {
                if (languages.SavedItems[i].StringID == stringId)
                {
                    // Starts empty, not null: a language with no branch below returns an empty
                    // string rather than throwing.
                    string temp = string.Empty;
                    if (currentLanguage == SuportedLanguages.DE)
                        temp = languages.SavedItems[i].DE;
                    if (currentLanguage == SuportedLanguages.EN)
                        temp = languages.SavedItems[i].EN;
                    if (currentLanguage == SuportedLanguages.ES)
                        temp = languages.SavedItems[i].ES;
                    if (currentLanguage == SuportedLanguages.FR)
                        temp = languages.SavedItems[i].FR;
                    if (currentLanguage == SuportedLanguages.IT)
                        temp = languages.SavedItems[i].IT;
                    if (currentLanguage == SuportedLanguages.JA)
                        temp = languages.SavedItems[i].JA;
                    if (currentLanguage == SuportedLanguages.KO)
                        temp = languages.SavedItems[i].KO;
                    if (currentLanguage == SuportedLanguages.RU)
                        temp = languages.SavedItems[i].RU;
                    if (currentLanguage == SuportedLanguages.ZH)
                        temp = languages.SavedItems[i].ZH;
                    if (temp != null)
                        return temp;

                    // A matched entry whose field for the current language is null ends the search
                    // here with an exception, even if a later entry shares the ID.
                    throw new NullReferenceException(stringId + " does not have a valid translation in " + TextManager.currentLanguage);
                }
            }
            throw new NullReferenceException(stringId + " was not found in xml");
        }
        else
            throw new NullReferenceException("Languages cannot be null -> try calling ReadXML() first");
    }

    /// <summary>
    /// Writes the plain translation with no wrapping or resizing; the scan here only decides which
    /// error to raise, and GetText repeats it to fetch the text.
    /// </summary>
    public void GetTextWithoutFormating(string stringId, TextMesh mesh)
    {
        if (languages)
        {
            for (int i = 0; i < languages.SavedItems.Count; i++)
            {
                if (languages.SavedItems[i].StringID == stringId)
                {
                    string aux = GetText(stringId);
                    if (aux != null)
                    {
                        mesh.text = aux;
                        return;
                    }
                    throw new NullReferenceException(stringId + " does not have a valid translation in " + TextManager.currentLanguage);
                }
            }
            throw new NullReferenceException(stringId + " was not found in xml");
        }
        else
            throw new NullReferenceException("Languages cannot be null -> try calling ReadXML() first");
    }

    /// <summary>
    /// Greedy wrap: each word is appended to the current line, the line is measured on the mesh,
    /// and if it now exceeds width the word moves to a new line. Example: if "Tap" fits but "Tap
    /// to" does not, the result is "Tap \nto ". If the first word alone is too wide, the result
    /// starts with a newline. Every word keeps a trailing space.
    /// </summary>
    public void GetTextToMatchWidth(string stringId, TextMesh mesh, float width)
    {
        string finalString = string.Empty;
        string tempString = string.Empty;
        string text = GetText(stringId);
        string[] words = text.Split(' ');
        for (int i = 0; i < words.Length; i++)
        {
            // The measured string holds the spaces between words, as the text shown does.
            tempString += words[i];
            mesh.text = tempString;
            Vector3 temp = mesh.transform.eulerAngles;
            // renderer.bounds is an axis-aligned world box, so a rotated mesh would measure wider
            // or narrower than its text; rotation is zeroed for the measurement and restored at
            // once.
            mesh.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            float currentTextWidth = mesh.renderer.bounds.size.x;
            mesh.transform.eulerAngles = temp;
            if (currentTextWidth > width)
            {
                // The overflowing word starts the next measured line, with its space.
                tempString = words[i] + " ";
                finalString = finalString + "\n" + words[i] + " ";
            }
            else
            {
                finalString = finalString + words[i] + " ";
                tempString += " ";
            }
        }
        mesh.text = finalString;
    }

    /// <summary>
    /// Repeats until the text fits the collider: each failed IsTextInsideMesh check also shrinks
    /// characterSize by 0.01, and the text is then rewrapped to the collider's width at the new
    /// size. The counter caps this at 100 passes, so a characterSize of 1 can fall at most to about
    /// 0. Each pass logs its count.
    /// </summary>
    public void GetTextToMatchCollider(string stringId, TextMesh mesh)
    {
        string finalString = string.Empty;
        string tempString = string.Empty;
        string text = GetText(stringId);
        string[] words = text.Split(' ');

        // The unwrapped text is measured first, so text that already fits stays on one line.
        mesh.text = text;
        int times = 0;
        while (!IsTextInsideMesh(mesh) && times < 100)
        {
            times++;
            Debug.Log(times);
            if (TextManager.currentLanguage == SuportedLanguages.JA
                || TextManager.currentLanguage == SuportedLanguages.ZH)
            {
                //chinese text
                finalString = string.Empty;
                tempString = string.Empty;
                // JA and ZH are wrapped per character, since the text is not split on spaces here;
                // no spaces are added between characters.
                for (int i = 0; i < text.Length; i++)
                {
                    tempString += text[i];
                    mesh.text = tempString;
                    Vector3 temp = mesh.transform.eulerAngles;
                    mesh.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    float currentTextWidth = mesh.renderer.bounds.size.x;
                    mesh.transform.eulerAngles = temp;
                    if (currentTextWidth > mesh.gameObject.collider.bounds.size.x)
                    {
                        // As with words, the overflowing character begins the next line, so a line
                        // never ends with the character that overflowed it.
                        tempString = text[i] + string.Empty;
                        finalString = finalString + "\n" + text[i];
                    }
                    else
                    {
                        finalString = finalString + text[i] + string.Empty;
                    }
                }
                mesh.text = finalString;
            }
            else
            {
                //english and other supported languages
                tempString = string.Empty;
                finalString = string.Empty;
                for (int i = 0; i < words.Length; i++)
                {
                    tempString += words[i];
                    mesh.text = tempString;
                    Vector3 temp = mesh.transform.eulerAngles;
                    mesh.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    float currentTextWidth = mesh.renderer.bounds.size.x;
                    mesh.transform.eulerAngles = temp;
                    if (currentTextWidth > mesh.gameObject.collider.bounds.size.x)
                    {
                        tempString = words[i] + " ";
                        finalString = finalString + "\n" + words[i] + " ";
                    }
                    else
                    {
                        finalString = finalString + words[i] + " ";
                        tempString += " ";
                    }
                }
                mesh.text = finalString;
            }
        }
    }

    /// <summary>
    /// Sets font, size and text together. English uses fontFamily[0] and every other language
    /// fontFamily[1], so non-English calls need two fonts; defaultMaterial also copies that font's
    /// material to the renderer. sizeOfText -1 scales the current characterSize, any other value
    /// replaces it; width 0 skips wrapping and writes the plain translation.
    /// </summary>
    public void GetTextWithFormatedMesh(string stringId, TextMesh mesh, Font[] fontFamily, float sizeOfText = -1, float width = 0, bool defaultMaterial = true)
    {
        if (TextManager.currentLanguage == SuportedLanguages.EN)
        {
            mesh.font = fontFamily[0];
            if (defaultMaterial)
                mesh.gameObject.renderer.material = fontFamily[0].material;
        }
        else
        {
            mesh.font = fontFamily[1];
            if (defaultMaterial)
                mesh.gameObject.renderer.material = fontFamily[1].material;
        }
        if (sizeOfText == -1)
            mesh.characterSize = mesh.characterSize * languageSizeAdjustment[(int)TextManager.currentLanguage];
        else
        {
            mesh.characterSize = sizeOfText * languageSizeAdjustment[(int)TextManager.currentLanguage];
        }
        if (width != 0)
        {
            // Both branches below repeat the wrapping in GetTextToMatchWidth, with the
            // per-character variant for JA and ZH.
            if (TextManager.currentLanguage == SuportedLanguages.JA
                || TextManager.currentLanguage == SuportedLanguages.ZH)
            {
                //chinese text
                string finalString = string.Empty;
                string tempString = string.Empty;
                string text = GetText(stringId);
                for (int i = 0; i < text.Length; i++)
                {
                    tempString += text[i];
                    mesh.text = tempString;
                    Vector3 temp = mesh.transform.eulerAngles;
                    mesh.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    float currentTextWidth = mesh.renderer.bounds.size.x;
                    mesh.transform.eulerAngles = temp;
                    if (currentTextWidth > width)
                    {
                        tempString = text[i] + string.Empty;
                        finalString = finalString + "\n" + text[i];
                    }
                    else
                    {
                        finalString = finalString + text[i] + string.Empty;
                    }
                }
                mesh.text = finalString;
            }
            else
            {
                //english and other supported languages
                string finalString = string.Empty;
                string tempString = string.Empty;
                string text = GetText(stringId);
                string[] words = text.Split(' ');
                for (int i = 0; i < words.Length; i++)
                {
                    tempString += words[i];
                    mesh.text = tempString;
                    Vector3 temp = mesh.transform.eulerAngles;
                    mesh.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    float currentTextWidth = mesh.renderer.bounds.size.x;
                    mesh.transform.eulerAngles = temp;
                    if (currentTextWidth > width)
                    {
                        tempString = words[i] + " ";
                        finalString = finalString + "\n" + words[i] + " ";
                    }
                    else
                    {
                        finalString = finalString + words[i] + " ";
                        tempString += " ";
                    }
                }
                mesh.text = finalString;
            }
        }
        else
        {
            mesh.text = GetText(stringId);
        }

        // Only width is checked, in steps of 0.001: text 10% too wide at characterSize 0.1 needs
        // about ten steps, ending near 0.090. Height is not checked here.
        if (mesh.gameObject.collider)
            while (mesh.renderer.bounds.size.x > mesh.gameObject.collider.bounds.size.x)
            {
                mesh.characterSize -= 0.001f;
            }
    }

    /// <summary>
    /// Not a pure check: when the text overflows the collider in x, or else in y, it shrinks
    /// characterSize by 0.01 before returning false, which is how GetTextToMatchCollider's loop
    /// reduces the size. A mesh with no collider always counts as fitting.
    /// </summary>
    bool IsTextInsideMesh(TextMesh mesh)
    {
        if (mesh.gameObject.collider)
        {
            if (mesh.renderer.bounds.size.x > mesh.gameObject.collider.bounds.size.x)
            {
                mesh.characterSize -= 0.01f;
                return false;
            }
            else if (mesh.renderer.bounds.size.y > mesh.gameObject.collider.bounds.size.y)
            {
                mesh.characterSize -= 0.01f;
                return false;
            }
            else
                return true;
        }
        else
            return true;
    }

    /// <summary>
    /// Same steps as GetTextWithFormatedMesh with a single font: both language branches assign the
    /// same font, and its material is always copied to the renderer.
    /// </summary>
    public void GetTextWithFormatedMeshLanguageChecker(string stringId, TextMesh mesh, Font fontFamily, float sizeOfText = -1, float width = 0)
    {
        if (TextManager.currentLanguage == SuportedLanguages.EN)
        {
            mesh.font = fontFamily;
            mesh.gameObject.renderer.material = fontFamily.material;
        }
        else
        {
            mesh.font = fontFamily;
            mesh.gameObject.renderer.material = fontFamily.material;
        }

        if (sizeOfText == -1)
            mesh.characterSize = mesh.characterSize * languageSizeAdjustment[(int)TextManager.currentLanguage];
        else
        {
            mesh.characterSize = sizeOfText * languageSizeAdjustment[(int)TextManager.currentLanguage];
        }
        if (width != 0)
        {
            if (TextManager.currentLanguage == SuportedLanguages.JA
                || TextManager.currentLanguage == SuportedLanguages.ZH)
            {
                //chinese text
                string finalString = string.Empty;
                string tempString = string.Empty;
                string text = GetText(stringId);
                for (int i = 0; i < text.Length; i++)
                {
                    tempString += text[i];
                    mesh.text = tempString;
                    Vector3 temp = mesh.transform.eulerAngles;
                    mesh.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    float currentTextWidth = mesh.renderer.bounds.size.x;
                    mesh.transform.eulerAngles = temp;
                    if (currentTextWidth > width)
                    {
                        tempString = text[i] + string.Empty;
                        finalString = finalString + "\n" + text[i];
                    }
                    else
                    {
                        finalString = finalString + text[i] + string.Empty;
                    }
                }
                mesh.text = finalString;
            }
            else
            {
                //english and other supported languages
                string finalString = string.Empty;
                string tempString = string.Empty;
                string text = GetText(stringId);
                string[] words = text.Split(' ');
                for (int i = 0; i < words.Length; i++)
                {
                    tempString += words[i];
                    mesh.text = tempString;
                    Vector3 temp = mesh.transform.eulerAngles;
                    mesh.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    float currentTextWidth = mesh.renderer.bounds.size.x;
                    mesh.transform.eulerAngles = temp;
                    if (currentTextWidth > width)
                    {
                        tempString = words[i] + " ";
                        finalString = finalString + "\n" + words[i] + " ";
                    }
                    else
                    {
                        finalString = finalString + words[i] + " ";
                        tempString += " ";
                    }
                }
                mesh.text = finalString;
            }
        }
        else
        {
            mesh.text = GetText(stringId);
        }

        // Same width-only shrink as in GetTextWithFormatedMesh.
        if (mesh.gameObject.collider)
            while (mesh.renderer.bounds.size.x > mesh.gameObject.collider.bounds.size.x)
            {
                mesh.characterSize -= 0.001f;
            }
    }
}
