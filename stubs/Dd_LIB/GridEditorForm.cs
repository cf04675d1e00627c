// Stand-in for the maker's debug grid editor (Dd_EDIT), shown only in a DEBUG build. A plain
// stand-in: no window is opened.
namespace Dd_EDIT
{
    public class GridEditorForm
    {
        public void Show()
        {
        }

        public void SetDataFromGData()
        {
        }

        public void SetFileNameToTitle()
        {
        }
    }
}
