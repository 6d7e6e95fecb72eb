/*
 * Pairs a title with a theme tag; both start non-null, with an empty title and a new tag.
 */
namespace ThemeEditor
{
    public class ThemeItem
    {
        public string strTitle = "";
        public ThemeEditorTag themeTag = new ThemeEditorTag();
    }
}
