using System;
using System.Windows.Forms;

namespace analog_input
{
    public class Program
    {
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AnalogInputForm());
        }

        /// <summary>
        /// Console routine that configures two channels and starts one acquisition; it is not
        /// called from Main, which only runs the window.
        /// </summary>
        private static int test()
        {
            int ret = 0;
            byte i;
            uint DeviceNum = 0;
            uint SampleRate = 1024;
            byte ChannelNum = 2;
            byte[] ChannelArray = new byte[16];
            byte[] InputRangeArray = new byte[16];
            byte[] InputMethodArray = new byte[16];

            uint SampleNum = 5;
            byte Polarity = 0;
            byte ExternalClockEnabled = 0;
            byte ExternalTriggerCondition = 0;
            byte Threshold = 0;
            byte TriggerMode = 2;
            
            // Clears all 16 entries so slots at or beyond ChannelNum hold zero rather than
            // leftovers; the arrays are sized for 16 channels.
            for (i = 0; i < 16; i++)
            {
                ChannelArray[i] = 0;
                InputRangeArray[i] = 0;
                InputMethodArray[i] = 0;
            }

            // Fills the first ChannelNum slots; i is a byte, so ChannelNum must stay at or below
            // 16 to keep within the arrays.
            for(i = 0; i < ChannelNum; i++)
            {
                ChannelArray[i] = i;
                InputRangeArray[i] = 0;
                InputMethodArray[i] = 1;
            }

            // Sets entries 0 and 1 again to the same values the loop wrote, which assumes
            // ChannelNum is at least 2.
            ChannelArray[0] = 0;
            ChannelArray[1] = 1;

            InputRangeArray[0] = 0;
            InputRangeArray[1] = 0;

            InputMethodArray[0] = 1;
            InputMethodArray[1] = 1;

            Console.WriteLine("\n* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * \n");
            Console.WriteLine("*                 Acquisition sample program                        * \n");
            Console.WriteLine("* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * \n");

            pcie3126 pCIe3126 = new pcie3126();
            // A nonzero return is an error code from the card library; 0 means the acquisition
            // started.
            ret = pCIe3126.InitAndStartAcquisition (DeviceNum, SampleRate, ChannelNum, ChannelArray, InputRangeArray, InputMethodArray, SampleNum, Polarity, ExternalClockEnabled, ExternalTriggerCondition, Threshold, TriggerMode);
            if (ret != 0)
            {
                Console.WriteLine ("Error pcie3126.InitAndStartAcquisition {0}\n", ret);
                pCIe3126.ReleaseAcquisition ();
            }

            Console.WriteLine ("\nPress any key to end...");
            Console.ReadKey ();

            // Release runs on every path, so after a failed start it is called a second time.
            pCIe3126.ReleaseAcquisition ();

            Console.WriteLine("\nPress any key to end...");
            Console.ReadKey();

            return ret;
            
        }

    }

}
