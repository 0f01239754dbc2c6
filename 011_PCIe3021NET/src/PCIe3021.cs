using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace PCIe3021_NET
{
    /// <summary>
    /// Class definition of PCIe3021 module.
    /// </summary>
    unsafe public class PCIe3021
    {
        #region Definitions
        /// <summary>
        /// The index is -1 until OpenBoard assigns it, and again after finalization.
        /// </summary>
        private int index;
        /// <summary>
        /// Every wrapper method passes this handle to the native library. It is IntPtr.Zero until
        /// OpenBoard sets it through the object initializer.
        /// </summary>
        private IntPtr handle;
        /// <summary>
        /// These three argument objects are allocated once and reused for every interrupt. Handlers
        /// that keep data past the callback must copy it, because the next interrupt overwrites the
        /// fields.
        /// </summary>
        private TimerEventArgs timerEventArgs;
        private AnalogInputEventArgs analogInputEventArgs;
        private EndOfSequenceEventArgs endOfSequenceEventArgs;
        /* Delegate variables declaration, intialized in constructor */
        private DllImport.InterruptFunctionEventHandler interruptFunctionHandler;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor is private, so instances only come from OpenBoard, which opens the
        /// native handle first.
        /// </summary>
        private PCIe3021()
        {
            this.index = -1;
            this.handle = IntPtr.Zero;
            timerEventArgs = new TimerEventArgs();
            analogInputEventArgs = new AnalogInputEventArgs();
            endOfSequenceEventArgs = new EndOfSequenceEventArgs();
            // The delegate is stored in a field so that it lives as long as this instance. The
            // native side holds only a raw function pointer to it after SetBoardIntRoutine.
            interruptFunctionHandler = new DllImport.InterruptFunctionEventHandler(this.InterruptFunction);
            GC.KeepAlive(this.interruptFunctionHandler);
        }

        /// <summary>
        /// PCIe3021 destructor
        /// </summary>
        ~PCIe3021()
        {
            // The finalizer closes the native handle when the instance is collected. There is no
            // Dispose, so the board stays open until then.
            DllImport.i_PCIe3021_CloseBoard(this.handle);
            this.index = -1;
            this.handle = IntPtr.Zero;
        }

        /// <summary>
        /// This function performs an instance of PCIe3021 class and open device handle.
        /// </summary>
        /// <returns>PCIe3021 class : Board instance | null</returns>
        public static PCIe3021 OpenBoard(int index)
        {
            int numberOfBoard = 0;
            IntPtr handle = IntPtr.Zero;
            // GetBoardNumber reports failure as -1, which is distinct from a valid count of 0.
            if ((numberOfBoard = PCIe3021.GetBoardNumber()) == -1)
            {
                Console.WriteLine("GetBoardNumber failed");
                return null;
            }
            // The index is checked against the board count before the open is attempted. A null
            // return signals every failure path, with the reason written to the console.
            if ((index < 0) || (index >= numberOfBoard))
            {
                Console.WriteLine("index not valid");
                return null;
            }
            // The index is cast to byte, matching the native parameter.
            if (DllImport.i_PCIe3021_OpenBoardViaIndex((byte)index, ref handle) != 0)
            {
                Console.WriteLine("i_PCIe3021_OpenBoardViaIndex failed");
                return null;
            }
            // Fields are assigned through the object initializer after the private constructor has
            // set them to their closed defaults.
            return (new PCIe3021() { index = index, handle = handle });
        }
        #endregion

        #region General function
        /// <summary>
        /// This function returns the number of PCIe3021 connected the PC
        /// </summary>
        /// <returns>Number of PCIe3021 </returns>
        public static int GetBoardNumber()
        {
            byte boardNumber = 0;
            // A non-zero native return maps to -1; otherwise the count in 0..255 is returned.
            if ((DllImport.i_PCIe3021_GetNumberOfBoards(ref boardNumber)) != 0)
            {
                return -1;
            }
            return boardNumber;
        }
        #endregion

        #region Events 
        /// <summary>
        /// Delegate declaration allowing to register callback function for dealing analog Input event
        /// </summary>
        /// <param name="source">Source of call</param>
        /// <param name="args">Danalog Input event informations</param>
        public delegate void AnalogInputEventHandler(Object source, AnalogInputEventArgs args);

        /// <summary>
        /// Delegate declaration allowing to register callback function for dealing end of sequence event
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        public delegate void EndOfSequenceEventHandler(Object source, EndOfSequenceEventArgs args);

        /// <summary>
        /// Delegate declaration for PLD FIFO overflow event
        /// </summary>
        /// <param name="source">Object reference of PCIe3021</param>
        public delegate void PldFifoOverflowEventHandler(Object source);

        /// <summary>
        /// Occurs when a PLD FIFO overflow is detected. 
        /// </summary>
        public event PldFifoOverflowEventHandler PldFifoOverflowEventReceived;

        /// <summary>
        /// This method raises PldFifoOverflowEventReceived event.
        /// </summary>
        protected virtual void OnPldFifoOverflowEventReceived()
        {
            // The null check skips raising the event when no handler is attached. The handler runs
            // on the thread the native library uses for the interrupt callback.
            if (PldFifoOverflowEventReceived != null)
            {
                PldFifoOverflowEventReceived(this);
            }
        }

        /// <summary>
        /// Delegate declaration allowing to register callback function for dealing timer end of period event
        /// </summary>
        /// <param name="source">Source of call</param>
        /// <param name="args">Timer event informations</param>
        public delegate void TimerEventHandler(Object source, TimerEventArgs args);

        /// <summary>
        /// General interrupt callback function for PCIe3021 end of sequence, end of period timer, analog input and PLD FIFO overflow events.
        /// This function must not be called by the user.
        /// </summary>
        /// <param name="handle">Board instant handle caller</param>
        /// <param name="overflow">PLD FIFO overflow</param>
        /// <param name="source">Interrupt source : end of sequence | end of period timer | analog input | PLD FIFO overflow</param>
        /// <param name="mask">Identified interrupt source : moduleMask | softwareMask | fifoMask</param>
        /// <param name="args">Acquired data</param>
        /// <param name="argsSize">Size of acquired data array</param>
        private void InterruptFunction(IntPtr handle, byte overflow, UInt32 source, UInt32 mask, IntPtr args, UInt32 argsSize)
        {
            // The overflow event carries no arguments, so overflow, mask and args are dropped for
            // this source.
            if ((source & 16u) == 16u)
            {
                this.OnPldFifoOverflowEventReceived();
                return;
            }
            if ((source & 2u) == 2u)
            {
                // Only mask and overflow are forwarded to timer handlers; args and argsSize are
                // ignored here.
                this.timerEventArgs.InterruptMask = mask;
                this.timerEventArgs.FifoOverflow = overflow;
                this.OnTimerEventReceived(this.timerEventArgs);
                return;
            }
            if ((source & 4u) == 4u)
            {
                this.analogInputEventArgs.InterruptMask = mask;
                this.analogInputEventArgs.FifoOverflow = overflow;
                // ArgsSize is forwarded, but the sample buffer behind args is not copied for
                // analog input events.
                this.analogInputEventArgs.ArgsSize = argsSize;
                this.OnAnalogInputEventReceived(this.analogInputEventArgs);
                return;
            }
            if ((source & 1u) == 1u)
            {
                // args points to argsSize 16-bit samples, so 2 * argsSize bytes are copied. For
                // example, argsSize = 3 copies 6 bytes.
                byte[] tableau = new byte[argsSize*2];
                this.endOfSequenceEventArgs.InterruptMask = mask;
                this.endOfSequenceEventArgs.FifoOverflow = overflow;
                this.endOfSequenceEventArgs.ArgsSize = argsSize;
                // The native buffer is copied into managed memory before conversion. The args
                // pointer is only read during this callback.
                Marshal.Copy(args, tableau, 0, (int)argsSize * 2);
                for (int i = 0; i < argsSize; i++)
                {
                    // BitConverter uses the machine's byte order. Each pair of bytes at offset 2*i
                    // becomes sample i.
                    this.endOfSequenceEventArgs.Args[i] = BitConverter.ToUInt16(tableau, i * 2);
                }
                this.OnEndOfSequenceEventReceived(this.endOfSequenceEventArgs);
                return;
            }
        }
        #endregion
        
        #region Board instructions
        /// <summary>
        /// This function registers the callback function that will be associated to all the board interruptions.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int SetBoardIntRoutine()
        {
            // The stored delegate field is passed, not a new delegate, so the registered function
            // pointer stays backed by a live object.
            return (DllImport.i_PCIe3021_SetBoardIntRoutine(this.handle, interruptFunctionHandler));
        }

        /// <summary>
        /// This function deletes the callback function that is associated to all the board interruptions.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int ResetBoardIntRoutine()
        {
            return (DllImport.i_PCIe3021_ResetBoardIntRoutine(this.handle));
        }
        #endregion
        
        #region Digital Output instructions
        /// <summary>
        /// This method is enables digital output memory.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int SetDigitalOutputMemoryOn()
        {
            return (DllImport.i_PCIe3021_SetDigitalOutputMemoryOn(this.handle));
        }

        /// <summary>
        /// This method is disables digital output memory.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int SetDigitalOutputMemoryOff()
        {
            return (DllImport.i_PCIe3021_SetDigitalOutputMemoryOff(this.handle));
        }
       
        /// <summary>
        /// This method sets an individual digital output channel at logic level 1.
        /// </summary>
        /// <param name="channel">Channel index (from 0 to 3)</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Set1DigitalOutputOn(byte channel)
        {
            return (DllImport.i_PCIe3021_Set1DigitalOutputOn(this.handle, channel));
        }

        /// <summary>
        /// This method sets an individual digital output channel at logic level 0.
        /// </summary>
        /// <param name="channel">Channel index (from 0 to 3)</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Set1DigitalOutputOff(byte channel)
        {
            return (DllImport.i_PCIe3021_Set1DigitalOutputOff(this.handle, channel));
        }

        /// <summary>
        /// This function sets a group of digital output channels at logic level 1. The digital
        /// output value is predetermined by value. A logic 1 sets the specific digital output, a logic 0 leaves its previous state unchanged.
        /// </summary>
        /// <param name="value">The value must be comprised between 0x0 and 0xF.</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Set4DigitalOutputsOn(byte value)
        {
            return (DllImport.i_PCIe3021_Set4DigitalOutputsOn(this.handle, value));
        }

        /// <summary>
        /// This method sets a group of digital output channels at logic level 0. The digital
        /// output value is predetermined by value. A logic 1 sets the specific digital output, a logic 0 leaves its previous state unchanged.
        /// </summary>
        /// <param name="value">The value can take the value comprised between 0x0 and 0xF.</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Set4DigitalOutputsOff(byte value)
        {
            return (DllImport.i_PCIe3021_Set4DigitalOutputsOff(this.handle, value));
        }

        
        /// <summary>
        /// This method reads an individual digital output channel level
        /// </summary>
        /// <param name="channel">Channel index (from 0 to 3)</param>
        /// <param name="outputStatus">Argument to return digital output level (potential value :  0 or 1)</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Get1DigitalOutputsStatus(Byte channel, ref Byte outputStatus)
        {
            // outputStatus is filled by the native side only; its value on a non-zero return is
            // whatever the caller passed in.
            return (DllImport.i_PCIe3021_Get1DigitalOutputStatus(this.handle, channel, ref outputStatus));
        }

        /// <summary>
        /// This method reads four digital outputs level
        /// </summary>
        /// <param name="outputStatus">Argument to return digital output level (potential value :  0 or 1)</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Get4DigitalOutputsStatus(ref Byte outputStatus)
        {
            return (DllImport.i_PCIe3021_Get4DigitalOutputsStatus(this.handle, ref outputStatus));
        }
        #endregion

        #region Digital Input instructions
        /// <summary>
        /// This function reads an individual digital input channel level.
        /// </summary>
        /// <param name="channel">Channel index (from 0 to 3)</param>
        /// <param name="inputValue">Argument to return digital input level (potential value :  0 or 1)</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Read1DigitalInput(Byte channel, ref Byte inputValue)
        {
            return (DllImport.i_PCIe3021_Read1DigitalInput(this.handle, channel, ref inputValue));
        }

        /// <summary>
        /// This function reads group of digital input channels levels.
        /// </summary>
        /// <param name="inputValues">Argument to return logic input level (potential value :  0 or 1.)</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Read4DigitalInputs(ref Byte inputValues)
        {
            return (DllImport.i_PCIe3021_Read4DigitalInputs(this.handle, ref inputValues));
        }
        #endregion

        #region Timer features functions
        //Timer feature functions
        /// <summary>
        /// This method raises TimerEventReceived event.
        /// </summary>
        protected virtual void OnTimerEventReceived(TimerEventArgs eventArgs)
        {
            if (TimerEventReceived != null)
            {
                TimerEventReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// Occurs at the end of period
        /// </summary>
        public event TimerEventHandler TimerEventReceived;

        /// <summary>
        /// This method sets end of period timer. It allows to set timer mode, timer base with other parameters.
        /// </summary>
        /// <param name="mode">mode = 0 for 16-bit mode | mode = 1 for 32-bit mode </param>
        /// <param name="timeBase">(timeBase = 0 for 1 MHz | timeBase = 1 for 100 kHz | timeBase = 2 for 10 kHz | timeBase = 3 for 1 kHz</param>
        /// <param name="outputMode">outputMode = 0 for pulse output level (1 us) | outputMode = 1 for output level to logic 0</param>
        /// <param name="interruptFlag">0: no interrupt generated | 1 to 511: interrupt generated</param>
        /// <param name="reloadValue">The reload value will be decrement by time base until reaching zero</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int InitAndStartTimer(Byte mode, Byte timeBase, Byte outputMode, Byte interruptFlag, UInt16 reloadValue)
        {
            // interruptFlag is a byte, so values above 255 cannot be passed even though the
            // parameter doc mentions 511.
            return (DllImport.i_PCIe3021_InitAndStartTimer(this.handle, mode, timeBase, outputMode, interruptFlag, reloadValue));
        }

        /// <summary>
        /// This method stops end of period timer and reset counting registers.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int StopTimer()
        {
            return (DllImport.i_PCIe3021_StopTimer(this.handle));
        }

        /// <summary>
        /// This method reads the 32-bit counter and returned both timer status and software trigger status.
        /// </summary>
        /// <param name="status"> status = 1 : resetted to 0 immediately after | status = 0 : not resetted .</param>
        /// <param name="value">The 32-bit counter value must be comprised between 0x0 and 0xFFFFFFFF.</param>
        /// <param name="softwareTriggerStatus">status = 1 : resetted to 0 immediately after | status = 0 : not resetted .</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int ReadTimerStatus(ref Byte status, ref Byte softwareTriggerStatus, ref UInt16 value)
        {
            // value is a 16-bit reference, so only the low 16 bits of the counter reach the
            // caller.
            return (DllImport.i_PCIe3021_ReadTimerStatus(this.handle, ref status, ref softwareTriggerStatus, ref value));
        }

        /// <summary>
        /// This method simulates a timer trigger to start a short pulse at output connector.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int TriggerTimer()
        {
            return (DllImport.i_PCIe3021_TriggerTimer(this.handle));
        }
        #endregion

        #region Analog features functions 
        //Analog features functions
        /// <summary>
        /// This method raises AnalogInputEventReceived event.
        /// </summary>
        protected virtual void OnAnalogInputEventReceived(AnalogInputEventArgs eventArgs)
        {
            if (AnalogInputEventReceived != null)
            {
                AnalogInputEventReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// This method raises EndOfSequenceEventReceived event.
        /// </summary>
        protected virtual void OnEndOfSequenceEventReceived(EndOfSequenceEventArgs eventArgs)
        {
            if (EndOfSequenceEventReceived != null)
            {
                EndOfSequenceEventReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// Occurs at the end of analog acquisition 
        /// </summary>
        public event EndOfSequenceEventHandler EndOfSequenceEventReceived;

        /// <summary>
        /// Occurs at the end of analog acquisition 
        /// </summary>
        public event AnalogInputEventHandler AnalogInputEventReceived;

        /// <summary>
        /// This method sets mode for analog inputs used for Acquisition Computing Boards.
        /// </summary>
        /// <param name="inputMode"> inputMode = 0 for single-ended mode | inputMode = 1 for differential mode</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int SetAnalogInputMode(Byte inputMode)
        {
            return (DllImport.i_PCIe3021_SetAnalogInputMode(this.handle, inputMode));
        }

        /// <summary>
        /// This method returns mode for analog inputs used for Acquisition Computing Boards.
        /// </summary>
        /// <param name="inputMode"> inputMode = 0 for single-ended mode | inputMode = 1 for differential mode</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int GetAnalogInputMode(ref Byte inputMode)
        {
            return (DllImport.i_PCIe3021_GetAnalogInputMode(this.handle, ref inputMode));
        }

        /// <summary>
        /// This method initializes and recursively starts sequence data acquisition.
        /// </summary>
        /// <param name="sequenceCount"> Sequence repeat number. 0: infinite</param>
        /// <param name="sequenceBeforeInterrupt"> For interrupt generation sequenceCount % sequenceBeforeInterrupt = 0</param>
        /// <param name="channelCount">Number of channel use for sequence acquisition</param>
        /// <param name="channelArray"> Channels range from 0 through 15 for single-ended</param>
        /// <param name="gainArray">Gains</param>
        /// <param name="polarityArray"> polarity at index i : 0 -> unipolar | 1 -> bipolar </param>
        /// <param name="convertingTime">Converting time in event per second</param>
        /// <param name="delayTime"> A delay is done between each sequence round</param>
        /// <param name="softTriggerMode"> 0 = the sequence starts when the software instruction is launched | 1 = the sequence starts when the instruction is launched and the timer exhausted</param>
        /// <param name="extTriggerMode"> Input connector at rising edge</param>
        /// <param name="sequenceTriggerCount"> Sequence repeat number before inhibiting external trigger</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int InitAndStartAnalogInputSequence(uint sequenceCount, uint sequenceBeforeInterrupt, Byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount)
        {
            // All arrays are handed straight to the native side with no length check here. Each
            // must have at least channelCount elements.
            return (DllImport.i_PCIe3021_InitAndStartAnalogInputSequence(this.handle, sequenceCount, sequenceBeforeInterrupt, channelCount, channelArray, gainArray, polarityArray, convertingTime, delayTime, softTriggerMode, extTriggerMode, sequenceTriggerCount));
        }

        /// <summary>
        /// This method stops a currently running sequence data acquisition and unregister callback function determined by PCIe3021.InitAndStartAnalogInputSequence
        /// This is highly recommended to call this method after data acquisition either internally or a sequence trigger is inhibited.
        /// Executing this method does not free you from resetting board's interrupt routine.
        /// Calling this function is not necessary when multi instant calls to PCIe3021.InitAndStartAnalogInputSequence method is performed, 
        /// this is because the previous instance is terminated.
        /// There is no need of calling this function either when a PCIe3021.ReadMoreAnalogInputs is called, this is done through a single call.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int StopAnalogAcquisition()
        {
            return (DllImport.i_PCIe3021_StopAnalogAcquisition(this.handle));
        }

        /// <summary>
        /// This method reads data in datasequence FIFO.
        /// </summary>
        /// <param name="size">Value must be equal to one complete sequence (sequence length)</param>
        /// <param name="data">The returned data table.</param>
        /// <returns>Return read data size or -1 if function fails</returns>
        public int ReadSequenceData(UInt32 size, UInt16[] data)
        {
            // The result is returned as-is. It is a count of values read or -1, not the 0/non-zero
            // error code the other methods use.
            return (DllImport.l_PCIe3021_ReadSequenceData(this.handle, size, data));
        }

        //continuous acquisition

        /// <summary>
        /// This method reads is used to spin on different analog channel, gain and polarity multiple converting per second and return data table.
        /// </summary>
        /// <param name="channelCount">No. of channels to spin on</param>
        /// <param name="channelArray">Array of channel number</param>
        /// <param name="gainArray">array of gain value for all channels</param>
        /// <param name="polarityArray">array of polarity value rfor all channels polarity at index i : 0 -> unipolar | 1 -> bipolar </param>
        /// <param name="convertingTime">Converting time in event per second</param>
        /// <param name="interruptFlag">0 : no interrupt generated | 1 to 15 : interrupt generated</param>
        /// <param name="softTriggerMode">method for data collection</param>
        /// <param name="extTriggerMode">Input connector at rising edge</param>
        /// <param name="value">userdefined array which will hold all channel data</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int ReadMoreAnalogInputs(Byte channelCount, Byte[] channelArray, Byte[] gainArray, Byte[] polarityArray, UInt32 convertingTime, Byte interruptFlag, Byte softTriggerMode, Byte extTriggerMode, UInt16[] value)
        {
            // value receives the samples in place and must be allocated with room for every
            // channel read.
            return (DllImport.i_PCIe3021_ReadMoreAnalogInputs(this.handle, channelCount, channelArray, gainArray, polarityArray, convertingTime, interruptFlag, softTriggerMode, extTriggerMode, value));
        }

        /// <summary>
        /// This method reads one or continuous single analog input one by one.
        /// </summary>
        /// <param name="channelIndex">Channel index from 0 to 15 for analog input</param>
        /// <param name="gain">Value door input channel : ±10 V (0) | ±5 V (1) | ±2.5 V (2) | ±1.25 V (3)</param>
        /// <param name="polarity">Unipolar (0) or Bipolar (1)</param>
        /// <param name="convertingTime">Converting rate between 1 and 20 k (Hz)</param>
        /// <param name="interruptFlag">0 : no interrupt generated | 1 to 15 : interrupt generated</param>
        /// <param name="softTriggerMode">method for data collection</param>
        /// <param name="extTriggerMode">Input connector at rising edge</param>
        /// <param name="value">The returned value must be less than 0xFFFF.</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int Read1AnalogInput(Byte channelIndex, Byte gain, Byte polarity, UInt32 convertingTime, Byte interruptFlag, Byte softTriggerMode, Byte extTriggerMode, ref UInt16 value)
        {
            // The result is written through value only when the native call fills it; check the
            // return code before using it.
            return (DllImport.i_PCIe3021_Read1AnalogInput(this.handle, channelIndex, gain, polarity, convertingTime, interruptFlag, softTriggerMode, extTriggerMode, ref value));
        }

        /// <summary>
        /// This method samples the multiplexed analog input channels continuously at a specified rate, and stores the collected data the specified intermediate FIFO
        /// memory. An interrupt is generated when the transfer is complete. It allows to spin on different analog channels, gains and polarities.
        /// </summary>
        /// <param name="channelCount">No. of channels to spin on</param>
        /// <param name="channelArray">Array of channel number</param>
        /// <param name="gainArray">Array of gain value for all channels</param>
        /// <param name="polarityArray">Array of polarity value for all channels</param>
        /// <param name="convertingTime">Converting time in event per second</param>
        /// <param name="value">IntPtr which will hold all channel data</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int InitAndStartAutoRefreshAcquisition(Byte channelCount, Byte[] channelArray, Byte[] gainArray, Byte[] polarityArray, UInt32 convertingTime, ref nint value)
        {
            // value is passed by reference so the native side can store into the caller's
            // variable.
            return (DllImport.i_PCIe3021_InitAndStartAutoRefreshAcquisition(this.handle, channelCount, channelArray, gainArray, polarityArray, convertingTime, ref value));
        }

        /// <summary>
        /// This method initiates manually a single analog voltage measurement by the ADC in continuous
        /// sampling mode, started by using the instruction PCIe3021.InitAndStartAutoRefreshAcquisition.
        /// If the interrupt flag has been enabled, it also generates an interrupt.
        /// </summary>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int TriggerAnalogAcquisition()
        {
            return (DllImport.i_PCIe3021_TriggerAnalogAcquisition(this.handle));
        }

        /// <summary>
        /// This method returns the number of analog input channels of the specified board
        /// </summary>
        /// <param name="analogInputCount">Argument to return the number of analog inputs</param>
        /// <returns>Error code (0 : success | other : error)</returns>
        public int GetAnalogInputChannelsNbr(ref Byte analogInputCount)
        {
            return (DllImport.i_PCIe3021_GetAnalogInputChannelsNbr(this.handle, ref analogInputCount));
        }


        #endregion
    }
    /// <summary>Argument passed to PCIe3021 Timer event handler (PCIe3021.TimerEventReceived)</summary>
    public class TimerEventArgs
    {
        /// <summary>Fifo overflow</summary>
        public byte FifoOverflow;
        /// <summary>Interrupt flag</summary>
        public UInt32 InterruptMask;
    }
}
