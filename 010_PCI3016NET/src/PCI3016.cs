/*
 * Wraps one opened PCI3016 board around the native imports. OpenBoard checks the requested index
 * against the board count, opens that board and returns an instance holding its handle, or prints
 * a message and returns null. Most instance methods pass that handle and their arguments to one
 * import and return its status unchanged. Once SetBoardIntRoutine registers InterruptFunction,
 * each native interrupt is decoded from its source bits into one of four events. The finalizer
 * closes the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace PCI3016_NET
{
    public class PCI3016
    {
        /// <summary>
        /// The overflow handler gets no argument object, because InterruptFunction raises it before
        /// reading mask, overflow or args.
        /// </summary>
        public delegate void PldFifoOverflowEventHandler(Object source);

        public delegate void CounterTimerWatchdogEventHandler(Object source, CounterTimerWatchdogEventArgs args);

        public delegate void AnalogInputEventHandler(Object source, AnalogInputEventArgs args);

        public delegate void EndOfSequenceEventHandler(Object source, EndOfSequenceEventArgs args);

        /// <summary>
        /// Raised from InterruptFunction, so handlers run on whichever thread the native library
        /// uses for its callback.
        /// </summary>
        public event CounterTimerWatchdogEventHandler CounterTimerWatchdogEventReceived;

        public event AnalogInputEventHandler AnalogInputEventReceived;

        public event EndOfSequenceEventHandler EndOfSequenceEventReceived;

        public event PldFifoOverflowEventHandler PldFifoOverflowEventReceived;

        /// <summary>
        /// Holds -1 until OpenBoard's object initializer sets the validated board index; the
        /// finalizer resets it to -1.
        /// </summary>
        private int index;
        private IntPtr handle;
        /// <summary>
        /// Each argument object is created once and overwritten on every matching interrupt. A
        /// handler that keeps a reference therefore sees later interrupts' values rather than a
        /// snapshot.
        /// </summary>
        private CounterTimerWatchdogEventArgs counterTimerWatchdogEventArgs;
        private AnalogInputEventArgs analogInputEventArgs;
        private EndOfSequenceEventArgs endOfSequenceEventArgs;
        /// <summary>
        /// Keeps the delegate reachable for the life of the instance, so the function pointer
        /// handed over by SetBoardIntRoutine stays callable.
        /// </summary>
        private DllImport.InterruptFunctionEventHandler interruptFunctionHandler;

        /// <summary>
        /// Private, so instances come only from OpenBoard, whose object initializer overwrites
        /// index and handle right after this constructor runs.
        /// </summary>
        private PCI3016()
        {
            index = -1;
            handle = IntPtr.Zero;
            counterTimerWatchdogEventArgs = new CounterTimerWatchdogEventArgs();
            analogInputEventArgs = new AnalogInputEventArgs();
            endOfSequenceEventArgs = new EndOfSequenceEventArgs();
            interruptFunctionHandler = InterruptFunction;
            // KeepAlive marks the delegate reachable only up to this call; after the constructor,
            // the interruptFunctionHandler field keeps it alive.
            GC.KeepAlive(interruptFunctionHandler);
        }

        ~PCI3016()
        {
            DllImport.i_PCI3016_CloseBoard(handle);
            index = -1;
            handle = IntPtr.Zero;
        }

        /// <summary>
        /// Returns null on each failure, after printing which step failed. Example: with two
        /// boards, index 0 or 1 is opened, while 2 or -1 prints "index not valid"; with no boards,
        /// every index fails the range check.
        /// </summary>
        public static PCI3016 OpenBoard(int index)
        {
            int boardCount;
            IntPtr handle = IntPtr.Zero;

            // A native failure arrives as -1, distinct from a count of zero boards.
            if ((boardCount = GetBoardNumber()) == -1)
            {
                Console.WriteLine("GetBoardNumber failed");
                return null;
            }

            // Checking before the byte cast keeps index in 0..254, since the count is at most 255.
            if (index < 0 || index >= boardCount)
            {
                Console.WriteLine("index not valid");
                return null;
            }

            if (DllImport.i_PCI3016_OpenBoardViaIndex((byte)index, ref handle) != 0)
            {
                Console.WriteLine("i_PCI3016_OpenBoardViaIndex failed");
                return null;
            }

            return new PCI3016 { index = index, handle = handle };
        }

        /// <summary>
        /// Returns the board count (0 to 255), or -1 when the native call returns nonzero. It is
        /// static, so it works before any board is opened.
        /// </summary>
        public static int GetBoardNumber()
        {
            byte boardCount = 0;

            if (DllImport.i_PCI3016_GetNumberOfBoards(ref boardCount) != 0)
            {
                return -1;
            }

            return boardCount;
        }

        protected virtual void OnPldFifoOverflowEventReceived()
        {
            if (PldFifoOverflowEventReceived != null)
            {
                PldFifoOverflowEventReceived(this);
            }
        }

        /// <summary>
        /// Invoked by the native library for each interrupt. It tests the source bits in a fixed
        /// order (FIFO overflow, counter/timer, analog input, end of sequence) and raises only the
        /// first match before returning, so one call yields at most one event. Example: source 6
        /// has bits 1 and 2 set and raises only the counter/timer event; source 0 raises none.
        /// </summary>
        private void InterruptFunction(IntPtr handle, byte overflow, uint source, uint mask, IntPtr args, uint argsSize)
        {
            const uint PCI3016_NET_INT_END_OF_SEQUENCE = 1 << 0;
            const uint PCI3016_NET_INT_COUNTER_TIMER = 1 << 1;
            const uint PCI3016_NET_INT_ANA = 1 << 2;
            const uint PCI3016_NET_INT_PLD_FIFO_OVERFLOW = 1 << 4;

            // Overflow takes precedence over every other bit; mask, overflow and args are not read
            // for it.
            if ((source & PCI3016_NET_INT_PLD_FIFO_OVERFLOW) == (PCI3016_NET_INT_PLD_FIFO_OVERFLOW))
            {
                OnPldFifoOverflowEventReceived();
                return;
            }

            if ((source & PCI3016_NET_INT_COUNTER_TIMER) == (PCI3016_NET_INT_COUNTER_TIMER))
            {
                // Counter/timer events get no argsSize or args data.
                counterTimerWatchdogEventArgs.InterruptMask = mask;
                counterTimerWatchdogEventArgs.FifoOverflow = overflow;

                OnCounterTimerWatchdogEventReceived(counterTimerWatchdogEventArgs);
                return;
            }

            if ((source & PCI3016_NET_INT_ANA) == (PCI3016_NET_INT_ANA))
            {
                // Analog-input events get the size but not the args data.
                analogInputEventArgs.InterruptMask = mask;
                analogInputEventArgs.FifoOverflow = overflow;
                analogInputEventArgs.ArgsSize = argsSize;

                OnAnalogInputEventReceived(analogInputEventArgs);
                return;
            }

            // Only this path reads args: argsSize 16-bit values are copied out as bytes. Example:
            // argsSize 3 copies 6 bytes and fills Args[0] to Args[2]; argsSize 0 copies nothing.
            if ((source & PCI3016_NET_INT_END_OF_SEQUENCE) == (PCI3016_NET_INT_END_OF_SEQUENCE))
            {
                byte[] ManagedArray = new byte[argsSize * 2];
                endOfSequenceEventArgs.InterruptMask = mask;
                endOfSequenceEventArgs.FifoOverflow = overflow;
                endOfSequenceEventArgs.ArgsSize = argsSize;

                Marshal.Copy(args, ManagedArray, 0, (int)(argsSize * 2));

                // Args only grows. Its first 16 slots cover argsSize up to 16; argsSize 20
                // replaces it with 20 slots, and a later argsSize 4 keeps those 20. Entries past
                // ArgsSize can therefore hold values from an earlier interrupt, so ArgsSize, not
                // Args.Length, gives the valid count.
                if (endOfSequenceEventArgs.Args.Length < argsSize)
                {
                    endOfSequenceEventArgs.Args = new UInt16[argsSize];
                }

                for (int i = 0; i < argsSize; i++)
                {
                    // BitConverter uses the platform's byte order, the same order the native side
                    // used when it stored the values in this process.
                    endOfSequenceEventArgs.Args[i] = BitConverter.ToUInt16(ManagedArray, i * 2);
                }

                OnEndOfSequenceEventReceived(endOfSequenceEventArgs);
            }
        }

        /// <summary>
        /// Passes the stored delegate rather than a new one, so the function pointer the library
        /// keeps refers to an object that lives as long as this instance.
        /// </summary>
        public int SetBoardIntRoutine()
        {
            return DllImport.i_PCI3016_SetBoardIntRoutine(handle, interruptFunctionHandler);
        }

        public int ResetBoardIntRoutine()
        {
            return DllImport.i_PCI3016_ResetBoardIntRoutine(handle);
        }

        public int SetDigitalOutputMemoryOn()
        {
            return DllImport.i_PCI3016_SetDigitalOutputMemoryOn(handle);
        }

        public int SetDigitalOutputMemoryOff()
        {
            return DllImport.i_PCI3016_SetDigitalOutputMemoryOff(handle);
        }

        /// <summary>
        /// The channel is not checked here; the byte goes to the native call as is.
        /// </summary>
        public int Set1DigitalOutputOn(byte channel)
        {
            return DllImport.i_PCI3016_Set1DigitalOutputOn(handle, channel);
        }

        public int Set1DigitalOutputOff(byte channel)
        {
            return DllImport.i_PCI3016_Set1DigitalOutputOff(handle, channel);
        }

        public int Set4DigitalOutputsOn(byte value)
        {
            return DllImport.i_PCI3016_Set4DigitalOutputsOn(handle, value);
        }

        public int Set4DigitalOutputsOff(byte value)
        {
            return DllImport.i_PCI3016_Set4DigitalOutputsOff(handle, value);
        }

        public int Get1DigitalOutputsStatus(byte channel, ref byte outputStatus)
        {
            return DllImport.i_PCI3016_Get1DigitalOutputStatus(handle, channel, ref outputStatus);
        }

        public int Get4DigitalOutputsStatus(ref byte outputStatus)
        {
            return DllImport.i_PCI3016_Get4DigitalOutputsStatus(handle, ref outputStatus);
        }

        public int Read1DigitalInput(byte channel, ref byte inputValue)
        {
            return DllImport.i_PCI3016_Read1DigitalInput(handle, channel, ref inputValue);
        }

        public int Read4DigitalInputs(ref byte inputValues)
        {
            return DllImport.i_PCI3016_Read4DigitalInputs(handle, ref inputValues);
        }

        protected virtual void OnCounterTimerWatchdogEventReceived(CounterTimerWatchdogEventArgs eventArgs)
        {
            if (CounterTimerWatchdogEventReceived != null)
            {
                CounterTimerWatchdogEventReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// index here selects the counter, timer or watchdog unit and is unrelated to the board
        /// index field. All nine settings are forwarded unchanged.
        /// </summary>
        public int InitAndStartCounterTimerWatchdog(byte function, byte index, byte interruptFlag, ushort reloadValue,
            byte timerWatchdogTimeBase, byte counterTimerOutputMode, byte timerMode, byte counterDirection, byte counterLevel)
        {
            return DllImport.i_PCI3016_InitAndStartCounterTimerWatchdog(handle, function, index, interruptFlag, reloadValue,
                timerWatchdogTimeBase, counterTimerOutputMode, timerMode, counterDirection, counterLevel);
        }

        public int StopCounterTimerWatchdog(byte index)
        {
            return DllImport.i_PCI3016_StopCounterTimerWatchdog(handle, index);
        }

        public int TriggerCounterTimerWatchdog(byte index)
        {
            return DllImport.i_PCI3016_TriggerCounterTimerWatchdog(handle, index);
        }

        /// <summary>
        /// Fills four caller variables in one native call through the ref parameters.
        /// </summary>
        public int ReadCounterStatus(byte index, ref byte status, ref byte clear, ref byte softwareTriggerStatus, ref UInt16 value)
        {
            return DllImport.i_PCI3016_ReadCounterStatus(handle, index, ref status, ref clear, ref softwareTriggerStatus, ref value);
        }

        public int ReadCounterValue(byte index, ref UInt16 value)
        {
            return DllImport.i_PCI3016_ReadCounterValue(handle, index, ref value);
        }

        public int ClearCounter(byte index)
        {
            return DllImport.i_PCI3016_ClearCounter(handle, index);
        }

        public int ReadTimerStatus(byte index, ref byte status, ref byte softwareTriggerStatus, ref UInt16 value)
        {
            return DllImport.i_PCI3016_ReadTimerStatus(handle, index, ref status, ref softwareTriggerStatus, ref value);
        }

        public int ReadTimerValue(byte index, ref UInt16 value)
        {
            return DllImport.i_PCI3016_ReadTimerValue(handle, index, ref value);
        }

        public int ReadWatchdogStatus(ref byte status, ref byte softwareTriggerStatus, ref UInt16 value)
        {
            return DllImport.i_PCI3016_ReadWatchdogStatus(handle, ref status, ref softwareTriggerStatus, ref value);
        }

        public int ReadWatchdogValue(ref UInt16 value)
        {
            return DllImport.i_PCI3016_ReadWatchdogValue(handle, ref value);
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

        public int SetAnalogInputMode(byte inputMode)
        {
            return DllImport.i_PCI3016_SetAnalogInputMode(handle, inputMode);
        }

        public int GetAnalogInputMode(ref byte inputMode)
        {
            return DllImport.i_PCI3016_GetAnalogInputMode(handle, ref inputMode);
        }

        /// <summary>
        /// No check is made on the arrays. Each needs at least channelCount entries, since only
        /// that count travels to the native side with the array pointers.
        /// </summary>
        public int InitAndStartAnalogInputSequence(uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount,
            byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode,
            byte extTriggerMode, uint sequenceTriggerCount)
        {
            return DllImport.i_PCI3016_InitAndStartAnalogInputSequence(handle, sequenceCount, sequenceBeforeInterrupt, channelCount,
                channelArray, gainArray, polarityArray, convertingTime, delayTime, softTriggerMode,
                extTriggerMode, sequenceTriggerCount);
        }

        public int StopAnalogAcquisition()
        {
            return DllImport.i_PCI3016_StopAnalogAcquisition(handle);
        }

        /// <summary>
        /// Returns the native Int32 result directly; this is the one wrapper whose import does not
        /// return Int16.
        /// </summary>
        public int ReadSequenceData(uint size, ushort[] data)
        {
            return DllImport.l_PCI3016_ReadSequenceData(handle, size, data);
        }

        public int ReadMoreAnalogInputs(
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            uint convertingTime,
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            ushort[] value)
        {
            return DllImport.i_PCI3016_ReadMoreAnalogInputs(handle, channelCount, channelArray, gainArray, polarityArray,
                convertingTime, interruptFlag, softTriggerMode, extTriggerMode, value);
        }

        public int Read1AnalogInput(
            byte channelIndex,
            byte gain,
            byte polarity,
            uint convertingTime,
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            ref ushort value)
        {
            return DllImport.i_PCI3016_Read1AnalogInput(handle, channelIndex, gain, polarity, convertingTime, interruptFlag,
                softTriggerMode, extTriggerMode, ref value);
        }

        /// <summary>
        /// On success, value holds a pointer set by the native library; this wrapper neither reads
        /// nor copies from it.
        /// </summary>
        public int InitAndStartAutoRefreshAcquisition(
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            uint convertingTime,
            ref IntPtr value)
        {
            return DllImport.i_PCI3016_InitAndStartAutoRefreshAcquisition(handle, channelCount, channelArray, gainArray,
                polarityArray, convertingTime, ref value);
        }

        public int TriggerAnalogAcquisition()
        {
            return DllImport.i_PCI3016_TriggerAnalogAcquisition(handle);
        }

        public int GetAnalogInputChannelsNbr(ref byte analogInputCount)
        {
            return DllImport.i_PCI3016_GetAnalogInputChannelsNbr(handle, ref analogInputCount);
        }

        public int GetAnalogInputResolution(ref byte resolution)
        {
            return DllImport.i_PCI3016_GetAnalogInputResolution(handle, ref resolution);
        }

        /// <summary>
        /// The only TTL wrapper that lets the caller choose the port.
        /// </summary>
        public int ReadTTLInputs(byte port, ref UInt16 inputValue)
        {
            return DllImport.i_PCI3016_ReadTTLInputs(handle, port, ref inputValue);
        }

        /// <summary>
        /// Always passes the fixed configuration byte 1; there is no parameter to choose another
        /// value.
        /// </summary>
        public int SetTTLPortConfiguration()
        {
            byte global_port_cfg = 1;
            return DllImport.i_PCI3016_SetTTLPortConfiguration(handle, global_port_cfg);
        }

        /// <summary>
        /// Port is fixed at 1 here, as in GetTTLOutputsStatus and SetTTLOutputsOn; mask goes
        /// through as 16 bits.
        /// </summary>
        public int SetTTLOutputsOff(ushort mask)
        {
            byte global_port_cfg = 1;
            return DllImport.i_PCI3016_SetTTLOutputsOff(handle, global_port_cfg, mask);
        }

        public int GetTTLOutputsStatus(ref UInt16 outputStatus)
        {
            byte global_port_cfg = 1;
            return DllImport.i_PCI3016_GetTTLOutputsStatus(handle, global_port_cfg, ref outputStatus);
        }

        public int SetTTLOutputsOn(ushort mask)
        {
            byte global_port_cfg = 1;
            return DllImport.i_PCI3016_SetTTLOutputsOn(handle, global_port_cfg, mask);
        }
    }
}
