using System;
using System.Windows.Forms;		// for ListViewItem
using MiriRel;			// for StatCounter

namespace Tophat
{
	/// <summary>
	/// This wraps a \ref MiriRel.StatCounter object for the Tophat UI.
	/// This class is used to update the StatCounter and make it available to be
	/// monitored.
	/// </summary>
	public class AvailableStatItem
	{
		private StatCounter statCounter;
		private bool monitored;


		public StatCounter StatCounter
		{
			get { return this.statCounter; }
		}

		public bool Monitored
		{
			get { return this.monitored; }
			set { this.monitored = value; }
		}

		public string Name
		{
			get { return this.statCounter.Name; }
		}

		public AvailableStatItem( StatCounter sc )
		{
			this.statCounter = sc;
		}
	}




	/// <summary>
	/// This wraps a \ref MiriRel.StatCounter object for the Tophat UI.
	/// This class is used to update the StatCounter and provide the user with
	/// feedback.
	/// </summary>
	public class MonitoredStatItem : ListViewItem
	{
		private StatCounter statCounter;
		private AvailableStatItem availItem;
		public StatCounter[] AffectedCounters;

		public AvailableStatItem AvailItem
		{
			get { return this.availItem; }
		}

		private ulong baseValue = 0;
		private ulong baseAdjValue = 0;
		private DateTime baseTime = DateTime.Now;

		public MonitoredStatItem( AvailableStatItem avail_item )
		{
			this.statCounter = avail_item.StatCounter;
			this.availItem = avail_item;

			this.Text = this.statCounter.Name;

			// Four empty sub-items give columns 1 to 4 (change, adjusted change, elapsed time, raw
			// value) that UpdateValues writes into.
			this.SubItems.Add("");
			this.SubItems.Add("");
			this.SubItems.Add("");
			this.SubItems.Add("");
		}

		/// <summary>
		/// Before reading this counter, each counter in AffectedCounters is adjusted by this
		/// counter's AccessType, once per transaction of that counter, because the read itself
		/// causes those transactions. AffectedCounters must be set before the first call; a null
		/// array throws.
		/// </summary>
		public void GetValues( ref ulong realValue, ref ulong adjValue )
		{
			foreach ( StatCounter s in this.AffectedCounters )
				for ( int i = 0; i < s.TransactionsPerAccess; i++ )
					s.Adjust( this.statCounter.AccessType );

			this.statCounter.GetValues( ref realValue, ref adjValue );
		}

		public void ResetBaseValues()
		{
			this.GetValues( ref this.baseValue, ref this.baseAdjValue );
			this.baseTime = DateTime.Now;
		}

		public void UpdateValues()
		{
			// update the UI
			ulong realValue = 0, adjValue = 0;
			this.GetValues(	ref realValue, ref adjValue );
	
			// Differences use unsigned arithmetic, so a raw value below the base (for example a
			// counter that wrapped) shows as a very large number rather than a negative one.
			this.SubItems[1].Text = (realValue - this.baseValue).ToString();
			this.SubItems[2].Text = (adjValue - this.baseAdjValue).ToString();

			TimeSpan timePassed = DateTime.Now - this.baseTime;
			// Hours are not wrapped at 24, so 26 hours 5 minutes 3 seconds shows as "26:05:03".
			this.SubItems[3].Text = string.Format( "{0:D2}:{1:D2}:{2:D2}",
				(int)timePassed.TotalHours, timePassed.Minutes, timePassed.Seconds );
			this.SubItems[4].Text = realValue.ToString();
		}
	}
}
