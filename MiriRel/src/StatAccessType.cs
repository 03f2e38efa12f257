namespace MiriRel
{
	/// <summary>
	/// A kind of hardware access that statistics counters count.
	/// </summary>
	public enum StatAccessType
	{
		PciConfigRead,
		PciConfigWrite
	}
}
