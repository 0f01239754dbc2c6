/*
 * Carries an end-of-sequence interrupt's flags plus up to 16 16-bit words copied from the native
 * buffer.
 */
using System;

namespace PCIe3121_NET
{
    public class EndOfSequenceEventArgs
    {
        public byte FifoOverflow;
        public UInt32 InterruptMask;
        public UInt32 ArgsSize;
        public UInt16[] Args;

        public EndOfSequenceEventArgs()
        {
            Args = new UInt16[16 /*i_PCIe3121_MAX_ANALOG_CHANNEL_NBR*/];
        }
    }
}
