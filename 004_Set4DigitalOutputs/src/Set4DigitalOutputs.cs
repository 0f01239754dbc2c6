/*
 * Drives four digital outputs of board 0 from a Windows Forms window of checkboxes. On load it
 * opens the board, turns its output memory off and copies the current output status into the
 * checkboxes. Each output checkbox change goes through CheckBoxChanged, which writes that output's
 * bit to the board and then re-reads the status so the boxes show what the board reports. The
 * locked flag makes the CheckedChanged events raised by that re-read do nothing, so they send no
 * further board writes. A separate checkbox switches the board's output memory on or off, and any
 * board call that returns a nonzero code is reported in a message box.
 */
using System;
using System.Windows.Forms;

namespace Set4DigitalOutputs
{
    public class Set4DigitalOutputs : System.Windows.Forms.Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // CheckBoxes of the outputs
        internal System.Windows.Forms.GroupBox GroupBox4;
        internal System.Windows.Forms.CheckBox output3CheckBox;
        internal System.Windows.Forms.CheckBox output2CheckBox;
        internal System.Windows.Forms.CheckBox output1CheckBox;
        internal System.Windows.Forms.CheckBox output0CheckBox;
        internal System.Windows.Forms.CheckBox outputMemoryCheckBox;
        internal System.Windows.Forms.GroupBox GroupBox;
        internal System.Windows.Forms.Label Label1;

        // handle on board
        private PCIe3121_NET.PCIe3121 board;

        // array storing the output checkbox
        private CheckBox[] outputCheckBoxes;

        // flag enabling to lock the event
        private bool locked = false;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Set4DigitalOutputs));
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.output3CheckBox = new System.Windows.Forms.CheckBox();
            this.output2CheckBox = new System.Windows.Forms.CheckBox();
            this.output1CheckBox = new System.Windows.Forms.CheckBox();
            this.output0CheckBox = new System.Windows.Forms.CheckBox();
            this.outputMemoryCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupBox = new System.Windows.Forms.GroupBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.GroupBox4.SuspendLayout();
            this.GroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.output3CheckBox);
            this.GroupBox4.Controls.Add(this.output2CheckBox);
            this.GroupBox4.Controls.Add(this.output1CheckBox);
            this.GroupBox4.Controls.Add(this.output0CheckBox);
            this.GroupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox4.Location = new System.Drawing.Point(12, 89);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(284, 72);
            this.GroupBox4.TabIndex = 39;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "Outputs";
            // 
            // output3CheckBox
            // 
            this.output3CheckBox.AutoSize = true;
            this.output3CheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.output3CheckBox.Location = new System.Drawing.Point(96, 42);
            this.output3CheckBox.Name = "output3CheckBox";
            this.output3CheckBox.Size = new System.Drawing.Size(32, 17);
            this.output3CheckBox.TabIndex = 3;
            this.output3CheckBox.Text = "3";
            this.output3CheckBox.UseVisualStyleBackColor = true;
            this.output3CheckBox.CheckedChanged += new System.EventHandler(this.output3CheckBox_CheckedChanged);
            // 
            // output2CheckBox
            // 
            this.output2CheckBox.AutoSize = true;
            this.output2CheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.output2CheckBox.Location = new System.Drawing.Point(96, 19);
            this.output2CheckBox.Name = "output2CheckBox";
            this.output2CheckBox.Size = new System.Drawing.Size(32, 17);
            this.output2CheckBox.TabIndex = 2;
            this.output2CheckBox.Text = "2";
            this.output2CheckBox.UseVisualStyleBackColor = true;
            this.output2CheckBox.CheckedChanged += new System.EventHandler(this.output2CheckBox_CheckedChanged);
            // 
            // output1CheckBox
            // 
            this.output1CheckBox.AutoSize = true;
            this.output1CheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.output1CheckBox.Location = new System.Drawing.Point(9, 42);
            this.output1CheckBox.Name = "output1CheckBox";
            this.output1CheckBox.Size = new System.Drawing.Size(32, 17);
            this.output1CheckBox.TabIndex = 1;
            this.output1CheckBox.Text = "1";
            this.output1CheckBox.UseVisualStyleBackColor = true;
            this.output1CheckBox.CheckedChanged += new System.EventHandler(this.output1CheckBox_CheckedChanged);
            // 
            // output0CheckBox
            // 
            this.output0CheckBox.AutoSize = true;
            this.output0CheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.output0CheckBox.Location = new System.Drawing.Point(9, 19);
            this.output0CheckBox.Name = "output0CheckBox";
            this.output0CheckBox.Size = new System.Drawing.Size(32, 17);
            this.output0CheckBox.TabIndex = 0;
            this.output0CheckBox.Text = "0";
            this.output0CheckBox.UseVisualStyleBackColor = true;
            this.output0CheckBox.CheckedChanged += new System.EventHandler(this.output0CheckBox_CheckedChanged);
            // 
            // outputMemoryCheckBox
            // 
            this.outputMemoryCheckBox.AutoSize = true;
            this.outputMemoryCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.outputMemoryCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.outputMemoryCheckBox.Location = new System.Drawing.Point(23, 66);
            this.outputMemoryCheckBox.Name = "outputMemoryCheckBox";
            this.outputMemoryCheckBox.Size = new System.Drawing.Size(97, 17);
            this.outputMemoryCheckBox.TabIndex = 38;
            this.outputMemoryCheckBox.Text = "Output memory";
            this.outputMemoryCheckBox.UseVisualStyleBackColor = true;
            this.outputMemoryCheckBox.CheckedChanged += new System.EventHandler(this.outputMemoryCheckBox_CheckedChanged);
            // 
            // GroupBox
            // 
            this.GroupBox.Controls.Add(this.Label1);
            this.GroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.GroupBox.Location = new System.Drawing.Point(12, 12);
            this.GroupBox.Name = "GroupBox";
            this.GroupBox.Size = new System.Drawing.Size(284, 48);
            this.GroupBox.TabIndex = 37;
            this.GroupBox.TabStop = false;
            this.GroupBox.Text = "Informations";
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label1.Location = new System.Drawing.Point(8, 24);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(264, 16);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Enables you to control the digital outputs of the board.";
            // 
            // Set4DigitalOutputs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 172);
            this.Controls.Add(this.GroupBox4);
            this.Controls.Add(this.outputMemoryCheckBox);
            this.Controls.Add(this.GroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Set4DigitalOutputs";
            this.Text = "Set 4 digital outputs";
            this.Load += new System.EventHandler(this.Set4DigitalOutputs_Load);
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            this.GroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public Set4DigitalOutputs()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // fill the array of checkboxes with the 4 digital output checkboxes
            outputCheckBoxes = new CheckBox[4];
            // Array index i matches bit i of the status byte and the mask 1 << i used for output
            // i.
            outputCheckBoxes[0] = output0CheckBox;
            outputCheckBoxes[1] = output1CheckBox;
            outputCheckBoxes[2] = output2CheckBox;
            outputCheckBoxes[3] = output3CheckBox;
        }

        private void Set4DigitalOutputs_Load(object sender, System.EventArgs e)
        {
            int retCode = 0;

            // open board #0
            board = PCIe3121_NET.PCIe3121.OpenBoard(0);
            // A null board means the open failed; closing and returning here keeps later calls
            // from using the null handle.
            if(board == null)
            {
                // errror while initializing board
                // close the example
                MessageBox.Show("Error while opening board 0");
                Close();
                return;
            }

            // set output memory to off 
            if((retCode = board.SetDigitalOutputMemoryOff()) != 0)
            {
                // close the example
                MessageBox.Show("Error while setting output memory to off : "+retCode);
                Close();
                return;
            }


            // read status of outputs in order to initialize checkboxes
            UpdateOutputValues();
        }

        /// <summary>
        /// Reads the four-output status byte and sets each checkbox from its bit; it is called
        /// after load and after every output change.
        /// </summary>
        private void UpdateOutputValues()
        {
            byte status = 0;
            int retCode = 0;

            // get status of outputs in order to initialize the checkboxes
            if((retCode = board.Get4DigitalOutputsStatus(ref status)) != 0)
            {
                MessageBox.Show("Error while getting status of the 4 digital outputs : "+retCode);
                // On a read failure the checkboxes keep whatever state they had.
                return;
            }

            // Setting Checked raises CheckedChanged, so the flag must be set before the loop and
            // cleared after it, or each assignment would call CheckBoxChanged again.
            locked = true;

            // check output status and set checkbox
            for(int i = 0; i < 4; i++)
            {
                // Example: status 0x05 (binary 0101) gives masks 1 and 4 a match at i = 0 and i =
                // 2, so boxes 0 and 2 are checked and 1 and 3 cleared.
                if((status & (1 << i)) == (1 << i))
                {
                    outputCheckBoxes[i].Checked = true;
                }
                else
                {
                    outputCheckBoxes[i].Checked = false;
                }
            }

            locked = false;
        }

        /// <summary>
        /// Turns output index on when its box is checked and sends an off command for it only when
        /// output memory is checked. When the box is cleared with memory off, no board call is made
        /// and the status read that follows decides what the box shows.
        /// </summary>
        private void CheckBoxChanged(int index)
        {
            int retCode = 0;
        
            // True only while UpdateOutputValues is writing the checkboxes.
            if(locked)
            {
                // if the event is locked do nothing
                return;
            }

            // check output status and set outputs
            if(outputCheckBoxes[index].Checked)
            {
                // update output
                if((retCode = board.Set4DigitalOutputsOn((byte)(1 << index))) != 0)
                {
                    MessageBox.Show("Error while setting 4 digital outputs to on : "+retCode);
                }
            }
            else if(outputMemoryCheckBox.Checked)
            {
                // Example: index 3 sends mask 0x08, so only output 3 is addressed.
                if((retCode = board.Set4DigitalOutputsOff((byte)(1 << index))) != 0)
                {
                    MessageBox.Show("Error while setting 4 digital outputs to off : "+retCode);
                }
            }

            // update output checkbox
            UpdateOutputValues();
        }

        /// <summary>
        /// Each output handler passes its own bit index, 0 to 3.
        /// </summary>
        private void output0CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxChanged(0);
        }

        private void output1CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxChanged(1);
        }

        private void output2CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxChanged(2);
        }

        private void output3CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBoxChanged(3);
        }

        /// <summary>
        /// Only switches the board's memory mode; the output checkboxes are not re-read here.
        /// </summary>
        private void outputMemoryCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            int retCode = 0;

            if(outputMemoryCheckBox.Checked)
            {
                if((retCode = board.SetDigitalOutputMemoryOn()) != 0)
                {
                    MessageBox.Show("Error while setting digital output memory to on : "+retCode);
                }
            }
            else
            {
                if((retCode = board.SetDigitalOutputMemoryOff()) != 0)
                {
                    MessageBox.Show("Error while setting digital output memory to off : "+retCode);
                }
            }

        }

    }
}
