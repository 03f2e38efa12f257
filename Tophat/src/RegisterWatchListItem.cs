using System.Drawing;
using System.Windows.Forms;

using MiriRel;

namespace Tophat
{
	/// <summary>Used for displaying information and processing events for an item in the Register Watch List Box.</summary>
	public class RegisterWatchListItem : ListViewItem
	{
		RegisterSet regSet;   //< The dataset that the register exists in.
		int registerOffset;   //< The memory offset of the register.
		RegisterFormat format;   //< The format in which the register data should be reported.
		string registerName;   //< The name of the register.
		uint oldData;   //< The data that was stored in the register on the last update, regardless of the register being 8-, 16- or 32-bits in width.
		int dataStaticCounter;  //< Counts the number of consecutive updates in which the data for the register has remained the same.
		int dataChangeIndicatorDuration;  //< Determines how long to display the indicator that the data has changed.
		bool alertIsDisplayed;  //< Determines if an alert is currently being displayed, an used to block additional alerts from appearing for the register.
		bool initialUpdate = true;  //< Determines if the next update is the first one for the register.

		/// <summary>Constructor.</summary>
		public RegisterWatchListItem(RegisterSet regSet, int offset, RegisterFormat format, string regName)
			: base()
		{
			// initialize variables
			this.regSet = regSet;
			this.registerOffset = offset;
			this.format = format;
			this.registerName = regName;
			initialUpdate = true;

			// set properties
			this.UseItemStyleForSubItems = false;

			dataChangeIndicatorDuration = 10;

			// add 4 blank subItems
			this.Text = " ";
			this.SubItems.Add(regSet.Label);
			// X3 pads to at least three hex digits, so offset 26 shows as 0x01A.
			this.SubItems.Add("0x" + offset.ToString("X3"));
			this.SubItems.Add(regName);
			this.SubItems.Add("");

		}   // end 'RegisterWatchListItem()'

		/// <summary>The dataset that the register exists in.</summary>
		public RegisterSet RegisterSet
		{
			get { return regSet; }
		}

		/// <summary>The memory offset of the register.</summary>
		public int RegisterOffset
		{
			get { return registerOffset; }
		}

		/// <summary>Updates item's info with the current contents of the register.</summary>
		public void Update()
		{
			// An unmatched format leaves this at 0 and the value text unchanged.
			uint regContents = 0;

			switch (format)
			{
				case RegisterFormat.Byte:
					regContents = regSet.GetByteAt(registerOffset);
					SubItems[4].Text = string.Format("0x{0:X2}", regContents);
					break;

				case RegisterFormat.Word:
					regContents = regSet.GetWordAt(registerOffset);
					SubItems[4].Text = string.Format("0x{0:X4}", regContents);
					break;

				case RegisterFormat.Dword:
					regContents = regSet.GetDwordAt(registerOffset);
					SubItems[4].Text = string.Format("0x{0:X8}", regContents);
					break;
			}


			// The first reading only sets the baseline, so adding a watch never marks the value
			// red or raises an alert.
			if (initialUpdate)
			{
				oldData = regContents;
				initialUpdate = false;
			}
			else
			{
				// determine if the data in the register has changed and act on this information
				// accordingly

				if (regContents != oldData)
				{
					// Setting the color per subitem works only because UseItemStyleForSubItems is
					// false.
					SubItems[4].ForeColor = Color.Red;
					dataStaticCounter = 0;

					// The message always prints eight hex digits, whatever the register width.
					string message = string.Format(
						"The \"{0}\" register (offset 0x{1:X3}) in the\n\"{2}\" register set has " +
						"changed.\n\n\tOld value: 0x{3:X8}\n\tNew value: 0x{4:X8}",
						registerName,
						registerOffset,
						regSet.Label,
						oldData,
						regContents );

					// The stored value is replaced before the alert, so later changes are compared
					// against the newest value and the dialog's old/new values come from the
					// message built above.
					oldData = regContents;


					// display an alert dialog
					if (Checked && !alertIsDisplayed)
					{
						// MessageBox.Show blocks, and a nested Update call while it is open sees
						// this flag and skips a second dialog for the same register.
						alertIsDisplayed = true;

						MessageBox.Show(
							message,
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk );
	
						alertIsDisplayed = false;
					}
				}
				else
				{
					dataStaticCounter++;

					// With a duration of 10, the value stays red until the 11th consecutive
					// unchanged update.
					if (dataStaticCounter > dataChangeIndicatorDuration)
					{
						SubItems[4].ForeColor = Color.Black;
					}
				}
			}
		}   // end 'Update()'

	}   // end 'RegisterWatchListItem'

}   // end 'Tophat'
