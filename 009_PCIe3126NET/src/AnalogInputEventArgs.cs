/*
 * Carries the overflow flag, mask and argument size of an analog-input interrupt.
 */
namespace PCIe3126_NET
{
    public class AnalogInputEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;
    }
}
