/*
 * Drives a PCIe3126 analog input board and turns its samples into volts. InitAndStartAcquisition
 * opens board 0, registers three event handlers, stores the configuration, installs the interrupt
 * routine, sets the input mode and starts the sequence. Each analog input event then reads one
 * block of raw 16-bit samples and writes their voltages into readData. Any error, overflow or
 * end-of-sequence event clears running and shows a message box. The board handle is static, so
 * every instance shares it, and ReleaseAcquisition uses it, so it is valid only after the board
 * has been opened.
 */
using System;
using PCIe3126_NET;
using System.Windows.Forms;

namespace analog_input
{
    public class pcie3126
    {
        public const byte PCIE3126_NO_DELAY = 0;
        public const byte PCIE3126_SOFT_TRIGGER_DISABLED = 0;
        public const byte PCIE3126_EXT_TRIGGER_DISABLED = 0;
        /// <summary>
        /// Sizes the per-channel arrays and the copy loop, so callers must pass channel, gain and
        /// polarity arrays with at least 16 entries.
        /// </summary>
        public const byte NB_CHANNELS = 16;

        public const byte PCIE3126_GAIN_1 = 0;
        public const byte PCIE3126_GAIN_2 = 1;
        public const byte PCIE3126_GAIN_5 = 2;
        public const byte PCIE3126_GAIN_10 = 3;

        // handle the board object
        public static PCIe3126 board;

        private uint sequenceCount = 512;
        private uint sequenceBeforeInterrupt = 512;
        private byte channelCount;
        private byte[] channel;
        private byte[] gain;
        private byte[] polarity;
        private uint convertingTime;
        private byte delayTime;
        private byte softTriggerMode;
        private byte extTriggerMode;
        private byte sequenceTriggerCount;

        /// <summary>
        /// Counts interrupt callbacks and wraps to 0 on reaching 0xFFFFFFFE.
        /// </summary>
        public uint irqCount;        // IRQ count
        /// <summary>
        /// Holds one block of sequenceBeforeInterrupt * channelCount voltages, overwritten on each
        /// interrupt and set to null on release.
        /// </summary>
        public double[] readData;
        /// <summary>
        /// Starts true and only ever goes false, on any error or on the overflow or end-of-sequence
        /// events.
        /// </summary>
        public bool running = true;

        public pcie3126()
        {
            sequenceCount = 512;
            sequenceBeforeInterrupt = 512;
            channelCount = 0;
            channel = new byte[NB_CHANNELS];
            gain = new byte[NB_CHANNELS];
            polarity = new byte[NB_CHANNELS];
            convertingTime = 0;
            delayTime = 0;
            softTriggerMode = 0;
            extTriggerMode = 0;
            sequenceTriggerCount = 0;
            irqCount = 0;
        }

        private double computeVoltage(ushort value, byte gain)
        {
            double mult;

            // Gain code maps to full-scale volts: code 0 is 10 V, 1 is 5 V, 2 is 2 V, 3 is 1 V.
            // Any other code is treated as 10 V.
            switch (gain)
            {
                case PCIE3126_GAIN_1:
                    mult = 10.0;
                    break;
                case PCIE3126_GAIN_2:
                    mult = 5.0;
                    break;
                case PCIE3126_GAIN_5:
                    mult = 2.0;
                    break;
                case PCIE3126_GAIN_10:
                    mult = 1.0;
                    break;
                default:
                    mult = 10.0;
                    break;
            }
            // Raw codes are centred on 0x7FFF: with gain code 0, 0x7FFF gives 0 V, 0 gives -10 V
            // and 0xFFFF gives 32768 * 10 / 32767, about +10.0003 V.
            return ((value - 0x7fff) * (mult / 0x7fff));
        }

        private void board_EventReceivedFifoOverflow(Object source)
        {
            running = false;
            MessageBox.Show("Received Event: FifoOverflow");
        }

        private void board_EventReceivedEndOfSequence(Object source, EndOfSequenceEventArgs args)
        {
            running = false;
            MessageBox.Show("Received End of Sequence");
        }

        private void board_EventReceived(Object source, AnalogInputEventArgs args)
        {
            Int32 ret = 0;
            Boolean exit = false;
            UInt16[] Rawdata = null;

            // Increments before any check, so failing callbacks are counted too.
            if (++irqCount >= 0xfffffffe)
                irqCount = 0;

            // Bit 0x04 of the interrupt mask is reported as a DMA FIFO overflow.
            if ((args.InterruptMask & 0x04) == 0x04)
            {
                MessageBox.Show(String.Format("DMA Fifo overflow: 0x{0:X}\n", args.InterruptMask));
                exit = true;
            }

            if (args.FifoOverflow != 0)
            {
                MessageBox.Show(String.Format("FifoOverflow: 0x{0:X}\n", args.FifoOverflow));
                exit = true;
            }

            if (args.ArgsSize <= 0)
            {
                MessageBox.Show(String.Format("Issue with ArgsSize: 0x{0:X}\n", args.ArgsSize));
                exit = true;
            }

            // With 512 sequences per interrupt and 4 channels, ArgsSize must be 2048. Each check
            // only sets exit, so every problem found shows its own message before the handler
            // returns.
            if (args.ArgsSize != (sequenceBeforeInterrupt * channelCount))
            {
                MessageBox.Show(String.Format("Issue with ArgsSize: 0x{0:X} different of sequenceBeforeInterrupt * channelCount ({1})\n", args.ArgsSize, (sequenceBeforeInterrupt * channelCount)));
                exit = true;
            }

            Rawdata = new UInt16[sequenceBeforeInterrupt * channelCount];
            if (Rawdata == null)
            {
                MessageBox.Show("Issue to allocate memory\n");
                exit = true;
            }

            if (exit)
            {
                running = false;
                return;
            }
            // ArgsSize counts 16-bit samples, so doubling it gives bytes: 2048 samples are read as
            // 4096 bytes.
            ret = board.ReadSequenceData(args.ArgsSize * 2, Rawdata);
            if (ret < 0)
            {
                MessageBox.Show(String.Format("ReadSequenceData error: {0}", ret));
                running = false;
                Rawdata = null;
                return;
            }

            // readData has the same length as Rawdata because both come from
            // sequenceBeforeInterrupt * channelCount.
            for (int i = 0; i < readData.Length; i++)
            {
                // Samples are interleaved, so sample i belongs to the channel at position
                // i % channelCount and is scaled with that channel's gain.
                readData[i] = computeVoltage(Rawdata[i], gain[i % channelCount]);
            }

            Rawdata = null;
            return;
        }
        /// <summary>
        /// Returns 0 on success and -1 if the board cannot be opened. A failure in a later step
        /// adds the driver code to -100, -200 or -300, so the failing step stays visible: driver
        /// error -2 in SetAnalogInputMode returns -202.
        /// </summary>
        public Int32 InitAndStartAcquisition(uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, byte[] channel, byte[] gain, byte[] polarity,
        uint convertingTime, byte delayTime, byte softTriggerMode, byte extTriggerMode, byte sequenceTriggerCount, byte inputMode)
        {
            Int32 ret = 0;
            Byte i = 0;

            board = PCIe3126.OpenBoard(0);

            if (board == null)
            {
                MessageBox.Show("Issue while opening the board with index 0");
                ret = -1;
                return ret;
            }

            // Allocated before the handlers are registered and the sequence starts, so the first
            // interrupt already has a buffer to fill.
            readData = new double[sequenceBeforeInterrupt * channelCount];

            // need to register the events
            board.AnalogInputEventReceived += new PCIe3126.AnalogInputEventHandler(board_EventReceived);
            board.PldFifoOverflowEventReceived += new PCIe3126.PldFifoOverflowEventHandler(board_EventReceivedFifoOverflow);
            board.EndOfSequenceEventReceived += new PCIe3126.EndOfSequenceEventHandler(board_EventReceivedEndOfSequence);

            // The interrupt handler reads these fields, so they are set before SetBoardIntRoutine
            // and the start call.
            this.sequenceCount = sequenceCount;
            this.sequenceBeforeInterrupt = sequenceBeforeInterrupt;
            this.channelCount = channelCount;
            // Copies all 16 entries whatever channelCount is, and only the first channelCount
            // entries are used when converting samples.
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

            ret = board.SetBoardIntRoutine();
            if (ret != 0)
            {
                MessageBox.Show(String.Format("Error i_pcie3126_SetBoardIntRoutine: {0}\n", ret));
                ret = -100 + ret;
                return ret;
            }

            ret = board.SetAnalogInputMode(inputMode);
            if (ret != 0)
            {
                MessageBox.Show(String.Format("Error i_pcie3126_SetAnalogInputMode: {0}\n", ret));
                ret = -200 + ret;
                return ret;
            }

            ret = board.InitAndStartAnalogInputSequence(sequenceCount, sequenceBeforeInterrupt, channelCount, channel, gain, polarity, convertingTime, delayTime, softTriggerMode,
                extTriggerMode, sequenceTriggerCount);
            if (ret != 0)
            {
                MessageBox.Show(String.Format("Error i_PCIe3126_InitAndStartAnalogInputSequence: {0}\n", ret));
                ret = -300 + ret;
                return ret;
            }

            return 0;
        }
        public void ReleaseAcquisition()
        {
            // Stops conversion before removing the interrupt routine. The three event handlers
            // stay registered on the static board.
            board.StopAnalogAcquisition();
            board.ResetBoardIntRoutine();
            readData = null;
        }
    }
}
