/*
 * Holds the overflow flag, mask and size from an analog-input interrupt.
 */
namespace PCI3016_NET
{
    public class AnalogInputEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;

        public AnalogInputEventArgs()
        {
        }
    }
}
