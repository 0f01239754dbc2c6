/*
 * Wraps a PCIe3126 analog input board: it opens board 0, saves the sequence settings, installs the
 * board interrupt routine, sets the input mode and starts a sequence acquisition. Each interrupt
 * raises AnalogInputEventReceived, and board_EventReceived reads that block of 16-bit samples and
 * prints a summary every printFrequency interrupts. The board handle and the running flag are
 * static, so every instance shares them. A FIFO overflow, a bad size or a read error stops the
 * acquisition from inside the handler. ReleaseAcquisition stops the board and removes its
 * interrupt routine, and Ctrl+C calls it too.
 */
using PCIe3126_NET;
using System;

namespace analog_input
{
	/// <summary>
	/// les constantes pour utiliser la DLL pcie3126.dll
	/// </summary>
	public class pcie3126
	{
		public const byte NB_CHANNELS = 16;
		public const byte PCIE3126_NO_DELAY = 0;
        public const byte PCIE3126_SOFT_TRIGGER_DISABLED = 0;
        public const byte PCIE3126_EXT_TRIGGER_DISABLED = 0;
        /// <summary>
        /// Static, so it is shared by every instance; null until InitAndStartAcquisition opens the
        /// board.
        /// </summary>
        public static PCIe3126 board;

        /// <summary>
        /// Number of channels in one sequence; it also sizes the read buffer in
        /// board_EventReceived.
        /// </summary>
        private byte channelCount;
        private byte[] channel;
        private byte[] gain;
        private byte[] polarity;
        private uint convertingTime;
        private byte delayTime;
        private byte softTriggerMode;
        private byte extTriggerMode;
        private byte sequenceTriggerCount;

        private int irqCount;
        /// <summary>
        /// Counts interrupts since the last detailed print; it is reset once it reaches
        /// printFrequency.
        /// </summary>
        private int printCount;
        private uint sequenceCount = 512;
        private uint sequenceBeforeInterrupt = 512;
        /// <summary>
        /// With 30, the samples are dumped on interrupts 30, 60, 90, and so on.
        /// </summary>
        private int printFrequency = 30;

        // We use the following boolean so we can interupt the main thread with Ctrl+C
        public static bool running = true;

        public pcie3126()
        {
            this.sequenceCount = 512;
            this.sequenceBeforeInterrupt = 512;
            this.channelCount = 0;
            this.channel = new byte[NB_CHANNELS];
            this.gain = new byte[NB_CHANNELS];
            this.polarity = new byte[NB_CHANNELS];
            this.convertingTime = 0;
            this.delayTime = PCIE3126_NO_DELAY;
            this.softTriggerMode = PCIE3126_SOFT_TRIGGER_DISABLED;
            this.extTriggerMode = PCIE3126_EXT_TRIGGER_DISABLED;
            this.sequenceTriggerCount = 0;

            this.irqCount = 0;
            // Subscribes on each construction, so Ctrl+C releases the board even if the
            // acquisition never started.
            Console.CancelKeyPress += new ConsoleCancelEventHandler(CtrlHandler);
        }

        /// <summary>
        /// Leaves args.Cancel unset, so the process still ends after this handler returns.
        /// </summary>
        private void CtrlHandler(object sender, ConsoleCancelEventArgs args)
        {
            Console.WriteLine("\nCtrl+C pressed\n");
            running = false;
            ReleaseAcquisition();
        }

        /// <summary>
        /// Runs once per board interrupt, with at most one block of data per call.
        /// </summary>
        private void board_EventReceived(object source, AnalogInputEventArgs args)
        {
            int Error = 0;
            bool issue = false;

            this.printCount++;
            this.irqCount++;

            // Any nonzero overflow flag stops the acquisition, because the samples in this block
            // can't be trusted.
            if (args.FifoOverflow != 0)
            {
                Console.WriteLine("FifoOverflow: 0x{0:X}\n", args.FifoOverflow);
                issue = true;
            }
            // A zero or negative size is treated like an overflow: acquisition is stopped and no
            // data is read.
            if (args.ArgsSize <= 0)
            {
                Console.WriteLine("Issue with ArgsSize: 0x{0:X}\n", args.ArgsSize);
                issue = true;
            }

            // A detected issue always prints the interrupt details, even off the print schedule.
            if (this.printCount >= this.printFrequency || issue)
            {
                Console.WriteLine("\nInterrupt #{0}:", this.irqCount);
                Console.WriteLine("  FifoOverflow   : 0x{0:X}", args.FifoOverflow);
                Console.WriteLine("  InterruptMask  : 0x{0:X}", args.InterruptMask);
                Console.WriteLine("  ArgsSize       : 0x{0:X}", args.ArgsSize);
            }

            if (issue)
            {
                // Stop acquisition
                Console.WriteLine("Error\n");
                running = false;
                // Stops the board but keeps the interrupt routine, which ReleaseAcquisition
                // removes later.
                board.StopAnalogAcquisition();
                return;
            }

            // Read data
            // Allocate buffer as 16-bit array
            {
                uint i;
                // Holds one interrupt's worth of samples, for example 512 sequences times 2
                // channels giving 1024 values.
                ushort[] buffer = new ushort[sequenceBeforeInterrupt * channelCount];

                // ArgsSize is passed doubled; a negative result is an error code, otherwise it is
                // the byte count printed below.
                Error = pcie3126.board.ReadSequenceData(args.ArgsSize * 2, buffer);
                if (Error < 0)
                {
                    Console.WriteLine("ReadSequenceData error: " + Error);
                    // Stop acquisition
                    running = false;
                    board.StopAnalogAcquisition();
                    return;
                }

                // Only shows the first and last ten values, so 1024 values print indices 0 to 9
                // and 1014 to 1023.
                if (this.printCount >= printFrequency)
                {
                    Console.WriteLine("ReadSequenceData returns {0} Bytes", Error);
                    for (i = 0; (i < buffer.Length) && i < 10; i++)
                    {
                        Console.WriteLine("[{0:0000000000}] Values: 0x{1:X4}", i, buffer[i]);
                    }
                    Console.WriteLine("...");
                    for (i = (uint)(buffer.Length - 10); i < buffer.Length; i++)
                    {
                        Console.WriteLine("[{0:0000000000}] Values: 0x{1:X4}", i, buffer[i]);
                    }
                    Console.WriteLine("\n");
                }
            }

            // Reset print counter
            if (this.printCount >= this.printFrequency)
            {
                // Not reached on the issue and read-error returns, so after an error the counter
                // stays at or above printFrequency.
                this.printCount = 0;
            }
        }

        /// <summary>
        /// Returns 0 on success, -1 if opening the board, installing the interrupt routine or
        /// setting the input mode fails, and -6 if starting the sequence fails. The event handler
        /// is attached before the sequence starts, so its interrupts reach board_EventReceived.
        /// </summary>
        public int InitAndStartAcquisition(uint sequenceCount,
                                           uint sequenceBeforeInterrupt,
                                           byte channelCount,
                                           byte[] channel,
                                           byte[] gain,
                                           byte[] polarity,
                                           uint convertingTime,
                                           byte delayTime,
                                           byte softTriggerMode,
                                           byte extTriggerMode,
                                           byte sequenceTriggerCount,
                                           byte inputMode)
        {
            int Error = 0;
            byte i;

            // Open the boards
            board = PCIe3126.OpenBoard(0);
            // OpenBoard returning null ends the call before any handler is attached or any
            // parameter is saved.
            if (pcie3126.board == null)
            {
                Console.WriteLine("Issue while opening the board");
                return -1;
            }

            // Add event handler to the board object
            board.AnalogInputEventReceived += new PCIe3126.AnalogInputEventHandler(board_EventReceived);

            // Save parameters
            this.sequenceCount = sequenceCount;
            this.sequenceBeforeInterrupt = sequenceBeforeInterrupt;
            this.channelCount = channelCount;
            // Copies all 16 entries, not only channelCount of them, so each array passed in needs
            // at least NB_CHANNELS elements.
            for (i = 0; i < NB_CHANNELS; i++)
            {
                this.channel[i] = channel[i];
                this.gain[i] = gain[i];
                this.polarity[i] = polarity[i];
            }
            this.convertingTime = convertingTime;
            this.delayTime = delayTime;
            this.softTriggerMode = softTriggerMode;
            this.extTriggerMode = extTriggerMode;
            this.sequenceTriggerCount = sequenceTriggerCount;


            // Each step runs only if the previous one returned 0, and the first nonzero result is
            // turned into -1.
            Error = board.SetBoardIntRoutine();
            if (Error != 0)
            {
                Console.WriteLine("Error i_pcie3126_SetBoardIntRoutine {0}\n", Error);
                Error = -1;
            }
            else
            {
                Console.WriteLine("i_pcie3126_SetBoardIntRoutine OK\n");
                Error = board.SetAnalogInputMode(inputMode);
                if (Error != 0)
                {
                    Console.WriteLine("Error i_pcie3126_SetAnalogInputMode {0}\n", Error);
                    Error = -1;
                }
                else
                {
                    Console.WriteLine("i_pcie3126_SetAnalogInputMode OK\n");
                    Error = board.InitAndStartAnalogInputSequence(this.sequenceCount,
                                                                  this.sequenceBeforeInterrupt,
                                                                  this.channelCount,
                                                                  this.channel,
                                                                  this.gain,
                                                                  this.polarity,
                                                                  this.convertingTime,
                                                                  this.delayTime,
                                                                  this.softTriggerMode,
                                                                  this.extTriggerMode,
                                                                  this.sequenceTriggerCount);
                    if (Error != 0)
                    {
                        Console.WriteLine("i_PCIe3126_InitAndStartAnalogInputSequence Error : {0}\n", Error);
                        // This failure returns early without -1, so callers can tell a failed
                        // start from a failed setup.
                        return -6;
                    }
                    else
                    {
                        Console.WriteLine("i_PCIe3126_InitAndStartAnalogInputSequence OK\n");
                    }
                }
            }

            // Here Error is 0 after a full start, or -1 from the setup chain.
            return Error;
        }

        /// <summary>
        /// Safe to call before a board is opened, because of the null check; it stops the
        /// acquisition and then resets the interrupt routine, in that order.
        /// </summary>
        public void ReleaseAcquisition()
        {
            Console.WriteLine("Cleaning up\n");
            // A null board means opening never happened or failed, so there is nothing to stop or
            // reset.
            if (board == null)
            {
                return;
            }
            // Stop acquisition
            board.StopAnalogAcquisition();
            // Remove the board interrupt handler and clean up the Kernel session
            board.ResetBoardIntRoutine();
        }
    }
}
