/*
 * Hosts the calendar list view beneath the designer-built header row. It exposes events and a
 * context menu for the surrounding view to wire up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORTEZA.SysMailHandler;
using TORTEZA.SysMessagingItems;
using System.Drawing.Text;
using UI.MailPreview.SysWidget;
using SelriVel.UI.MailPreview;
using GalneVan.Tools.SysMVPCommon;
using GalneVan;
using SysPreviewControls;
using SysPreviewControls.Calendar;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    public partial class SysCalendarControl : MVPUserControlView
    {
        #region "Variables definition.."

        int                         CalendarCountToUpdate        = 0;
        int                         CurrentFolderCount           = 0;

        CalendarPresenter           m_CalendarPresenterObj       = null;
        /// <summary>
        ///  Context menu option...
        /// </summary>
        ContextMenuStrip            m_objStrip                   = null;
        #endregion
                
        #region "Event Handlers.."

        protected override void OnPaint(PaintEventArgs pe)
        {            
            base.OnPaint(pe);
        }

        /// <summary>
        /// Takes and returns plain objects, so handlers cast on both sides.
        /// </summary>
        public delegate object FetchCalendarListObject(object p_obj);

        public event FetchCalendarListObject OnFetchingListCalendar;

        #endregion

        CalendarListView m_objListView = null;

        public delegate Dictionary<string, HighlightTokens[]> OnGetHighlightTokensDelegate();
        public event OnGetHighlightTokensDelegate OnGetHighlightTokens;

        /// <summary>
        /// Stores the strip exactly as given; null is accepted.
        /// </summary>
        public ContextMenuStrip ContextOption
        {
            set
            {
                m_objStrip = value;
            }
            get
            {
                return m_objStrip;
            }
        }

        public delegate void OnMouseRightCLick();

        public event OnMouseRightCLick e_OnMouseRightCLick;

        public SysCalendarControl()
        {
            string strMethodName = "SysCalendarControl[CTOR] ";

            try
            {
                InitializeComponent();
                m_CalendarPresenterObj = new CalendarPresenter();
                // DTCalendar is still null here, because the presenter creates its table only in
                // AddCalendar, so the list view starts without a table.
                m_objListView = new CalendarListView(m_CalendarPresenterObj.DTCalendar);
                m_objListView.Dock = DockStyle.Fill;

                // With no cell given, the table layout puts the view in the next free cell, row 1,
                // below the 32-pixel header that holds pblSwitchBtn.
                this.tblCalendarView.Controls.Add(m_objListView);
            }
            catch(Exception exp)
            {
                // A failure is only logged, which can leave the control without its list view.
                MainUserControl.LogError("SysCalendarControl", strMethodName,exp);
            }
        }
    }
}
