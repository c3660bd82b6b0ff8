/*
 * Returns the HTML body of a Mail for display. When HTMLBody is null or empty, it falls back to
 * GetHtmlBodyFromByteArr inherited from MailViewPresenter. A null input gives an empty string. A
 * non-Mail input fails the cast, is logged, and also gives an empty string.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using TORTEZA.SysMessagingItems;
    using System;
    using System.Runtime.CompilerServices;

    internal class HTMLViewPresenter : MailViewPresenter
    {
        private string CLASS_NAME;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            string str = string.Empty;
            Mail mail = null;
            try
            {
                mail = (Mail)p_objectToView;
                if (mail != null)
                {
                    // An empty HTMLBody counts as missing, so the fallback runs for "" as well as
                    // for null.
                    return ((string.IsNullOrEmpty(mail.HTMLBody)) ? this.GetHtmlBodyFromByteArr(mail) : mail.HTMLBody);
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", exception);
            }
            finally
            {
                p_objectToView = null;
                mail = null;
            }
            return str;
        }

        public HTMLViewPresenter()
        {
            // This literal is used as the log name only if reading the runtime type name fails.
            this.CLASS_NAME = "HexViewPresenter";
            try
            {
                this.CLASS_NAME = Convert.ToString(base.GetType().Name);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", exception);
            }
        }
    }
}
