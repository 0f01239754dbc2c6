using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace PCI3002_NET
{
	#region Class PCI3002
	/// <summary>
	/// This Class Contains all the methods and events necessary 
	/// to access one PCI3002 board.
	/// </summary>
	public class PCI3002
	{

		#region Constructor/Destructor
		private PCI3002()
		{
			this.index = -1;
			this.handle = IntPtr.Zero;

			this.timerEventArgs = new TimerEventArgs();
			this.analogInputEventArgs = new AnalogInputEventArgs();
			this.endOfSequenceEventArgs = new EndOfSequenceEventArgs();

			// The delegate is stored in a field so it stays reachable while the native side holds
			// the function pointer passed to SetBoardIntRoutine.
			this.interruptFunctionHandler = InterruptFunction;
			GC.KeepAlive(interruptFunctionHandler);
		}

		/// <summary>
		/// The finalizer closes the handle even when OpenBoard never assigned one, in which case
		/// the handle passed is IntPtr.Zero.
		/// </summary>
		~PCI3002()
		{
			DllImport.i_PCI3002_CloseBoard(this.handle);
			this.index = -1;
			this.handle = IntPtr.Zero;
		}
		#endregion Constructor/Destructor

		#region Static

		#region OpenBoard
		/// <summary>
		/// This function returns the class handle using a Board index.
		/// </summary>
		/// <param name="index">Index of the device</param>
		/// <returns>Instance of the class PCI3002 or NULL</returns>
		public static PCI3002 OpenBoard(int index)
		{
			Int32 boardNumber = 0;
			IntPtr deviceHandle = IntPtr.Zero;

			// A failed count query returns -1 here, and OpenBoard then returns null without
			// opening anything.
			if ((boardNumber = GetBoardNumber()) == -1)
			{
				System.Console.WriteLine("GetBoardNumber failed");
				return null;
			}

			// The upper bound is the board count, so with 2 boards only indices 0 and 1 pass this
			// check.
			if (index < 0 || index >= boardNumber)
			{
				System.Console.WriteLine("index not valid");
				return null;
			}
			// The index is narrowed to a byte, so 256 would be passed as 0; any nonzero return
			// counts as failure.
			if (DllImport.i_PCI3002_OpenBoardViaIndex((byte)index, ref deviceHandle) != 0)
			{
				System.Console.WriteLine("i_PCI3002_OpenBoardViaIndex failed");
				return null;
			}

			// The object initializer runs after the private constructor, replacing its -1 and
			// IntPtr.Zero defaults.
			return new PCI3002() { index = index, handle = deviceHandle };
		}
		#endregion OpenBoard

		#region GetBoardNumber
		/// <summary>
		/// This function provides the number of PCI3002 board installed.
		/// </summary>
		/// <returns>-1 or the number of PCI3002 board installed</returns>
		public static Int32 GetBoardNumber()
		{
			Byte boardNumber = 0;

			if (DllImport.i_PCI3002_GetNumberOfBoards(ref boardNumber) != 0)
			{
				return -1;
			}
			// The native count is a byte, so the result is always between 0 and 255 on success.
			return boardNumber;
		}

		#endregion GetBoardNumber
		#endregion Static

		#region Events

		#region AnalogInputEventHandler
		/// <summary>
		/// This event occured when one event was detected by the board an reported by the interrupt routine.
		/// </summary>
		/// <param name="source">Source of the event</param>
		/// <param name="args">Arguments of the event.</param>
		public delegate void AnalogInputEventHandler(Object source, AnalogInputEventArgs args);
		#endregion AnalogInputEventHandler

		#region EndOfSequenceEventHandler
		/// <summary>
		/// This event occured when one event was detected by the board an reported by the interrupt routine.
		/// </summary>
		/// <param name="source">Source of the event</param>
		/// <param name="args">Arguments of the event.</param>
		public delegate void EndOfSequenceEventHandler(Object source, EndOfSequenceEventArgs args);
		#endregion EndOfSequenceEventHandler

		#region PldFifoOverflowEventHandler
		/// <summary>
		/// This event occured when one event was detected by the board an reported by the interrupt routine.
		/// </summary>
		/// <param name="source">Source of the event</param>
		public delegate void PldFifoOverflowEventHandler(Object source);
		#endregion PldFifoOverflowEventHandler

		#region TimerEventHandler
		/// <summary>
		/// This event occured when one event was detected by the board an reported by the interrupt routine.
		/// </summary>
		/// <param name="source">Source of the event</param>
		/// <param name="args">Arguments of the event.</param>
		public delegate void TimerEventHandler(Object source, TimerEventArgs args);
		#endregion TimerEventHandler

		#region TimerEventReceived
		/// <summary>
		/// This event occured when one event is reported by the interrupt routine.
		/// </summary>
		public event TimerEventHandler TimerEventReceived;
		#endregion TimerEventReceived

		#region AnalogInputEventReceived
		/// <summary>
		/// This event occured when one event is reported by the interrupt routine.
		/// </summary>
		public event AnalogInputEventHandler AnalogInputEventReceived;
		#endregion AnalogInputEventReceived

		#region EndOfSequenceEventReceived
		/// <summary>
		/// This event occured when one event is reported by the interrupt routine.
		/// </summary>
		public event EndOfSequenceEventHandler EndOfSequenceEventReceived;
		#endregion EndOfSequenceEventReceived

		#region PldFifoOverflowEventReceived
		/// <summary>
		/// This event occured when one event is reported by the interrupt routine.
		/// </summary>
		public event PldFifoOverflowEventHandler PldFifoOverflowEventReceived;
		#endregion PldFifoOverflowEventReceived
		#endregion Events

		#region Fields
		private int index;
		private IntPtr handle;

		private TimerEventArgs timerEventArgs;
		private AnalogInputEventArgs analogInputEventArgs;
		private EndOfSequenceEventArgs endOfSequenceEventArgs;

		private DllImport.InterruptFunctionEventHandler interruptFunctionHandler;
		#endregion Fields

		#region Common methods

		#region OnPldFifoOverflow
		/// <summary>
		/// This method calls the PldFifoOverflowEventReceived event if necessary
		/// </summary>
		protected virtual void OnPldFifoOverflowEventReceived()
		{
			/// If the event is not null we call it to propagate the event.
			if (PldFifoOverflowEventReceived != null)
			{
				PldFifoOverflowEventReceived(this);
			}
		}
		#endregion OnPldFifoOverflow

		#region InterruptFunction
		/// <summary>
		/// This is the implementation of the interrupt routine called when an interrupt occured.
		/// </summary>
		/// <param name="handle">Handle that identify the board</param>
		/// <param name="overflow">Stats of the fifo overflow</param>
		/// <param name="source">ID of the interrupt source</param>
		/// <param name="mask">Mask of the interrupt</param>
		/// <param name="args">arguments, specific to the interrupt</param>
		/// <param name="argsSize">the number of parameters in the buffer</param>
		void InterruptFunction(IntPtr handle, Byte overflow, uint source, uint mask, IntPtr args, uint argsSize)
		{
			// Sources are checked in a fixed order and only the first match fires: FIFO overflow
			// (16), then timer (2), then analog input (4), then end of sequence (1). A source of 3
			// raises only the timer event.
			if ((source & 16u) == 16u)
			{
				/// Fire the PldFifoOverflowEventReceived event
				this.OnPldFifoOverflowEventReceived();
			}
			else if ((source & 2u) == 2u)
			{
				// The timer, analog and end-of-sequence event args are shared instances that are
				// overwritten on each interrupt, so handlers must not hold them across calls.
				this.timerEventArgs.InterruptMask = mask;
				this.timerEventArgs.FifoOverflow = overflow;
				/// Fire the TimerEventReceived event
				this.OnTimerEventReceived(this.timerEventArgs);
			}
			else if ((source & 4u) == 4u)
			{
				this.analogInputEventArgs.InterruptMask = mask;
				this.analogInputEventArgs.FifoOverflow = overflow;
				this.analogInputEventArgs.ArgsSize = argsSize;

				/// Fire the AnalogInputEventReceived event
				this.OnAnalogInputEventReceived(this.analogInputEventArgs);
			}
			else if ((source & 1u) == 1u)
			{
				// Each argument is a 16-bit value, so argsSize values need argsSize * 2 bytes; for
				// example 5 values are copied as 10 bytes.
				byte[] tmpBuffer = new byte[argsSize * 2];

				this.endOfSequenceEventArgs.InterruptMask = mask;
				this.endOfSequenceEventArgs.FifoOverflow = overflow;
				this.endOfSequenceEventArgs.ArgsSize = argsSize;

				// The copy reads argsSize * 2 bytes from the native buffer; argsSize of 0 copies
				// nothing and leaves Args as it was.
				Marshal.Copy(args, tmpBuffer, 0, (int)argsSize * 2);

				// Args holds 16 entries, so an argsSize above 16 throws IndexOutOfRangeException
				// inside the interrupt callback.
				for (int i = 0; i < argsSize; i++)
				{
					// BitConverter uses the machine byte order, which matches the native buffer on
					// the same process.
					this.endOfSequenceEventArgs.Args[i] = BitConverter.ToUInt16(tmpBuffer, i * 2);
				}

				/// Fire the EndOfSequenceEventReceived event
				this.OnEndOfSequenceEventReceived(this.endOfSequenceEventArgs);
			}
		}
		#endregion InterruptFunction

		#region SetBoardIntRoutine
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_SetBoardIntRoutine
		/// </summary>
		/// <returns></returns>
		public Int32 SetBoardIntRoutine()
		{
			// The stored delegate field is passed rather than a new one, so the pointer given to
			// the driver refers to an object this instance keeps alive.
			return DllImport.i_PCI3002_SetBoardIntRoutine(this.handle, this.interruptFunctionHandler);
		}
		#endregion SetBoardIntRoutine

		#region ResetBoardIntRoutine
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_ResetBoardIntRoutine
		/// </summary>
		/// <returns></returns>
		public Int32 ResetBoardIntRoutine()
		{
			// After this call the driver no longer invokes InterruptFunction for this board, so no
			// further events are raised.
			return DllImport.i_PCI3002_ResetBoardIntRoutine(this.handle);
		}
		#endregion ResetBoardIntRoutine


		#endregion Common methods

		#region Relais Functions
		
		#region RelaisOutputOn
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_SetDigitalOutputMemoryOn
		/// </summary>
		/// <returns></returns>
		public Int32 SetDigitalOutputMemoryOn()
		{
			return DllImport.i_PCI3002_SetDigitalOutputMemoryOn(this.handle);
		}
		#endregion RelaisOutputOn

		#region RelaisOutputOff
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_SetDigitalOutputMemoryOff
		/// </summary>
		/// <returns></returns>
		public Int32 SetDigitalOutputMemoryOff()
		{
			return DllImport.i_PCI3002_SetDigitalOutputMemoryOff(this.handle);
		}
		#endregion RelaisOutputOff

		#region Set1DigitalOutputOn
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_Set1DigitalOutputOn
		/// </summary>
		/// <returns></returns>
		public Int32 Set1DigitalOutputOn(byte channel)
		{
			return DllImport.i_PCI3002_Set1DigitalOutputOn(this.handle, channel);
		}
		#endregion Set1DigitalOutputOn

		#region Set1DigitalOutputOff
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_Set1DigitalOutputOff
		/// </summary>
		/// <returns></returns>
		public Int32 Set1DigitalOutputOff(byte channel)
		{
			return DllImport.i_PCI3002_Set1DigitalOutputOff(this.handle, channel);
		}
		#endregion Set1DigitalOutputOff

		#region Set4DigitalOutputsOn
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_Set4DigitalOutputsOn
		/// </summary>
		/// <returns></returns>
		public Int32 Set4DigitalOutputsOn(byte value)
		{
			return DllImport.i_PCI3002_Set4DigitalOutputsOn(this.handle, value);
		}
		#endregion Set4DigitalOutputsOn
		#region Set4DigitalOutputsOff
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_Set4DigitalOutputsOff
		/// </summary>
		/// <returns></returns>
		public Int32 Set4DigitalOutputsOff(byte value)
		{
			return DllImport.i_PCI3002_Set4DigitalOutputsOff(this.handle, value);
		}
		#endregion Set4DigitalOutputsOff

		#region Get1DigitalOutputsStatus
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_Get1DigitalOutputStatus
		/// </summary>
		/// <returns></returns>
		public Int32 Get1DigitalOutputsStatus(byte channel, ref byte outputStatus)
		{
			return DllImport.i_PCI3002_Get1DigitalOutputStatus(this.handle, channel, ref outputStatus);
		}
		#endregion Get1DigitalOutputsStatus

		#region Get4DigitalOutputsStatus
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_Get4DigitalOutputsStatus
		/// </summary>
		/// <returns></returns>
		public Int32 Get4DigitalOutputsStatus(ref byte outputStatus)
		{
			return DllImport.i_PCI3002_Get4DigitalOutputsStatus(this.handle, ref outputStatus);
		}
		#endregion Get4DigitalOutputsStatus


		#endregion Digital output Functions

		#region Digital input Functions

		#region Read1DigitalInput
		/// <summary>
		/// This function calls the i_PCI3002_Read1DigitalInput function in the driver file.
		/// </summary>
		/// <param name="channel">Channel to read</param>
		/// <param name="inputValue">Value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		public Int32 Read1DigitalInput(byte channel, ref byte inputValue)
		{
			return DllImport.i_PCI3002_Read1DigitalInput(this.handle, channel, ref inputValue);
		}
		#endregion Read1DigitalInput

		#region Read4DigitalInputs
		/// <summary>
		/// This function calls the i_PCI3002_Read4DigitalInputs function in the driver file.
		/// </summary>
		/// <param name="inputValues">Value</param>
		/// <returns>PCI3002_SUCCESS, PCI3002_ERR_INVALID_HANDLE, PCI3002_ERR_INVALID_PARAMETER</returns>
		public Int32 Read4DigitalInputs(ref byte inputValues)
		{
			return DllImport.i_PCI3002_Read4DigitalInputs(this.handle, ref inputValues);
		}
		#endregion Read4DigitalInputs
		#endregion Digital input functions

		#region Timer Functions
		/// <summary>
		/// This method calls the TimerEventReceived event if necessary
		/// </summary>
		protected virtual void OnTimerEventReceived(TimerEventArgs eventArgs)
		{
			///If the event is not null we call it to propagate the event.
			if (TimerEventReceived != null)
			{
				TimerEventReceived(this, eventArgs);
			}
		}
		#region  InitAndStartTimer
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_InitAndStartTimer
		/// </summary>
		/// <param name="timeBase">Time base</param>
		/// <param name="interruptFlag">Interrupt flag set</param>
		/// <param name="reloadValue">Load value of the timer</param>
		/// <returns></returns>
		public Int32 InitAndStartTimer(Byte timeBase, Byte interruptFlag, UInt16 reloadValue)
		{
			return DllImport.i_PCI3002_InitAndStartTimer(this.handle, timeBase, interruptFlag, reloadValue);
		}
		#endregion InitAndStartTimer
		#region StopTimer
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_StopTimer
		/// </summary>
		/// <returns></returns>
		public Int32 StopTimer()
		{
			return DllImport.i_PCI3002_StopTimer(this.handle);
		}
		#endregion StopTimer
		#region ReadTimerStatus
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_ReadTimerStatus
		/// </summary>
		/// <returns></returns>
		public Int32 ReadTimerStatus(ref byte status, ref byte softwareTriggerStatus, ref ushort value)
		{
			return DllImport.i_PCI3002_ReadTimerStatus(this.handle, ref status, ref softwareTriggerStatus, ref value);
		}
		#endregion ReadTimerStatus
		#region TriggerTimer
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_TriggerTimer
		/// </summary>
		/// <returns></returns>
		public Int32 TriggerTimer()
		{
			return DllImport.i_PCI3002_TriggerTimer(this.handle);
		}
		#endregion TriggerTimer

		#endregion Timer functions

		#region Analog input functions

		#region OnAnalogInputEventReceived
		/// <summary>
		/// This method calls the AnalogInputEventReceived event if necessary
		/// </summary>
		/// <param name="eventArgs">Args of the event</param>
		protected virtual void OnAnalogInputEventReceived(AnalogInputEventArgs eventArgs)
		{
			/// If the event is not null we call it to propagate the event.
			if (AnalogInputEventReceived != null)
			{
				AnalogInputEventReceived(this, eventArgs);
			}
		}
		#endregion OnAnalogInputEventReceived

		#region OnEndOfSequenceEventReceived
		/// <summary>
		/// This method calls the EndOfSequenceEventReceived event if necessary
		/// </summary>
		/// <param name="eventArgs">Args of the event</param>
		protected virtual void OnEndOfSequenceEventReceived(EndOfSequenceEventArgs eventArgs)
		{
			/// If the event is not null we call it to propagate the event.
			if (EndOfSequenceEventReceived != null)
			{
				EndOfSequenceEventReceived(this, eventArgs);
			}
		}
		#endregion OnEndOfSequenceEventReceived


		#region InitAndStartAnalogInputSequence
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_InitAndStartAnalogInputSequence
		/// </summary>
		/// <param name="sequenceCount">how many time the channels to acquire should be calculated</param>
		/// <param name="sequenceBeforeInterrupt">how many sequence should be calculated before sending a start interrupt</param>
		/// <param name="channelCount">number of channel to acquire (max up to 15 channels)</param>
		/// <param name="channelArray">list of the channels to acquire</param>
		/// <param name="gainArray">list of gains to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarityArray">list of polarity to use to convert data. Never mind for single ended source, unexpected result will be provided for differential and unipolar source.</param>
		/// <param name="convertingTime">Converting time in µs (from 23µ s to 20 mS)</param>
		/// <param name="delayTime">Inter-sequence delay time in µ s (from 23 to 20 mS)</param>
		/// <param name="softTriggerMode">The first acquisition trigger mode is enable. The next acquisition trigger depends on the trigger selected</param>
		/// <param name="extTriggerMode">The external tigger function is only available with single sequence mode</param>
		/// <param name="sequenceTriggerCount">Maximum trigger number</param>
		/// <returns></returns>
		public Int32 InitAndStartAnalogInputSequence(uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount)
		{
			// The channel, gain and polarity arrays are passed to native code as they are;
			// channelCount is not checked against their lengths here.
			return DllImport.i_PCI3002_InitAndStartAnalogInputSequence(
				this.handle,
				sequenceCount,
				sequenceBeforeInterrupt,
				channelCount,
				channelArray,
				gainArray,
				polarityArray,
				convertingTime,
				delayTime,
				softTriggerMode,
				extTriggerMode,
				sequenceTriggerCount
			);
		}
		#endregion InitAndStartAnalogInputSequence

		#region StopAnalogAcquisition
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_StopAnalogAcquisition
		/// </summary>
		/// <returns></returns>
		public Int32 StopAnalogAcquisition()
		{
			return DllImport.i_PCI3002_StopAnalogAcquisition(this.handle);
		}
		#endregion StopAnalogAcquisition

		#region ReadSequenceData
		/// <summary>
		/// This function makes a call to the dll function: l_PCI3002_ReadSequenceData
		/// </summary>
		/// <param name="size">number of data to return</param>
		/// <param name="data">data array</param>
		/// <returns>>=0 if successful or error code</returns>
		public Int32 ReadSequenceData(uint size, ushort[] data)
		{
			// A return of 0 or more is the number of values converted, and a negative value is an
			// error code; data must hold at least size values.
			return DllImport.l_PCI3002_ReadSequenceData(this.handle, size, data);
		}
		#endregion ReadSequenceData

		#region ReadMoreAnalogInputs
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_ReadMoreAnalogInputs
		/// </summary>
		/// <param name="channelCount">number of channel to acquire (max up to 15 channels)</param>
		/// <param name="channelArray">list of the channels to acquire</param>
		/// <param name="gainArray">list of gains to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarityArray">list of polarity to use to convert data. Never mind for single ended source, unexpected result will be provided for differential and unipolar source.</param>
		/// <param name="convertingTime">Converting time in µ s (from 23µ s to 20 mS)</param>
		/// <param name="interruptFlag">Interrupt flag set, use the constante INTERRUPT_FLAG*</param>
		/// <param name="softTriggerMode">The first acquisition trigger mode is enable. The next acquisition trigger depends on the trigger selected, use the constants SOFT_TRIGGER_MODE*</param>
		/// <param name="extTriggerMode">The external tigger function is only available with single sequence mode, use the constants EXT_TRIGGER_MODE*</param>
		/// <param name="value">output data values</param>
		/// <returns></returns>
		public Int32 ReadMoreAnalogInputs(byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, UInt16[] value)
		{
			// The value array must hold at least channelCount entries because the native side
			// fills it.
			return DllImport.i_PCI3002_ReadMoreAnalogInputs(
				this.handle,
				channelCount,
				channelArray,
				gainArray,
				polarityArray,
				convertingTime,
				interruptFlag,
				softTriggerMode,
				extTriggerMode,
				value
			);
		}
		#endregion ReadMoreAnalogInputs

		#region Read1AnalogInput
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_Read1AnalogInput
		/// </summary>
		/// <param name="channelIndex">channel to acquire</param>
		/// <param name="gain">gain to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarity">Polarity to use to convert data. Never mind for single ended source, unexpected result will be provided for differential and unipolar source.</param>
		/// <param name="convertingTime">Converting time in µ s (from 23µ s to 20 mS)</param>
		/// <param name="interruptFlag">Interrupt flag set, use the constant INTERRUPT_FLAG*</param>
		/// <param name="softTriggerMode">The first acquisition trigger mode is enable. The next acquisition trigger depends on the trigger selected, use the constants SOFT_TRIGGER_MODE*</param>
		/// <param name="extTriggerMode">The external tigger function is only available with single sequence mode, use the constants EXT_TRIGGER_MODE*</param>
		/// <param name="value">output data value</param>
		/// <returns></returns>
		public Int32 Read1AnalogInput(byte channelIndex, byte gain, byte polarity, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ref UInt16 value)
		{
			return DllImport.i_PCI3002_Read1AnalogInput(this.handle, channelIndex, gain, polarity, convertingTime, interruptFlag, softTriggerMode, extTriggerMode, ref value);
		}
		#endregion Read1AnalogInput

		#region InitAndStartAutoRefreshAcquisition
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_InitAndStartAutoRefreshAcquisition
		/// </summary>
		/// <param name="channelCount">number of channel to acquire (max up to 15 channels)</param>
		/// <param name="channelArray">list of the channels to acquire</param>
		/// <param name="gainArray">list of gains to use for differential source. Unipolar and single ended sources are always set to unit gain.</param>
		/// <param name="polarityArray">list of polarity to use to convert data. Never mind for single ended source, unexpected result will be provided for differential and unipolar source.</param>
		/// <param name="convertingTime">Converting time in µ s (from 23µ s to 20 mS)</param>
		/// <param name="value">data address</param>
		/// <returns></returns>
		public Int32 InitAndStartAutoRefreshAcquisition(byte channelCount, [In] byte[] channelArray, [In] byte[] gainArray, [In] byte[] polarityArray, uint convertingTime, ref IntPtr value)
		{
			// On success value receives a native address where the driver keeps the latest values;
			// it is not copied into managed memory.
			return DllImport.i_PCI3002_InitAndStartAutoRefreshAcquisition(this.handle, channelCount, channelArray, gainArray, polarityArray, convertingTime, ref value);
		}
		#endregion InitAndStartAutoRefreshAcquisition

		#region TriggerAnalogAcquisition
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_TriggerAnalogAcquisition
		/// </summary>
		/// <returns></returns>
		public Int32 TriggerAnalogAcquisition()
		{
			return DllImport.i_PCI3002_TriggerAnalogAcquisition(this.handle);
		}
		#endregion TriggerAnalogAcquisition

		#region GetAnalogInputChannelsNbr
		/// <summary>
		/// This function makes a call to the dll function: i_PCI3002_GetAnalogInputChannelsNbr
		/// </summary>
		/// <returns></returns>
		public Int32 GetAnalogInputChannelsNbr(ref byte analogInputCount)
		{
			return DllImport.i_PCI3002_GetAnalogInputChannelsNbr(this.handle, ref analogInputCount);
		}
		#endregion GetAnalogInputChannelsNbr


		#endregion Analog input functios

	}
	#endregion Class PCI3002
}
