using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace PCI3002_NET
{
	#region Class DllImport
	/// <summary>
	/// Contains the wrapper methods to access the PCI3002.dll
	/// </summary>
	public class DllImport
	{
		#region Common functions

		#region GetNumberOfBoards
		/// <summary>
		/// Returns the number of PCI3002 board(s) installed.
		/// </summary>
		/// <param name="boardNumber">ptr address where is stored the number of PCI3002 board(s) foundwith 0 corresponding to the first.</param>
		/// <returns>PCI3002_SUCCESS or PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_GetNumberOfBoards(ref byte boardNumber);
		#endregion GetNumberOfBoards

		#region OpenBoardViaIndex
		/// <summary>
		/// Returns a device handle using a device index.
		/// </summary>
		/// <param name="index">Index of the device</param>
		/// <param name="deviceHandle">Returned device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_PARAMETER, PCI3002_ERR_NO_HANDLE_REMAIN</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_OpenBoardViaIndex(byte index, ref IntPtr deviceHandle);
		#endregion OpenBoardViaIndex

		#region CloseBoard
		/// <summary>
		/// Release a device handle.
		/// </summary>
		/// <param name="deviceHandle">Device handle to release</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_CloseBoard(IntPtr deviceHandle);
		#endregion CloseBoard
		#endregion Common functions

		#region Interrupt functions

		#region AnalogInputEventHandler
		/// <summary>
		/// This event occured when one event was detected by the board an reported by the interrupt routine.
		/// </summary>
		/// <param name="handle">Handle that identify the board</param>
		/// <param name="overflow">State of the fifo overflow</param>
		/// <param name="source">Source of the event</param>
		/// <param name="mask">Mask of the interrupt</param>
		/// <param name="args">Arguments of the event.</param>
		/// <param name="argsSize">the number of parameters in the buffer</param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void InterruptFunctionEventHandler(IntPtr handle, byte overflow, uint source, uint mask, IntPtr args, uint argsSize);
		#endregion AnalogInputEventHandler

		#region SetBoardIntRoutine
		/// <summary>
		/// This function handles the setting of the interrupts of the board.
		/// </summary>
		/// <param name="h_DeviceHandle">device handle</param>
		/// <param name="interruptFunction">interrupt function entry.</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INT_CONFLICT</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_SetBoardIntRoutine(IntPtr h_DeviceHandle, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptFunctionEventHandler interruptFunction);
		#endregion SetBoardIntRoutine

		#region ResetBoardIntRoutine
		/// <summary>
		/// This function handles the resetting of the interrupts of the board.
		/// </summary>
		/// <param name="h_DeviceHandle">device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_ResetBoardIntRoutine(IntPtr h_DeviceHandle);
		#endregion ResetBoardIntRoutine

		#endregion Interrupt functions

		#region Digital input and output functions

		#region DigitalOutput
		/// <summary>
		/// This function sets the digital output mode to memory. All further settings on the digital outputs will remain constant. To reset the memory the right function must be called.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_SetDigitalOutputMemoryOn(IntPtr deviceHandle);

		/// <summary>
		/// This function resets the digital output mode to memory. 
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_SetDigitalOutputMemoryOff(IntPtr deviceHandle);

		/// <summary>
		/// This function turns the relais on.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="channel">Output channel</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Set1DigitalOutputOn(IntPtr deviceHandle, byte channel);

		/// <summary>
		/// This function turns the relais off.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="channel">Output channel</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Set1DigitalOutputOff(IntPtr deviceHandle, byte channel);

		/// <summary>
		/// This function turns the relais on.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="value">Output value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Set4DigitalOutputsOn(IntPtr deviceHandle, byte value);
				
		/// <summary>
		/// This function turns the relais off.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="value">Output value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Set4DigitalOutputsOff(IntPtr deviceHandle, byte value);

		/// <summary>
		/// This function reads relais status.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="channel">Output channel</param>
		/// <param name="outputStatus">Output status</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Get1DigitalOutputStatus(IntPtr deviceHandle, byte channel, ref byte outputStatus);

		/// <summary>
		/// This function reads the status of all relais.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="outputStatus">Output status</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Get4DigitalOutputsStatus(IntPtr deviceHandle, ref byte outputStatus);
		#endregion DigitalOutput

		#region DigitalInput
		/// <summary>
		/// This function reads the state of the opto-inputs.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="channel">Input channel</param>
		/// <param name="value">Input value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Read1DigitalInput(IntPtr deviceHandle, byte channel, ref byte value);
		
		/// <summary>
		/// This function reads the state of the opto-inputs.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="value">Input value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Read4DigitalInputs(IntPtr deviceHandle, ref byte value);
		#endregion DigitalInput

		#endregion Digital input and output functions

		#region Timer functions

		/// <summary>
		/// This function writes the periodic timer configuration parameters to the board registers.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="timeBase">Time base</param>
		/// <param name="interruptFlag">Interrupt flag set</param>
		/// <param name="reloadValue">Load value of the timer</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_InitAndStartTimer(IntPtr deviceHandle, byte timeBase, byte interruptFlag, UInt16 reloadValue);

		/// <summary>
		/// This function writes the control register of the timer to disable it.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_StopTimer(IntPtr deviceHandle);

		/// <summary>
		/// This function reads the timer status
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="status">Timer status</param>
		/// <param name="softwareTriggerStatus">Software trigger status</param>
		/// <param name="value">Timer value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_ReadTimerStatus(IntPtr deviceHandle, ref byte status, ref byte softwareTriggerStatus, ref UInt16 value);
		
		/// <summary>
		/// This function triggers the software trigger bit of the timer
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_TriggerTimer(IntPtr deviceHandle);

		#endregion Timer functions

		#region Analog input functions
		/// <summary>
		/// This function writes the sequence configuration parameters to the board registers and starts the sequence.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="sequenceCount">how many time the channels to acquire should be calculated</param>
		/// <param name="sequenceBeforeInterrupt">how many sequence should be calculated before sending a start interrupt</param>
		/// <param name="channelCount">number of channel to acquire (max up to 15 channels)</param>
		/// <param name="channelArray">list of the channels to acquire</param>
		/// <param name="gainArray">list of gains to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarityArray">list of polarity to use to convert data. Never mind for single ended source, unexpected result will be provided for differential and unipolar source.</param>
		/// <param name="convertingTime">Converting time in ?s (from 23? s to 20 mS)</param>
		/// <param name="delayTime">Inter-sequence delay time in ? s (from 23 to 20 mS)</param>
		/// <param name="softTriggerMode">The first acquisition trigger mode is enable. The next acquisition trigger depends on the trigger selected</param>
		/// <param name="extTriggerMode">The external tigger function is only available with single sequence mode</param>
		/// <param name="sequenceTriggerCount">Maximum trigger number</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_InitAndStartAnalogInputSequence(IntPtr deviceHandle, uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, [In] byte[] channelArray, [In] byte[] gainArray, [In] byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount);

		/// <summary>
		/// This function stop the active analog acquisition.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_StopAnalogAcquisition(IntPtr deviceHandle);

		/// <summary>
		/// This function returns the latest data acquired.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="size">number of data to return</param>
		/// <param name="data">data array</param>
		/// <returns>number of data converted.</returns>
		[DllImport("PCI3002.dll")]
		public static extern int l_PCI3002_ReadSequenceData(IntPtr deviceHandle, uint size, [Out] UInt16[] data);

		/// <summary>
		/// This function compute one sequence acquisition and sends back the data converted to host interface.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="channelCount">number of channel to acquire (max up to 15 channels)</param>
		/// <param name="channelArray">list of the channels to acquire</param>
		/// <param name="gainArray">list of gains to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarityArray">list of polarity to use to convert data. Never mind for single ended source,  unexpected result will be provided for differential and unipolae source.</param>
		/// <param name="convertingTime">Converting time in ?s (from 23? s to 20 mS)</param>
		/// <param name="interruptFlag">Interrupt flag set, use the constante interruptFlag*</param>
		/// <param name="softTriggerMode">The first acquisition trigger mode is enable. The next acquisition trigger depends on the trigger selected, use the constants soft_trigger_mode*</param>
		/// <param name="extTriggerMode">The external tigger function is only available with single sequence mode, use the constants EXT_TRIGGER_MODE*</param>
		/// <param name="value">output data values</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_ReadMoreAnalogInputs(IntPtr deviceHandle, byte channelCount, [In] byte[] channelArray, [In] byte[] gainArray, [In] byte[] polarityArray, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, [Out] ushort[] value);

		/// <summary>
		/// This function compute one sequence acquisition and sends back the data converted to host interface.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="channelIndex">channel to acquire</param>
		/// <param name="gain">gain to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarity">Polarity to use to convert data. Never mind for single ended source,  unexpected result will be provided for differential and unipolae source.</param>
		/// <param name="convertingTime">Converting time in ?s (from 23? s to 20 mS)</param>
		/// <param name="interruptFlag">Interrupt flag set, use the constante interruptFlag*</param>
		/// <param name="softTriggerMode">The first acquisition trigger mode is enable. The next acquisition trigger depends on the trigger selected, use the constants soft_trigger_mode*</param>
		/// <param name="extTriggerMode">The external tigger function is only available with single sequence mode, use the constants EXT_TRIGGER_MODE*</param>
		/// <param name="value">output data value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_Read1AnalogInput(IntPtr deviceHandle, byte channelIndex, byte gain, byte polarity, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ref UInt16 value);

		/// <summary>
		/// This function provides the addresse where are the latest values acquired. Fives channels or more are compulsory.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="channelCount">number of channel to acquire (max up to 15 channels)</param>
		/// <param name="channelArray">list of the channels to acquire</param>
		/// <param name="gainArray">list of gains to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarityArray">list of polarity to use to convert data. Never mind for single ended source,  unexpected result will be provided for differential and unipolae source.</param>
		/// <param name="convertingTime">Converting time in ?s (from 23? s to 20 mS)</param>
		/// <param name="value">data address</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_InitAndStartAutoRefreshAcquisition(IntPtr deviceHandle, byte channelCount, [In] byte[] channelArray, [In] byte[] gainArray, [In] byte[] polarityArray, uint convertingTime, ref IntPtr value);

		/// <summary>
		/// This function triggers a previous sequence if external trigger selected.
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_TriggerAnalogAcquisition(IntPtr deviceHandle);

		/// <summary>
		/// This function returns the number of analog input channels (IOxxxx boards can have different number of channels than their corresponding boxxxx board).
		/// </summary>
		/// <param name="deviceHandle">device handle</param>
		/// <param name="analogInputCount">number of analog input channels</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE</returns>
		[DllImport("PCI3002.dll")]
		public static extern short i_PCI3002_GetAnalogInputChannelsNbr(IntPtr deviceHandle, ref byte analogInputCount);

		#endregion Analog input functions
	}
	#endregion Class DllImport
}
