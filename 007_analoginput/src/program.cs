using System;

namespace analog_input
{    
    public class Program
    {
        private static int test()
        {
            int Error = 0;
            byte i;

            // Generic analog sequence settings
            uint sequenceCount = 0;
            // This value is passed unchanged and sizes the buffer read on each interrupt: 1024
            // sequences times 2 channels gives 2048 samples per read.
            uint sequenceBeforeInterrupt = 1024; // Ignored, will be set to 512 if necessary
            byte channelCount = 2;
            // All three arrays must hold NB_CHANNELS entries, because InitAndStartAcquisition
            // copies NB_CHANNELS elements from each.
            byte[] channel = new byte[pcie3126.NB_CHANNELS];
            byte[] gain = new byte[pcie3126.NB_CHANNELS];
            byte[] polarity = new byte[pcie3126.NB_CHANNELS];
            uint convertingTime = 5;
            byte delayTime = pcie3126.PCIE3126_NO_DELAY;
            byte softTriggerMode = pcie3126.PCIE3126_SOFT_TRIGGER_DISABLED;
            byte extTriggerMode = pcie3126.PCIE3126_EXT_TRIGGER_DISABLED;
            byte sequenceTriggerCount = 0; // Ignored
            byte inputMode = 2;
            // Initialize to 0 the 16 first entries of the arrays
            for (i = 0; i < pcie3126.NB_CHANNELS; i++)
            {
                channel[i] = 0;
                gain[i] = 0;
                polarity[i] = 0;
            }
            // Choose the channel, the gain, and the polarity to define the waveform
            for (i = 0; i < channelCount; i++)
            {
                channel[i] = i;
                gain[i] = 0;
                polarity[i] = 1;
            }
            // Channel 0 : First in the sequence : Gestion of postive or negative offset voltages
            channel[0] = 0;  // Corresponds to the order in which the channels are configure on the board (pcie3126_SetAnalogInputMode)
            gain[0] = 0;     // gain value corresponds to the DLL pcie3126_SetAnalogInputWaveform
            polarity[0] = 1; // => from -5V to +5V
                             // Channel 1:
            channel[1] = 1;  // Corresponds to the order in which the channels are configure on the board (pcie3126_SetAnalogInputMode)
            gain[1] = 0;     // gain value corresponds to the DLL pcie3126_SetAnalogInputWaveform
            polarity[1] = 1; // => from -5V to +5V

            Console.WriteLine("\n* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * \n");
            Console.WriteLine("*                 Acquisition sample program                        * \n");
            Console.WriteLine("* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * \n");

            pcie3126 manager = new pcie3126();
            // A nonzero return means the board did not start, and the error path below calls
            // ReleaseAcquisition before this method calls it again.
            Error = manager.InitAndStartAcquisition(
                sequenceCount,
                sequenceBeforeInterrupt,
                channelCount,
                channel,
                gain,
                polarity,
                convertingTime,
                delayTime,
                softTriggerMode,
                extTriggerMode,
                sequenceTriggerCount,
                inputMode);
            if (Error != 0)
            {
                Console.WriteLine("Error pcie3126.InitAndStartAcquisition {0}\n", Error);
                manager.ReleaseAcquisition();
            }
            // Waiting for the acquisition
            Console.WriteLine("\nPress any key to end...");
            // Acquisition runs on interrupts while this thread waits; a key press here stops it.
            Console.ReadKey();
            manager.ReleaseAcquisition();
            Console.WriteLine("\nPress any key to end...");
            Console.ReadKey();
            // Returns 0 on success, or -1 or -6 from InitAndStartAcquisition.
            return Error;
        }

        private static void Main(string[] args)
        {
            test();
        }
    }
}
