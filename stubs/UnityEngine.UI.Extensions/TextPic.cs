// Small replacement for the UI extension library's TextPic (not the library): a Text whose
// <a href=NAME>...</a> links can be clicked. A click on a character of the shown text (the tags
// left out) that lies inside a link raises onHrefClick with the link's name.
using System.Text.RegularExpressions;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class TextPic : Text
    {
        public UnityEvent<string> onHrefClick = new UnityEvent<string>();

        public void OnPointerClick(int character)
        {
            if (!isActiveAndEnabled) return;
            int hidden = 0;
            foreach (Match link in Regex.Matches(text, "<a href=([^>]+)>(.*?)</a>"))
            {
                int start = link.Index - hidden;
                if (character >= start && character < start + link.Groups[2].Length) onHrefClick.Invoke(link.Groups[1].Value);
                hidden += link.Length - link.Groups[2].Length;
            }
        }
    }
}
