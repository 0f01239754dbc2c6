/*
 * Carries the overflow flag and interrupt mask of one timer interrupt.
 */
using System;

namespace PCIe3121_NET
{
    public class TimerEventArgs
    {
        public byte FifoOverflow;
        public UInt32 InterruptMask;
    }
}
