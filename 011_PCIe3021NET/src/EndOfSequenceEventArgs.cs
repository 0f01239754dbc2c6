using System;
using System.Security.Cryptography;

namespace PCIe3021_NET
{
    /// <summary>Argument passed to PCIe3021 end of sequence event handler (PCIe3021.EndOfSequenceEventReceived)</summary>
    public class EndOfSequenceEventArgs
    {
        /// <summary>Fifo overflow</summary>
        public byte FifoOverflow;
        /// <summary>Interrupt signal</summary>
        public UInt32 InterruptMask;
        /// <summary>Size of args array</summary>
        public UInt32 ArgsSize;
        /// <summary>Data sequence acquired</summary>
        public UInt16[] Args;

        /// <summary>
        /// The same instance is reused for every end-of-sequence interrupt. Entries past ArgsSize
        /// keep values from earlier events.
        /// </summary>
        public EndOfSequenceEventArgs()
        {
            // Args is sized for 16 samples. The interrupt routine writes ArgsSize entries into it.
            Args = new UInt16[16];
        }
    };
}
