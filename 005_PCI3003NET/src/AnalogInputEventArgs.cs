/*
 * Carries the overflow flag, mask and value count for analog-input interrupt events.
 */
namespace PCI3003_NET
{
    public class AnalogInputEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;
    }
}
