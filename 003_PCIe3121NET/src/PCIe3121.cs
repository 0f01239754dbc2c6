/*
 * Wraps one opened board. OpenBoard counts the boards, opens the one at the given index and stores
 * its handle. Each public instance method then forwards that handle and its arguments to the
 * matching native call and returns the native status. Interrupts flow the other way:
 * SetBoardIntRoutine registers InterruptFunction with the driver, which tests the source bits in a
 * fixed order and raises at most one of four events. The timer, analog input and end-of-sequence
 * arguments are single objects per board that each interrupt overwrites, and only the finalizer
 * closes the handle.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace PCIe3121_NET
{
    /// <summary>
    /// Instances exist only through OpenBoard because the constructor is private, so every handle
    /// an instance holds came from a successful open call.
    /// </summary>
    public class PCIe3121
    {
        /// <summary>
        /// Zero-based board index given to OpenBoard; it is -1 before the object initializer sets
        /// it and again after finalization.
        /// </summary>
        private int index;
        /// <summary>
        /// Native device handle passed as the first argument to every native call the instance
        /// makes.
        /// </summary>
        private IntPtr handle;
        /// <summary>
        /// Each event kind has one argument object, created once in the constructor; every
        /// interrupt overwrites its fields before raising the event, so a handler that keeps the
        /// object will see later values.
        /// </summary>
        private TimerEventArgs timerEventArgs;
        private AnalogInputEventArgs analogInputEventArgs;
        private EndOfSequenceEventArgs endOfSequenceEventArgs;

        public delegate void TimerEventHandler(object source, TimerEventArgs args);
        public event TimerEventHandler TimerEventReceived;

        public delegate void AnalogInputEventHandler(object source, AnalogInputEventArgs args);
        public event AnalogInputEventHandler AnalogInputEventReceived;

        public delegate void EndOfSequenceEventHandler(object source, EndOfSequenceEventArgs args);
        public event EndOfSequenceEventHandler EndOfSequenceEventReceived;

        public delegate void PldFifoOverflowEventHandler(object source);
        public event PldFifoOverflowEventHandler PldFifoOverflowEventReceived;

        /// <summary>
        /// Held in a field for the object's lifetime so the delegate is not collected while the
        /// driver still holds a function pointer to it; each SetBoardIntRoutine call hands over
        /// this same instance.
        /// </summary>
        DllImport.InterruptFunctionEventHandler interruptFunctionHandler;

        /// <summary>
        /// Runs before OpenBoard's object initializer, so index and handle first get their empty
        /// values and are then replaced with the opened board's.
        /// </summary>
        private PCIe3121()
        {
            index = -1;
            handle = IntPtr.Zero;
            timerEventArgs = new TimerEventArgs();
            analogInputEventArgs = new AnalogInputEventArgs();
            endOfSequenceEventArgs = new EndOfSequenceEventArgs();
            // Prevent garbage collector from releasing the delegate
            interruptFunctionHandler = new DllImport.InterruptFunctionEventHandler(InterruptFunction);
            GC.KeepAlive(interruptFunctionHandler);
        }

        /// <summary>
        /// No other member closes the board, so it stays open for as long as its wrapper is
        /// reachable.
        /// </summary>
        ~PCIe3121()
        {
            DllImport.i_PCIe3121_CloseBoard(handle);

            index = -1;
            handle = IntPtr.Zero;
        }

        /// <summary>
        /// On any failure it writes a message to the console and returns null instead of throwing.
        /// </summary>
        public static PCIe3121 OpenBoard(Int32 index)
        {
            int boardCount = 0;
            IntPtr handle = IntPtr.Zero;

            // Get count of board connected
            if ((boardCount = GetBoardNumber()) == -1)
            {
                Console.WriteLine("GetBoardNumber failed");
                return null;
            }

            // Verify if index is within board count
            if ((index < 0) || (index >= boardCount))
            {
                Console.WriteLine("index not valid");
                return null;
            }

            // Get board handle
            if (DllImport.i_PCIe3121_OpenBoardViaIndex((byte)index, ref handle) != 0)
            {
                Console.WriteLine("i_PCIe3121_OpenBoardViaIndex failed");
                return null;
            }

            // The object initializer sets the private fields after the private constructor has
            // built the event arguments and the callback delegate.
            return new PCIe3121 { index = index, handle = handle };
        }

        /// <summary>
        /// Returns a count from 0 to 255, or -1 on a nonzero native status; with 0 boards,
        /// OpenBoard's range check rejects every index.
        /// </summary>
        public static Int32 GetBoardNumber()
        {
            byte boardCount = 0;

            if (DllImport.i_PCIe3121_GetNumberOfBoards(ref boardCount) != 0)
            {
                return -1;
            }
            else
            {
                return boardCount;
            }
        }

        /// <summary>
        /// The null check is needed because raising an event that has no subscribers would throw a
        /// NullReferenceException.
        /// </summary>
        protected virtual void OnPldFifoOverflowEventReceived()
        {
            if (PldFifoOverflowEventReceived != null)
            {
                PldFifoOverflowEventReceived(this);
            }
        }

        /// <summary>
        /// Native code calls this through the delegate for each interrupt, and its handle parameter
        /// shadows the field. Bits are tested in the order overflow, timer, analog input, end of
        /// sequence, and the first set bit decides. A source of 0b10010 therefore raises only the
        /// overflow event, and a source with none of these bits raises nothing.
        /// </summary>
        private void InterruptFunction(
            IntPtr handle,
            byte overflow,
            UInt32 source,
            UInt32 mask,
            IntPtr args,
            UInt32 argsSize)
        {
            // Fifo overflow event received
            if ((source & 0b00000000_00000000_00000000_00010000) != 0)
            {
                OnPldFifoOverflowEventReceived();
                return;
            }

            // Timer event received
            if ((source & 0b00000000_00000000_00000000_00000010) != 0)
            {
                // Forward original arguments to main class
                timerEventArgs.InterruptMask = mask;
                timerEventArgs.FifoOverflow = overflow;

                OnTimerEventReceived(timerEventArgs);
                return;
            }

            // Analog input event received
            if ((source & 0b00000000_00000000_00000000_00000100) != 0)
            {
                // Forward original arguments to main class
                analogInputEventArgs.InterruptMask = mask;
                analogInputEventArgs.FifoOverflow = overflow;
                analogInputEventArgs.ArgsSize = argsSize;

                OnAnalogInputEventReceived(analogInputEventArgs);
                return;
            }

            // End of sequence event received
            if ((source & 0b00000000_00000000_00000000_00000001) != 0)
            {
                // Conversion needed because we use UInt16 and C code uses void *
                byte[] dataBuffer = new byte[argsSize * 2];

                // Forward original arguments to main class
                endOfSequenceEventArgs.InterruptMask = mask;
                endOfSequenceEventArgs.FifoOverflow = overflow;
                endOfSequenceEventArgs.ArgsSize = argsSize;

                // Copy arguments to byte array
                Marshal.Copy(args, dataBuffer, 0, (int)argsSize * 2);

                // Convert byte array to UInt16 array
                for (int index = 0; index < argsSize; index++)
                {
                    endOfSequenceEventArgs.Args[index] = BitConverter.ToUInt16(dataBuffer, index * 2);
                }

                OnEndOfSequenceEventReceived(endOfSequenceEventArgs);
            }
        }

        /// <summary>
        /// Events are raised only once this registration has succeeded. Handlers can be attached
        /// before or after it, because the On methods read the event fields at each interrupt.
        /// </summary>
        public Int32 SetBoardIntRoutine()
        {
            return DllImport.i_PCIe3121_SetBoardIntRoutine(handle, interruptFunctionHandler);
        }

        /// <summary>
        /// The delegate field stays set, so SetBoardIntRoutine can install the same routine again
        /// later.
        /// </summary>
        public Int32 ResetBoardIntRoutine()
        {
            return DllImport.i_PCIe3121_ResetBoardIntRoutine(handle);
        }

        public Int32 SetDigitalOutputMemoryOn()
        {
            return DllImport.i_PCIe3121_SetDigitalOutputMemoryOn(handle);
        }

        public Int32 SetDigitalOutputMemoryOff()
        {
            return DllImport.i_PCIe3121_SetDigitalOutputMemoryOff(handle);
        }

        /// <summary>
        /// The digital I/O wrappers pass channel and value bytes through with no range check here,
        /// so the returned status is the only outcome the caller sees.
        /// </summary>
        public Int32 Set1DigitalOutputOn(byte channel)
        {
            return DllImport.i_PCIe3121_Set1DigitalOutputOn(handle, channel);
        }

        public Int32 Set1DigitalOutputOff(byte channel)
        {
            return DllImport.i_PCIe3121_Set1DigitalOutputOff(handle, channel);
        }

        public Int32 Set4DigitalOutputsOn(byte value)
        {
            return DllImport.i_PCIe3121_Set4DigitalOutputsOn(handle, value);
        }

        public Int32 Set4DigitalOutputsOff(byte value)
        {
            return DllImport.i_PCIe3121_Set4DigitalOutputsOff(handle, value);
        }

        /// <summary>
        /// Named with Outputs but forwards to the singular native
        /// i_PCIe3121_Get1DigitalOutputStatus.
        /// </summary>
        public Int32 Get1DigitalOutputsStatus(byte channel, ref byte outputStatus)
        {
            return DllImport.i_PCIe3121_Get1DigitalOutputStatus(handle, channel, ref outputStatus);
        }

        public Int32 Get4DigitalOutputsStatus(ref byte outputStatus)
        {
            return DllImport.i_PCIe3121_Get4DigitalOutputsStatus(handle, ref outputStatus);
        }

        public Int32 Read1DigitalInput(byte channel, ref byte inputValue)
        {
            return DllImport.i_PCIe3121_Read1DigitalInput(handle, channel, ref inputValue);
        }

        public Int32 Read4DigitalInputs(ref byte inputValues)
        {
            return DllImport.i_PCIe3121_Read4DigitalInputs(handle, ref inputValues);
        }

        /// <summary>
        /// Virtual, like the other On methods, so a derived class can act on timer events before
        /// the subscribers run.
        /// </summary>
        protected virtual void OnTimerEventReceived(TimerEventArgs eventArgs)
        {
            if (TimerEventReceived != null)
            {
                TimerEventReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// interruptFlag is forwarded as the native interruptEnabled. Timer interrupts reach
        /// TimerEventReceived only if SetBoardIntRoutine has also installed the routine.
        /// </summary>
        public Int32 InitAndStartTimer(
            byte timerNb,
            byte mode,
            byte timeBase,
            byte outputMode,
            byte interruptFlag,
            UInt16 reloadValue,
            byte watchdogEnabled)
        {
            return DllImport.i_PCIe3121_InitAndStartTimer(
                handle,
                timerNb,
                mode,
                timeBase,
                outputMode,
                interruptFlag,
                reloadValue,
                watchdogEnabled);
        }

        public Int32 StopTimer(byte timerNb)
        {
            return DllImport.i_PCIe3121_StopTimer(
                handle,
                timerNb);
        }

        public Int32 ReadTimerStatus(
            byte timerNb,
            ref byte status,
            ref byte softwareTriggerStatus,
            ref UInt16 value
            )
        {
            return DllImport.i_PCIe3121_ReadTimerStatus(
                handle,
                timerNb,
                ref status,
                ref softwareTriggerStatus,
                ref value);
        }

        public Int32 TriggerTimer(byte timerNb)
        {
            return DllImport.i_PCIe3121_TriggerTimer(
                handle,
                timerNb);
        }

        protected virtual void OnAnalogInputEventReceived(AnalogInputEventArgs eventArgs)
        {
            if (AnalogInputEventReceived != null)
            {
                AnalogInputEventReceived(this, eventArgs);
            }
        }

        protected virtual void OnEndOfSequenceEventReceived(EndOfSequenceEventArgs eventArgs)
        {
            if (EndOfSequenceEventReceived != null)
            {
                EndOfSequenceEventReceived(this, eventArgs);
            }
        }

        public Int32 SetAnalogInputMode(byte inputMode)
        {
            return DllImport.i_PCIe3121_SetAnalogInputMode(
                handle,
                inputMode);
        }

        public Int32 GetAnalogInputMode(
            ref byte inputMode
            )
        {
            return DllImport.i_PCIe3121_GetAnalogInputMode(
                handle,
                ref inputMode);
        }

        /// <summary>
        /// The arrays are forwarded as they are; nothing here compares their lengths with
        /// channelCount.
        /// </summary>
        public Int32 InitAndStartAnalogInputSequence(
            UInt32 sequenceCount,
            UInt32 sequenceBeforeInterrupt,
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            UInt32 convertingTime,
            UInt32 delayTime,
            byte softTriggerMode,
            byte extTriggerMode,
            UInt32 sequenceTriggerCount
            )
        {
            return DllImport.i_PCIe3121_InitAndStartAnalogInputSequence(
                handle,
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
                sequenceTriggerCount);
        }

        public Int32 StopAnalogAcquisition()
        {
            return DllImport.i_PCIe3121_StopAnalogAcquisition(
                handle);
        }

        /// <summary>
        /// Returns the native int result directly; the caller allocates data, and the marshalled
        /// array pointer lets the native call fill it in place.
        /// </summary>
        public int ReadSequenceData(
            UInt32 size,
            UInt16[] data
            )
        {
            return DllImport.l_PCIe3121_ReadSequenceData(
                handle,
                size,
                data);
        }

        public Int32 ReadMoreAnalogInputs(
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            UInt32 convertingTime,
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            UInt16[] value)
        {
            return DllImport.i_PCIe3121_ReadMoreAnalogInputs(
                handle,
                channelCount,
                channelArray,
                gainArray,
                polarityArray,
                convertingTime,
                interruptFlag,
                softTriggerMode,
                extTriggerMode,
                value);
        }

        public Int32 Read1AnalogInput(
            byte channelIndex,
            byte gain,
            byte polarity,
            UInt32 convertingTime,
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            ref UInt16 value)
        {
            return DllImport.i_PCIe3121_Read1AnalogInput(
                handle,
                channelIndex,
                gain,
                polarity,
                convertingTime,
                interruptFlag,
                softTriggerMode,
                extTriggerMode,
                ref value);
        }

        /// <summary>
        /// value receives a native pointer that this wrapper neither reads nor frees.
        /// </summary>
        public Int32 InitAndStartAutoRefreshAcquisition(
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            UInt32 convertingTime,
            ref IntPtr value)
        {
            return DllImport.i_PCIe3121_InitAndStartAutoRefreshAcquisition(
                handle,
                channelCount,
                channelArray,
                gainArray,
                polarityArray,
                convertingTime,
                ref value);
        }

        public Int32 TriggerAnalogAcquisition()
        {
            return DllImport.i_PCIe3121_TriggerAnalogAcquisition(
                handle);
        }

        public Int32 GetAnalogInputChannelsNbr(
            ref byte analogInputCount)
        {
            return DllImport.i_PCIe3121_GetAnalogInputChannelsNbr(
                handle,
                ref analogInputCount);
        }

        public Int32 Write1AnalogOutput(
            byte channel,
            byte polarity,
            ushort value
            )
        {
            return DllImport.i_PCIe3121_Write1AnalogOutput(
                handle,
                channel,
                polarity,
                value);
        }

        /// <summary>
        /// channelCount is the only count passed to native code for the three arrays.
        /// </summary>
        public Int32 WriteMoreAnalogOutputs(
            byte   channelCount,
            byte[] channelArray,
            byte[] polarityArray,
            UInt16[] valueArray
            )
        {
            return DllImport.i_PCIe3121_WriteMoreAnalogOutputs(
                handle,
                channelCount,
                channelArray,
                polarityArray,
                valueArray
                );
        }

        /// <summary>
        /// The load-logic calls pass raw 32-bit words, which this class does not interpret.
        /// </summary>
        public Int32 LoadLogicCommand(
            UInt32 command
            )
        {
            return DllImport.i_PCIe3121_LoadLogicCommand(
                handle,
                command
                );
        }

        public Int32 LoadLogicWrite(
            UInt32 data
            )
        {
            return DllImport.i_PCIe3121_LoadLogicWrite(
                handle,
                data
                );
        }

        public Int32 LoadLogicRead(
            out UInt32 data
            )
        {
            return DllImport.i_PCIe3121_LoadLogicRead(
                handle,
                out data
                );
        }

        public Int32 GetLoadLogicStatus(
            out byte status
            )
        {
            return DllImport.i_PCIe3121_GetLoadLogicStatus(
                handle,
                out status
                );
        }

        /// <summary>
        /// The native call assigns the out parameter, and the version arrives as one 32-bit value
        /// that is not decoded here.
        /// </summary>
        public Int32 GetFirmwareVersion(
            out UInt32 version
            )
        {
            return DllImport.i_PCIe3121_GetFirmwareVersion(
                handle,
                out version
                );
        }
    }
}
