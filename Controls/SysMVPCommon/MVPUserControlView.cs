using System;
using System.Windows.Forms;

namespace GalneVan.Tools.SysMVPCommon
{
    /// <summary>Base of the views of the model-view-presenter controls: a user control that knows where it is shown.</summary>
    public class MVPUserControlView : UserControl
    {
        /// <summary>Whether the view is shown at the moment.</summary>
        public bool IsDisplayed { get; set; }

        /// <summary>The control that holds the view.</summary>
        public object ViewContainer { get; set; }

        /// <summary>The view or control that opened this view.</summary>
        public object ViewParent { get; set; }
    }

    /// <summary>Names a view and the panel of the main window it is shown in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NavigationInfoAttribute : Attribute
    {
        public NavigationInfoAttribute(string p_strViewName, string p_strPanelName)
        {
            ViewName = p_strViewName;
            PanelName = p_strPanelName;
        }

        public string ViewName { get; private set; }

        public string PanelName { get; private set; }
    }
}
