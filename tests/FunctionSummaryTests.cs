/*
 * Builds the summary window for the sample endpoint and checks its identity fields and resource
 * list. Each range runs from base to base + size - 1, with sizes taken from the BAR write masks:
 * 0xD0000000 + 0x10000 - 1 = 0xD000FFFF and 0x2000 + 0x100 - 1 = 0x20FF.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Tophat.Tests
{
	public class FunctionSummaryTests
	{
		[Fact]
		public void ShowsIdentityInterruptAndRangesSizedByTheWriteMasks()
		{
			FunctionSummaryWindow summary = new FunctionSummaryWindow(Sample.Function(3, 0, 0), Sample.Navigation(true));

			Assert.Equal("PCI Bus 3, Device 0, Function 0", summary.Text);
			Assert.Equal("CalteZa", Sample.Field<TextBox>(summary, "vendorText").Text);
			Assert.Equal("0x01", Sample.Field<TextBox>(summary, "revisionText").Text);
			Assert.Equal("0x0B", Sample.Field<TextBox>(summary, "intLineText").Text);
			Assert.Equal("INTA#", Sample.Field<TextBox>(summary, "intPinText").Text);

			ListView resources = Sample.Field<ListView>(summary, "resourceList");
			// Only the two implemented BARs of the six are listed.
			Assert.Equal(2, resources.Items.Count);
			Assert.Equal("Memory", resources.Items[0].Text);
			Assert.Equal("D0000000 - D000FFFF", resources.Items[0].SubItems[1].Text);
			Assert.Equal("IO", resources.Items[1].Text);
			Assert.Equal("2000 - 20FF", resources.Items[1].SubItems[1].Text);
		}
	}
}
