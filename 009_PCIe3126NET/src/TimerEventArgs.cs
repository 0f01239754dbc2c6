/*
 * Carries the overflow flag and mask of a timer interrupt.
 */
namespace PCIe3126_NET
{
    public class TimerEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
    }
}
