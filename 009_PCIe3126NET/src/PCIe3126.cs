using System;
using System.Runtime.InteropServices;

namespace PCIe3126_NET
{
    /// <summary>
    /// The PCIe3126_NET class implements a .NET object that encapsulates all calls to the PCIe3126.dll library.  This class is the main class for
    /// the PCIe-3126 library and it manages all communication between the PCIe-3126 hardware and user .Net software applications.
    /// </summary>
    public class PCIe3126
    {
        /// <summary>
        /// Minus one and a zero handle mark an instance that holds no opened board.
        /// </summary>
        private int index;
        private IntPtr handle;
        private TimerEventArgs timerEventArgs;
        private AnalogInputEventArgs analogInputEventArgs;
        private EndOfSequenceEventArgs endOfSequenceEventArgs;

        /// <summary>
        /// Declares delegate types that specify the number and types of arguments that events handlers must have.
        /// </summary>
        public delegate void TimerEventHandler(object source, TimerEventArgs args);
        public delegate void AnalogInputEventHandler(object source, AnalogInputEventArgs args);
        public delegate void EndOfSequenceEventHandler(object source, EndOfSequenceEventArgs args);
        public delegate void PldFifoOverflowEventHandler(object source);

        /// <summary>
        /// Declare the Timer, AnalogInput, EndOfSequence events that objects will actually raise.  Users that want to receive event notifications
        /// should bind handler functions to event like:
        /// 
        ///     PCIe3126 m_Deviceinstance = new PCIe3126();
        ///     m_Deviceinstance.TimerEventReceived += OnTimerEventReceived;
        /// 
        /// where OnTimerEventReceived implements one of the Timer, AnalogInput, EndOfSequence Handler delegates.
        /// </summary>
        public event TimerEventHandler TimerEventReceived;
        public event AnalogInputEventHandler AnalogInputEventReceived;
        public event EndOfSequenceEventHandler EndOfSequenceEventReceived;
        public event PldFifoOverflowEventHandler PldFifoOverflowEventReceived;

        /// <summary>
        /// Kept in a field so the delegate given to the native library lives as long as this object
        /// and is not collected while the callback is registered.
        /// </summary>
        private DllImport.InterruptFunctionEventHandler interruptFunctionHandler;

        /// <summary>
        /// Constructor.
        /// </summary>
        private PCIe3126()
        {
            index = -1;
            handle = IntPtr.Zero;
            timerEventArgs = new TimerEventArgs();
            analogInputEventArgs = new AnalogInputEventArgs();
            endOfSequenceEventArgs = new EndOfSequenceEventArgs();
            interruptFunctionHandler = InterruptFunction;
            // This call only keeps the delegate alive up to this point; the field above is what
            // keeps it alive afterwards.
            GC.KeepAlive(interruptFunctionHandler);
        }

        /// <summary>
        /// The finalizer closes the board, so the handle stays valid only as long as this object is
        /// reachable.
        /// </summary>
        ~PCIe3126()
        {
            DllImport.i_PCIe3126_CloseBoard(handle);
            index = -1;
            handle = IntPtr.Zero;
        }

        /// <summary>
        /// This function is used to open a device using its logical index into the library.
        /// </summary>
        public static PCIe3126 OpenBoard(int index)
        {
            // Local Variables
            int boardNumber = 0;
            IntPtr handle = IntPtr.Zero;

            // Get the number of boards.
            boardNumber = GetBoardNumber();
            // Minus one means the native count call failed, not that no boards are installed.
            if (boardNumber == -1)
            {
                Console.WriteLine("GetBoardNumber failed");
                return null;
            }

            // Check index value.
            if ((index < 0) || (index >= boardNumber))
            {
                Console.WriteLine("index not valid");
                return null;
            }

            // Open the device.
            if (DllImport.i_PCIe3126_OpenBoardViaIndex((byte)index, ref handle) != 0)
            {
                Console.WriteLine("i_PCIe3126_OpenBoardViaIndex failed");
                return null;
            }

            // Return a new instance of the class.
            return new PCIe3126 { index = index, handle = handle };
        }

        /// <summary>
        /// This function is used to get the number of installed boards on the system.
        /// </summary>
        public static int GetBoardNumber()
        {
            // Local Variables
            byte boardNumber = 0;

            // Get Number of installed boards.
            if (DllImport.i_PCIe3126_GetNumberOfBoards(ref boardNumber) != 0)
            {
                return -1;
            }

            // The count comes back as a byte, so it is always between 0 and 255 when the call
            // succeeds.
            return boardNumber;
        }

        /// <summary>
        /// Called to raise an event.  This function manages calling each handler that has been bound to the event.
        /// This function is protected so that only this object and derived classes raise its events.
        /// </summary>
        protected virtual void OnPldFifoOverflowEventReceived()
        {
            if (PldFifoOverflowEventReceived != null)
                PldFifoOverflowEventReceived(this);
        }

        /// <summary>
        /// Interrupt callback function, it will be called for each PldFifoOverflow, Timer, AnalogInput, EndOfSequence event that occurs  
        /// </summary>
        private void InterruptFunction(IntPtr handle, byte overflow, uint source, uint mask, IntPtr args, uint argsSize)
        {
            // The source bits are tested in a fixed order, and only the first match is raised, so
            // an interrupt with several bits set raises a single event. For example, source 18
            // sets bits 16 and 2 and raises only the overflow event.
            if ((source & 16u) == 16u)
            {
                OnPldFifoOverflowEventReceived();
            }
            else if ((source & 2u) == 2u)
            {
                timerEventArgs.InterruptMask = mask;
                timerEventArgs.FifoOverflow = overflow;
                OnTimerEventReceived(timerEventArgs);
            }
            else if ((source & 4u) == 4u)
            {
                analogInputEventArgs.InterruptMask = mask;
                analogInputEventArgs.FifoOverflow = overflow;
                analogInputEventArgs.ArgsSize = argsSize;
                OnAnalogInputEventReceived(analogInputEventArgs);
            }
            else if ((source & 1u) == 1u)
            {
                // Each sample is two bytes. For example, an ArgsSize of 4 copies 8 bytes and
                // yields 4 ushort values.
                byte[] tmpArray = new byte[argsSize * 2];
                endOfSequenceEventArgs.InterruptMask = mask;
                endOfSequenceEventArgs.FifoOverflow = overflow;
                endOfSequenceEventArgs.ArgsSize = argsSize;

                Marshal.Copy(args, tmpArray, 0, (int)(argsSize * 2));
                for (int i = 0; i < argsSize; i++)
                {
                    // BitConverter uses the byte order of the running machine to rebuild each
                    // value.
                    endOfSequenceEventArgs.Args[i] = BitConverter.ToUInt16(tmpArray, (i * 2));
                }
                // Handlers receive the shared args instance, so they must copy any values they
                // want to keep past the next interrupt.
                OnEndOfSequenceEventReceived(endOfSequenceEventArgs);
            }
        }

        /// <summary>
        /// This function is used to register an event handle to be notified when the PCIe-3126 hardware generates an interrupt.
        /// </summary>
        /// <returns>0 for a successful operation; non-zero indicates failure.  See the PCIe-3126 documentation for more information regarding error values.</returns>
        public int SetBoardIntRoutine()
        {
            // Set Source of Interrupt
            return DllImport.i_PCIe3126_SetBoardIntRoutine(handle, interruptFunctionHandler);
        }

        /// <summary>
        /// Unregisters the callback so the native library stops calling back into this object.
        /// </summary>
        public int ResetBoardIntRoutine()
        {
            // Reset Source of Interrupt
            return DllImport.i_PCIe3126_ResetBoardIntRoutine(handle);
        }

        public int SetDigitalOutputMemoryOn()
        {
            return DllImport.i_PCIe3126_SetDigitalOutputMemoryOn(handle);
        }

        public int SetDigitalOutputMemoryOff()
        {
            return DllImport.i_PCIe3126_SetDigitalOutputMemoryOff(handle);
        }

        public int Set1DigitalOutputOn(byte channel)
        {
            return DllImport.i_PCIe3126_Set1DigitalOutputOn(handle, channel);
        }

        public int Set1DigitalOutputOff(byte channel)
        {
            return DllImport.i_PCIe3126_Set1DigitalOutputOff(handle, channel);
        }

        public int Set4DigitalOutputsOn(byte value)
        {
            return DllImport.i_PCIe3126_Set4DigitalOutputsOn(handle, value);
        }

        public int Set4DigitalOutputsOff(byte value)
        {
            return DllImport.i_PCIe3126_Set4DigitalOutputsOff(handle, value);
        }

        public int Get1DigitalOutputsStatus(byte channel, ref byte outputStatus)
        {
            return DllImport.i_PCIe3126_Get1DigitalOutputStatus(handle, channel, ref outputStatus);
        }

        public int Get4DigitalOutputsStatus(ref byte outputStatus)
        {
            return DllImport.i_PCIe3126_Get4DigitalOutputsStatus(handle, ref outputStatus);
        }

        public int Read1DigitalInput(byte channel, ref byte inputValue)
        {
            return DllImport.i_PCIe3126_Read1DigitalInput(handle, channel, ref inputValue);
        }

        public int Read4DigitalInputs(ref byte inputValues)
        {
            return DllImport.i_PCIe3126_Read4DigitalInputs(handle, ref inputValues);
        }

        /// <summary>
        /// Called to raise an event.  This function manages calling each handler that has been bound to the event.
        /// This function is protected so that only this object and derived classes raise its events.
        /// </summary>
        protected virtual void OnTimerEventReceived(TimerEventArgs eventArgs)
        {
            // The args object passed here is shared and is overwritten by the next timer
            // interrupt.
            if (TimerEventReceived != null)
                TimerEventReceived(this, eventArgs);
        }

        public int InitAndStartTimer(byte timerNb, byte mode, byte timeBase, byte outputMode, byte interruptFlag, ushort reloadValue, byte watchdogEnabled)
        {
            return DllImport.i_PCIe3126_InitAndStartTimer(handle, timerNb, mode, timeBase, outputMode, interruptFlag, reloadValue, watchdogEnabled);
        }

        public int StopTimer(byte timerNb)
        {
            return DllImport.i_PCIe3126_StopTimer(handle, timerNb);
        }

        public int ReadTimerStatus(byte timerNb, ref byte status, ref byte softwareTriggerStatus, ref ushort value)
        {
            return DllImport.i_PCIe3126_ReadTimerStatus(handle, timerNb, ref status, ref softwareTriggerStatus, ref value);
        }

        public int TriggerTimer(byte timerNb)
        {
            return DllImport.i_PCIe3126_TriggerTimer(handle, timerNb);
        }

        /// <summary>
        /// Called to raise an event.  This function manages calling each handler that has been bound to the event.
        /// This function is protected so that only this object and derived classes raise its events.
        /// </summary>
        protected virtual void OnAnalogInputEventReceived(AnalogInputEventArgs eventArgs)
        {
            if (AnalogInputEventReceived != null)
                AnalogInputEventReceived(this, eventArgs);
        }

        /// <summary>
        /// Called to raise an event.  This function manages calling each handler that has been bound to the event.
        /// This function is protected so that only this object and derived classes raise its events.
        /// </summary>
        protected virtual void OnEndOfSequenceEventReceived(EndOfSequenceEventArgs eventArgs)
        {
            if (EndOfSequenceEventReceived != null)
                EndOfSequenceEventReceived(this, eventArgs);
        }

        public int SetAnalogInputMode(byte inputMode)
        {
            return DllImport.i_PCIe3126_SetAnalogInputMode(handle, inputMode);
        }

        public int GetAnalogInputMode(ref byte inputMode)
        {
            return DllImport.i_PCIe3126_GetAnalogInputMode(handle, ref inputMode);
        }

        public int InitAndStartAnalogInputSequence(uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount)
        {
            return DllImport.i_PCIe3126_InitAndStartAnalogInputSequence(handle, sequenceCount, sequenceBeforeInterrupt, channelCount, channelArray, gainArray, polarityArray, convertingTime, delayTime, softTriggerMode, extTriggerMode, sequenceTriggerCount);
        }

        public int StopAnalogAcquisition()
        {
            return DllImport.i_PCIe3126_StopAnalogAcquisition(handle);
        }

        /// <summary>
        /// The result is the native int return value, passed through as it is.
        /// </summary>
        public int ReadSequenceData(uint size, ushort[] data)
        {
            return DllImport.l_PCIe3126_ReadSequenceData(handle, size, data);
        }

        public int ReadMoreAnalogInputs(byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ushort[] value)
        {
            return DllImport.i_PCIe3126_ReadMoreAnalogInputs(handle, channelCount, channelArray, gainArray, polarityArray, convertingTime, interruptFlag, softTriggerMode, extTriggerMode, value);
        }

        public int Read1AnalogInput(byte channelIndex, byte gain, byte polarity, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ref ushort value)
        {
            return DllImport.i_PCIe3126_Read1AnalogInput(handle, channelIndex, gain, polarity, convertingTime, interruptFlag, softTriggerMode, extTriggerMode, ref value);
        }

        public int InitAndStartAutoRefreshAcquisition(byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, ref IntPtr value)
        {
            return DllImport.i_PCIe3126_InitAndStartAutoRefreshAcquisition(handle, channelCount, channelArray, gainArray, polarityArray, convertingTime, ref value);
        }

        public int TriggerAnalogAcquisition()
        {
            return DllImport.i_PCIe3126_TriggerAnalogAcquisition(handle);
        }

        public int GetAnalogInputChannelsNbr(ref byte analogInputCount)
        {
            return DllImport.i_PCIe3126_GetAnalogInputChannelsNbr(handle, ref analogInputCount);
        }

        public int Write1AnalogOutput(byte channel, byte polarity, ushort value)
        {
            return DllImport.i_PCIe3126_Write1AnalogOutput(handle, channel, polarity, value);
        }

        public int WriteMoreAnalogOutputs(byte channelCount, byte[] channelArray, byte[] polarityArray, ushort[] valueArray)
        {
            return DllImport.i_PCIe3126_WriteMoreAnalogOutputs(handle, channelCount, channelArray, polarityArray, valueArray);
        }

        public int LoadLogicCommand(uint command)
        {
            return DllImport.i_PCIe3126_LoadLogicCommand(handle, command);
        }

        public int LoadLogicWrite(uint data)
        {
            return DllImport.i_PCIe3126_LoadLogicWrite(handle, data);
        }

        public int LoadLogicRead(out uint data)
        {
            return DllImport.i_PCIe3126_LoadLogicRead(handle, out data);
        }

        public int GetLoadLogicStatus(out byte status)
        {
            return DllImport.i_PCIe3126_GetLoadLogicStatus(handle, out status);
        }

        public int GetFirmwareVersion(out uint version)
        {
            return DllImport.i_PCIe3126_GetFirmwareVersion(handle, out version);
        }
    }
}
