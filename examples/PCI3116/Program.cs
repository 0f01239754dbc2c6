using System;
using System.Runtime.InteropServices;
using System.Threading;
using PCI3116_NET;

namespace PCI3116_NETExample
{
    /// <summary>
    /// Opens board 0 of the PCI3116 and uses each of its wrapper's jobs once, printing what comes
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

            PCI3116 board = PCI3116.OpenBoard(0);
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
            Console.WriteLine("SetAnalogInputMode(1): {0}", board.SetAnalogInputMode(1));
            Console.WriteLine("GetAnalogInputMode: {0}, mode {1}", board.GetAnalogInputMode(ref status), status);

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
            board.CounterTimerWatchdogEventReceived += (source, e) => Console.WriteLine("CounterTimerWatchdog event: mask 0x{0:X}", e.InterruptMask);
            Console.WriteLine("SetBoardIntRoutine: {0}", board.SetBoardIntRoutine());
            Console.WriteLine("InitAndStartAnalogInputSequence(4 sequences, 2 per interrupt): {0}",
                board.InitAndStartAnalogInputSequence(4, 2, 2, channels, gains, polarities, 10, 0, 0, 0, 0));
            ended.WaitOne(2000);
            Console.WriteLine("StopAnalogAcquisition: {0}", board.StopAnalogAcquisition());

            IntPtr refreshed = IntPtr.Zero;
            Console.WriteLine("InitAndStartAutoRefreshAcquisition(0, 1): {0}", board.InitAndStartAutoRefreshAcquisition(2, channels, gains, polarities, 10, ref refreshed));
            Thread.Sleep(10);
            Console.WriteLine("Auto-refresh values: 0x{0:X4} 0x{1:X4}", Marshal.ReadInt32(refreshed, 0), Marshal.ReadInt32(refreshed, 4));
            Console.WriteLine("StopAnalogAcquisition: {0}", board.StopAnalogAcquisition());

            byte cleared = 0, triggered = 0;
            Console.WriteLine("InitAndStartCounterTimerWatchdog(timer 0, 1 ms, reload 10, interrupt): {0}", board.InitAndStartCounterTimerWatchdog(1, 0, 1, 10, 1, 0, 0, 0, 0));
            Console.WriteLine("InitAndStartCounterTimerWatchdog(counter 1, from 100 up): {0}", board.InitAndStartCounterTimerWatchdog(0, 1, 0, 100, 1, 0, 0, 1, 0));
            Console.WriteLine("InitAndStartCounterTimerWatchdog(watchdog 2, 1 ms, reload 5, interrupt): {0}", board.InitAndStartCounterTimerWatchdog(2, 2, 1, 5, 1, 0, 0, 0, 0));
            Thread.Sleep(25);
            Console.WriteLine("ReadTimerStatus(0): {0}, status {1}, software trigger {2}, value {3}", board.ReadTimerStatus(0, ref status, ref triggered, ref value), status, triggered, value);
            Console.WriteLine("ReadTimerValue(0): {0}, value {1}", board.ReadTimerValue(0, ref value), value);
            Console.WriteLine("TriggerCounterTimerWatchdog(1): {0}", board.TriggerCounterTimerWatchdog(1));
            Console.WriteLine("ReadCounterStatus(1): {0}, status {1}, cleared {2}, software trigger {3}, value {4}", board.ReadCounterStatus(1, ref status, ref cleared, ref triggered, ref value), status, cleared, triggered, value);
            Console.WriteLine("ClearCounter(1): {0}", board.ClearCounter(1));
            Console.WriteLine("ReadCounterValue(1): {0}, value {1}", board.ReadCounterValue(1, ref value), value);
            Console.WriteLine("ReadWatchdogStatus(2): {0}, status {1}, software trigger {2}, value {3}", board.ReadWatchdogStatus(2, ref status, ref triggered, ref value), status, triggered, value);
            Console.WriteLine("ReadWatchdogValue(2): {0}, value {1}", board.ReadWatchdogValue(2, ref value), value);
            for (byte unit = 0; unit < 3; unit++)
                Console.WriteLine("StopCounterTimerWatchdog({0}): {1}", unit, board.StopCounterTimerWatchdog(unit));

            IntPtr unused = IntPtr.Zero;
            Console.WriteLine("Write1AnalogOutput(3, 0x1234): {0}", board.Write1AnalogOutput(3, 1, 0x1234));
            Console.WriteLine("WriteMoreAnalogOutputs(0, 1): {0}", board.WriteMoreAnalogOutputs(2, channels, polarities, new ushort[] { 0xA000, 0x2000 }, ref unused));
            Console.WriteLine("Read1AnalogInput(3): {0}, value 0x{1:X4}", board.Read1AnalogInput(3, 0, 1, 10, 0, 0, 0, ref value), value);
            Console.WriteLine("ReadMoreAnalogInputs(0, 1): {0}, values 0x{1:X4} 0x{2:X4}",
                board.ReadMoreAnalogInputs(2, channels, gains, polarities, 10, 0, 0, 0, values), values[0], values[1]);
            Console.WriteLine("ResetBoardIntRoutine: {0}", board.ResetBoardIntRoutine());
        }
    }
}
