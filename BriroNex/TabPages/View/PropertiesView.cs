/*
 * Shows the public properties of any object in a docked PropertyGrid: LoadViewDetails binds the
 * given object as the grid's selection and shows the grid, ResetControl hides it and drops the
 * selection, and Dispose releases the grid. No presenter is created, so the view works only with
 * the object it is handed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TORTEZA.MailExaminerCommon;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    #region Methods

    internal class PropertiesView : ViewUserControl
    {
        public PropertiesView()
        {
            InitializeComponent();
        }

        protected override void createPresenter()
        {
            // No presenter is needed, because the grid reads the object's properties itself.
            ObjViewPresenter = null;
        }

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool return_value = false;
            try
            {
                SetNoPreviewImage();

                // Hidden first, so null input leaves the grid hidden and returns false, while any
                // non-null object, of any type, is shown and returns true.
                m_propertyGrid.Visible = false;
                if (p_viewDetails != null)
                {
                    m_propertyGrid.Visible = true;
                    m_propertyGrid.SelectedObject = p_viewDetails;
                    // Lets the grid show the object's designer verbs when it offers any; Refresh
                    // then redraws the values.
                    m_propertyGrid.CommandsVisibleIfAvailable = true;
                    m_propertyGrid.Refresh();
                    return_value = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
            }
            return return_value;
        }

        internal override void ResetControl()
        {
            try
            {
                m_propertyGrid.Visible = false;
                // Dropping the selection releases the grid's reference to the last shown object.
                m_propertyGrid.SelectedObject = null;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        #region Dispose

        protected void DisposeMembers()
        {
            try
            {
                if (m_propertyGrid != null)
                    m_propertyGrid.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                // Wrapped so a failure there is logged and base.Dispose still runs.
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_propertyGrid = new PropertyGrid();
            this.SuspendLayout();
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = DockStyle.Fill;
            this.m_propertyGrid.Location = new Point(0, 0);
            this.m_propertyGrid.Margin = new Padding(0);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new Size(150, 150);
            this.m_propertyGrid.TabIndex = 0;
            // 
            // PropertiesView
            // 
           
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_propertyGrid);
            this.Margin = new Padding(0);
            this.Name = "PropertiesView";
            this.ResumeLayout(false);

        }

        #endregion
        #region DataMembers
        /// <summary>
        /// Source name for this class's LogError calls.
        /// </summary>
        private readonly string CLASS_NAME = "PropertiesView";
        private System.ComponentModel.IContainer components = null;
        private PropertyGrid m_propertyGrid;
        #endregion
    }

    #endregion

}
