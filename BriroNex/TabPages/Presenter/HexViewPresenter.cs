/*
 * Turns the object to show into its string form with Convert.ToString and returns it for the hex
 * view. A null input gives an empty string, and any failure is logged and also gives an empty
 * string.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class HexViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            string str = string.Empty;
            try
            {
                // Convert.ToString returns string.Empty for null and otherwise uses the object's
                // own ToString.
                str = Convert.ToString(p_objectToView);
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

        public HexViewPresenter()
        {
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
