/*
 * A base user control for one page of a wizard held by a WizardFrameForm, fixed at 730 by 472
 * pixels. Pages link forward through Next. The virtual hooks for initializing, entering, leaving
 * and closing do nothing here. NextCanBeEnabled and FinishCanBeEnabled both allow moving on unless
 * a page overrides them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace GarveRel.Shared.WizardFramework
{
	public class WizardPage : System.Windows.Forms.UserControl 
	{
		#region Public Fields 

		private WizardFrameForm			wizard ;
		private WizardPage				nextPage ;
        private string pageTitle = string.Empty;
		#endregion

		/// <summary>
		/// Pages made this way have a null Wizard, so SetFinishButtonEnable needs a page built with
		/// a frame.
		/// </summary>
		public WizardPage() : this ( null )
		{}		
		public WizardPage( WizardFrameForm wizard ) : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.wizard = wizard ;
		}

        public string PageTitle
        {
            get { return pageTitle; }
            set { pageTitle = value; }
        }

		public WizardFrameForm Wizard
		{
			get { return this.wizard ; }
		}

		public virtual void OnInitializeWizardPage ( ) 
		{	
		}		
		public virtual void OnEnterWizardPage ( ) 
		{	
		}
		public virtual void OnLeaveWizardPage (CancelEventArgs e , bool isForward) 
		{	
		}
		public virtual void OnWizardClosing (CancelEventArgs e) 
		{	
		}
		public virtual bool NextCanBeEnabled ( )
		{
			return true ;
		}
        public virtual bool FinishCanBeEnabled()
        {
            // Finish follows Next unless a page overrides this method.
            return NextCanBeEnabled();
        }

        protected void SetFinishButtonEnable(bool enable)
        {
            Action<bool> setFinishEnable = delegate(bool e)
            {
                Wizard.FinishEnabled = enable;
            };
            // Calls from another thread are marshaled to the thread that owns this control,
            // because the frame's controls must be changed on their own UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(setFinishEnable, enable);
                return;
            }
            setFinishEnable(enable);
        }       
		#region Public Properties 
		public WizardPage Next
		{
			get{ return nextPage ; }
			set	{ nextPage = value;	}
		}

		#endregion
		
		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WizardPage
			// 
			this.AccessibleName = "WizardPage";
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MaximumSize = new System.Drawing.Size(730, 472);
			this.MinimumSize = new System.Drawing.Size(730, 472);
			this.Name = "WizardPage";
			this.Size = new System.Drawing.Size(730, 472);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
