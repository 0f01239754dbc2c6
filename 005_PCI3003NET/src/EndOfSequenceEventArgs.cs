namespace PCI3003_NET
{
    /// <summary>
    /// One instance is reused for every end-of-sequence interrupt, so handlers that keep Args must
    /// copy it before the next interrupt overwrites it.
    /// </summary>
    public class EndOfSequenceEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;
        public ushort[] Args;

        public EndOfSequenceEventArgs()
        {
            // Four slots to start with; the interrupt handler replaces it with a larger array when
            // argsSize is above four.
            Args = new ushort[4];
        }
    }
}
