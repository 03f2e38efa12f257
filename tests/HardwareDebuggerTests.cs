/*
 * Drives the hardware debugger window through its command box. Each test types a command, invokes
 * the execute handler and checks only the text that command appended to the output. The cases
 * cover PCI, memory and I/O reads, writes and dumps, a device-number range check, extended
 * configuration space and saving output to a file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class HardwareDebuggerTests
	{
		private HardwareDebuggerWindow debugger;

		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own shown debugger
		/// window.
		/// </summary>
		public HardwareDebuggerTests()
		{
			debugger = new HardwareDebuggerWindow(Sample.Navigation(true));
			debugger.Show();
		}

		private string Run(string command)
		{
			Sample.Field<ComboBox>(debugger, "commandBox").Text = command;
			TextBox output = Sample.Field<TextBox>(debugger, "outputText");
			// Keeps the earlier length so only this command's text comes back: with 40 characters
			// already present, Substring(40) drops earlier results.
			int start = output.Text.Length;
			Sample.Click(debugger, "ExecuteButton_Click");
			return output.Text.Substring(start);
		}

		[Fact]
		public void ReadsTheHostBridgeIdentity()
		{
			Assert.Contains("Data: 00011A2B", Run("PR.D 0 0 0 0"));
		}

		[Fact]
		public void WrittenRegistersReadBack()
		{
			Run("PW.B 3 0 0 3C 5A");
			Assert.Contains("Data: 5A", Run("PR.B 3 0 0 3C"));
			Run("MW.D 1000 12345678");
			Assert.Contains("Data: 12345678", Run("MR.D 1000"));
			// A word read at the dword's address returns its low 16 bits, 5678, not the high half.
			Assert.Contains("Data: 5678", Run("MR.W 1000"));
			Run("IW.B 80 A5");
			Assert.Contains("Data: A5", Run("IR.B 80"));
		}

		[Fact]
		public void DumpListsEachDword()
		{
			string dump = Run("PD.D 3 0 0 0 10");
			Assert.Contains("Offset 000: 8400104C", dump);
			Assert.Contains("Offset 00C: 00800000", dump);
			Assert.DoesNotContain("Offset 010", dump);
		}

		[Fact]
		public void MemoryDumpsStopAtTheTopOfMemory()
		{
			// 0x20 bytes from FFFFFFF0 would pass the top of the 32-bit space; output must end at
			// FFFFFFFF rather than wrap to address 0.
			string bytes = Run("MD.B FFFFFFF0 20");
			Assert.Contains("Address FFFFFFFF: ", bytes);
			Assert.DoesNotContain("Address 000:", bytes);
			// 0xF dwords from FFFFFFF0 fit only four whole dwords, so the last is FFFFFFFC.
			string dwords = Run("MD.D FFFFFFF0 F");
			Assert.Contains("Address FFFFFFFC: ", dwords);
			Assert.DoesNotContain("Address 000:", dwords);
		}

		[Fact]
		public void RefusesADeviceNumberOutOfRange()
		{
			Assert.Contains("Device Number must be less that 20 hex.", Run("PR.B 0 20 0 0"));
		}

		[Fact]
		public void ExtendedSpaceNeedsTheEnhancedMechanism()
		{
			Assert.Contains("Data: 14010001", Run("PR.D 3 0 0 100"));
			// ForceLegacyPciAccess is static, so it stays set for later code in the same process;
			// offset 0x100 lies past the 0x100-byte legacy configuration space and reads as all
			// ones.
			HardwareAccess.ForceLegacyPciAccess = true;
			Assert.Contains("Data: FFFFFFFF", Run("PR.D 3 0 0 100"));
		}

		[Fact]
		public void SaveWritesTheOutputToAFile()
		{
			Run("PR.D 0 0 0 0");
			string path = Sample.TempFile("debugger.txt");
			Sample.WithModal(delegate { Sample.Click(debugger, "SaveMenuItem_Click"); }, delegate(Form dialog) { Sample.ChooseFile(dialog, path); });
			string saved = File.ReadAllText(path);
			Assert.StartsWith("TopHAT Hardware Debugger Output", saved);
			Assert.Contains("Data: 00011A2B", saved);
		}
	}
}
