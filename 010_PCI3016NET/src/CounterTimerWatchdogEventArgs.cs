/*
 * Holds the overflow flag and mask from a counter/timer/watchdog interrupt.
 */
namespace PCI3016_NET
{
    public class CounterTimerWatchdogEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;

        public CounterTimerWatchdogEventArgs()
        {
        }
    }
}
