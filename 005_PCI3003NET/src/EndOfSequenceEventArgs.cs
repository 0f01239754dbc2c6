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
            // Fixed at four slots; the interrupt handler writes argsSize values into it, so an
            // argsSize above four makes it throw.
            Args = new ushort[4];
        }
    }
}
