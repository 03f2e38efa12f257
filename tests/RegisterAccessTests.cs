/*
 * Exercises the register access window on the sample PCI function at bus 3, device 0, function 0.
 * It checks byte, word and dword views, big-endian column naming, writes, the Find and Go To
 * dialogs, and saving sets and reopening them as read-only stored copies. It also covers text
 * dumps and the unformatted view used for large sets. Private members are reached by name through
 * Sample helpers, and modal dialogs are answered by callbacks given to Sample.WithModal. Each test
 * starts with the endpoint's configuration registers open in a live window.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class RegisterAccessTests
	{
		/// <summary>
		/// xUnit creates a new instance per test, so these initializers and the constructor run
		/// again for every test.
		/// </summary>
		private DeviceNavigationWindow navigation = Sample.Navigation(true);
		private PciFunction endpoint = Sample.Function(3, 0, 0);
		private RegisterAccessWindow registers;

		public RegisterAccessTests()
		{
			registers = Open(endpoint.PciRegisters, false);
		}

		private RegisterAccessWindow Open(RegisterSet regSet, bool stored)
		{
			RegisterAccessWindow window = new RegisterAccessWindow(regSet, navigation, stored);
			navigation.ShowDeviceSpecificWindow(window);
			return window;
		}

		private ListView List
		{
			get { return Sample.Field<ListView>(registers, "registerList"); }
		}

		private string Text(RegisterAccessWindow window, string field)
		{
			return Sample.Field<Control>(window, field).Text;
		}

		private int SelectedOffset
		{
			// Each row's Tag holds its offset as an int; with no selection, SelectedItems[0]
			// throws.
			get { return (int)List.SelectedItems[0].Tag; }
		}

		[Fact]
		public void ListsTheRegisterNamesInEachFormat()
		{
			// The 0x1000-byte configuration space gives 0x1000 / 4 = 0x400 dword rows, 0x1000 byte
			// rows and 0x800 word rows. In the default layout column 1 holds the highest byte, so
			// the dword at 0 names Device ID first and Vendor ID last.
			Assert.Equal(0x400, List.Items.Count);
			Assert.Equal("Device ID", List.Items[0].SubItems[1].Text);
			Assert.Equal("Vendor ID", List.Items[0].SubItems[4].Text);

			Sample.Click(registers, "ViewBytesMenuItem_Click");
			Assert.Equal(0x1000, List.Items.Count);
			Assert.Equal("Interrupt Pin", List.Items[0x3D].SubItems[1].Text);

			Sample.Click(registers, "ViewWordsMenuItem_Click");
			Assert.Equal(0x800, List.Items.Count);
			registers.SetSelection(0x2F);
			Assert.Equal("8400", Text(registers, "currentValueText"));
		}

		/// <summary>
		/// Overrides only Endianness, so the same function's registers are listed with the byte
		/// columns reversed.
		/// </summary>
		private class BigEndianRegisters : PciRegisterSet
		{
			public BigEndianRegisters(PciFunction function) : base(function)
			{
			}

			public override RegisterEndianness Endianness
			{
				get { return RegisterEndianness.Big; }
			}
		}

		[Fact]
		public void BigEndianColumnsNameTheirOwnBytes()
		{
			ListView list = Sample.Field<ListView>(Open(new BigEndianRegisters(endpoint), false), "registerList");
			// Big endian puts Byte 0 in column 1, so the dword at 0 names Vendor ID first and
			// Device ID last.
			Assert.Equal("Byte 0", list.Columns[1].Text);
			Assert.Equal("Vendor ID", list.Items[0].SubItems[1].Text);
			Assert.Equal("Device ID", list.Items[0].SubItems[4].Text);
		}

		[Fact]
		public void WriteReadsBackWhileBitsTheMaskRefusesStay()
		{
			Sample.Click(registers, "ViewWordsMenuItem_Click");
			registers.SetSelection(0x04);
			Sample.Field<TextBox>(registers, "newValueText").Text = "FFFF";
			Sample.Click(registers, "UpdateButton_Click");
			// Writing FFFF to the word at 0x04 leaves 0547: only bits the register accepts change,
			// and the window shows the value read back, which the direct ReadPciWord confirms.
			Assert.Equal("0547", Text(registers, "currentValueText"));
			Assert.Equal((UInt16)0x0547, endpoint.ReadPciWord(0x04));
		}

		[Fact]
		public void FindSelectsTheMatchingRegisterOrSaysNoneMatches()
		{
			Sample.WithModal(delegate { Sample.Click(registers, "ActionsFindMenuItem_Click"); },
				delegate(Form dialog)
				{
					((FindDialog)dialog).SearchText = "interrupt pin";
					((FindDialog)dialog).StartTop = true;
					// Lowercase "interrupt pin" still matches; in dword view the selection is
					// 0x3C, the dword holding Interrupt Pin at 0x3D.
					Sample.Close(dialog);
				});
			Assert.Equal(0x3C, SelectedOffset);

			// The third callback answers the second modal, the not-found message, whose text is
			// seen[1].
			string[] seen = Sample.WithModal(delegate { Sample.Click(registers, "ActionsFindMenuItem_Click"); },
				delegate(Form dialog)
				{
					((FindDialog)dialog).SearchText = "no such register";
					Sample.Close(dialog);
				},
				Sample.Close);
			Assert.Contains("Unable to find the string \"no such register\".", seen[1]);
		}

		[Fact]
		public void GoToSelectsAnOffsetAndRefusesOnePastTheSet()
		{
			Sample.WithModal(delegate { Sample.Click(registers, "ActionsGotoMenuItem_Click"); },
				delegate(Form dialog)
				{
					((GotoDialog)dialog).RegisterOffset = 0x10E;
					Sample.Close(dialog);
				});
			// 0x10E is not a dword boundary, so the selection lands on the dword that holds it,
			// 0x10C.
			Assert.Equal(0x10C, SelectedOffset);

			string[] seen = Sample.WithModal(delegate { Sample.Click(registers, "ActionsGotoMenuItem_Click"); },
				delegate(Form dialog)
				{
					((GotoDialog)dialog).RegisterOffset = 0x1000;
					Sample.Close(dialog);
				},
				Sample.Close);
			// 0x1000 is one past the last byte of the 0x1000-byte set; the refusal keeps the
			// previous selection at 0x10C.
			Assert.Contains("does not exist", seen[1]);
			Assert.Equal(0x10C, SelectedOffset);
		}

		/// <summary>
		/// Saves the window's set with File > Save, then opens the file with File > Open.
		/// </summary>
		private RegisterAccessWindow SaveAndOpen(RegisterAccessWindow window, Action betweenThem)
		{
			string path = Sample.TempFile("registers.rgs");
			Sample.WithModal(delegate { Sample.Click(window, "FileSaveMenuItem_Click"); }, delegate(Form dialog) { Sample.ChooseFile(dialog, path); });
			// Runs after the file is written and before it is opened, so a test can change the
			// hardware and show that the saved copy keeps the old values.
			betweenThem();
			Sample.WithModal(delegate { Sample.Click(navigation, "FileOpenMenuItem_Click"); }, delegate(Form dialog) { Sample.ChooseFile(dialog, path); });
			return LastWindow;
		}

		private RegisterAccessWindow LastWindow
		{
			get
			{
				ArrayList windows = Sample.Field<ArrayList>(navigation, "deviceSpecificWindows");
				// Takes the window the Open command just added to be the last entry in
				// deviceSpecificWindows.
				return (RegisterAccessWindow)windows[windows.Count - 1];
			}
		}

		[Fact]
		public void SavedSetOpensAgainReadOnlyWithTheSameValues()
		{
			// 0x99 is written to 0x3C after saving, yet the reopened set still reads 0000010B, the
			// value at save time.
			RegisterAccessWindow saved = SaveAndOpen(registers, delegate { endpoint.WritePciByte(0x3C, 0x99); });

			Assert.Equal("(Saved) PCI Bus 3, Device 0, Function 0 - Configuration Registers", saved.Text);
			Assert.False(Sample.Field<Button>(saved, "updateButton").Enabled);
			saved.SetSelection(0x3C);
			Assert.Equal("0000010B", Text(saved, "currentValueText"));
		}

		[Fact]
		public void WatchedRegisterOfASavedSetReopensSaved()
		{
			RegisterAccessWindow saved = SaveAndOpen(registers, delegate { });
			saved.SetSelection(0x3C);
			Sample.Click(saved, "ActionsWatchRegisterMenuItem_Click");
			Sample.Field<ListView>(navigation.ShowRegisterWatchWindow(), "watchList").Items[0].Selected = true;
			Sample.Click(navigation.ShowRegisterWatchWindow(), "WatchList_DoubleClick");

			// The double-click opens a new window rather than reusing saved, and that window is
			// again stored and read-only.
			Assert.NotSame(saved, LastWindow);
			Assert.StartsWith("(Saved) ", LastWindow.Text);
			Assert.False(Sample.Field<Button>(LastWindow, "updateButton").Enabled);
		}

		[Fact]
		public void SavedLargeRangeReadsItsLastOffset()
		{
			RegisterAccessWindow saved = SaveAndOpen(Open(endpoint.RegisterSets[1], false), delegate { });
			NumericUpDown offset = Sample.Field<NumericUpDown>(saved, "unformattedOffset");
			// From 0xFFFC one UpButton stops at 0xFFFF, the last offset of the 0x10000-byte set,
			// not 0x10000.
			offset.Value = 0xFFFC;
			offset.UpButton();
			Assert.Equal(0xFFFF, offset.Value);

			Sample.Click(saved, "ReadButton_Click");
			Assert.Equal("FFFFFF00", Text(saved, "currentValueText"));
		}

		[Fact]
		public void SaveAsTextWritesEveryRegisterWithItsNames()
		{
			string path = Sample.TempFile("registers.txt");
			Sample.WithModal(delegate { Sample.Click(registers, "FileSaveTextMenuItem_Click"); }, delegate(Form dialog) { Sample.ChooseFile(dialog, path); });
			string[] lines = File.ReadAllLines(path);
			Assert.Equal("TopHAT Register Dump", lines[0]);
			// The header fills five lines, then one line per dword, so offset 0x3C is lines[5 +
			// 15] = lines[20].
			Assert.StartsWith("  03C   0000010B    Max_Lat", lines[5 + 0x3C / 4]);
		}

		[Fact]
		public void LargeMemoryRangeOpensUnformattedAndReadsAndWritesAtAnOffset()
		{
			RegisterAccessWindow range = Open(endpoint.RegisterSets[1], false);
			// A 0x10000-byte set is over 0x8000, so the register list is hidden and the window
			// works by offset.
			Assert.False(Sample.Field<ListView>(range, "registerList").Visible);
			Assert.Equal("Register Set Size: 0x00010000", Text(range, "sizeLabel"));

			Sample.Field<NumericUpDown>(range, "unformattedOffset").Value = 0x100;
			Sample.Field<TextBox>(range, "newValueText").Text = "CAFEF00D";
			Sample.Click(range, "UpdateButton_Click");
			// This set begins at memory address 0xD0000000, so offset 0x100 lands at 0xD0000100.
			Assert.Equal(0xCAFEF00Du, new HardwareAccess().ReadMemoryDword(0xD0000100));
			Sample.Field<NumericUpDown>(range, "unformattedOffset").Value = 0;
			Sample.Click(range, "ReadButton_Click");
			// Offset 0 still reads zero, so the write touched only offset 0x100.
			Assert.Equal("00000000", Text(range, "currentValueText"));
			Sample.Field<NumericUpDown>(range, "unformattedOffset").Value = 0x100;
			Sample.Click(range, "ReadButton_Click");
			Assert.Equal("CAFEF00D", Text(range, "currentValueText"));
		}
	}
}
