namespace Tophat
{
	/// <summary>
	/// Names the windows whose bounds AppRegistry keeps.
	/// </summary>
	public enum TophatWindowCode
	{
		DeviceNavigation,
		PhysicalMemoryManager,
		HardwareDebugger,
		RegisterWatch,
		PciExpressTopology,
		RegisterAccess
	}
}
