namespace MiriRel
{
	/// <summary>
	/// The layout of a register set. Register windows pick their register name file by it.
	/// </summary>
	public enum RegisterType
	{
		Type0,
		Type1,
		Type2,
		Ohci,
		Cardbus,
		Exca,
		PhyBlockA,
		PhyBlockB,
		MemoryRange
	}
}
