using System;

namespace PCI3002_NET
{
	#region Class AnalogInputEventArgs
	/// <summary>
	/// Contains the arguments of the AnalogInputEventReceived event.
	/// </summary>
	public class AnalogInputEventArgs
	{
		/// <summary>
		/// The same instance is reused for every analog input interrupt, so handlers must copy
		/// values they keep.
		/// </summary>
		public byte FifoOverflow;
		public UInt32 InterruptMask;
		public UInt32 ArgsSize;
	}
	#endregion

}
