using UnityEngine;

// Stores a "readme" which is displayed as an asset inside Unity.
public class Readme : ScriptableObject
{
	public Texture2D icon;
	public string title;
	public Section[] sections;
	public bool loadedLayout;

	/// <summary>
	/// Serializable so the sections are saved with the asset and edited in the Inspector.
	/// </summary>
	[System.Serializable]
	public class Section
	{
		public string heading, text, linkText, url;
	}
}
