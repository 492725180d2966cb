/*
 * Readme asset data: an icon, a title, sections with heading, text, link text and URL, and a
 * loadedLayout flag.
 */
using UnityEngine;

public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;

    public bool loadedLayout = false;
    [System.Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}
