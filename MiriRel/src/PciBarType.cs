/*
 * Names the two kinds of PCI base address register: memory-mapped or I/O port.
 */
namespace MiriRel
{
    public enum PciBarType : int
    {
        PciBarMemory,
        PciBarIo
    }
}
