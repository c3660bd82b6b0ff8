using log4net;
using System;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabControls;

using System.Resources;
using GalneVan.Tools;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// This class is the main preview user control hosting the preview split container.
    /// </summary>
    public class MainUserControl : UserControl
    {
        #region Variable Declaration
        static string CLASS_NAME = "MainUserControl";
        private System.ComponentModel.IContainer components;
        private NonFlickerSplitContainer splitContainerPreview;
        #endregion

        #region PROPERTY
        /// <summary>
        /// A logger object that updates the log file and shwos error/info messages
        /// </summary>
        public ILog AppLogObject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return MessageClass.m_objLogFile; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { MessageClass.m_objLogFile = value; }
        }
 
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="MainUserControl"/> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainUserControl()
        {
            components = null;
            try
            {
                // CLASS_NAME is static, so every constructed instance overwrites it with its own
                // runtime type name; a derived control changes the header text logged by all
                // instances from then on.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                InitializeComponent();
            }
            catch (Exception eBase)
            {
                // Failures are only logged, so the control can exist without a split container;
                // DisposeMembers allows for that.
                LogError(CLASS_NAME, "Constructor", eBase);
            }
        }
        #endregion

        #region LOG FUNCTIONS
        /// <summary>
        /// Logs the error message.
        /// </summary>
        /// <param name="className">Name of the class in which error has occured</param>
        /// <param name="functionName">Name of the function</param>
        /// <param name="ex"><see cref="System.Exception"/></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogError(string className, string functionName, System.Exception ex)
        {
            // The logger is a shared static; when none has been assigned, errors are dropped
            // silently rather than thrown.
            if (MessageClass.m_objLogFile != null)
            {
                // The header uses the static CLASS_NAME, not the className argument, so it shows
                // the most recently constructed type.
                MessageClass.m_objLogFile.Error("---------- " + CLASS_NAME + " ------------" + Environment.NewLine);
                MessageClass.m_objLogFile.Error("Function:: " + className + " -> " + functionName + "()");
                MessageClass.m_objLogFile.Error("Message: " + ex.Message);
                MessageClass.m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                MessageClass.m_objLogFile.Error("-------------------------------" + Environment.NewLine);
            }
        }
        /// <summary>
        /// Logs the Information messages.
        /// </summary>
        /// <param name="className">Name of the class in which error has occured</param>
        /// <param name="functionName">Name of the function</param>
        /// <param name="msg">Message to be logged</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogInfo(string className, string functionName, string msg)
        {
            // Info messages are likewise skipped when no logger has been assigned.
            if (MessageClass.m_objLogFile != null)
            {
                // As in LogError, the header takes the static CLASS_NAME rather than the className
                // argument.
                MessageClass.m_objLogFile.Info(CLASS_NAME + "  --------Info---------" + Environment.NewLine);
                MessageClass.m_objLogFile.Info(className + "->" + functionName + "()");
                MessageClass.m_objLogFile.Info(msg + Environment.NewLine);
            }
        }
        #endregion LOG FUNCTIONS

        #region DISPOSE
        /// <summary>
        /// Clears the resources held by the class members
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void DisposeMembers()
        {
            try
            {
           
                // The split container stays null if construction threw before InitializeComponent
                // created it.
                if (splitContainerPreview != null)
                    splitContainerPreview.Dispose();

            }
            catch (Exception eBase)
            {
                LogError(CLASS_NAME, "  DisposeMembers", eBase);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                // Member disposal runs before base.Dispose, while the split container is still in
                // Controls.
                DisposeMembers();
            }
            catch (Exception eBase)
            {
                LogError(CLASS_NAME, "  Dispose", eBase);
            }

            // Kept outside the try so base disposal still runs after a member disposal error has
            // been logged.
            base.Dispose(disposing);
        }


        #endregion

        #region COMPONENT INITIALIZATION

        /// <summary>
        /// This function initializes the controls of the user control
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.splitContainerPreview = new NonFlickerSplitContainer();
            this.splitContainerPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerPreview
            // 
            this.splitContainerPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerPreview.Location = new System.Drawing.Point(0, 0);
            this.splitContainerPreview.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerPreview.Name = "splitContainerPreview";
            this.splitContainerPreview.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerPreview.Size = new System.Drawing.Size(689, 562);
            this.splitContainerPreview.SplitterDistance = 228;
            this.splitContainerPreview.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerPreview);
            this.Name = "MainUserControl";
            this.Size = new System.Drawing.Size(689, 562);
            this.splitContainerPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

  

    }
}
