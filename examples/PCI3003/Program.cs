using System;
using System.Runtime.InteropServices;
using System.Threading;
using PCI3003_NET;

namespace PCI3003_NETExample
{
    /// <summary>
    /// Opens board 0 of the PCI3003 and uses each of its wrapper's jobs once, printing what comes
    /// back and each call's return code.
    /// </summary>
    public class Program
    {
        private static void Main(string[] args)
        {
            byte status = 0, count = 0;
            ushort value = 0;
            ushort[] values = new ushort[2];
            byte[] channels = { 0, 1 };
            byte[] gains = new byte[16];
            byte[] polarities = new byte[16];
            ManualResetEvent ended = new ManualResetEvent(false);

            PCI3003 board = PCI3003.OpenBoard(0);
            if (board == null)
            {
                Console.WriteLine("Issue while opening the board");
                return;
            }

            Console.WriteLine("SetDigitalOutputMemoryOn: {0}", board.SetDigitalOutputMemoryOn());
            Console.WriteLine("Set4DigitalOutputsOn(0x05): {0}", board.Set4DigitalOutputsOn(0x05));
            Console.WriteLine("Set1DigitalOutputOff(0): {0}", board.Set1DigitalOutputOff(0));
            Console.WriteLine("Get4DigitalOutputsStatus: {0}, outputs 0x{1:X}", board.Get4DigitalOutputsStatus(ref status), status);
            Console.WriteLine("Read4DigitalInputs: {0}, inputs 0x{1:X}", board.Read4DigitalInputs(ref status), status);
            Console.WriteLine("Read1DigitalInput(2): {0}, input {1}", board.Read1DigitalInput(2, ref status), status);

            Console.WriteLine("GetAnalogInputChannelsNbr: {0}, {1} channels", board.GetAnalogInputChannelsNbr(ref count), count);
            Console.WriteLine("Read1AnalogInput(2): {0}, value 0x{1:X4}", board.Read1AnalogInput(2, 0, 1, 10, 0, 0, 0, ref value), value);
            Console.WriteLine("ReadMoreAnalogInputs(0, 1): {0}, values 0x{1:X4} 0x{2:X4}",
                board.ReadMoreAnalogInputs(2, channels, gains, polarities, 10, 0, 0, 0, values), values[0], values[1]);

            board.AnalogInputEventReceived += (source, e) =>
            {
                ushort[] data = new ushort[e.ArgsSize];
                Console.WriteLine("AnalogInput event: ReadSequenceData {0} bytes, 0x{1:X4} 0x{2:X4} ...",
                    board.ReadSequenceData(e.ArgsSize * 2, data), data[0], data[1]);
            };
            board.EndOfSequenceEventReceived += (source, e) =>
            {
                Console.WriteLine("EndOfSequence event: 0x{0:X4} 0x{1:X4}", e.Args[0], e.Args[1]);
                ended.Set();
            };
            board.PldFifoOverflowEventReceived += (source) => Console.WriteLine("PldFifoOverflow event");
            Console.WriteLine("SetBoardIntRoutine: {0}", board.SetBoardIntRoutine());
            Console.WriteLine("InitAndStartAnalogInputSequence(4 sequences, 2 per interrupt): {0}",
                board.InitAndStartAnalogInputSequence(4, 2, 2, channels, gains, polarities, 10, 0, 0, 0, 0, 0));
            ended.WaitOne(2000);
            Console.WriteLine("StopAnalogAcquisition: {0}", board.StopAnalogAcquisition());
            Console.WriteLine("ResetBoardIntRoutine: {0}", board.ResetBoardIntRoutine());
        }
    }
}
