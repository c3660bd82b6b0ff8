/*
 * Gets the comment text from the handler attached to OnGetComments and ignores the object passed
 * in. With no handler, or if the handler throws, it returns an empty string.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using System;
    using System.Runtime.CompilerServices;

    internal class CommentsViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;

        /// <summary>
        /// With several handlers attached, the multicast call returns the value of the last handler
        /// invoked.
        /// </summary>
        public event GetComments OnGetComments;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            string str = string.Empty;
            try
            {
                if (this.OnGetComments != null)
                {
                    // The null check stops a call with no subscribers, which would otherwise throw
                    // and be logged.
                    return this.OnGetComments();
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", exception);
            }
            finally
            {
                p_objectToView = null;
            }
            return str;
        }

        public CommentsViewPresenter()
        {
            this.CLASS_NAME = "CommentsViewPresenter";
            try
            {
                this.CLASS_NAME = Convert.ToString(base.GetType().Name);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", exception);
            }
        }

        /// <summary>
        /// Signature for comment providers: no arguments, and the comment text as the result.
        /// </summary>
        public delegate string GetComments();
    }
}
