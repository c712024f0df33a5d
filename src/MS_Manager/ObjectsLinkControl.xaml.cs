/*
 * Edits object link and display settings through combo boxes and text boxes, and exposes each one
 * as a nullable property. GetComboBoxValue and SetComboBoxValue map three-state combos to bool?.
 * GetTextBoxValue and SetTextBoxValue map numeric text boxes to int? through a scale factor, so
 * some times are displayed divided by 60. An empty text box or the first combo entry reads as
 * null. OnClickDefault fills every field with fixed defaults, and the CID senders checkbox
 * handlers clear and disable, or re-enable, the senders text box.
 */
using System.Windows;
using System.Windows.Controls;
using SharpLib;

namespace MS_Manager
{
	public partial class ObjectsLinkControl : UserControl
	{
		public bool? ShlModeOnOffHide
		{
			get { return GetComboBoxValue(PART_comboboxShlModeOnOffHide); }
			set { SetComboBoxValue(PART_comboboxShlModeOnOffHide, value); }
		}

		public bool? Gprs1SrcTyp
		{
			get { return GetComboBoxValue(PART_comboboxGprs1SrcTyp); }
			set { SetComboBoxValue(PART_comboboxGprs1SrcTyp, value); }
		}

		public bool? UseGprs1
		{
			get { return GetComboBoxValue(PART_comboboxGprs1); }
			set { SetComboBoxValue(PART_comboboxGprs1, value); }
		}

		public bool? UseGprs2
		{
			get { return GetComboBoxValue(PART_comboboxGprs2); }
			set { SetComboBoxValue(PART_comboboxGprs2, value); }
		}

		public bool? UseEth
		{
			get { return GetComboBoxValue(PART_comboboxEth); }
			set { SetComboBoxValue(PART_comboboxEth, value); }
		}

		public int? TimeOnline
		{
			get { return GetTextBoxValue(PART_textBoxOnline, 1); }
			set { SetTextBoxValue(PART_textBoxOnline, value, 1); }
		}

		public int? TimeSuppress
		{
			get { return GetTextBoxValue(PART_textBoxSuppress, 1); }
			set { SetTextBoxValue(PART_textBoxSuppress, value, 1); }
		}

		public int? TimeActivity
		{
			// Factor 60: a value of 180 shows as "3", and typing "5" reads back as 300.
			get { return GetTextBoxValue(PART_textBoxActivity, 1 * 60); }
			set { SetTextBoxValue(PART_textBoxActivity, value, 1 * 60); }
		}

		public int? TimeLink
		{
			get { return GetTextBoxValue(PART_textBoxLink, 1 * 60); }
			set { SetTextBoxValue(PART_textBoxLink, value, 1 * 60); }
		}

		public int? TimerDelayedAlarm
		{
			get { return GetTextBoxValue(PART_textBoxTimerDelayedAlarm, 1); }
			set { SetTextBoxValue(PART_textBoxTimerDelayedAlarm, value, 1); }
		}

		public int? TimerKtsRestore
		{
			get { return GetTextBoxValue(PART_textBoxTimerKtsRestore, 1); }
			set { SetTextBoxValue(PART_textBoxTimerKtsRestore, value, 1); }
		}

		public int? TimeGprs1Ind
		{
			get { return GetTextBoxValue(PART_textBoxGprs1Ind, 1); }
			set { SetTextBoxValue(PART_textBoxGprs1Ind, value, 1); }
		}

		public int? TimeGprs2Ind
		{
			get { return GetTextBoxValue(PART_textBoxGprs2Ind, 1); }
			set { SetTextBoxValue(PART_textBoxGprs2Ind, value, 1); }
		}

		public int? TimeEthInd
		{
			get { return GetTextBoxValue(PART_textBoxEthInd, 1); }
			set { SetTextBoxValue(PART_textBoxEthInd, value, 1); }
		}

		public int? TimeGprs1Fault
		{
			get { return GetTextBoxValue(PART_textBoxGprs1Fault, 1 * 60); }
			set { SetTextBoxValue(PART_textBoxGprs1Fault, value, 1 * 60); }
		}

		public int? TimeGprs2Fault
		{
			get { return GetTextBoxValue(PART_textBoxGprs2Fault, 1 * 60); }
			set { SetTextBoxValue(PART_textBoxGprs2Fault, value, 1 * 60); }
		}

		public int? TimeEthFault
		{
			get { return GetTextBoxValue(PART_textBoxEthFault, 1 * 60); }
			set { SetTextBoxValue(PART_textBoxEthFault, value, 1 * 60); }
		}

		/// <summary>
		/// Passed through as raw text with no conversion, so an empty box gives an empty string
		/// rather than null.
		/// </summary>
		public string CidSenders
		{
			get { return PART_textBoxCidSndrs.Text; }
			set { PART_textBoxCidSndrs.Text = value; }
		}

		public int? CidNumber
		{
			get { return GetTextBoxValue(PART_textObjCidNumber, 1); }
			set { SetTextBoxValue(PART_textObjCidNumber, value, 1); }
		}

		public int? CidPartite
		{
			get { return GetTextBoxValue(PART_textObjCidPartite, 1); }
			set { SetTextBoxValue(PART_textObjCidPartite, value, 1); }
		}

		/// <summary>
		/// The coordinates stay strings; nothing here parses or range-checks them.
		/// </summary>
		public string GeoLat
		{
			get { return PART_textLat.Text; }
			set { PART_textLat.Text = value; }
		}

		public string GeoLon
		{
			get { return PART_textLon.Text; }
			set { PART_textLon.Text = value; }
		}

		public bool? VisiAlarmConfirmed
		{
			get { return GetComboBoxValue(PART_comboVisibleAlarmConfirmed); }
			set { SetComboBoxValue(PART_comboVisibleAlarmConfirmed, value); }
		}

		public bool? VisiGbr
		{
			get { return GetComboBoxValue(PART_comboVisibleGbr); }
			set { SetComboBoxValue(PART_comboVisibleGbr, value); }
		}

		public bool? VisiRefresh
		{
			get { return GetComboBoxValue(PART_comboVisibleRefresh); }
			set { SetComboBoxValue(PART_comboVisibleRefresh, value); }
		}

		public bool? VisiRetake
		{
			get { return GetComboBoxValue(PART_comboVisibleRetake); }
			set { SetComboBoxValue(PART_comboVisibleRetake, value); }
		}

		public bool? VisiReset
		{
			get { return GetComboBoxValue(PART_comboVisibleReset); }
			set { SetComboBoxValue(PART_comboVisibleReset, value); }
		}


		public ObjectsLinkControl()
		{
			InitializeComponent();
		}

		
		#region Event handler

		#region Base

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{

		}

		#endregion

		#region Draw

		/// <summary>
		/// Index 0 reads as null and index 1 as false; any other index, including 2, reads as true.
		/// </summary>
		private bool? GetComboBoxValue(ComboBox combo)
		{
			if (null == combo)
			{
				return null;
			}

			if (combo.SelectedIndex == 0)
			{
				return null;
			}

			if (combo.SelectedIndex == 1)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The inverse of GetComboBoxValue: true selects index 2, false index 1, and null index 0.
		/// </summary>
		private void SetComboBoxValue(ComboBox combo, bool? value)
		{
			if (null == combo)
			{
				return;
			}
						
			if (value == true)
			{
				combo.SelectedIndex = 2;
				return;
			}

			if (value == false)
			{
				combo.SelectedIndex = 1;
				return;
			}

			combo.SelectedIndex = 0;
		}

		/// <summary>
		/// Returns null when the text box is missing or IsNotValid rejects its text; otherwise it
		/// returns the parsed number times factor.
		/// </summary>
		private int? GetTextBoxValue(TextBox textBox, int factor)
		{
			if (null == textBox)
			{
				return null;
			}

			string text = textBox.Text;

			if (text.IsNotValid())
			{
				return null;
			}

			return text.ToIntEx() * factor;
		}

		private void SetTextBoxValue(TextBox textBox, int? value, int factor)
		{
			if (null == textBox)
			{
				return;
			}
			
			// Integer division drops the remainder, so with factor 60 a value of 90 shows "1" and
			// reads back as 60.
			textBox.Text = value == null ? "" : (value / factor).ToString();
		}

		#endregion
		
		/// <summary>
		/// Resets every field to fixed defaults: link flags off, most times 0, CID numbers 0,
		/// coordinates "0" and all visibility combos on.
		/// </summary>
		private void OnClickDefault(object sender, RoutedEventArgs e)
		{
			// Checks the clear box and locks the senders text box, so the emptied senders field
			// cannot be edited until the box is unchecked.
			PART_checkBoxClearCidSndrs.IsChecked = true;
			PART_textBoxCidSndrs.IsEnabled = false;

            ShlModeOnOffHide = false;
		    Gprs1SrcTyp = false;
            UseGprs1 = false;
            UseGprs2 = false;
            UseEth = false;
            TimeOnline = 0;
            TimeSuppress = 0;
            TimeActivity = 0;
            TimeLink = 0;
            // These two use factor 1, so the text boxes show 120 and 300 unchanged.
            TimerDelayedAlarm = 120;
            TimerKtsRestore = 300;
            TimeGprs1Ind = 0;
            TimeGprs2Ind = 0;
            TimeEthInd = 0;
            TimeGprs1Fault = 0;
            TimeGprs2Fault = 0;
            TimeEthFault = 0;
            
			CidSenders = "";
		    CidNumber = 0;
            CidPartite = 0;

            GeoLat = "0";
            GeoLon = "0";

            // True selects index 2 in each visibility combo.
            VisiAlarmConfirmed = true;
            VisiGbr = true;
            VisiRefresh = true;
            VisiRetake = true;
            VisiReset = true;
		}

		/// <summary>
		/// Checking the box empties the senders text and disables the text box, so it cannot be
		/// edited.
		/// </summary>
		private void PART_checkBoxClearCidSndrs_Checked(object sender, RoutedEventArgs e)
		{
			PART_textBoxCidSndrs.Text = "";
			PART_textBoxCidSndrs.IsEnabled = false;
		}

		private void PART_checkBoxClearCidSndrs_Unchecked(object sender, RoutedEventArgs e)
		{
			// Unchecking re-enables the box but does not restore the text cleared on check.
			PART_textBoxCidSndrs.IsEnabled = true;
		}

		#endregion
		
	}
}
