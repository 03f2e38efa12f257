/*
 * Names the two byte orders that a register set can report through its Endianness property.
 */
namespace MiriRel
{
	public enum RegisterEndianness
	{
		Little,
		Big
	}
}
