using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ZedGraph;
using PCI3016_NET;



namespace AutoRefresh
{
    /// <summary>
    /// This class displays values acquired using the Auto Refresh acquisition method.
    /// </summary>
    public partial class AutoRefresh : Form
    {
        PointPairList list = new PointPairList();
        Color[] colors = { Color.Red, Color.Yellow, Color.Green, Color.Blue, Color.Purple };

        //object representing the board
        private PCI3016 board;

        //used to reduce code
        private CheckBox[] channelsBox;

        //holds the channels we have to acquire
        private byte[] channelArray;

        //used for the colors of the graphic
        Fill colorsFill;

        //the returned array that contains the last acquired values for the selected channels
        IntPtr values;

        //a table to store values 
        int[] data;

        //store the board input channels number
        byte inputCount;

        /// <summary>
        /// Constructor of the form AutoRefresh
        /// </summary>
        public AutoRefresh()
        {
            InitializeComponent();
            channelsBox = new CheckBox[16];
            channelsBox[0] = this.channel0;
            channelsBox[1] = this.channel1;
            channelsBox[2] = this.channel2;
            channelsBox[3] = this.channel3;
            channelsBox[4] = this.channel4;
            channelsBox[5] = this.channel5;
            channelsBox[6] = this.channel6;
            channelsBox[7] = this.channel7;
            channelsBox[8] = this.channel8;
            channelsBox[9] = this.channel9;
            channelsBox[10] = this.channel10;
            channelsBox[11] = this.channel11;
            channelsBox[12] = this.channel12;
            channelsBox[13] = this.channel13;
            channelsBox[14] = this.channel14;
            channelsBox[15] = this.channel15;
        }

        /// <summary>
        /// Open the board, init chart graphics and disable the unavailable channels check box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoRefresh_Load(object sender, EventArgs e)
        {
            // If opening fails, the form closes before inputCount is read or the chart is set up.
            board = PCI3016.OpenBoard(0);
            if (board == null)
            {
                MessageBox.Show("Error OpenBoard returned null");
                this.Close();
                return;
            }

            //init chart graphics
            this.InitializeChartGraphics();

            //get the board input channels number
            int rc = 0;
            // inputCount must be known before any loop over channel boxes runs.
            if ((rc = board.GetAnalogInputChannelsNbr(ref inputCount)) != 0)
            {
                MessageBox.Show("GetAnalogInputChannelsNbr error : " + rc.ToString());
                this.Close();
                return;
            }

            //disable the extra channels
            for (byte i = inputCount; i < 16; i++)
            {
                // The unavailable channel boxes can never be checked, so they never reach
                // channelArray.
                channelsBox[i].Enabled = false;
            }
        }

        /// <summary>
        /// Initialize the chart title, tics, Y scale and axes labels
        /// </summary>
        private void InitializeChartGraphics()
        {
            chartControl.GraphPane.Title.Text = "";
            chartControl.GraphPane.XAxis.MajorTic.IsOpposite = false;
            chartControl.GraphPane.XAxis.MinorTic.IsOpposite = false;
            chartControl.GraphPane.YAxis.MajorTic.IsOpposite = false;
            chartControl.GraphPane.YAxis.MinorTic.IsOpposite = false;
            chartControl.GraphPane.YAxis.Scale.MinAuto = true;
            chartControl.GraphPane.YAxis.Scale.MaxAuto = true; 
            chartControl.GraphPane.YAxis.Scale.MinorStep = 1;
           
            //put axes labels
            chartControl.GraphPane.XAxis.Title.Text = "Channel";
            chartControl.GraphPane.YAxis.Title.Text = "Value (V)";
        }

        /// <summary>
        /// when closing the form, stop acquisition if it was running
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoRefresh_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Start button is disabled only after a successful start and enabled again only
            // after a successful stop, so it serves as the running flag.
            if (!startButton.Enabled) // it is true when acquisition is running
            {
                board.StopAnalogAcquisition();
            }
        }
        
        /// <summary>
        /// Toggle the state of all channels check box 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectDeselectBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only the channels the board has are toggled, and the disabled boxes stay unchecked.
            for (int i = 0; i < inputCount; i++)
            {
                channelsBox[i].Checked = selectDeselectBox.Checked;
            }
        }

        /// <summary>
        /// Returns the number of channels selected in the check box
        /// </summary>
        /// <returns>the number of selected channels</returns>
        private uint getSelectChannelsCount()
        {
            uint selectChannelsCount = 0;
            Array.ForEach(channelsBox, (channelBox) =>
            {
                if (channelBox.Checked) selectChannelsCount++;
            });
            return selectChannelsCount;
        }

        /// <summary>
        /// Reads and checks the converting time value in microseconds
        /// Allowed values between 5µs et 65535000µs
        /// </summary>
        /// <param name="convertingTime">receives the converting time, 0 on failure</param>
        /// <returns>true if allowed, false otherwise</returns>
        private bool checkAndGetConvertingTime(ref uint convertingTime)
        {
            try
            {
                // Text that is not numeric, is negative, or exceeds the uint range throws, and the
                // catch reports it as invalid.
                convertingTime = Convert.ToUInt32(convertingTimeText.Text);
                //check the value
                if (convertingTime < 5u || convertingTime > 65535000u)
                {
                    // The allowed range is 5 to 65535000 microseconds inclusive.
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

        /// <summary>
        /// Returns a table of the selected channels
        /// </summary>
        /// <returns>a table contained the selected channels</returns>
        private byte[] getChannelArray()
        {
            int j = 0;
            // Boxes from inputCount upward are disabled and skipped by select-all, so the count
            // matches the boxes scanned below and every slot is filled.
            byte[] arr = new byte[getSelectChannelsCount()];
            for (int i = 0; i < inputCount; i++)
            {
                if (channelsBox[i].Checked)
                {
                    // Channels are stored in ascending order, which fixes the bar order and the
                    // order of readings in values.
                    arr[j] = (byte)i;
                    j++;
                }
            }
            return arr;
        }

        /// <summary>
        /// Start the acquisition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startButton_Click(object sender, EventArgs e)
        {
            uint convertingTime = 0;
            byte[] gainArray, polarityArray;
            int rc = 0;

            //get the number of channels entered in the selectionBox
            uint selectedChannelsCount = getSelectChannelsCount();
            if (selectedChannelsCount == 0)
            {
                MessageBox.Show("Select at least one channel");
                return;
            }

            //check if the input mode is selected
            if (!seRadio.Checked && !diffRadio.Checked)
            {
                MessageBox.Show("Please choose the input mode");
                return;
            }

            //check the converting time value
            if (!checkAndGetConvertingTime(ref convertingTime))
            {
                MessageBox.Show("Converting time : invalid value");
                return;
            }

            //set the gains and polarities of the channels
            gainArray = new byte[inputCount];
            polarityArray = new byte[inputCount];
            for (int i = 0; i < inputCount; i++)
            {
                // Gains and polarities cover every input channel, not only the selected ones.
                polarityArray[i] = 1;  // all channels have the same polarity
                gainArray[i] = 0; //all channels have the same gain
            }
            //get the selected channels
            channelArray = getChannelArray();
            // The tick reads and converts one entry per selected channel, so data must have the
            // same length as channelArray.
            data = new int[channelArray.Length];


            // The chart must be rebuilt before the first tick, because the tick only updates the Y
            // of points that already exist in list.
            startChart();

            //start the acquisition and return the last points
            rc = board.InitAndStartAutoRefreshAcquisition((byte)selectedChannelsCount,
                                                        channelArray, gainArray, polarityArray,
                                                        convertingTime, ref values);
            // On failure the timer is not started and Start stays enabled. The chart keeps the
            // zero-height bars built by startChart.
            if (rc != 0)
            {
                MessageBox.Show("Error starting acquisition : " + rc.ToString());
                return;
            }

            startButton.Enabled = false;
            displayTimer.Start();
        }
        
        /// <summary>
        /// display the last acquired values based on the channels
        /// </summary>
        private void startChart()
        {
            String[] chLabels = new string[channelArray.Length];

            //clear the last
            chartControl.GraphPane.CurveList.Clear();
            list.Clear();
            
            for (int i = 0; i < channelArray.Length; i++)
            {
                chLabels[i] = "Ch. " + channelArray[i].ToString();
                // The Z value picks each bar's colour through GradientByZ over 0 to 4. Bar 0 gets
                // Z 0 (red), and bar 8 gets Z 2, the middle colour (green).
                list.Add(i, 0, i / 4.0);//we assign a color for each bar
            }

            //using a bargraph
            BarItem myBar = chartControl.GraphPane.AddBar(
                         "Values", list, Color.Blue);
            //add colors
            colorsFill = new Fill(colors);
            myBar.Bar.Fill = colorsFill;
            myBar.Bar.Fill.Type = FillType.GradientByZ;
            myBar.Bar.Fill.RangeMin = 0;
            // Five colours give four intervals, so the range 0 to 4 puts each colour on a whole Z
            // value.
            myBar.Bar.Fill.RangeMax = 4;  //based on the order of our colors array

            //set chart 
            chartControl.GraphPane.XAxis.Scale.TextLabels = chLabels;
            chartControl.GraphPane.XAxis.Type = AxisType.Text;
            chartControl.AxisChange();
            chartControl.Invalidate();
        }

        /// <summary>
        /// Change inputs mode from DIFF to SE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void seRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (seRadio.Checked)
            {
                // Mode 1 is SE. The mode is sent as soon as the radio changes, and Start only
                // checks that some mode was chosen.
                int rc = board.SetAnalogInputMode(1);
                if (rc != 0)
                {
                    MessageBox.Show("SetAnalogInputMode error : " + rc.ToString());
                }
            }
        }

        /// <summary>
        /// Change inputs mode from SE to DIFF
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void diffRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (diffRadio.Checked)
            {
                // Mode 2 is DIFF. It is applied immediately, like SE.
                int rc = board.SetAnalogInputMode(2);
                if (rc != 0)
                {
                    MessageBox.Show("SetAnalogInputMode error : " + rc.ToString());
                }
            }
        }

        /// <summary>
        /// Stops acquisition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stopButton_Click(object sender, EventArgs e)
        {
            int rc = board.StopAnalogAcquisition();
            // The timer stops even when the stop call fails, so no further reads of values happen.
            displayTimer.Stop();
            if (rc != 0)
            {
                MessageBox.Show("StopAnalogAcquisition error : " + rc.ToString());
                return;
            }
            // If stopping fails, Start stays disabled, and closing the form calls
            // StopAnalogAcquisition again.
            startButton.Enabled = true;
        }

        /// <summary>
        /// Timer periodic refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void displayTimer_Tick(object sender, EventArgs e)
        {
            // Clearing the curves lets each tick add exactly one bar item. The readings are taken
            // from values: one 32-bit int per selected channel, in channelArray order.
            chartControl.GraphPane.CurveList.Clear();

            //read the values
            for (int i = 0; i < channelArray.Length; i++)
            {
                //read the int value from unmanaged memory
                data[i] = Marshal.ReadInt32(values, i * sizeof(int));
            }

            //get the input resolution
            byte inputRes = 0;
                board.GetAnalogInputResolution(ref inputRes);
                int zeroOffsetVal = (int)Math.Pow(2, inputRes - 1) - 1;



            //convert to volt
            for (int i = 0; i < channelArray.Length; i++)
            {
                // Counts are centred on zeroOffsetVal and scaled to ±10 V. With a resolution of
                // 16, zeroOffsetVal is 32767: a raw 65534 gives 10 V, 32767 gives 0 V and 0 gives
                // -10 V.
                list[i].Y = (data[i] - zeroOffsetVal) * (10.0 / zeroOffsetVal);
            }

            //apply gradient color
            BarItem myBar = chartControl.GraphPane.AddBar(
                             "Values", list, Color.Blue);
            // Reusing the fill from startChart keeps the colours unchanged between refreshes.
            myBar.Bar.Fill = colorsFill;
            myBar.Bar.Fill.Type = FillType.GradientByZ;
            myBar.Bar.Fill.RangeMin = 0;
            myBar.Bar.Fill.RangeMax = 4;  //based on the order of our colors array

            chartControl.AxisChange();
            chartControl.Invalidate();
            }
    }
}
