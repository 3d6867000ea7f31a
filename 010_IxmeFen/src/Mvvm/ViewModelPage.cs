using IxmeFen.XamlMvvm;

namespace IxmeFen
{
    /// <summary>The filter type of a list view-model that has no filter.</summary>
    public enum Enull
    {
        None,
    }
}

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// View-model of a part of a page (an editor, a tab): the page it sits in, and whether the user
    /// may leave it (unsaved edits may refuse).
    /// </summary>
    public class ViewModelPage : VMBase
    {
        public DxPageVM PageVM { get; private set; }

        public void SetPageVM(DxPageVM pageVM)
        {
            PageVM = pageVM;
        }

        public virtual bool CanNavigate()
        {
            return true;
        }
    }
}
