using System;

namespace PCI3002_NET
{
	#region Class TimerEventArgs
	/// <summary>
	/// Contains the arguments of the TimerEventReceived event.
	/// </summary>
	public class TimerEventArgs
	{
		/// <summary>
		/// The same instance is reused for every timer interrupt, so handlers must copy values they
		/// keep.
		/// </summary>
		public byte FifoOverflow;
		public UInt32 InterruptMask;
	}
	#endregion

}
