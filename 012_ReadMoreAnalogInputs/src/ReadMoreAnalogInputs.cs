/*
 * Reads a chosen set of analog channels from a board and shows one line per channel. On load it
 * opens board 0, installs its interrupt routine, reads the input count and disables checkboxes
 * above it. Read validates the choices and builds per-channel arrays. It then either requests an
 * interrupt-driven read, whose values arrive through EndOfSequenceEventReceived, or runs a
 * blocking read on a BackgroundWorker. Both paths finish in SetText on the UI thread, and closing
 * the form removes the interrupt routine.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PCI3016_NET;


namespace ReadMoreAnalogInputs
{
    public partial class ReadMoreAnalogInputs : Form
    {
        /// <summary>
        /// Null until Load opens board 0; every later handler uses it, and FormClosing checks for
        /// null because Load may have failed.
        /// </summary>
        PCI3016 board;
        /// <summary>
        /// Maps channel number to its checkbox, so index i is the box for channel i.
        /// </summary>
        CheckBox[] channelsBox;

        /// <summary>
        /// Selected channel numbers in ascending order for the current read, and result index i
        /// belongs to channelArray[i]; e.g. boxes 1, 4 and 7 checked give {1, 4, 7}, and the second
        /// value is printed as Channel 4.
        /// </summary>
        byte[] channelArray;

        /// <summary>
        /// Filled by GetAnalogInputChannelsNbr in Load; bounds which checkboxes stay enabled and
        /// how long the gain and polarity arrays are.
        /// </summary>
        byte inputCount;

        //Set text delegate
        private delegate void SetTextDelegate(string text);

        public ReadMoreAnalogInputs()
        {
            InitializeComponent();

            //Creating channel checkboxes array
            channelsBox = new CheckBox[16];
            channelsBox[0] = channel0;
            channelsBox[1] = channel1;
            channelsBox[2] = channel2;
            channelsBox[3] = channel3;
            channelsBox[4] = channel4;
            channelsBox[5] = channel5;
            channelsBox[6] = channel6;
            channelsBox[7] = channel7;
            channelsBox[8] = channel8;
            channelsBox[9] = channel9;
            channelsBox[10] = channel10;
            channelsBox[11] = channel11;
            channelsBox[12] = channel12;
            channelsBox[13] = channel13;
            channelsBox[14] = channel14;
            channelsBox[15] = channel15;
        }


        private void ReadMoreAnalogInputs_Load(object sender, EventArgs e)
        {
            int ret = 0;

            //Opening board
            board = PCI3016.OpenBoard(0);

            // Each failed step shows the code and closes the form; returning keeps later steps
            // from using a board that is not ready.
            if (board == null)
            {
                MessageBox.Show("Error OpenBoard returned null");
                Close();
                return;
            }

            //Setting board interrupt
            if ((ret = board.SetBoardIntRoutine()) != 0)
            {
                MessageBox.Show("Error " + ret + " in SetBoardIntRoutine");
                Close();
                return;
            }

            //Getting inputs count
            int error = 0;
            if ((error = board.GetAnalogInputChannelsNbr(ref inputCount)) != 0)
            {
                MessageBox.Show("GetAnalogInputChannelsNbr error : " + error.ToString());
                Close();
                return;
            }
            //Using only the needed checkboxes
            for (byte i = inputCount; i < 16; i++)
            {
                // For example, with 8 inputs channels 8 to 15 are disabled; with 16 none are, and
                // the loop never indexes past 15.
                channelsBox[i].Enabled = false;
            }

            //Adding end of sequence event received
            board.EndOfSequenceEventReceived += board_EndOfSequenceEventReceived;

        }

        //Set text method
        private void SetText(string text)
        {
            // Also ends the busy state set by readButton_Click, so every path that finishes a
            // read, successful or not, has to reach this method.
            resultBox.Text = text;
            progressBar.Style = ProgressBarStyle.Blocks;
            readButton.Enabled = true;
        }


        //EndOfSequenceEvent
        void board_EndOfSequenceEventReceived(object source, EndOfSequenceEventArgs args)
        {
            string texte = "Interrupt \r\n";
            // ArgsSize values are read from args.Args and paired with channelArray by position, so
            // channelArray must not change between the request and this event.
            for (int i = 0; i < args.ArgsSize; i++)
            {
                texte += "Channel " + channelArray[i].ToString() + " = " + args.Args[i] + "\r\n";

            }

            //Updating result box text
            SetTextDelegate se = new SetTextDelegate(SetText);
            // Invoke runs SetText on the UI thread and waits for it, since the handler cannot be
            // assumed to run there.
            this.Invoke(se, new object[] { texte });

        }

        private void ReadMoreAnalogInputs_FormClosing(object sender, FormClosingEventArgs e)
        {
            int ret = 0;

            // Load may have closed the form before OpenBoard succeeded, leaving nothing to reset.
            if (board == null)
            {
                return;
            }

            //Resetting board interrupt
            if ((ret = board.ResetBoardIntRoutine()) != 0)
            {
                MessageBox.Show("Error " + ret + " in ResetBoardIntRoutine");
            }
        }

        private void selectDeselectBox_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < inputCount; i++)
            {
                // Only the first inputCount boxes follow the master box, so disabled channels stay
                // unchecked and the selected count matches getChannelArray.
                channelsBox[i].Checked = selectDeselectBox.Checked;
            }
        }

        //Check and get converting time from text box
        private bool checkAndGetConvertingTime(ref uint convertingTime)
        {
            try
            {
                convertingTime = Convert.ToUInt32(convertingTimeText.Text);
                // Accepts 5 to 65535000 microseconds: "2500" passes, "3" fails, and non-numeric or
                // negative text makes Convert throw, caught below; every failure leaves 0.
                if (convertingTime < 5 || convertingTime > 65535000)
                {
                    convertingTime = 0;
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                convertingTime = 0;
                return false;
            }

        }

        private uint getSelectChannelsCount()
        {
            uint channelSelectionCount = 0;
            //Calculing selected channel numbers
            for (int i = 0; i < channelsBox.Length; i++)
            {
                if (channelsBox[i].Checked)
                {
                    channelSelectionCount++;
                }
            }
            return channelSelectionCount;
        }

        //Get selected channels array
        private byte[] getChannelArray()
        {
            int j = 0;
            byte[] selectedChannelArray = new byte[getSelectChannelsCount()];
            for (int i = 0; i < inputCount; i++)
            {
                if (channelsBox[i].Checked)
                {
                    // j advances only on checked boxes, packing channel numbers in ascending order
                    // into an array sized by getSelectChannelsCount.
                    selectedChannelArray[j] = (byte)i;
                    j++;
                }
            }

            return selectedChannelArray;

        }



        private void readButton_Click(object sender, EventArgs e)
        {
            UInt32 convertingTime = 0;
            byte[] gainArray;
            byte[] polarityArray;
            int error = 0;
            //Calculing selected channel numbers
            uint chanCount = getSelectChannelsCount();

            //Reset Text
            resultBox.Text = "";
            resultBox.Update();
            //SelectChannel verification
            if (chanCount == 0)
            {
                MessageBox.Show("Select at least one channel");
                return;
            }

            //AnalogInputMode verification
            if (!seRadio.Checked && !diffRadio.Checked)
            {
                MessageBox.Show("Please choose the input mode");
                return;
            }
            //IntStatus verification
            if (!yesRadio.Checked && !noRadio.Checked)
            {
                MessageBox.Show("Please choose the interrupt mode");
                return;
            }
            //Check converting time
            if (!checkAndGetConvertingTime(ref convertingTime))
            {
                MessageBox.Show("Converting time : invalid value");
                return;
            }

            //Preparing arguments
            gainArray = new byte[inputCount];
            polarityArray = new byte[inputCount];
            for (int i = 0; i < inputCount; i++)
            {
                // Every channel gets gain code 0 and polarity code 1; the arrays cover all inputs,
                // not just the selected ones.
                gainArray[i] = 0;
                polarityArray[i] = 1;
            }

            // Stored in the field before the read starts so the interrupt handler labels values
            // with this selection.
            channelArray = getChannelArray();

            //Update progress bar for busy mode
            progressBar.Style = ProgressBarStyle.Marquee;

            // Stays disabled until SetText runs, which also keeps RunWorkerAsync from being called
            // while the worker is still busy.
            readButton.Enabled = false;
            // With yes, the call passes 1 and a null buffer, and values come back through the
            // end-of-sequence event; with no, the blocking call runs on the worker.
            if (yesRadio.Checked)
            {
                //Use interrupt function
                if ((error = board.ReadMoreAnalogInputs((byte)chanCount, channelArray, gainArray, polarityArray, convertingTime, 1, 0, 0, null)) != 0)
                {
                    // Calling SetText directly restores the Read button and progress bar after a
                    // rejected request.
                    SetText("ReadMoreAnalogInputs error : " + error.ToString());
                    return;
                }

            }
            else
            {
                //Use without interrupt
                Configuration config = new Configuration();
                config.channelArray = channelArray;
                config.convertingTime = convertingTime;
                config.gainArray = gainArray;
                config.polarityArray = polarityArray;
                config.channelCount = (byte)chanCount;

                // config reaches DoWork as e.Argument, keeping the blocking board call off the UI
                // thread.
                readWithoutInterruptWorker.RunWorkerAsync(config);

            }
        }


        private void seRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (seRadio.Checked)
            {
                int error = 0;
                // Applies the mode to the board as soon as the radio is checked, with 1 for SE and
                // 2 for DIFF below; being unchecked is ignored.
                if ((error = board.SetAnalogInputMode(1)) != 0)
                {
                    MessageBox.Show("SetAnalogInputMode error : " + error.ToString());
                }
            }

        }

        private void diffRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (diffRadio.Checked)
            {
                int error = 0;
                if ((error = board.SetAnalogInputMode(2)) != 0)
                {
                    MessageBox.Show("SetAnalogInputMode error : " + error.ToString());
                }
            }
        }

        private void readWithoutInterruptWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int error = 0;
            string texte = string.Empty;
            Configuration config = (Configuration)e.Argument;
            // Receives one converted value per selected channel from the call that passes 0 where
            // the interrupt path passes 1.
            ushort[] convertedData = new ushort[config.channelCount];

            //No Interrupt function
            if ((error = board.ReadMoreAnalogInputs(config.channelCount, config.channelArray, config.gainArray, config.polarityArray, config.convertingTime, 0, 0, 0, convertedData)) != 0)
            {
                SetTextDelegate se = new SetTextDelegate(SetText);
                // Error text also goes through SetText so the form leaves its busy state.
                this.Invoke(se, new object[] { "ReadMoreAnalogInputs error : " + error.ToString() });
                return;
            }
            for (int i = 0; i < config.channelCount; i++)
            {
                texte += "Channel " + config.channelArray[i].ToString() + " = " + convertedData[i] + "\r\n";
            }

            //Updating result box text
            SetTextDelegate seDel = new SetTextDelegate(SetText);
            this.Invoke(seDel, new object[] { texte });

        }


    }

    /// <summary>
    /// Bundles the read parameters so a single object can pass through RunWorkerAsync to DoWork.
    /// </summary>
    public class Configuration
    {
        public UInt32 convertingTime;
        public byte[] gainArray;
        public byte[] polarityArray;
        public byte[] channelArray;
        public byte channelCount;

    }
}
