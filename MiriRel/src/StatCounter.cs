using System;

namespace MiriRel
{
	/// <summary>
	/// A counter the driver keeps for one PCI function. Reading it is one configuration read of
	/// that function (AccessType, once per read); Adjust counts such reads against a counter that
	/// counts them, so the adjusted value leaves them out.
	/// </summary>
	public class StatCounter
	{
		private HardwareAccess hardwareAccess = new HardwareAccess();
		private PciFunction function;
		private string name;
		private StatAccessType countedType;
		private ulong adjustment;

		public StatCounter(PciFunction function, string name, StatAccessType countedType)
		{
			this.function = function;
			this.name = name;
			this.countedType = countedType;
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// The kind of access this counter counts.
		/// </summary>
		public StatAccessType CountedType
		{
			get { return countedType; }
		}

		/// <summary>
		/// The kind of access that reading this counter makes.
		/// </summary>
		public StatAccessType AccessType
		{
			get { return StatAccessType.PciConfigRead; }
		}

		public int TransactionsPerAccess
		{
			get { return 1; }
		}

		public void Adjust(StatAccessType accessType)
		{
			if (accessType == countedType)
			{
				adjustment++;
			}
		}

		public void GetValues(ref ulong realValue, ref ulong adjustedValue)
		{
			realValue = hardwareAccess.ReadPciStatCounter(function.BusNumber, function.DeviceNumber, function.FunctionNumber, countedType);
			adjustedValue = realValue - adjustment;
		}
	}
}
