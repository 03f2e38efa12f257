/*
 * Checks statistics counters for the sample endpoint with enhanced access off. Counter 0 counts
 * configuration reads and counter 1 counts writes. Each monitored item takes the counters that an
 * access of its type affects, and ResetBaseValues sets the point its adjusted value counts from.
 */
using System;
using System.Windows.Forms;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class StatisticsTests
	{
		private PciFunction endpoint;

		public StatisticsTests()
		{
			Sample.Reset(false);
			endpoint = Sample.Function(3, 0, 0);
		}

		/// <summary>
		/// Each pass is one configuration read of the vendor and device ID dword.
		/// </summary>
		private void ReadConfiguration(int times)
		{
			for (int x = 0; x < times; x++)
			{
				endpoint.ReadPciDword(0);
			}
		}

		[Fact]
		public void AdjustedValueLeavesOutTheViewersOwnReads()
		{
			StatisticsManager manager = endpoint.StatManager;
			MonitoredStatItem reads = new MonitoredStatItem(new AvailableStatItem(manager.StatCounters[0]));
			reads.AffectedCounters = manager.GetAffectedCounters(reads.AvailItem.StatCounter.AccessType);
			MonitoredStatItem writes = new MonitoredStatItem(new AvailableStatItem(manager.StatCounters[1]));
			writes.AffectedCounters = manager.GetAffectedCounters(writes.AvailItem.StatCounter.AccessType);
			reads.ResetBaseValues();
			writes.ResetBaseValues();

			ReadConfiguration(5);
			endpoint.WritePciByte(0x3C, 1);
			writes.UpdateValues();
			reads.UpdateValues();

			// The writes counter's own read and the reads counter's are configuration reads too.
			Assert.Equal("8", reads.SubItems[1].Text);
			// The adjusted column leaves out the counters' own reads and shows only the five made
			// by ReadConfiguration.
			Assert.Equal("5", reads.SubItems[2].Text);
			Assert.Equal("1", writes.SubItems[1].Text);
			Assert.Equal("1", writes.SubItems[2].Text);
		}

		[Fact]
		public void WindowAddsChosenCountersAndResetsThem()
		{
			StatManagerWindow window = new StatManagerWindow(endpoint, Sample.Navigation(false));
			window.Show();
			ListView monitored = Sample.Field<ListView>(window, "monitoredStatsList");
			Sample.WithModal(delegate { Sample.Click(window, "ActionsAdd_Click"); },
				delegate(Form dialog)
				{
					ListBox counters = ((StatCounterListWindow)dialog).CounterList;
					// The dialog lists both counters; choosing index 0 and closing adds
					// Configuration Reads.
					Assert.Equal(2, counters.Items.Count);
					Assert.Equal("Configuration Writes", counters.Items[1]);
					counters.SetSelected(0, true);
					Sample.Close(dialog);
				});
			Assert.Single(monitored.Items);
			Assert.Equal("Configuration Reads", monitored.Items[0].Text);

			ReadConfiguration(3);
			Sample.Click(window, "UpdateButton_Click");
			// Three reads since the item was added show as 3 adjusted; reset all moves the base up
			// to the current count, giving 0.
			Assert.Equal("3", monitored.Items[0].SubItems[2].Text);

			Sample.Click(window, "ActionsResetAll_Click");
			Assert.Equal("0", monitored.Items[0].SubItems[2].Text);
		}
	}
}
