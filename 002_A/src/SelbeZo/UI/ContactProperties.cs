/*
 * Shows the six address fields of one contact in text editors and writes edits back into that
 * contact. One of UpdateObjectProperties, UpdateDirectorProperties or UpdateOSMProperties must run
 * first: each picks the contact from a different source, stores it in _VIVID_CONTACT and fills the
 * editors. Edits return to the contact in one of two ways: each editor's Leave handler writes its
 * field at once while PerformImmediateUpdates is true, or UpdateProjectFromForm copies every
 * changed field in one pass. Every write into the contact also calls
 * ConfigManager.VividConfigManager.SetChanged.
 */
using System;
using System.Windows.Forms;
using VividObject;
using VividMap;
using VividMap.Operations;
using VividConfig;
using System.ComponentModel;
using VividContact = A.GJ;
using UIAreaPositioner = A.PM;

namespace SelbeZo.UI
{
	public partial class ContactProperties : UserControl, IUIArea
	{
		/// <summary>
		/// Null until one of the Update...Properties methods selects a contact; UpdateForm,
		/// UpdateProjectFromForm and every Leave handler read it without a null check.
		/// </summary>
		private VividContact _VIVID_CONTACT = null;
		private UIAreaPositioner _POSITIONER;
		/// <summary>
		/// While true, each Leave handler writes its editor's text to the contact as soon as focus
		/// moves away; while false, edits reach the contact only when UpdateProjectFromForm is
		/// called.
		/// </summary>
		private bool _IMMEDIATE_CONTACT_UPDATES = true;


		public ContactProperties()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because the positioner is handed panelMain, both
			// scroll bars and ultraLabel1, which that method creates.
			_POSITIONER = new UIAreaPositioner(this, this.panelMain, this.ultraScrollBar1, this.ultraScrollBar2, this.ultraLabel1);
			_POSITIONER.ScrollPanelLeft = 240;
		}

		public void UpdateObjectProperties()
		{
			_VIVID_CONTACT = ConfigManager.VividConfigManager.VividMapObjectHandler.VividContact;
			UpdateForm();
		}

		public void UpdateDirectorProperties()
		{
			_VIVID_CONTACT = ConfigManager.VividConfigManager.VividMapObjectHandler.DirectorContact;
			UpdateForm();
		}

		public void UpdateOSMProperties()
		{
			// Unlike the two methods above, the contact comes from the contact dialog of
			// VividGlobal.UIManager rather than from the map object handler.
			_VIVID_CONTACT = VividGlobal.UIManager.ContactShowDialog.EditContact;
			UpdateForm();
		}

		private void UpdateForm()
		{
			// Overwrites all six editors from the contact, so with immediate updates off, unsaved
			// text is lost unless UpdateProjectFromForm runs before the next Update...Properties
			// call.
			this.textBoxEMail.Text = _VIVID_CONTACT.EMail;
			this.textBoxFax.Text = _VIVID_CONTACT.Fax;
			this.textBoxOffice.Text = _VIVID_CONTACT.Office;
			this.textBoxPhone.Text = _VIVID_CONTACT.Phone;
			this.textBoxSite.Text = _VIVID_CONTACT.Site;
			this.textBoxStreet.Text = _VIVID_CONTACT.Street;
		}

		/// <summary>
		/// Exposes the flag in the designer's property grid under Behavior, with true as its
		/// default.
		/// </summary>
		[DefaultValue(true), Browsable(true), Category("Behavior")]
		public bool PerformImmediateUpdates
		{
			get
			{
				return (_IMMEDIATE_CONTACT_UPDATES);
			}
			set
			{
				_IMMEDIATE_CONTACT_UPDATES = value;
			}
		}

		public void UpdateProjectFromForm()
		{
			// Each field is written and SetChanged called only when the text differs, so calling
			// this with no edits leaves the change flag alone; up to six SetChanged calls can
			// happen in one pass.
			if (_VIVID_CONTACT.EMail != this.textBoxEMail.Text)
			{
				_VIVID_CONTACT.EMail = this.textBoxEMail.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
			if (_VIVID_CONTACT.Fax != this.textBoxFax.Text)
			{
				_VIVID_CONTACT.Fax = this.textBoxFax.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
			if (_VIVID_CONTACT.Office != this.textBoxOffice.Text)
			{
				_VIVID_CONTACT.Office = this.textBoxOffice.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
			if (_VIVID_CONTACT.Phone != this.textBoxPhone.Text)
			{
				_VIVID_CONTACT.Phone = this.textBoxPhone.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
			if (_VIVID_CONTACT.Site != this.textBoxSite.Text)
			{
				_VIVID_CONTACT.Site = this.textBoxSite.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
			if (_VIVID_CONTACT.Street != this.textBoxStreet.Text)
			{
				_VIVID_CONTACT.Street = this.textBoxStreet.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
		}

		private void textBoxEMail_Leave(Object sender, EventArgs e)
		{
			// Unlike UpdateProjectFromForm, this writes and calls SetChanged without comparing, so
			// merely tabbing through the field marks the configuration changed.
			if (_IMMEDIATE_CONTACT_UPDATES)
			{
				_VIVID_CONTACT.EMail = this.textBoxEMail.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
		}

		private void textBoxFax_Leave(Object sender, EventArgs e)
		{
			if (_IMMEDIATE_CONTACT_UPDATES)
			{
				_VIVID_CONTACT.Fax = this.textBoxFax.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
		}

		private void textBoxOffice_Leave(Object sender, EventArgs e)
		{
			if (_IMMEDIATE_CONTACT_UPDATES)
			{
				_VIVID_CONTACT.Office = this.textBoxOffice.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
		}

		private void textBoxPhone_Leave(Object sender, EventArgs e)
		{
			if (_IMMEDIATE_CONTACT_UPDATES)
			{
				_VIVID_CONTACT.Phone = this.textBoxPhone.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
		}

		private void textBoxSite_Leave(Object sender, EventArgs e)
		{
			if (_IMMEDIATE_CONTACT_UPDATES)
			{
				_VIVID_CONTACT.Site = this.textBoxSite.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
		}

		private void textBoxStreet_Leave(Object sender, EventArgs e)
		{
			if (_IMMEDIATE_CONTACT_UPDATES)
			{
				_VIVID_CONTACT.Street = this.textBoxStreet.Text;
				ConfigManager.VividConfigManager.SetChanged();
			}
		}

		#region Contact Properties
		public void InvokeUpdateFormLayout()
		{
			// Layout is suspended while IRUtility aligns the controls, so the form lays out once
			// on ResumeLayout rather than after each move.
			this.SuspendLayout();
			IRUtility.AlignControlsVertically(this);
			this.ResumeLayout();
		}
		#endregion
	}
}
