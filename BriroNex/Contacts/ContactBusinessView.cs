/*
 * Pages one folder's contacts into a flow panel of ContactBusinessCard controls, keeping at most
 * one window of cards and refilling them as the user scrolls. SetContactOfSelectedFolder filters
 * AllContactDT by FolderIDString into SelectedContactDT and resets the window
 * StartPoint..EndPoint. ScrollDown and ScrollUP move that window by MessageClass.PageSize, driven
 * by the mouse wheel or small scroll steps. AddORInitControls then rewrites existing cards in
 * order, adds cards when there are too few and removes surplus ones from the end. A card's
 * "More.." request passes through f_objEmptyContact_OnFetchingContact to this control's own
 * OnFetchingContact.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using SelriVel.UI.MailPreview;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    internal partial class ContactBusinessView : UserControl
    {
        #region --THIS FORMS VARIABLES GOES HERE+++

        /// <summary>
        /// Every contact, given to the constructor or the ContactDataTable setter; each folder
        /// selection filters it again.
        /// </summary>
        private DataTable AllContactDT;

        /// <summary>
        /// Rows of the current folder; null until SetContactOfSelectedFolder first runs, and while
        /// null, both scroll methods return at once.
        /// </summary>
        private DataTable SelectedContactDT;

        /// <summary>
        /// AddORInitControls clears this once the window passes the last row, which stops
        /// ScrollDown until ScrollUP or a new folder selection sets it again.
        /// </summary>
        private bool IsCntrlCountIncrease = true;

        /// <summary>
        /// StartPoint and EndPoint are inclusive row indices into SelectedContactDT; panel card i
        /// shows row StartPoint + i.
        /// </summary>
        private int StartPoint;

        private int EndPoint = MessageClass.DefaultContactCount - 1;

        #endregion --THIS FORMS VARIABLES GOES HERE+++

        #region --THIS FORMS DELEGATES GOES HERE--

        internal delegate void UpdateUI(object p_obj);

        internal delegate object FetchContactObject(object p_obj);

        internal delegate void UpdateContactUI(object p_obj, Dictionary<string, HighlightTokens[]> HighLightTokens);

        #endregion --THIS FORMS DELEGATES GOES HERE--

        #region --THIS FORMS EVENTS GOES HERE--

        internal event FetchContactObject OnFetchingContact;

        #endregion --THIS FORMS EVENTS GOES HERE--

        #region --THIS FORMS PROPERTIES GOES HERE--

        /// <summary>
        /// A null value is replaced with the empty contacts table from DataStore; the constructor
        /// writes the field directly and skips this substitution.
        /// </summary>
        internal DataTable ContactDataTable
        {
            get { return this.AllContactDT; }
            set
            {
                if (value != null)
                    this.AllContactDT = value;
                else
                    this.AllContactDT = DataStore.GetEmptyContactsFieldsDT();
            }
        }

        #endregion --THIS FORMS PROPERTIES GOES HERE--

        #region --THIS FORMS METHODS GOES HERE--

        public ContactBusinessView(DataTable p_objContactDT)
        {
            this.InitializeComponent();
            this.AllContactDT = p_objContactDT;
            // MouseWheel is attached here in code, next to the Scroll and MouseEnter handlers
            // attached in InitializeComponent.
            this.flowLayoutContactBase.MouseWheel += new MouseEventHandler(this.flowLayoutContactBase_MouseWheel);
        }

        private void flowLayoutContactBase_MouseWheel(object sender, MouseEventArgs e)
        {
            string METHOD_NAME = "flowLayoutContactBase_MouseWheel";
            try
            {
                // A negative Delta (wheel rolled toward the user) pages down; positive and zero
                // Delta both page up.
                if (e.Delta < 0)
                {
                    this.ScrollDown();
                }
                else
                {
                    this.ScrollUP();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        /// <summary>
        /// Also attached to tblContactBase.Scroll; only vertical single-step scrolls move the
        /// window, so large-step or thumb scrolling leaves the cards as they are.
        /// </summary>
        private void flowLayoutContactBase_Scroll(object sender, ScrollEventArgs e)
        {
            string METHOD_NAME = "flowLayoutContactBase_Scroll";
            try
            {
                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
                {
                    if (e.Type == ScrollEventType.SmallIncrement)
                    {
                        this.ScrollDown();
                    }
                    else if (e.Type == ScrollEventType.SmallDecrement)
                    {
                        this.ScrollUP();
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        private void flowLayoutContactBase_MouseEnter(object sender, EventArgs e)
        {
            string METHOD_NAME = "flowLayoutContactBase_MouseEnter";
            try
            {
                // Giving the panel focus on hover lets it receive the MouseWheel events that drive
                // paging.
                this.flowLayoutContactBase.Focus();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        /// <summary>
        /// Relays a card's request outward; returns null when nothing subscribes or the subscriber
        /// throws.
        /// </summary>
        private object f_objEmptyContact_OnFetchingContact(object p_obj)
        {
            string METHOD_NAME = "f_objEmptyContact_OnFetchingContact";
            object returnData = null;
            try
            {
                if (this.OnFetchingContact != null)
                    returnData = this.OnFetchingContact(p_obj);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
            return returnData;
        }

        internal void ShowContactDetail(object p_objContact, Dictionary<string, HighlightTokens[]> HighLightTokens)
        {
            String METHOD_NAME = "ShowContactDetail";
            DetailContactControl objDotailUI = null;
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateContactUI(this.ShowContactDetail), new object[] { p_objContact, HighLightTokens });
                }
                else
                {
                    // ShowDialog is modal, so this call blocks until the user closes the detail
                    // window.
                    objDotailUI = new DetailContactControl();
                    objDotailUI.AssignValues(p_objContact, HighLightTokens);
                    objDotailUI.ChangeLanguage(ResourceMapper.SelectedLanguage);
                    objDotailUI.ShowDialog();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        /// <summary>
        /// Example with 45 rows, DefaultContactCount 20 and PageSize 20: window 0..19 becomes
        /// 20..39 because 19 &lt; 44; then 40..59 because 39 &lt; 44, where the fill stops at row
        /// 45, clears IsCntrlCountIncrease and removes all but 5 cards.
        /// </summary>
        internal void ScrollDown()
        {
            string METHOD_NAME = "ScrollDown";
            try
            {
                if (this.SelectedContactDT == null)
                    return;
                if (this.IsCntrlCountIncrease == true && this.EndPoint < this.SelectedContactDT.Rows.Count - 1)
                {
                    this.StartPoint = this.StartPoint + MessageClass.PageSize;
                    this.EndPoint = this.EndPoint + MessageClass.PageSize;
                    this.AddORInitControls(this.SelectedContactDT);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        internal void ScrollUP()
        {
            string METHOD_NAME = "ScrollUP";
            try
            {
                if (this.SelectedContactDT == null)
                    return;
                // The window moves first and is checked after. From 20..39 it becomes 0..19 and is
                // redrawn; from 0..19 StartPoint falls to -20, so the window resets to the first
                // page and returns without redrawing.
                this.StartPoint = this.StartPoint - MessageClass.PageSize;
                this.EndPoint = this.EndPoint - MessageClass.PageSize;
                if (this.StartPoint < 0)
                {
                    this.StartPoint = 0;
                    this.EndPoint = MessageClass.DefaultContactCount - 1;

                    return;
                }
                this.IsCntrlCountIncrease = true;
                this.AddORInitControls(this.SelectedContactDT);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        /// <summary>
        /// Reuses panel cards in order before creating any, so repeated paging keeps at most
        /// DefaultContactCount cards at or below that index.
        /// </summary>
        private void AddORInitControls(DataTable p_objCurrentDT)
        {
            string METHOD_NAME = "AddORInitControls";
            int requiredControlCount = 0;
            ContactBusinessCard tempCntrl = null;
            try
            {
                if ((p_objCurrentDT != null))
                {
                    for (int index = this.StartPoint; index <= this.EndPoint; index++)
                    {
                        try
                        {
                            // Running off the end of the table marks the last page and stops the
                            // fill early.
                            if (p_objCurrentDT.Rows.Count <= index)
                            {
                                this.IsCntrlCountIncrease = false;
                                break;
                            }
                            if (requiredControlCount < this.flowLayoutContactBase.Controls.Count)
                            {
                                tempCntrl = null;
                                tempCntrl = (ContactBusinessCard)this.flowLayoutContactBase.Controls[requiredControlCount];
                                tempCntrl.InitValues(p_objCurrentDT.Rows[index]);
                            }
                            else
                            {
                                this.AddBusinessCardCntrl(p_objCurrentDT.Rows[index]);
                            }
                            requiredControlCount += 1;
                        }
                        catch (Exception objException)
                        {
                            // A failing row is logged without counting, so the next row reuses the
                            // same card slot.
                            MainUserControl.LogError("ContactBusinessView", (METHOD_NAME + "[For Loop]"), objException);
                        }
                    }
                    if (requiredControlCount != MessageClass.DefaultContactCount)
                    {
                        // Walks down from the highest index so each RemoveAt leaves the lower
                        // indices unchanged, removing every card from requiredControlCount upward.
                        for (int index = MessageClass.DefaultContactCount - 1; index >= requiredControlCount; index--)
                        {
                            if (index < this.flowLayoutContactBase.Controls.Count)
                                this.flowLayoutContactBase.Controls.RemoveAt(index);
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        internal int SetContactOfSelectedFolder(string p_StrUniqFolderID)
        {
            string METHOD_NAME = "SetContactOfSelectedFolder";
            System.Data.DataView myDataView = null;
            try
            {
                // A new folder starts with scrolling down allowed again and the window back at the
                // first page.
                this.IsCntrlCountIncrease = true;
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    myDataView = this.AllContactDT.DefaultView;
                    // Doubling single quotes keeps an ID containing an apostrophe a valid
                    // RowFilter string literal; ToTable copies the matching rows into a new table.
                    myDataView.RowFilter = "FolderIDString= '" + p_StrUniqFolderID.Replace("'", "''") + "'";
                    this.SelectedContactDT = myDataView.ToTable();
                }
                else
                {
                    // A null or empty folder ID yields an empty table, so the fill loop stops at
                    // row 0 and removes every card.
                    this.SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                }
                this.StartPoint = 0;
                this.EndPoint = MessageClass.DefaultContactCount - 1;
                this.AddORInitControls(this.SelectedContactDT);
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
            // The caller gets the folder's total row count, not the number of cards shown.
            return this.SelectedContactDT.Rows.Count;
        }

        internal void AddBusinessCardCntrl(object p_objDataRow)
        {
            string METHOD_NAME = "AddBusinessCardCntrl";
            ContactBusinessCard objContactDisplayUI = null;
            try
            {
                if (this.InvokeRequired)
                {
                    // Marshals to the UI thread because controls may only be created and added
                    // there.
                    this.Invoke(new UpdateUI(this.AddBusinessCardCntrl), new object[] { p_objDataRow });
                }
                else
                {
                    objContactDisplayUI = new ContactBusinessCard();
                    objContactDisplayUI.InitValues(p_objDataRow);
                    // Subscribing here is what connects every card's "More.." link to this
                    // control's OnFetchingContact.
                    objContactDisplayUI.OnFetchingContact += new ContactBusinessCard.FetchContactObject(this.f_objEmptyContact_OnFetchingContact);
                    this.flowLayoutContactBase.Controls.Add(objContactDisplayUI);
                    // DoEvents handles pending window messages so each card appears as it is added
                    // rather than after the whole page is built.
                    Application.DoEvents();
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
            finally
            {
            }
        }

        internal void ChangeLanguage()
        {
            string METHOD_NAME = "ChangeLanguage";
            try
            {
            }
            catch (Exception objException)
            {
                MainUserControl.LogError("ContactBusinessView", METHOD_NAME, objException);
            }
        }

        #endregion --THIS FORMS METHODS GOES HERE--
    }
}
