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
            uint sequenceCount = 0;
            uint sequenceBeforeInterrupt = 1024;
            byte channelCount = 2;
            byte[] channel = new byte[pcie3126.NB_CHANNELS];
            byte[] gain = new byte[pcie3126.NB_CHANNELS];
            byte[] polarity = new byte[pcie3126.NB_CHANNELS];

            uint convertingTime = 5;
            byte delayTime = pcie3126.PCIE3126_NO_DELAY;
            byte softTriggerMode = pcie3126.PCIE3126_SOFT_TRIGGER_DISABLED;
            byte extTriggerMode = pcie3126.PCIE3126_EXT_TRIGGER_DISABLED;
            byte sequenceTriggerCount = 0;
            byte inputMode = 2;
            
            // Clears all 16 entries so slots at or beyond channelCount hold zero rather than
            // leftovers; the arrays are sized for 16 channels.
            for (i = 0; i < pcie3126.NB_CHANNELS; i++)
            {
                channel[i] = 0;
                gain[i] = 0;
                polarity[i] = 0;
            }

            // Fills the first channelCount slots; i is a byte, so channelCount must stay at or
            // below 16 to keep within the arrays.
            for(i = 0; i < channelCount; i++)
            {
                channel[i] = i;
                gain[i] = 0;
                polarity[i] = 1;
            }

            // Sets entries 0 and 1 again to the same values the loop wrote, which assumes
            // channelCount is at least 2.
            channel[0] = 0;
            channel[1] = 1;

            gain[0] = 0;
            gain[1] = 0;

            polarity[0] = 1;
            polarity[1] = 1;

            Console.WriteLine("\n* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * \n");
            Console.WriteLine("*                 Acquisition sample program                        * \n");
            Console.WriteLine("* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * \n");

            pcie3126 pCIe3126 = new pcie3126();
            // A nonzero return is an error code from the card library; 0 means the acquisition
            // started.
            ret = pCIe3126.InitAndStartAcquisition (sequenceCount, sequenceBeforeInterrupt, channelCount, channel, gain, polarity, convertingTime, delayTime, softTriggerMode, extTriggerMode, sequenceTriggerCount, inputMode);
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
