/*
 * Adds two physical memory windows through the menu handlers and checks that they get different
 * addresses and a 4096-byte size. It then removes the selected one and finally all of them. Each
 * row's Tag holds its address as a uint, which identifies the row that remains.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Tophat.Tests
{
	public class PhysicalMemoryManagerTests
	{
		[Fact]
		public void AddsWindowsAtDifferentAddressesAndRemovesThem()
		{
			PhysicalMemoryManagerWindow manager = new PhysicalMemoryManagerWindow(Sample.Navigation(false));
			manager.Show();
			ListView list = Sample.Field<ListView>(manager, "windowList");

			Sample.Click(manager, "ActionsAddMenuItem_Click");
			Sample.Click(manager, "ActionsAddMenuItem_Click");
			Assert.Equal(2, list.Items.Count);
			Assert.NotEqual(list.Items[0].SubItems[1].Text, list.Items[1].SubItems[1].Text);
			Assert.Equal("4096", list.Items[1].SubItems[2].Text);

			uint kept = (uint)list.Items[1].Tag;
			list.Items[0].Selected = true;
			Sample.Click(manager, "ActionsRemoveMenuItem_Click");
			Assert.Single(list.Items);
			Assert.Equal(kept, (uint)list.Items[0].Tag);

			Sample.Click(manager, "ActionsRemoveAllMenuItem_Click");
			Assert.Empty(list.Items);
		}
	}
}
