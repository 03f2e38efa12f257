using System;
using System.Collections;

namespace MiriRel
{
	/// <summary>
	/// The statistics counters of one PCI function.
	/// </summary>
	public class StatisticsManager
	{
		private StatCounter[] statCounters;

		public StatisticsManager(PciFunction function)
		{
			statCounters = new StatCounter[] {
				new StatCounter(function, "Configuration Reads", StatAccessType.PciConfigRead),
				new StatCounter(function, "Configuration Writes", StatAccessType.PciConfigWrite) };
		}

		public StatCounter[] StatCounters
		{
			get { return statCounters; }
		}

		/// <summary>
		/// The counters that count the given kind of access.
		/// </summary>
		public StatCounter[] GetAffectedCounters(StatAccessType accessType)
		{
			ArrayList affected = new ArrayList();
			foreach (StatCounter counter in statCounters)
			{
				if (counter.CountedType == accessType)
				{
					affected.Add(counter);
				}
			}
			return (StatCounter[])affected.ToArray(typeof(StatCounter));
		}
	}
}
