/*
 * Carries end-of-sequence interrupt data; Args starts with 16 slots and grows when needed.
 */
using System;

namespace PCI3016_NET
{
    public class EndOfSequenceEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;
        public UInt16[] Args;

        public EndOfSequenceEventArgs()
        {
            Args = new UInt16[16];
        }
    }
}
