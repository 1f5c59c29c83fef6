using System.Collections.Generic;
using UnityEngine;

public interface IMultilanguage
{
	string GetText(string key);
}

/// <summary>
/// Texts from the language file Resources/Languages/English.txt, one "key=text" a line.
/// </summary>
public class TextManager : IMultilanguage
{
	private Dictionary<string, string> texts = new Dictionary<string, string>();

	public TextManager()
	{
		TextAsset file = Resources.Load<TextAsset>("Languages/English");
		foreach (string line in file.text.Split('\n'))
		{
			int separator = line.IndexOf('=');
			if (separator > 0)
			{
				this.texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
			}
		}
	}

	/// <summary>
	/// A key with no text gives the key itself.
	/// </summary>
	public string GetText(string key)
	{
		string text;
		return this.texts.TryGetValue(key, out text) ? text : key;
	}
}
