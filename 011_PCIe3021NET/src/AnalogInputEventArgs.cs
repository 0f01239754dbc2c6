using System;
using System.Security.Cryptography;

namespace PCIe3021_NET
{
    /// <summary>Argument passed to PCIe3021 Analog Input event handler (PCIe3021.AnalogInputEventReceived)</summary>
    public class AnalogInputEventArgs
    {
        /// <summary>Fifo overflow</summary>
        public byte FifoOverflow;
        /// <summary>Interrupt signals</summary>
        public UInt32 InterruptMask;
        /// <summary>Size of args array</summary>
        public UInt32 ArgsSize;
    }
}
