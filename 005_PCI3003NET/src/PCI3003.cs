/*
 * Wraps one opened PCI3003 board: OpenBoard checks the board count, opens the board by index and
 * returns an instance holding the native handle, or null with a console message on failure. Every
 * other method forwards to the matching DllImport function with that handle and returns its status
 * widened to int. After SetBoardIntRoutine registers InterruptFunction, the driver calls it on
 * interrupts; it picks one event from the source bits and raises it with a reused argument object.
 * The finalizer closes the board when the instance is collected.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace PCI3003_NET
{
    public class PCI3003
    {
        // Declare event handlers
        public delegate void AnalogInputEventHandler(object source, AnalogInputEventArgs args);
        public delegate void EndOfSequenceEventHandler(object source, EndOfSequenceEventArgs args);
        public delegate void PldFifoOverflowEventHandler(object source);

        // Declare the events
        public event AnalogInputEventHandler AnalogInputEventReceived;
        public event EndOfSequenceEventHandler EndOfSequenceEventReceived;
        public event PldFifoOverflowEventHandler PldFifoOverflowEventReceived;

        // Declare local attributes
        private int index;
        /// <summary>
        /// Native handle from i_PCI3003_OpenBoardViaIndex; passed to every driver call and closed
        /// by the finalizer.
        /// </summary>
        private nint handle;
        /// <summary>
        /// One args object per event kind, created once and refilled on each interrupt, so a
        /// handler that keeps the reference sees its values overwritten later.
        /// </summary>
        private AnalogInputEventArgs analogInputEventArgs;
        private EndOfSequenceEventArgs endOfSequenceEventArgs;
        /// <summary>
        /// Held in a field so the delegate given to the driver stays reachable as long as this
        /// instance is, which keeps the native callback pointer valid.
        /// </summary>
        private DllImport.InterruptFunctionEventHandler interruptFunctionHandler;

        // Default constructor
        private PCI3003()
        {
            // The constructor is private, so instances come only from OpenBoard; -1 and a zero
            // handle mark an instance not yet bound, and OpenBoard sets both right after
            // construction.
            index = -1;
            handle = IntPtr.Zero;
            analogInputEventArgs = new AnalogInputEventArgs();
            endOfSequenceEventArgs = new EndOfSequenceEventArgs();
            interruptFunctionHandler = new DllImport.InterruptFunctionEventHandler(InterruptFunction);
            GC.KeepAlive(interruptFunctionHandler);
        }

        // Destructor
        ~PCI3003()
        {
            // Close the board
            DllImport.i_PCI3003_CloseBoard(this.handle);

            // Reset index & handle
            index = -1;
            handle = IntPtr.Zero;
        }

        /// <summary>
        /// Returns null when the count query fails, when index is outside 0..count-1, or when the
        /// open call fails; e.g. with 2 boards, index 2 prints "index not valid" and returns null.
        /// The byte cast is lossless after that check because the count itself is a byte.
        /// </summary>
        public static PCI3003 OpenBoard(int index)
        {
            int result = 0;
            nint deviceHandle = IntPtr.Zero;

            // result keeps the board count for the range check below.
            if ((result = GetBoardNumber()) == -1)
            {
                Console.WriteLine("GetBoardNumber failed");
                return null;
            }
            else if (index < 0 || index >= result)
            {
                Console.WriteLine("index not valid");
                return null;
            }
            else if (DllImport.i_PCI3003_OpenBoardViaIndex((Byte)index, ref deviceHandle) != 0)
            {
                Console.WriteLine("i_PCI3003_OpenBoardViaIndex failed");
                return null;
            }
            else
            {
                // The handle is assigned only after a successful open, so a returned instance
                // always carries a driver handle.
                PCI3003 pci3003 = new PCI3003();
                pci3003.index = index;
                pci3003.handle = deviceHandle;
                return pci3003;
            }
        }

        /// <summary>
        /// Returns the count (0 to 255) on success and -1 when the driver reports a nonzero status,
        /// so -1 cannot be confused with a count.
        /// </summary>
        public static int GetBoardNumber()
        {
            byte nbr = 0;

            // Count the number of boards connected
            if (DllImport.i_PCI3003_GetNumberOfBoards(ref nbr) != 0)
            {
                return -1;
            }
            else
            {
                return nbr;
            }
        }

        /// <summary>
        /// Raises the overflow event with no arguments; nothing happens when no handler is
        /// attached.
        /// </summary>
        protected virtual void OnPldFifoOverflowEventReceived()
        {
            // Raise the event by using the () operator.
            if (PldFifoOverflowEventReceived != null)
                PldFifoOverflowEventReceived(this);
        }

        /// <summary>
        /// Only one event fires per call, checked in the order overflow (0x10), analog input
        /// (0x04), end of sequence (0x01); e.g. source 0x15 raises only the overflow event and 0x05
        /// only the analog input event. A source with none of these bits raises nothing.
        /// </summary>
        private void InterruptFunction(nint handle, byte overflow, uint source, uint mask, nint args, uint argsSize)
        {
            // FIFO overflow
            if((source & 0x00000010) == 0x00000010)
            {
                this.OnPldFifoOverflowEventReceived();
            }

            // Analog input
            else if((source & 0x00000004) == 0x00000004)
            {
                // Only the mask, overflow flag and count are forwarded here; args is not read for
                // this source.
                analogInputEventArgs.InterruptMask = mask;
                analogInputEventArgs.FifoOverflow = overflow;
                analogInputEventArgs.ArgsSize = argsSize;
                this.OnAnalogInputEventReceived(this.analogInputEventArgs);
            }

            // EndOfSequence
            else if ((source & 0x00000001) == 0x00000001)
            {
                // Declare byte array
                Byte[] buffer = new Byte[argsSize * 2];   

                // argsSize counts 16-bit values, so the copy takes argsSize * 2 bytes: for
                // argsSize 3, six bytes become three ushorts.
                endOfSequenceEventArgs.InterruptMask = mask;
                this.endOfSequenceEventArgs.FifoOverflow = overflow;
                endOfSequenceEventArgs.ArgsSize = argsSize;

                // Copy data from unmanaged memory to managed memory
                Marshal.Copy(args, buffer, 0, (int)(argsSize * 2));

                // Grow Args when more values arrive than it holds
                if (endOfSequenceEventArgs.Args.Length < argsSize)
                    endOfSequenceEventArgs.Args = new ushort[argsSize];

                // Extract channels' data
                for (int i = 0; i < argsSize; i++)
                {
                    // Each byte pair is decoded in the machine's byte order; Args only grows, so
                    // after a shorter sequence the entries beyond ArgsSize still hold earlier
                    // values and only the first ArgsSize are current.
                    endOfSequenceEventArgs.Args[i] = BitConverter.ToUInt16(buffer, i * 2);
                }
                // Handlers run inside this callback before it returns to the driver.
                this.OnEndOfSequenceEventReceived(this.endOfSequenceEventArgs);
            }
        }

        /// <summary>
        /// Hands the driver the delegate stored in the constructor, not a new one, so the pointer
        /// it keeps stays tied to this instance's lifetime.
        /// </summary>
        public int SetBoardIntRoutine()
        {
            return DllImport.i_PCI3003_SetBoardIntRoutine(this.handle, this.interruptFunctionHandler);
        }

        /// <summary>
        /// Undoes SetBoardIntRoutine for this board.
        /// </summary>
        public int ResetBoardIntRoutine()
        {
            return DllImport.i_PCI3003_ResetBoardIntRoutine(this.handle);
        }

        /// <summary>
        /// These wrappers return the driver's 16-bit status widened to int without checking it;
        /// callers test for nonzero themselves.
        /// </summary>
        public int SetDigitalOutputMemoryOn()
        {
            return DllImport.i_PCI3003_SetDigitalOutputMemoryOn(this.handle);
        }

        public int SetDigitalOutputMemoryOff()
        {
            return DllImport.i_PCI3003_SetDigitalOutputMemoryOff(this.handle);
        }

        public int Set1DigitalOutputOn(byte channel)
        {
            return DllImport.i_PCI3003_Set1DigitalOutputOn(this.handle, channel);
        }

        public int Set1DigitalOutputOff(byte channel)
        {
            return DllImport.i_PCI3003_Set1DigitalOutputOff(this.handle, channel);
        }

        public int Set4DigitalOutputsOn(byte value)
        {
            return DllImport.i_PCI3003_Set4DigitalOutputsOn(this.handle, value);
        }

        public int Set4DigitalOutputsOff(byte value)
        {
            return DllImport.i_PCI3003_Set4DigitalOutputsOff(this.handle, value);
        }

        /// <summary>
        /// The result is written into the caller's ref variable; the return value is only the
        /// status.
        /// </summary>
        public int Get1DigitalOutputsStatus(byte channel, ref byte outputStatus)
        {
            return DllImport.i_PCI3003_Get1DigitalOutputStatus(this.handle, channel, ref outputStatus);
        }

        public int Get4DigitalOutputsStatus(ref byte outputStatus)
        {
            return DllImport.i_PCI3003_Get4DigitalOutputsStatus(this.handle, ref outputStatus);
        }

        public int Read1DigitalInput(byte channel, ref byte inputValue)
        {
            return DllImport.i_PCI3003_Read1DigitalInput(this.handle, channel, ref inputValue);
        }

        public int Read4DigitalInputs(ref byte inputValues)
        {
            return DllImport.i_PCI3003_Read4DigitalInputs(this.handle, ref inputValues);
        }

        /// <summary>
        /// Raises the analog input event; with no subscribers the interrupt data is not kept
        /// anywhere.
        /// </summary>
        protected virtual void OnAnalogInputEventReceived(AnalogInputEventArgs eventArgs)
        {
            // Raise the event by using the () operator.
            if (AnalogInputEventReceived != null)
                AnalogInputEventReceived(this, eventArgs);
        }

        protected virtual void OnEndOfSequenceEventReceived(EndOfSequenceEventArgs eventArgs)
        {
            // Raise the event by using the () operator.
            if (EndOfSequenceEventReceived != null)
                EndOfSequenceEventReceived(this, eventArgs);
        }

        /// <summary>
        /// Forwards all sequence settings unchanged; the channel, gain and polarity arrays are not
        /// checked against channelCount here.
        /// </summary>
        public int InitAndStartAnalogInputSequence(uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount, uint hardwareTriggerCount)
        {
            return DllImport.i_PCI3003_InitAndStartAnalogInputSequence(this.handle, sequenceCount, sequenceBeforeInterrupt, channelCount, channelArray, gainArray, polarityArray, convertingTime, delayTime, softTriggerMode, extTriggerMode, sequenceTriggerCount, hardwareTriggerCount);
        }

        public int StopAnalogAcquisition()
        {
            return DllImport.i_PCI3003_StopAnalogAcquisition(this.handle);
        }

        /// <summary>
        /// Returns the driver's 32-bit result rather than a 16-bit status; data must be allocated
        /// by the caller.
        /// </summary>
        public int ReadSequenceData(uint size, ushort[] data)
        {
            return DllImport.l_PCI3003_ReadSequenceData(this.handle, size, data);
        }

        /// <summary>
        /// value must be allocated by the caller; the driver writes the readings into it.
        /// </summary>
        public int ReadMoreAnalogInputs(byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ushort[] value)
        {
            return DllImport.i_PCI3003_ReadMoreAnalogInputs(this.handle, channelCount, channelArray, gainArray, polarityArray, convertingTime, interruptFlag, softTriggerMode, extTriggerMode, value);
        }

        public int Read1AnalogInput(byte channelIndex, byte gain, byte polarity, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ref ushort value)
        {
            return DllImport.i_PCI3003_Read1AnalogInput(this.handle, channelIndex, gain, polarity, convertingTime, interruptFlag, softTriggerMode, extTriggerMode, ref value);
        }

        /// <summary>
        /// Forwards a software trigger request to the driver for this board.
        /// </summary>
        public int TriggerAnalogAcquisition()
        {
            return DllImport.i_PCI3003_TriggerAnalogAcquisition(this.handle);
        }

        /// <summary>
        /// The count comes back through analogInputCount; the return value is the status.
        /// </summary>
        public int GetAnalogInputChannelsNbr(ref byte analogInputCount)
        {
            return DllImport.i_PCI3003_GetAnalogInputChannelsNbr(this.handle, ref analogInputCount);
        }
    }
}
