namespace MiriRel
{
	/// <summary>
	/// The width in which a register set is shown: 1, 2 or 4 bytes.
	/// </summary>
	public enum RegisterFormat
	{
		Byte,
		Word,
		Dword
	}
}
