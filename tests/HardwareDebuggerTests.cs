using System;
using System.Windows.Forms;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class HardwareDebuggerTests : IDisposable
	{
		private DeviceNavigationWindow navigation;
		private HardwareDebuggerWindow debugger;

		public HardwareDebuggerTests()
		{
			Sample.Reset(true);
			navigation = new DeviceNavigationWindow();
			debugger = new HardwareDebuggerWindow(navigation);
		}

		public void Dispose()
		{
			debugger.Dispose();
			navigation.Dispose();
		}

		private string Run(string command)
		{
			Sample.Field<ComboBox>(debugger, "commandBox").Text = command;
			TextBox output = Sample.Field<TextBox>(debugger, "outputText");
			int start = output.Text.Length;
			Sample.Click(debugger, "ExecuteButton_Click");
			return output.Text.Substring(start);
		}

		[Fact]
		public void ReadsTheHostBridgeIdentity()
		{
			Assert.Contains("Data: 00011A2B", Run("PR.D 0 0 0 0"));
		}
	}
}
