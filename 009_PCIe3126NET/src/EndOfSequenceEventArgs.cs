/*
 * Holds one end-of-sequence interrupt; the callback fills the first ArgsSize of Args' 16 entries.
 */
namespace PCIe3126_NET
{
    public class EndOfSequenceEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;
        public ushort[] Args;

        public EndOfSequenceEventArgs()
        {
            Args = new ushort[16];
        }
    }
}
