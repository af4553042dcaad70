// Small replacement for the UI extension library's HorizontalScrollSnap (not the library): a scroll
// view that snaps to pages, its child objects; a change of page raises onPageChange.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public int StartingScreen;
        public UnityEvent onPageChange = new UnityEvent();
        int page;

        public int CurrentPage
        {
            get { return page; }
            set
            {
                int next = Math.Clamp(value, 0, Math.Max(transform.childCount - 1, 0));
                if (next == page) return;
                page = next;
                onPageChange.Invoke();
            }
        }
    }
}
