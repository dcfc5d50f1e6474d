/*
 * Base user control for forms that build a new SEM object under a parent. On Load it calls
 * InitInnerControls and then InitEvents, both empty hooks for subclasses. TryCreateSEMObject by
 * default fails with a null message and a null object. Static helpers let subclasses focus an
 * input and join validation messages.
 */
namespace GarveRel.PhoenixManagementObjects.Design.CreateObjectsControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using GarveRel.Search.Presentation.Controls;
	using GarveRel.SEMObjects;

	public partial class CreateObjectBase : SageUserControl, ISEMObjectCreate
    {
        public CreateObjectBase()
        {
            InitializeComponent();
			// Setup waits for Load because the base constructor runs before a subclass's
			// InitializeComponent, so overridden hooks called here would find its child controls
			// still null.
			this.Load += new EventHandler(CreateObjectBase_Load);
        }

		protected virtual void CreateObjectBase_Load(object sender, EventArgs e)
		{
			InitInnerControls();
			InitEvents();
		}

		protected virtual void InitEvents()
		{
		}

		protected virtual void InitInnerControls()
		{
		}

		protected static void FocusTextBox(TextBox textBox)
		{
			if (textBox != null)
			{
				textBox.Focus();
				textBox.SelectAll();				
			}
		}

		protected static string JoinValidationResult(IEnumerable<SEMObjectValidationResult> result)
		{
			if (result == null)
			{
				return string.Empty;
			}

			// Each message goes on its own line; an empty sequence gives an empty string.
			return string.Join(
				Environment.NewLine,
				Array.ConvertAll(result.ToArray(), item => item.Message));
		}

		public virtual bool TryCreateSEMObject(SEMObjectBase parent, out string message, out SEMObjectBase createdObject)
		{
			message = null;
			createdObject = null;
			return false;
		}
	}
}
