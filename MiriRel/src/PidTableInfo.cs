/*
 * Pairs a PidTable handle with its entry count, held in sixteen bits.
 */
using System;

namespace MiriRel
{
    public struct PidTableInfo
    {
        public UInt16 PidTableEntries;
        public NativeTypes.PidTableHandle PidTable;
    }
}
