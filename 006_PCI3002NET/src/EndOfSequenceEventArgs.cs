using System;

namespace PCI3002_NET
{
	#region Class EndOfSequenceEventArgs
	/// <summary>
	/// Contains the arguments of the EndOfSequenceEventReceived event.
	/// </summary>
	public class EndOfSequenceEventArgs
	{
		public byte FifoOverflow;
		public UInt32 InterruptMask;
		public UInt32 ArgsSize;
		public UInt16[] Args;

		/// <summary>
		/// Args is sized once for 16 values and reused for every end-of-sequence interrupt, so
		/// handlers must copy it to keep the data.
		/// </summary>
		public EndOfSequenceEventArgs()
		{
			Args = new UInt16[16];
		}
	}
	#endregion

}
