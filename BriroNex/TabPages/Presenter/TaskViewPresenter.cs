/*
 * Returns the object to show unchanged, so the task view receives exactly the object the caller
 * passed in.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using System.Runtime.CompilerServices;

    internal class TaskViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }

        public TaskViewPresenter()
        {
            this.CLASS_NAME = "TaskViewPresenter";
        }
    }
}
