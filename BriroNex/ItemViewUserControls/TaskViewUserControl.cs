/*
 * Shows one task item in a form-style control. The constructor builds the controls, fills the
 * status, priority and reminder-time lists and creates the attachment presenter. AssignValues then
 * copies a TaskItem into those controls, and ClearValues puts them back to empty defaults. The
 * same MessageClass.Task strings both fill the status and priority lists and come back from
 * GetTaskStatus and GetPriority, which is how a task value picks its list entry. The host supplies
 * the recurrence text and attachment bytes through two events. Each method logs an exception and
 * returns instead of throwing, so a failure part way leaves later controls unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Logger;
using GalneVan.Tools.SysMVPCommon;

using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.ItemViewUserControls
{
    public partial class TaskViewUserControl : GalneVan.Tools.SysMVPCommon.MVPUserControlView
    {
        #region Private Members
        /// <summary>
        /// Logger used by every catch block in this class except DisposeMembers, which logs through
        /// MainUserControl.LogError instead.
        /// </summary>
        private ExceptionLogger m_objLogFile;
        /// <summary>
        /// Created in the constructor and used only in AssignValues to attach the reminder sound
        /// file name to pictureBox_Reminder.
        /// </summary>
        private ToolTip m_ToolTip;
        /// <summary>
        /// Builds the attachment items on toolStrip_Attachments and asks for attachment bytes
        /// through its own event, which this class forwards to the host.
        /// </summary>
        private AttachmentPresenter m_objAttachmentPresenter;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for TaskViewUserControl.
        /// </summary>
        public TaskViewUserControl()
        {
            // Built before InitializeComponent so the logger exists for any catch block that runs
            // during the rest of the constructor.
            m_objLogFile = new ExceptionLogger("");
            m_ToolTip = null;
            m_objAttachmentPresenter = null;

            // Must run before the Fill calls below, because the combo boxes they fill are created
            // here.
            InitializeComponent();
            m_ToolTip = new ToolTip();
            FillStatusComboBox();
            FillPriorityComboBox();
            FillReminderTimeComboBox();
            m_objAttachmentPresenter = new AttachmentPresenter();
            // Any request the presenter makes for attachment bytes goes through
            // m_objAttachmentPresenter_EventGetSelectedAttachmentData and on to the host's
            // EventGetSelectedAttachmentData.
            m_objAttachmentPresenter.EventGetSelectedAttachmentData += new AttachmentPresenter.GetAttachmentData(m_objAttachmentPresenter_EventGetSelectedAttachmentData);
            // Same colour as the table layout and its panels, so the strip blends into the
            // attachments row.
            toolStrip_Attachments.BackColor = Color.FromArgb(227, 239, 255);
        }
        #endregion

        #region Private Function
        /// <summary>
        /// Function which gives the control to enable or disable the Reminder Date and Time
        /// </summary>
        /// <param name="Enabled">Enable</param>
        /// <returns> void</returns>

        private void EnableOrDisableControls(bool Enabled)
        {
            try
            {
                // The designer creates both reminder controls disabled, so they stay off until a
                // task with a reminder is assigned.
                dateTimePicker_ReminderDate.Enabled = Enabled;
                comboBox_ReminderTime.Enabled = Enabled;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "EnableOrDisableControls", objException);
            }
                
            }

        /// <summary>
        /// Function which fill the combo box with the different task status which is implimented by
        /// Micorsoft outlook 2003.
        /// </summary>
        /// <param name="none">Fill the combo box</param>
        /// <returns> void</returns>

        private void FillStatusComboBox()
        {
            try
            {
                // Clearing first means a second call rebuilds the list instead of appending a
                // duplicate set.
                if (comboBox_Status.Items.Count > 0)
                {
                    comboBox_Status.Items.Clear();
                }
                // These exact string objects are what GetTaskStatus returns, so SelectedItem in
                // AssignValues matches an entry only while both use the same constants.
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_NOT_STARTED);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_IN_PROGRESS);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_COMPLETED);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_WAITING);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_DEFERRED);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "FillStatusComboBox", objException);
            }
        }

        /// <summary>
        /// Function which fill the combo box with the different task priorities
        /// </summary>
        /// <param name="none">Fill the combo box</param>
        /// <returns> void</returns>

        private void FillPriorityComboBox()
        {
            try
            {
                if (comboBox_Priority.Items.Count > 0)
                {
                    comboBox_Priority.Items.Clear();
                }
                // GetPriority returns one of these three strings, which is what lets AssignValues
                // select the matching entry.
                comboBox_Priority.Items.Add(MessageClass.Task.TASK_PRIORITY_HIGH);
                comboBox_Priority.Items.Add(MessageClass.Task.TASK_PRIORITY_NORMAL);
                comboBox_Priority.Items.Add(MessageClass.Task.TASK_PRIORITY_LOW);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "FillPriorityComboBox", objException);
            }
        }

        /// <summary>
        /// Function which fill the Reminder Time
        /// </summary>
        /// <returns> void</returns>
        private void FillReminderTimeComboBox()
        {
            try
            {
                if (comboBox_ReminderTime.Items.Count > 0)
                {
                    comboBox_ReminderTime.Items.Clear();
                }
                // For 1 to 11 this adds "1:00 PM" through "11:30 PM", and at 12 it adds "12:00 AM"
                // and "12:30 AM". The list therefore starts at 1:00 PM and runs through midnight.
                for (int intIterate = 1; intIterate <= 12; intIterate++)
                {
                    if (intIterate == 12)
                    {
                         comboBox_ReminderTime.Items.Add(intIterate.ToString() + ":00 AM");
                         comboBox_ReminderTime.Items.Add(intIterate.ToString() + ":30 AM");
                    }
                    else
                    {
                        comboBox_ReminderTime.Items.Add(intIterate.ToString() + ":00 PM");
                        comboBox_ReminderTime.Items.Add(intIterate.ToString() + ":30 PM");
                    }
                   
                }
                // Continues with "1:00 AM" through "11:30 AM"; the two noon entries added after
                // the loop close the list at 48 entries (24 + 22 + 2).
                for (int intIterate = 1; intIterate <= 11; intIterate++)
                {
                    comboBox_ReminderTime.Items.Add(intIterate.ToString() + ":00 AM");
                    comboBox_ReminderTime.Items.Add(intIterate.ToString() + ":30 AM");
                }
                // Each entry has the form "h:mm tt" with no leading zero on the hour, which is the
                // same format AssignValues uses when it writes a reminder time into this box.
                comboBox_ReminderTime.Items.Add("12:00 PM");
                comboBox_ReminderTime.Items.Add("12:30 PM");
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "FillReminderTimeComboBox", objException);
            }
        }

        /// <summary>
        /// Function which convert status for TORTEZA to language string
        /// </summary>
        /// <param name="p_objStatus">Status</param>
        /// <returns> Converted String</returns>
        private string GetTaskStatus(Status p_objStatus)
        {
            // Stays null when the status matches none of the five branches below, so AssignValues
            // then sets SelectedItem to null rather than to a list entry.
            string strTaskStatus = null;
            try
            {
                if (p_objStatus == (Status)TORTEZA.SysMessagingItems.Status.StatusInProgress)
                {
                    strTaskStatus = MessageClass.Task.TASK_STATUS_IN_PROGRESS;
                }
                else if (p_objStatus == (Status)TORTEZA.SysMessagingItems.Status.StatusComplete)
                {
                    strTaskStatus = MessageClass.Task.TASK_STATUS_COMPLETED;
                }
                else if (p_objStatus == (Status)TORTEZA.SysMessagingItems.Status.StatusDeferred)
                {
                    strTaskStatus = MessageClass.Task.TASK_STATUS_DEFERRED;
                }
                else if (p_objStatus == (Status)TORTEZA.SysMessagingItems.Status.StatusNotStarted)
                {
                    strTaskStatus = MessageClass.Task.TASK_STATUS_NOT_STARTED;
                }
                else if (p_objStatus == (Status)TORTEZA.SysMessagingItems.Status.StatusWaiting)
                {
                    strTaskStatus = MessageClass.Task.TASK_STATUS_WAITING;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "GetTaskStatus", objException);
            }
            return strTaskStatus;
        }

        /// <summary>
        /// Function which convert priority for TORTEZA to language string
        /// </summary>
        /// <param name="Priority">Priority</param>
        /// <returns> Converted String</returns>
        private string GetPriority(int Priority)
        {
            // Every path through the switch overwrites this, so the empty string is returned only
            // if the switch itself throws.
            string strPriority = string.Empty;
            try
            {
                // Maps 1 to high, 0 to normal and -1 to low. Any other number falls back to
                // normal; for example, 2 returns the normal string.
                switch (Priority)
                {
                    case 1:
                        strPriority = MessageClass.Task.TASK_PRIORITY_HIGH;
                        break;
                    case 0:
                        strPriority = MessageClass.Task.TASK_PRIORITY_NORMAL;
                        break;
                    case -1:
                        strPriority = MessageClass.Task.TASK_PRIORITY_LOW;
                        break;
                    default:
                        strPriority = MessageClass.Task.TASK_PRIORITY_NORMAL;
                        break;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "GetPriority", objException);
            }
            return strPriority;
        }     
        #endregion
        #region Control Events

        /// <summary>
        /// TaskViewUserControl_Load
        /// </summary>
        /// <param name="none">TaskViewUserControl_Load</param>
        /// <returns> void</returns>
        private void TaskViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // The separators sit at x = 6, so subtracting 12 leaves a 6-pixel gap on each
                // side. For example, a 690-pixel panel gives 678-pixel lines. Both labels use
                // pnlSeperator2 because both separator panels span all six columns and are the
                // same width.
                lblSeperator1.Width = pnlSeperator2.Width - 12;
                lblSeperator2.Width = pnlSeperator2.Width - 12;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "TaskViewUserControl_Load", objException);
            }
        }

        /// <summary>
        /// TaskViewUserControl_Resize
        /// </summary>
        /// <param name="none">TaskViewUserControl_Resize</param>
        /// <returns> void</returns>
        private void TaskViewUserControl_Resize(object sender, EventArgs e)
        {
            try
            {
                // Same sizing as in Load, repeated here so the lines follow the control's width
                // after it is resized.
                lblSeperator1.Width = pnlSeperator2.Width - 12;
                lblSeperator2.Width = pnlSeperator2.Width - 12;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "TaskViewUserControl_Resize", objException);
            }
        }

        #endregion

        #region MyInterface Implementation
        #region Public message

        /// <summary>
        /// Function which assigns the task properties to the appropriate control
        /// </summary>
        /// <param name="p_objTask">TaskItem MessageClass and EmailStucture</param>
        /// <returns> void</returns>
        public void AssignValues(Object p_objTask)
        {
            TaskItem objTask = null;

            try
            {
                // A null task is logged and returns with every control left as it was.
                if (p_objTask == null)
                {
                    m_objLogFile.LogError("TaskViewUserControl","AssignValues","Task object is null."); 
                    return; 
                }
                // The check compares the object's full type name with
                // MessageClass.TaskItemNameSpace, ignoring case, rather than testing the type
                // directly. Any other type is logged in the else branch below.
                if (p_objTask.GetType().ToString().ToLower() == MessageClass.TaskItemNameSpace.ToLower())
                {
                    objTask = (TaskItem)p_objTask;
                    textBox_Subject.Text = objTask.Subject.Trim();
                    // DateTimePicker refuses values below its MinimumDateTime, and
                    // DateTime.MinValue is below it, so an unset date is skipped. The picker then
                    // keeps whatever value it had before.
                    if(objTask.StartDate != DateTime.MinValue)
                        dateTimePicker_StartDate.Value = objTask.StartDate;
                    // Selection works by string equality with the items added in
                    // FillStatusComboBox.
                    comboBox_Status.SelectedItem = GetTaskStatus(objTask.Status);
                    if(objTask.DueDate != DateTime.MinValue)
                        dateTimePicker_DueDate.Value = objTask.DueDate;
                    comboBox_Priority.SelectedItem = GetPriority(objTask.Priority);
                    // NumericUpDown throws if the value is outside its Minimum to Maximum range.
                    // The designer keeps the defaults of 0 to 100, so a larger value lands in the
                    // catch and the remaining fields are not assigned.
                    numericUpDown_PercentComplete.Value = objTask.PercentComplete;
                    checkBox_Reminder.Checked = objTask.ReminderSet;
                    if (checkBox_Reminder.Checked)
                    {
                        EnableOrDisableControls(true);
                        // Invariant "h:mm tt" gives, for example, 14:30 → "2:30 PM", which equals
                        // a list entry. A time such as 14:15 gives "2:15 PM", which is not in the
                        // list and is shown only as the box's text.
                        comboBox_ReminderTime.Text = objTask.ReminderTime.ToString("h:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                        // The time text above is written even when ReminderTime is unset; only the
                        // date picker is protected from DateTime.MinValue.
                        if (objTask.ReminderTime != DateTime.MinValue)
                            dateTimePicker_ReminderDate.Value = objTask.ReminderTime;
                    }
                    else
                    {
                        EnableOrDisableControls(false);
                    }
                    
                    textBox_Owner.Text = objTask.Owner;
                    string strSoundFile = objTask.ReminderSoundFile;
                    if (!string.IsNullOrEmpty(strSoundFile)) 
                    {
                        m_ToolTip.SetToolTip(pictureBox_Reminder, strSoundFile);
                    }
                    // Plain text Body wins. RTFBody is used only when Body is null or empty, and
                    // the message box keeps its previous content when both are empty.
                    if (!string.IsNullOrEmpty(objTask.Body))
                    {
                        richTextBox_msg.Text = objTask.Body;
                    }
                    else if (!string.IsNullOrEmpty(objTask.RTFBody))
                    {
                        richTextBox_msg.Rtf = objTask.RTFBody;
                    }
                    // toolStrip_Attachments is passed by ref, so the presenter may replace the
                    // strip instance this field refers to.
                    m_objAttachmentPresenter.AddAttachments(objTask.Attachments, ref  toolStrip_Attachments);
                   
                    // The recurrence text is pulled from the host through this event. With no
                    // subscriber, or with an empty result, the recurrence box keeps its earlier
                    // text.
                    if (EventGetRecurrenceData != null)
                    {
                        string strRecurrence = EventGetRecurrenceData();
                        if (!string.IsNullOrEmpty(strRecurrence))
                        {
                            textBox_Recurrence.Text = strRecurrence;
                        }
                        
                    }

                }
                else
                {
                    m_objLogFile.LogError("TaskViewUserControl","AssignValues","Parameter is of different type. It should be of type TaskItem");
                    return;
                }

            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl","AssignValues",objException); 
            }
            finally
            {
                p_objTask = null;
                objTask = null;
            }
        }

        private void Attachment_DoubleClick(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "Attachment_DoubleClick", objException);
            }
        }

        #endregion

        #region Non MyInterface Public Functions

        /// <summary>
        /// Signature for the host callback that AssignValues invokes to get the recurrence
        /// description. With several subscribers, the last handler's return value is the one used.
        /// </summary>
        public delegate string GetRecurrence();
        /// <summary>
        /// Custom event
        /// </summary>
        public event GetRecurrence EventGetRecurrenceData;

        /// <summary>
        /// Delegate used to get the attachment data based on the content id.
        /// </summary>
        /// <param name="SelectedAttachmentID">Attachment ContentID</param> 
        /// <returns>byte[]</returns>
        public delegate byte[] GetSelectedAttachmentData(object SelectedAttachmentID);

        /// <summary>
        /// Custom Event
        /// </summary>
        public event GetSelectedAttachmentData EventGetSelectedAttachmentData;

        /// <summary>
        ///  Function when called raises custom event EventGetSelectedAttachmentData
        /// </summary>
        /// <param name="SelectedAttachmentID">Attachment ContentID</param>
        /// <returns> object</returns>
        private byte[] m_objAttachmentPresenter_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            // Returned unchanged as null when no host handler is attached or the handler throws.
            byte[] p_objBodyBytes = null;
            try
            {
                // Relays the presenter's request to whichever host handler is subscribed, passing
                // the attachment id through unchanged.
                if (EventGetSelectedAttachmentData != null)
                {
                    p_objBodyBytes = EventGetSelectedAttachmentData(SelectedAttachmentID);
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "m_objAttachmentPresenter_EventGetSelectedAttachmentData", objException);
            }
            return p_objBodyBytes;
        }

        /// <summary>
        /// Function to change the language of the user control
        /// </summary>
        /// <param name="none">None</param>
        /// <returns> void</returns>
        public void ChangeLanguage()
        {
            // Kept in a local so the log entry names this method.
            string strFunctionName = "ChangeLanguage";
            try
            {
                // Overwrites the English texts set in InitializeComponent with resource strings.
                // This covers the labels and the reminder check box; the list contents filled in
                // the constructor are left as they are.
                lblSubject.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_SUBJECT;
                lblStartDate.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_START_DATE;
                lblStatus.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_STATUS;
                lblDueDate.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_DUE_DATE;
                lblPriority.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_PRIORITY;
                lblPercentComplete.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_PERCENT_COMPLETE;
                checkBox_Reminder.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_REMINDER;
                lblOwner.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_OWNER;
                lblRecurrence.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_RECURRENCE;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", strFunctionName, objException);
            }
        }

        /// <summary>
        /// Function to clear the values of the TaskViewUserControl
        /// </summary>
        /// <param name="none">None</param>
        /// <returns> void</returns>
        public void ClearValues()
        {
            string strFunctionName = "ClearValues";
            try
            {
                textBox_Subject.Text = "";
                // The lowest value the pickers accept stands in for "no date", mirroring the
                // DateTime.MinValue skip in AssignValues.
                dateTimePicker_StartDate.Value = DateTimePicker.MinimumDateTime;
                // Selects the first status entry by the same string equality that AssignValues
                // relies on.
                comboBox_Status.SelectedItem = MessageClass.Task.TASK_STATUS_NOT_STARTED;
                dateTimePicker_DueDate.Value = DateTimePicker.MinimumDateTime;
                comboBox_Priority.SelectedText = MessageClass.Task.TASK_PRIORITY_NORMAL;
                numericUpDown_PercentComplete.Value = 0;
                checkBox_Reminder.Checked = false;
                // Disables the reminder date and time again, matching their state after
                // InitializeComponent.
                EnableOrDisableControls(false);
                comboBox_ReminderTime.SelectedText = "";
                textBox_Owner.Text = "";
                textBox_Recurrence.Text = "";
                // Both the plain text and the RTF content are reset, covering either path
                // AssignValues may have used to fill the box.
                richTextBox_msg.Text = "";
                richTextBox_msg.Rtf = "";
                // Removes the attachment items built by the presenter, so the next AssignValues
                // starts from an empty strip.
                if (toolStrip_Attachments.Items.Count > 0)
                {
                    toolStrip_Attachments.Items.Clear();
                }
                }
            catch (Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", strFunctionName, objException); 
            }
        }

        /// <summary>
        /// Dispose members.
        /// </summary>
        /// <returns> void</returns>
        protected void DisposeMembers()
        {
            try
            {
                // Disposes each direct child of this control, which in InitializeComponent is the
                // single tableLayoutPanel_Main. Both catch levels log through MainUserControl
                // rather than m_objLogFile.
                if (this.Controls != null)
                {
                    if (this.Controls.Count > 0)
                    {
                        try
                        {
                            foreach (Control objControl in this.Controls)
                            {
                                if (objControl != null)
                                {
                                    objControl.Dispose();
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            MainUserControl.LogError("TaskViewUserControl", "  DisposeMembers", Ex);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MainUserControl.LogError("TaskViewUserControl", "  DisposeMembers", Ex);
            }
            finally
            {
                // Runs even when disposal fails, so the presenter reference is always dropped.
                m_objAttachmentPresenter = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        /// <returns> void</returns>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call (disposing true) and only
            // when it is not null; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void comboBox_ReminderTime_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The cast assumes the sender is a ComboBox. InitializeComponent wires this
                // handler only to comboBox_ReminderTime.
                ComboBox objComboBox = (ComboBox)sender;
                comboBox_ReminderTime.SelectedItem = objComboBox.SelectedItem;
            }
            catch(Exception objException)
            {
                m_objLogFile.LogError("TaskViewUserControl", "comboBox_ReminderTime_MouseDown", objException); 
            }
        }

        private void comboBox_ReminderTime_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
        #endregion
    }
}
