/*
 * Carries the overflow flag, interrupt mask and argument size of one analog input interrupt.
 */
using System;

namespace PCIe3121_NET
{
    public class AnalogInputEventArgs
    {
        public byte FifoOverflow;
        public UInt32 InterruptMask;
        public UInt32 ArgsSize;
    }
}
