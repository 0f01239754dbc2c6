namespace AutoRefresh {
    partial class AutoRefresh {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoRefresh));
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
            this.diffRadio = new System.Windows.Forms.RadioButton();
            this.seRadio = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.convertingTimeText = new System.Windows.Forms.TextBox();
            this.convertingTimeLabel = new System.Windows.Forms.Label();
            this.actionBox = new System.Windows.Forms.GroupBox();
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
            // 
            // channel1
            // 
            this.channel1.AutoSize = true;
            this.channel1.Location = new System.Drawing.Point(11, 67);
            this.channel1.Name = "channel1";
            this.channel1.Size = new System.Drawing.Size(74, 17);
            this.channel1.TabIndex = 1;
            this.channel1.Text = "Channel 1";
            this.channel1.UseVisualStyleBackColor = true;
            // 
            // channel0
            // 
            this.channel0.AutoSize = true;
            this.channel0.Location = new System.Drawing.Point(11, 44);
            this.channel0.Name = "channel0";
            this.channel0.Size = new System.Drawing.Size(74, 17);
            this.channel0.TabIndex = 0;
            this.channel0.Text = "Channel 0";
            this.channel0.UseVisualStyleBackColor = true;
            // 
            // sequenceBox
            // 
            this.sequenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sequenceBox.Controls.Add(this.diffRadio);
            this.sequenceBox.Controls.Add(this.seRadio);
            this.sequenceBox.Controls.Add(this.label3);
            this.sequenceBox.Controls.Add(this.label1);
            this.sequenceBox.Controls.Add(this.convertingTimeText);
            this.sequenceBox.Controls.Add(this.convertingTimeLabel);
            this.sequenceBox.Location = new System.Drawing.Point(405, 12);
            this.sequenceBox.Name = "sequenceBox";
            this.sequenceBox.Size = new System.Drawing.Size(375, 84);
            this.sequenceBox.TabIndex = 1;
            this.sequenceBox.TabStop = false;
            this.sequenceBox.Text = "Sequence";
            // 
            // diffRadio
            // 
            this.diffRadio.AutoSize = true;
            this.diffRadio.Location = new System.Drawing.Point(163, 43);
            this.diffRadio.Name = "diffRadio";
            this.diffRadio.Size = new System.Drawing.Size(48, 17);
            this.diffRadio.TabIndex = 9;
            this.diffRadio.TabStop = true;
            this.diffRadio.Text = "DIFF";
            this.diffRadio.UseVisualStyleBackColor = true;
            this.diffRadio.CheckedChanged += new System.EventHandler(this.diffRadio_CheckedChanged);
            // 
            // seRadio
            // 
            this.seRadio.AutoSize = true;
            this.seRadio.Location = new System.Drawing.Point(104, 43);
            this.seRadio.Name = "seRadio";
            this.seRadio.Size = new System.Drawing.Size(39, 17);
            this.seRadio.TabIndex = 8;
            this.seRadio.TabStop = true;
            this.seRadio.Text = "SE";
            this.seRadio.UseVisualStyleBackColor = true;
            this.seRadio.CheckedChanged += new System.EventHandler(this.seRadio_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Input mode";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(160, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "usec";
            // 
            // convertingTimeText
            // 
            this.convertingTimeText.Location = new System.Drawing.Point(104, 13);
            this.convertingTimeText.Name = "convertingTimeText";
            this.convertingTimeText.Size = new System.Drawing.Size(50, 20);
            this.convertingTimeText.TabIndex = 1;
            this.convertingTimeText.Text = "2500";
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
            this.actionBox.Controls.Add(this.stopButton);
            this.actionBox.Controls.Add(this.startButton);
            this.actionBox.Location = new System.Drawing.Point(405, 102);
            this.actionBox.Name = "actionBox";
            this.actionBox.Size = new System.Drawing.Size(375, 49);
            this.actionBox.TabIndex = 2;
            this.actionBox.TabStop = false;
            this.actionBox.Text = "Action";
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(208, 14);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 1;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(79, 14);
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
            this.chartControl.Location = new System.Drawing.Point(12, 157);
            this.chartControl.Name = "chartControl";
            this.chartControl.ScrollGrace = 0;
            this.chartControl.ScrollMaxX = 0;
            this.chartControl.ScrollMaxY = 0;
            this.chartControl.ScrollMaxY2 = 0;
            this.chartControl.ScrollMinX = 0;
            this.chartControl.ScrollMinY = 0;
            this.chartControl.ScrollMinY2 = 0;
            this.chartControl.Size = new System.Drawing.Size(768, 397);
            this.chartControl.TabIndex = 3;
            // 
            // displayTimer
            // 
            this.displayTimer.Tick += new System.EventHandler(this.displayTimer_Tick);
            // 
            // AutoRefresh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.actionBox);
            this.Controls.Add(this.sequenceBox);
            this.Controls.Add(this.channelSelectionBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AutoRefresh";
            this.Text = "Sample: Autorefresh acquisition";
            this.Load += new System.EventHandler(this.AutoRefresh_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoRefresh_FormClosing);
            this.channelSelectionBox.ResumeLayout(false);
            this.channelSelectionBox.PerformLayout();
            this.sequenceBox.ResumeLayout(false);
            this.sequenceBox.PerformLayout();
            this.actionBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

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
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton diffRadio;
        private System.Windows.Forms.RadioButton seRadio;
        private ZedGraph.ZedGraphControl chartControl;
        private System.Windows.Forms.Timer displayTimer;
    }
}
