/*
 * A Windows Forms front end that lets the user tick a contiguous run of analog input channels
 * starting at channel 0, checks the timing fields, starts an acquisition on a pcie3126 object and
 * plots its samples. Start copies the form into fields, builds the channel, gain and polarity
 * tables, resets the chart and calls InitAndStartAcquisition. Only on a zero result does it
 * disable Start and run the display timer, so a disabled Start button marks a live acquisition.
 * Each timer tick copies irqCount to the form, stops everything if the object no longer reports
 * running, and otherwise redraws one curve per channel from the interleaved readData buffer. The
 * Stop button and tick errors go through stop_all, while closing the form calls ReleaseAcquisition
 * directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace analog_input
{
	public class AnalogInputForm : System.Windows.Forms.Form
	{
        #region CONSTANT
        /// <summary>
        /// Size of every per-channel table in the form: the checkbox table, gain, polarity and
        /// channel arrays, and the colour list.
        /// </summary>
        private const int channelNumber = 16;
        #endregion

        #region VARIABLES

        /// <summary>
        /// Created anew on each Start and set to null by stop_all; the tick and closing handlers
        /// read it, so they depend on Start having succeeded first.
        /// </summary>
        private pcie3126 pcie3126 = null;
        /// <summary>
        /// Overwritten from the text box on every Start; a rejected entry leaves it at 0, because
        /// the check writes through the ref before it validates.
        /// </summary>
        private uint sequenceBeforeInterrupt = 1024;
        /// <summary>
        /// Nothing in this form assigns it after its initializer, so every acquisition is started
        /// with 0 here.
        /// </summary>
        private uint sequenceCount = 0;
        /// <summary>
        /// Set on Start to the number of ticked boxes, 1 to 16; the tick handler uses it both as
        /// the number of curves and as the stride through readData.
        /// </summary>
        private byte channelCount = 2;
        private byte[] channelArray = null;
        private byte[] gainArray = null;
        private byte[] polarityArray = null;
        /// <summary>
        /// Accepted range is 5 to 65535000; on the chart it also sets the x spacing, which is this
        /// value times the stride, e.g. 2 channels at 5 give points 10 apart.
        /// </summary>
        private uint convertingTime = 5; // in u sec
        /// <summary>
        /// Passed to the driver and added to every x value on the chart; nothing in the form
        /// changes it from 0.
        /// </summary>
        private byte delayTime = 0; // in u sec
        private byte softTriggerMode = 0;
        private byte extTriggerMode = 0;
        private byte sequenceTriggerCount = 1;
        /// <summary>
        /// Set on each Start: 1 when SE is chosen, 2 for DIFF.
        /// </summary>
        private byte inputMode = 2;
        private double[] channelValues = null;
        string[] channelTitle = null;
        /// <summary>
        /// Sixteen entries, one per possible channel position; curve i is drawn in colors[i].
        /// </summary>
        Color[] colors = {Color.Red, Color.Blue, Color.Green, Color.Black, Color.Purple, Color.DarkOrange, Color.Magenta, Color.Maroon, Color.Pink, Color.LightCyan, Color.Goldenrod, Color.DarkKhaki, Color.DarkRed, Color.DarkViolet, Color.Indigo, Color.Yellow};
        #endregion

        /// <summary>
        /// Index equals channel number, so loops can reach any box by its number; filled in the
        /// constructor.
        /// </summary>
        private CheckBox[] channelsBox = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox channelSelectionBox;
		private System.Windows.Forms.CheckBox channel15;
		private System.Windows.Forms.CheckBox channel14;
		private System.Windows.Forms.CheckBox channel13;
		private System.Windows.Forms.CheckBox channel12;
		private System.Windows.Forms.CheckBox channel11;
		private System.Windows.Forms.CheckBox channel10;
		private System.Windows.Forms.CheckBox channel9;
		private System.Windows.Forms.CheckBox channel8;
		private System.Windows.Forms.CheckBox channel7;
		private System.Windows.Forms.CheckBox channel6;
		private System.Windows.Forms.CheckBox channel5;
		private System.Windows.Forms.CheckBox channel4;
		private System.Windows.Forms.CheckBox channel3;
		private System.Windows.Forms.CheckBox channel2;
		private System.Windows.Forms.CheckBox channel1;
		private System.Windows.Forms.CheckBox channel0;
		private System.Windows.Forms.CheckBox selectDeselectBox;
		private System.Windows.Forms.GroupBox sequenceBox;
		private System.Windows.Forms.Label convertingTimeLabel;
		private System.Windows.Forms.TextBox convertingTimeText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox actionBox;
		private System.Windows.Forms.Button stopButton;
        private Button startButton;
        private TextBox sequenceBeforeInterruptText;
        private Label label2;
        private Label label3;
        private RadioButton diffRadio;
        private RadioButton seRadio;
        private ZedGraph.ZedGraphControl chartControl;
        private System.Windows.Forms.Timer displayTimer;
        private Label irqCount_str;
        private TextBox irqCountTextBox;
        private Label label5;
        private TextBox displayUpdateInMsTextBox;
        #region METHODS

        /// <summary>
        /// The designer ticks channel 0 and channel 1 before their handlers are attached, so no
        /// chain handler runs before channelsBox exists.
        /// </summary>
        public AnalogInputForm()
		{
			InitializeComponent();

            // set the checkbox table :
            channelsBox = new CheckBox[channelNumber];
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

            // disable the channel buttons
            channel3.Enabled = false;
            // Channel 1 starts ticked, so channel 2 is the next box that can be ticked; everything
            // from 3 up starts locked until the chain handlers unlock one box at a time.
            channel4.Enabled = false;
            channel5.Enabled = false;
            channel6.Enabled = false;
            channel7.Enabled = false;
            channel8.Enabled = false;
            channel9.Enabled = false;
            channel10.Enabled = false;
            channel11.Enabled = false;
            channel12.Enabled = false;
            channel13.Enabled = false;
            channel14.Enabled = false;
            channel15.Enabled = false;
        }

        /// <summary>
        /// The chart is labelled on Load; curves are added later, only on timer ticks.
        /// </summary>
        private void gui_Load(object sender, System.EventArgs e)
        {
            InitializeChartGraphics();
        }


      
        private void InitializeChartGraphics()
        {
            // Matches the tick handler, whose x values are sample offsets times the converting
            // time in microseconds.
            chartControl.GraphPane.XAxis.Title.Text = "Time (us)";
            chartControl.GraphPane.YAxis.Title.Text = "Value (V)";
        }

        #region closing the process
        private void gui_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
			// if an acquisition is running
			if (!startButton.Enabled)
			{
				// Only reached after a zero result from InitAndStartAcquisition, the only place
				// that disables Start, so pcie3126 is set at this point.
				pcie3126.ReleaseAcquisition();
			}			
        }
        #endregion

        #region Checkbox management
        private void selectDeselectBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ascending order matters: setting box i fires its own chain handler, which clears and
			// locks every box above i and unlocks i+1 just before the loop sets it. Selecting
			// therefore ends with all sixteen ticked, and deselecting leaves only channel 0
			// enabled.
			for (int i = 0 ; i < channelNumber ; i ++)
				channelsBox[i].Checked = selectDeselectBox.Checked;
		}

        /// <summary>
        /// Return the count of the checked channels
        /// </summary>
		private byte getSelectChannelsCount()
		{
			// Because the chain handlers keep the ticks a prefix, the count also gives the last
			// channel: a count of 3 means channels 0, 1 and 2.
			byte count = 0;
			for (int i = 0; i < channelsBox.Length; i ++)
			{
				if(channelsBox[i].Checked)
				{
					count ++;
				}
			}
			return count;
		}

        /// <summary>
        /// Check that the sequence before interrupt is valid and get its value
        /// </summary>
        /// <param name="sequenceBeforeInterrupt">[OUT] sequence count before creating an interrupt</param>
        /// <returns> true if sequenceBeforeInterrupt is valid, false otherwise</returns>
        private bool checkAndGetSequenceBeforeInterruptCount(ref uint sequenceBeforeInterrupt)
        {
            // Convert.ToUInt32 throws on empty, non-numeric, negative or too-large text; every
            // such case ends in the catch and returns false with the value set to 0.
            try
            {
                sequenceBeforeInterrupt = Convert.ToUInt32(sequenceBeforeInterruptText.Text);
                if (sequenceBeforeInterrupt == 0)
                    return false;
            }
            catch (Exception)
            {
                sequenceBeforeInterrupt = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check that the converting time is valid and get its value
        /// </summary>
        /// <param name="convertingTime">[OUT] converting time</param>
        /// <returns>true if convertingTime is valid</returns>
        private bool checkAndGetConvertingTime(ref uint convertingTime)
        {
            try
            {
                convertingTime = Convert.ToUInt32(convertingTimeText.Text);
                // The bounds are inclusive: "5" and "65535000" pass, while "4" or "65535001" are
                // zeroed and refused.
                if (convertingTime < 5 || convertingTime > 65535000)
                {
                    convertingTime = 0;
                    return false;
                }
            }
            catch (Exception)
            {
                convertingTime = 0;
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Map channel box indices to channel number.
        /// We path all the box table, if a box is set. The index of this box is one of channelArray
        /// </summary>
        private byte[] getChannelArray()
        {
            // j counts the ticked boxes seen so far and never exceeds i, so a selected index is
            // always written at or below the slot just cleared. Ticks on 0, 1 and 2 give [0, 1, 2,
            // 0, 0, ...], with 16 entries in all.
            int j = 0;
            byte[] channelArray = new byte[channelNumber];

            for (int i = 0; i < channelNumber; i++)
            {
                channelArray[i] = 0;
                if (channelsBox[i].Checked)
                {
                    channelArray[j] = (byte)i;
                    j++;
                }
            }
            return channelArray;
        }
        #endregion

        /// <summary>
        /// Start acquisition button routine.
        /// </summary>
        private void startButton_Click(object sender, System.EventArgs e)
        {
            // Each check below returns early with a message; fields filled by earlier checks keep
            // their new values even when a later one fails.
            int result = 0;

            // The interval is read before any other field is checked. Non-numeric text, or a value
            // below 1, is refused.
            try
            {
                displayTimer.Interval = Convert.ToInt32(displayUpdateInMsTextBox.Text);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Update display : invalid value");
                return;
            }

            // The count is stored in the field as a side effect, and later steps rely on it for
            // array sizes and the plot stride.
            if ((channelCount = getSelectChannelsCount()) == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select at least one channel");
                return;
            }

            // The SE radio is checked by the designer, so this message only shows if neither radio
            // ends up checked.
            if (!seRadio.Checked && !diffRadio.Checked)
            {
                System.Windows.Forms.MessageBox.Show("Please choose the Input mode, SE or DIFF");
                return;
            }
            else
            {
                if (seRadio.Checked)
                {
                    inputMode = 1;
                }
                else
                {
                    inputMode = 2;
                }
            }

            if (!checkAndGetSequenceBeforeInterruptCount(ref sequenceBeforeInterrupt))
            {
                System.Windows.Forms.MessageBox.Show("Sequence before interrupt : invalid value");
                return;
            }

            if (!checkAndGetConvertingTime(ref convertingTime))
            {
                System.Windows.Forms.MessageBox.Show("Converting time : invalid value");
                return;
            }

            // Every channel slot gets gain 0 and polarity 1, including slots for channels that are
            // not ticked.
            gainArray = new byte[channelNumber];
            polarityArray = new byte[channelNumber];

            for (int i = 0; i< channelNumber; i++)
            {
                gainArray[i] = 0;
                polarityArray[i] = 1;
            }

            // startChart needs both channelCount and channelArray, so it must run after this line.
            channelArray = getChannelArray();
            startChart();                       // initialize the output graph
            // A new driver object is made on every Start; if initialization fails, Start stays
            // enabled and the timer is not started.
            pcie3126 = new pcie3126();
            result = pcie3126.InitAndStartAcquisition(sequenceCount, sequenceBeforeInterrupt, channelCount, channelArray, gainArray, polarityArray, convertingTime, 
                                                        delayTime, softTriggerMode, extTriggerMode, sequenceTriggerCount, inputMode);
			// Any non-zero code from the driver is shown to the user as is.
			if (result != 0)
			{
                System.Windows.Forms.MessageBox.Show("Error starting acquisition : " + result);
				return;
			}

			// Disabling Start is the flag the closing handler tests before releasing the
			// acquisition.
			startButton.Enabled = false;
            displayTimer.Start();
		}

        /// <summary>
        /// Both per-channel arrays are sized to the ticked count, and clearing the curve list drops
        /// the previous run's plot.
        /// </summary>
        private void startChart()
        {
            channelTitle = new string[channelCount];
            channelValues = new double[channelCount];
            chartControl.GraphPane.CurveList.Clear();

            // Slots at or past the ticked count hold 0, so the test fails for them and titles are
            // written only below channelCount. With 2 channels, titles "Ch. 0" and "Ch. 1" are set
            // and no slot past index 1 is touched.
            for (int i = 0; i < channelArray.Length; i++)
                if (channelArray[i] == i)
                {
                    channelTitle[i] = "Ch. " + channelArray[i];
                }

            chartControl.Invalidate();
            //initialize the graph area
            chartControl.AxisChange();
        }

        #region Stop button
        /// <summary>
        /// Shared by the Stop button and both error paths of the tick handler.
        /// </summary>
        private void stop_all()
        {
            try
            {
                // With no acquisition, pcie3126 is null and this call throws, so the resets below
                // are skipped and the message is shown instead.
                pcie3126.ReleaseAcquisition();
                pcie3126 = null;
                displayTimer.Stop();
                irqCountTextBox.Text = Convert.ToString(0);
                channelArray = null;
                gainArray = null;
                polarityArray = null;
                channelValues = null;
            }
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show("No acquisition running");
            }

            // Runs whether or not the release succeeded, so Start is always usable again
            // afterwards.
            startButton.Enabled = true;
        }
        private void stopButton_Click(object sender, System.EventArgs e)
        {
            // Calling Stop twice reaches stop_all with pcie3126 already null and shows the "No
            // acquisition running" message.
            stop_all();
        }
#endregion

        /// <summary>
        /// Prepare the data and display the result.
        /// </summary>
        private void displayTimer_Tick(object sender, EventArgs e)
        {
            // The counter is shown before the running check, so the final value is visible even on
            // the tick that stops the acquisition.
            irqCountTextBox.Text = Convert.ToString(pcie3126.irqCount);

            // gestion of the error experienced
            if(!pcie3126.running)
            {
                // stop_all stops the timer, so no further ticks touch the released object.
                stop_all();
                System.Windows.Forms.MessageBox.Show("Error in the acquisition");
                return;
            }

            // Every tick rebuilds all curves from the current buffer instead of appending to the
            // old ones.
            chartControl.GraphPane.CurveList.Clear();

            try
            {
                int i, j;
                // readData holds samples interleaved by channel: element i + j, with j stepping by
                // channelCount, belongs to channel i.
                int buffLength = pcie3126.readData.Length;

                for (i = 0; i < channelCount; i++)
                {
                    ZedGraph.PointPairList gPoints = new ZedGraph.PointPairList();
                    for (j = 0; j < buffLength; j += channelCount)
                    {
                        // With 2 channels and a converting time of 5, channel 0 reads elements 0,
                        // 2, 4 and channel 1 reads elements 1, 3, 5. Both are plotted at x = 0,
                        // 10, 20, since x uses j and not i + j.
                        gPoints.Add(Convert.ToDouble(j * convertingTime + delayTime), pcie3126.readData[i+j]);
                    }
                    // channelTitle and colors are indexed by the same position i, and both have an
                    // entry for every position below channelCount.
                    chartControl.GraphPane.AddCurve(channelTitle[i], gPoints, colors[i], ZedGraph.SymbolType.Square);
                }

            }
            catch (Exception)
            {
                // If readData's length is not a multiple of channelCount, the last i + j lands
                // past the end; that exception, like any plotting error, ends here and stops the
                // acquisition.
                stop_all();
                MessageBox.Show(string.Format("Error with Zgraph"));
                return;
            }

            chartControl.AxisChange();
            chartControl.Invalidate();
        }

        #region Checkbox management
        /// <summary>
        /// Each channelN handler keeps the ticks a prefix: it clears and locks every box above N,
        /// then unlocks only N+1 if N is ticked.
        /// </summary>
        private void channel0_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing a box that was ticked fires that box's own handler, so the clearing
            // cascades upward. With 0 to 3 ticked, unticking 0 leaves only channel 0 enabled and
            // nothing ticked.
            for (int i = 1; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel0.Checked)
            {
                channel1.Enabled = true;
            }
            else
            {
                channel1.Enabled = false;
            }
        }

        /// <summary>
        /// The same pattern one step up: ticking channel 1 again after a cascade unlocks channel 2,
        /// but leaves it unticked.
        /// </summary>
        private void channel1_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 2; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel1.Checked)
            {
                channel2.Enabled = true;
            }
            else
            {
                channel2.Enabled = false;
            }
        }

        private void channel2_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 3; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel2.Checked)
            {
                channel3.Enabled = true;
            }
            else
            {
                channel3.Enabled = false;
            }
        }

        private void channel3_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 4; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel3.Checked)
            {
                channel4.Enabled = true;
            }
            else
            {
                channel4.Enabled = false;
            }
        }

        private void channel4_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 5; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel4.Checked)
            {
                channel5.Enabled = true;
            }
            else
            {
                channel5.Enabled = false;
            }
        }

        private void channel5_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 6; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel5.Checked)
            {
                channel6.Enabled = true;
            }
            else
            {
                channel6.Enabled = false;
            }
        }

        private void channel6_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 7; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel6.Checked)
            {
                channel7.Enabled = true;
            }
            else
            {
                channel7.Enabled = false;
            }
        }

        private void channel7_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 8; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel7.Checked)
            {
                channel8.Enabled = true;
            }
            else
            {
                channel8.Enabled = false;
            }
        }

        private void channel8_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 9; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel8.Checked)
            {
                channel9.Enabled = true;
            }
            else
            {
                channel9.Enabled = false;
            }
        }

        private void channel9_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 10; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel9.Checked)
            {
                channel10.Enabled = true;
            }
            else
            {
                channel10.Enabled = false;
            }
        }

        private void channel10_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 11; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel10.Checked)
            {
                channel11.Enabled = true;
            }
            else
            {
                channel11.Enabled = false;
            }
        }

        private void channel11_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 12; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel11.Checked)
            {
                channel12.Enabled = true;
            }
            else
            {
                channel12.Enabled = false;
            }
        }

        private void channel12_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 13; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel12.Checked)
            {
                channel13.Enabled = true;
            }
            else
            {
                channel13.Enabled = false;
            }
        }

        private void channel13_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 14; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel13.Checked)
            {
                channel14.Enabled = true;
            }
            else
            {
                channel14.Enabled = false;
            }
        }

        /// <summary>
        /// channel15 has no CheckedChanged handler, since no box lies above it; this is the last
        /// link in the chain.
        /// </summary>
        private void channel14_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 15; i < channelNumber; i++)
            {
                channelsBox[i].Checked = false;
                channelsBox[i].Enabled = false;
            }

            if (channel14.Checked)
            {
                channel15.Enabled = true;
            }
            else
            {
                channel15.Enabled = false;
            }
        }
#endregion
#endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// The display timer was created with components as its container, so disposing
			// components also disposes the timer.
			if (disposing)
			{
				if (components != null)
				{
                    components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.channelSelectionBox = new System.Windows.Forms.GroupBox();
            this.selectDeselectBox = new System.Windows.Forms.CheckBox();
            this.channel15 = new System.Windows.Forms.CheckBox();
            this.channel14 = new System.Windows.Forms.CheckBox();
            this.channel13 = new System.Windows.Forms.CheckBox();
            this.channel12 = new System.Windows.Forms.CheckBox();
            this.channel11 = new System.Windows.Forms.CheckBox();
            this.channel10 = new System.Windows.Forms.CheckBox();
            this.channel9 = new System.Windows.Forms.CheckBox();
            this.channel8 = new System.Windows.Forms.CheckBox();
            this.channel7 = new System.Windows.Forms.CheckBox();
            this.channel6 = new System.Windows.Forms.CheckBox();
            this.channel5 = new System.Windows.Forms.CheckBox();
            this.channel4 = new System.Windows.Forms.CheckBox();
            this.channel3 = new System.Windows.Forms.CheckBox();
            this.channel2 = new System.Windows.Forms.CheckBox();
            this.channel1 = new System.Windows.Forms.CheckBox();
            this.channel0 = new System.Windows.Forms.CheckBox();
            this.sequenceBox = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.displayUpdateInMsTextBox = new System.Windows.Forms.TextBox();
            this.diffRadio = new System.Windows.Forms.RadioButton();
            this.seRadio = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.sequenceBeforeInterruptText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.convertingTimeText = new System.Windows.Forms.TextBox();
            this.convertingTimeLabel = new System.Windows.Forms.Label();
            this.actionBox = new System.Windows.Forms.GroupBox();
            this.irqCount_str = new System.Windows.Forms.Label();
            this.irqCountTextBox = new System.Windows.Forms.TextBox();
            this.stopButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.chartControl = new ZedGraph.ZedGraphControl();
            this.displayTimer = new System.Windows.Forms.Timer(this.components);
            this.channelSelectionBox.SuspendLayout();
            this.sequenceBox.SuspendLayout();
            this.actionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // channelSelectionBox
            // 
            this.channelSelectionBox.Controls.Add(this.selectDeselectBox);
            this.channelSelectionBox.Controls.Add(this.channel15);
            this.channelSelectionBox.Controls.Add(this.channel14);
            this.channelSelectionBox.Controls.Add(this.channel13);
            this.channelSelectionBox.Controls.Add(this.channel12);
            this.channelSelectionBox.Controls.Add(this.channel11);
            this.channelSelectionBox.Controls.Add(this.channel10);
            this.channelSelectionBox.Controls.Add(this.channel9);
            this.channelSelectionBox.Controls.Add(this.channel8);
            this.channelSelectionBox.Controls.Add(this.channel7);
            this.channelSelectionBox.Controls.Add(this.channel6);
            this.channelSelectionBox.Controls.Add(this.channel5);
            this.channelSelectionBox.Controls.Add(this.channel4);
            this.channelSelectionBox.Controls.Add(this.channel3);
            this.channelSelectionBox.Controls.Add(this.channel2);
            this.channelSelectionBox.Controls.Add(this.channel1);
            this.channelSelectionBox.Controls.Add(this.channel0);
            this.channelSelectionBox.Location = new System.Drawing.Point(12, 12);
            this.channelSelectionBox.Name = "channelSelectionBox";
            this.channelSelectionBox.Size = new System.Drawing.Size(387, 139);
            this.channelSelectionBox.TabIndex = 0;
            this.channelSelectionBox.TabStop = false;
            this.channelSelectionBox.Text = "Channels";
            // 
            // selectDeselectBox
            // 
            this.selectDeselectBox.AutoSize = true;
            this.selectDeselectBox.Location = new System.Drawing.Point(11, 21);
            this.selectDeselectBox.Name = "selectDeselectBox";
            this.selectDeselectBox.Size = new System.Drawing.Size(116, 17);
            this.selectDeselectBox.TabIndex = 16;
            this.selectDeselectBox.Text = "Select/Deselect all";
            this.selectDeselectBox.UseVisualStyleBackColor = true;
            this.selectDeselectBox.CheckedChanged += new System.EventHandler(this.selectDeselectBox_CheckedChanged);
            // 
            // channel15
            // 
            this.channel15.AutoSize = true;
            this.channel15.Location = new System.Drawing.Point(275, 113);
            this.channel15.Name = "channel15";
            this.channel15.Size = new System.Drawing.Size(80, 17);
            this.channel15.TabIndex = 15;
            this.channel15.Text = "Channel 15";
            this.channel15.UseVisualStyleBackColor = true;
            // 
            // channel14
            // 
            this.channel14.AutoSize = true;
            this.channel14.Location = new System.Drawing.Point(275, 90);
            this.channel14.Name = "channel14";
            this.channel14.Size = new System.Drawing.Size(80, 17);
            this.channel14.TabIndex = 14;
            this.channel14.Text = "Channel 14";
            this.channel14.UseVisualStyleBackColor = true;
            this.channel14.CheckedChanged += new System.EventHandler(this.channel14_CheckedChanged);
            // 
            // channel13
            // 
            this.channel13.AutoSize = true;
            this.channel13.Location = new System.Drawing.Point(275, 67);
            this.channel13.Name = "channel13";
            this.channel13.Size = new System.Drawing.Size(80, 17);
            this.channel13.TabIndex = 13;
            this.channel13.Text = "Channel 13";
            this.channel13.UseVisualStyleBackColor = true;
            this.channel13.CheckedChanged += new System.EventHandler(this.channel13_CheckedChanged);
            // 
            // channel12
            // 
            this.channel12.AutoSize = true;
            this.channel12.Location = new System.Drawing.Point(275, 44);
            this.channel12.Name = "channel12";
            this.channel12.Size = new System.Drawing.Size(80, 17);
            this.channel12.TabIndex = 12;
            this.channel12.Text = "Channel 12";
            this.channel12.UseVisualStyleBackColor = true;
            this.channel12.CheckedChanged += new System.EventHandler(this.channel12_CheckedChanged);
            // 
            // channel11
            // 
            this.channel11.AutoSize = true;
            this.channel11.Location = new System.Drawing.Point(183, 113);
            this.channel11.Name = "channel11";
            this.channel11.Size = new System.Drawing.Size(80, 17);
            this.channel11.TabIndex = 11;
            this.channel11.Text = "Channel 11";
            this.channel11.UseVisualStyleBackColor = true;
            this.channel11.CheckedChanged += new System.EventHandler(this.channel11_CheckedChanged);
            // 
            // channel10
            // 
            this.channel10.AutoSize = true;
            this.channel10.Location = new System.Drawing.Point(183, 90);
            this.channel10.Name = "channel10";
            this.channel10.Size = new System.Drawing.Size(80, 17);
            this.channel10.TabIndex = 10;
            this.channel10.Text = "Channel 10";
            this.channel10.UseVisualStyleBackColor = true;
            this.channel10.CheckedChanged += new System.EventHandler(this.channel10_CheckedChanged);
            // 
            // channel9
            // 
            this.channel9.AutoSize = true;
            this.channel9.Location = new System.Drawing.Point(183, 67);
            this.channel9.Name = "channel9";
            this.channel9.Size = new System.Drawing.Size(74, 17);
            this.channel9.TabIndex = 9;
            this.channel9.Text = "Channel 9";
            this.channel9.UseVisualStyleBackColor = true;
            this.channel9.CheckedChanged += new System.EventHandler(this.channel9_CheckedChanged);
            // 
            // channel8
            // 
            this.channel8.AutoSize = true;
            this.channel8.Location = new System.Drawing.Point(183, 44);
            this.channel8.Name = "channel8";
            this.channel8.Size = new System.Drawing.Size(74, 17);
            this.channel8.TabIndex = 8;
            this.channel8.Text = "Channel 8";
            this.channel8.UseVisualStyleBackColor = true;
            this.channel8.CheckedChanged += new System.EventHandler(this.channel8_CheckedChanged);
            // 
            // channel7
            // 
            this.channel7.AutoSize = true;
            this.channel7.Location = new System.Drawing.Point(97, 113);
            this.channel7.Name = "channel7";
            this.channel7.Size = new System.Drawing.Size(74, 17);
            this.channel7.TabIndex = 7;
            this.channel7.Text = "Channel 7";
            this.channel7.UseVisualStyleBackColor = true;
            this.channel7.CheckedChanged += new System.EventHandler(this.channel7_CheckedChanged);
            // 
            // channel6
            // 
            this.channel6.AutoSize = true;
            this.channel6.Location = new System.Drawing.Point(97, 90);
            this.channel6.Name = "channel6";
            this.channel6.Size = new System.Drawing.Size(74, 17);
            this.channel6.TabIndex = 6;
            this.channel6.Text = "Channel 6";
            this.channel6.UseVisualStyleBackColor = true;
            this.channel6.CheckedChanged += new System.EventHandler(this.channel6_CheckedChanged);
            // 
            // channel5
            // 
            this.channel5.AutoSize = true;
            this.channel5.Location = new System.Drawing.Point(97, 67);
            this.channel5.Name = "channel5";
            this.channel5.Size = new System.Drawing.Size(74, 17);
            this.channel5.TabIndex = 5;
            this.channel5.Text = "Channel 5";
            this.channel5.UseVisualStyleBackColor = true;
            this.channel5.CheckedChanged += new System.EventHandler(this.channel5_CheckedChanged);
            // 
            // channel4
            // 
            this.channel4.AutoSize = true;
            this.channel4.Location = new System.Drawing.Point(97, 44);
            this.channel4.Name = "channel4";
            this.channel4.Size = new System.Drawing.Size(74, 17);
            this.channel4.TabIndex = 4;
            this.channel4.Text = "Channel 4";
            this.channel4.UseVisualStyleBackColor = true;
            this.channel4.CheckedChanged += new System.EventHandler(this.channel4_CheckedChanged);
            // 
            // channel3
            // 
            this.channel3.AutoSize = true;
            this.channel3.Location = new System.Drawing.Point(11, 113);
            this.channel3.Name = "channel3";
            this.channel3.Size = new System.Drawing.Size(74, 17);
            this.channel3.TabIndex = 3;
            this.channel3.Text = "Channel 3";
            this.channel3.UseVisualStyleBackColor = true;
            this.channel3.CheckedChanged += new System.EventHandler(this.channel3_CheckedChanged);
            // 
            // channel2
            // 
            this.channel2.AutoSize = true;
            this.channel2.Location = new System.Drawing.Point(11, 90);
            this.channel2.Name = "channel2";
            this.channel2.Size = new System.Drawing.Size(74, 17);
            this.channel2.TabIndex = 2;
            this.channel2.Text = "Channel 2";
            this.channel2.UseVisualStyleBackColor = true;
            this.channel2.CheckedChanged += new System.EventHandler(this.channel2_CheckedChanged);
            // 
            // channel1
            // 
            this.channel1.AutoSize = true;
            this.channel1.Checked = true;
            this.channel1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.channel1.Location = new System.Drawing.Point(11, 67);
            this.channel1.Name = "channel1";
            this.channel1.Size = new System.Drawing.Size(74, 17);
            this.channel1.TabIndex = 1;
            this.channel1.Text = "Channel 1";
            this.channel1.UseVisualStyleBackColor = true;
            this.channel1.CheckedChanged += new System.EventHandler(this.channel1_CheckedChanged);
            // 
            // channel0
            // 
            this.channel0.AutoSize = true;
            this.channel0.Checked = true;
            this.channel0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.channel0.Location = new System.Drawing.Point(11, 44);
            this.channel0.Name = "channel0";
            this.channel0.Size = new System.Drawing.Size(74, 17);
            this.channel0.TabIndex = 0;
            this.channel0.Text = "Channel 0";
            this.channel0.UseVisualStyleBackColor = true;
            this.channel0.CheckedChanged += new System.EventHandler(this.channel0_CheckedChanged);
            // 
            // sequenceBox
            // 
            this.sequenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sequenceBox.Controls.Add(this.label5);
            this.sequenceBox.Controls.Add(this.displayUpdateInMsTextBox);
            this.sequenceBox.Controls.Add(this.diffRadio);
            this.sequenceBox.Controls.Add(this.seRadio);
            this.sequenceBox.Controls.Add(this.label3);
            this.sequenceBox.Controls.Add(this.sequenceBeforeInterruptText);
            this.sequenceBox.Controls.Add(this.label2);
            this.sequenceBox.Controls.Add(this.label1);
            this.sequenceBox.Controls.Add(this.convertingTimeText);
            this.sequenceBox.Controls.Add(this.convertingTimeLabel);
            this.sequenceBox.Location = new System.Drawing.Point(405, 12);
            this.sequenceBox.Name = "sequenceBox";
            this.sequenceBox.Size = new System.Drawing.Size(439, 139);
            this.sequenceBox.TabIndex = 1;
            this.sequenceBox.TabStop = false;
            this.sequenceBox.Text = "Sequence";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Update display every (ms):";
            // 
            // displayUpdateInMsTextBox
            // 
            this.displayUpdateInMsTextBox.Location = new System.Drawing.Point(148, 76);
            this.displayUpdateInMsTextBox.Name = "displayUpdateInMsTextBox";
            this.displayUpdateInMsTextBox.Size = new System.Drawing.Size(50, 20);
            this.displayUpdateInMsTextBox.TabIndex = 12;
            this.displayUpdateInMsTextBox.Text = "1000";
            // 
            // diffRadio
            // 
            this.diffRadio.AutoSize = true;
            this.diffRadio.Location = new System.Drawing.Point(284, 55);
            this.diffRadio.Name = "diffRadio";
            this.diffRadio.Size = new System.Drawing.Size(48, 17);
            this.diffRadio.TabIndex = 9;
            this.diffRadio.Text = "DIFF";
            this.diffRadio.UseVisualStyleBackColor = true;
            // 
            // seRadio
            // 
            this.seRadio.AutoSize = true;
            this.seRadio.Checked = true;
            this.seRadio.Location = new System.Drawing.Point(284, 32);
            this.seRadio.Name = "seRadio";
            this.seRadio.Size = new System.Drawing.Size(39, 17);
            this.seRadio.TabIndex = 8;
            this.seRadio.TabStop = true;
            this.seRadio.Text = "SE";
            this.seRadio.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(281, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Input mode";
            // 
            // sequenceBeforeInterruptText
            // 
            this.sequenceBeforeInterruptText.Location = new System.Drawing.Point(148, 41);
            this.sequenceBeforeInterruptText.Name = "sequenceBeforeInterruptText";
            this.sequenceBeforeInterruptText.Size = new System.Drawing.Size(50, 20);
            this.sequenceBeforeInterruptText.TabIndex = 4;
            this.sequenceBeforeInterruptText.Text = "1024";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sequence before interrupt :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(204, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "usec";
            // 
            // convertingTimeText
            // 
            this.convertingTimeText.Location = new System.Drawing.Point(148, 13);
            this.convertingTimeText.Name = "convertingTimeText";
            this.convertingTimeText.Size = new System.Drawing.Size(50, 20);
            this.convertingTimeText.TabIndex = 1;
            this.convertingTimeText.Text = "5";
            // 
            // convertingTimeLabel
            // 
            this.convertingTimeLabel.AutoSize = true;
            this.convertingTimeLabel.Location = new System.Drawing.Point(6, 16);
            this.convertingTimeLabel.Name = "convertingTimeLabel";
            this.convertingTimeLabel.Size = new System.Drawing.Size(86, 13);
            this.convertingTimeLabel.TabIndex = 0;
            this.convertingTimeLabel.Text = "Converting time :";
            // 
            // actionBox
            // 
            this.actionBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionBox.Controls.Add(this.irqCount_str);
            this.actionBox.Controls.Add(this.irqCountTextBox);
            this.actionBox.Controls.Add(this.stopButton);
            this.actionBox.Controls.Add(this.startButton);
            this.actionBox.Location = new System.Drawing.Point(12, 157);
            this.actionBox.Name = "actionBox";
            this.actionBox.Size = new System.Drawing.Size(832, 49);
            this.actionBox.TabIndex = 2;
            this.actionBox.TabStop = false;
            this.actionBox.Text = "Action";
            // 
            // irqCount_str
            // 
            this.irqCount_str.AutoSize = true;
            this.irqCount_str.Location = new System.Drawing.Point(399, 22);
            this.irqCount_str.Name = "irqCount_str";
            this.irqCount_str.Size = new System.Drawing.Size(84, 13);
            this.irqCount_str.TabIndex = 11;
            this.irqCount_str.Text = "DMA IRQ Count";
            // 
            // irqCountTextBox
            // 
            this.irqCountTextBox.Location = new System.Drawing.Point(541, 19);
            this.irqCountTextBox.Name = "irqCountTextBox";
            this.irqCountTextBox.Size = new System.Drawing.Size(95, 20);
            this.irqCountTextBox.TabIndex = 10;
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(133, 17);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 1;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(36, 17);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // chartControl
            // 
            this.chartControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartControl.Location = new System.Drawing.Point(12, 230);
            this.chartControl.Name = "chartControl";
            this.chartControl.ScrollGrace = 0D;
            this.chartControl.ScrollMaxX = 0D;
            this.chartControl.ScrollMaxY = 0D;
            this.chartControl.ScrollMaxY2 = 0D;
            this.chartControl.ScrollMinX = 0D;
            this.chartControl.ScrollMinY = 0D;
            this.chartControl.ScrollMinY2 = 0D;
            this.chartControl.Size = new System.Drawing.Size(832, 388);
            this.chartControl.TabIndex = 3;
            // 
            // displayTimer
            // 
            this.displayTimer.Interval = 1000;
            this.displayTimer.Tick += new System.EventHandler(this.displayTimer_Tick);
            // 
            // AnalogInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 630);
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.actionBox);
            this.Controls.Add(this.sequenceBox);
            this.Controls.Add(this.channelSelectionBox);
            this.Name = "gui";
            this.Text = "Sample: Analog Input Sequence";
            this.Load += new System.EventHandler(this.gui_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.gui_FormClosing);
            this.channelSelectionBox.ResumeLayout(false);
            this.channelSelectionBox.PerformLayout();
            this.sequenceBox.ResumeLayout(false);
            this.sequenceBox.PerformLayout();
            this.actionBox.ResumeLayout(false);
            this.actionBox.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
