/*
 * Runs each of the seven board wrappers, loaded by assembly-qualified name, through its digital
 * outputs and inputs, direct and interrupt-driven analog reads, sequences, FIFO overflow and
 * auto-refresh, plus two tests of the console program reached through the extern alias. Boards
 * come from the static OpenBoard through reflection and are then called through dynamic, so each
 * call binds to whichever overload that wrapper declares. On attaches handlers to events whose
 * delegate types differ between wrappers. Tests that install the interrupt routine end with
 * Release, which stops acquisition and then removes the routine.
 */
extern alias console007;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

/// <summary>The seven wrappers' jobs on the stand-in, through the same calls the programs make.</summary>
public class WrapperTests
{
    /// <summary>
    /// Assembly-qualified names; Board resolves them with throwOnError true, so a missing assembly
    /// fails the test instead of returning null.
    /// </summary>
    internal const string PCIe3121 = "PCIe3121_NET.PCIe3121, 003_PCIe3121NET";
    internal const string PCI3003 = "PCI3003_NET.PCI3003, 005_PCI3003NET";
    internal const string PCI3002 = "PCI3002_NET.PCI3002, 006_PCI3002NET";
    internal const string PCI3116 = "PCI3116_NET.PCI3116, 008_PCI3116NET";
    internal const string PCIe3126 = "PCIe3126_NET.PCIe3126, 009_PCIe3126NET";
    internal const string PCI3016 = "PCI3016_NET.PCI3016, 010_PCI3016NET";
    internal const string PCIe3021 = "PCIe3021_NET.PCIe3021, 011_PCIe3021NET";

    /// <summary>
    /// MemberData needs one object[] per case, so each name is wrapped in a one-element array; the
    /// auto-refresh cases are every board except PCI3003.
    /// </summary>
    public static IEnumerable<object[]> All => new[] { PCIe3121, PCI3003, PCI3002, PCI3116, PCIe3126, PCI3016, PCIe3021 }.Select(b => new object[] { b });
    public static IEnumerable<object[]> AutoRefreshBoards => All.Where(b => (string)b[0] != PCI3003);

    /// <summary>
    /// Passed in place of the two 16-entry per-channel arrays that every analog call takes.
    /// </summary>
    internal static readonly byte[] Sixteen = new byte[16];

    internal static Type Board(string name) => Type.GetType(name, true);

    /// <summary>
    /// Opens index 0; the result is dynamic, so a call whose argument types match no wrapper method
    /// fails at run time, not at compile time.
    /// </summary>
    internal static dynamic Open(string name) => Board(name).GetMethod("OpenBoard").Invoke(null, new object[] { 0 });

    /// <summary>
    /// Expected raw value for a channel, e.g. channel 2 gives 0x7FFF + 2 * 0x0800 = 0x8FFF and
    /// channel 1 gives 0x87FF.
    /// </summary>
    internal static ushort Level(int channel) => (ushort)(0x7FFF + channel * 0x0800);

    /// <summary>Binds handler to the named event whatever its delegate type; it gets the event's args.</summary>
    internal static void On(object board, string name, Action<object[]> handler)
    {
        // Builds a lambda with the exact parameters of the event delegate's Invoke, boxes each one
        // into an object[] for handler, and compiles it to EventHandlerType so AddEventHandler
        // accepts it; handlers here read a[1] as the event args.
        var evt = board.GetType().GetEvent(name);
        var parameters = evt.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
        var body = Expression.Invoke(Expression.Constant(handler),
            Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
        evt.AddEventHandler(board, Expression.Lambda(evt.EventHandlerType, body, parameters).Compile());
    }

    /// <summary>
    /// The PCI3003 overload takes one more trailing uint than the others (twelve arguments against
    /// eleven), so it needs its own call.
    /// </summary>
    static int StartSequence(string name, dynamic board, uint count, uint perInterrupt, byte[] channels, byte softTrigger)
    {
        if (name == PCI3003)
            return board.InitAndStartAnalogInputSequence(count, perInterrupt, (byte)channels.Length, channels, Sixteen, Sixteen, 5u, 0u, softTrigger, (byte)0, 0u, 0u);
        return board.InitAndStartAnalogInputSequence(count, perInterrupt, (byte)channels.Length, channels, Sixteen, Sixteen, 5u, 0u, softTrigger, (byte)0, 0u);
    }

    /// <summary>
    /// Acquisition is stopped before the interrupt routine is reset.
    /// </summary>
    static void Release(dynamic board)
    {
        board.StopAnalogAcquisition();
        board.ResetBoardIntRoutine();
    }

    [Theory, MemberData(nameof(All))]
    public void OpensEachIndexOfTheBoardCountAsItsOwnBoard(string name)
    {
        // With one board reported, index 1 must give null, while two opens of index 0 give
        // separate objects: output 3 set on first still reads as 0 on second.
        Assert.Equal(1, Board(name).GetMethod("GetBoardNumber").Invoke(null, null));
        Assert.Null(Board(name).GetMethod("OpenBoard").Invoke(null, new object[] { 1 }));
        dynamic first = Open(name), second = Open(name);
        Assert.Equal(0, first.Set1DigitalOutputOn((byte)3));
        byte status = 0xFF;
        Assert.Equal(0, second.Get4DigitalOutputsStatus(ref status));
        Assert.Equal(0, status);
    }

    [Theory, MemberData(nameof(All))]
    public void DigitalOutputsFollowTheMemoryModeAndReadBackOnTheInputs(string name)
    {
        // With memory off, each single set replaces the outputs, so On(0) then On(1) leaves 0x02;
        // Off is rejected in this mode and output 4 is out of range.
        dynamic board = Open(name);
        byte value = 0;
        Assert.Equal(0, board.SetDigitalOutputMemoryOff());
        Assert.Equal(0, board.Set1DigitalOutputOn((byte)0));
        Assert.Equal(0, board.Set1DigitalOutputOn((byte)1));
        Assert.NotEqual(0, board.Set1DigitalOutputOff((byte)1));
        Assert.NotEqual(0, board.Set1DigitalOutputOn((byte)4));
        board.Get4DigitalOutputsStatus(ref value);
        Assert.Equal(0x02, value);

        // With memory on, bits accumulate: 0x0C sets bits 2 and 3, clearing bit 1 changes nothing,
        // clearing output 3 leaves 0x04, which the inputs then read back.
        Assert.Equal(0, board.SetDigitalOutputMemoryOn());
        Assert.Equal(0, board.Set4DigitalOutputsOn((byte)0x0C));
        Assert.Equal(0, board.Set4DigitalOutputsOff((byte)0x02));
        Assert.Equal(0, board.Set1DigitalOutputOff((byte)3));
        board.Get4DigitalOutputsStatus(ref value);
        Assert.Equal(0x04, value);
        board.Get1DigitalOutputsStatus((byte)2, ref value);
        Assert.Equal(1, value);
        board.Read4DigitalInputs(ref value);
        Assert.Equal(0x04, value);
        board.Read1DigitalInput((byte)3, ref value);
        Assert.Equal(0, value);
    }

    [Theory, MemberData(nameof(All))]
    public void AnalogInputsReadTheChannelLevelsDirectlyAndThroughTheInterrupt(string name)
    {
        dynamic board = Open(name);
        byte count = 0;
        Assert.Equal(0, board.GetAnalogInputChannelsNbr(ref count));
        // PCI3003 reports 4 channels and the others 16; count is reused below as the first invalid
        // channel.
        Assert.Equal(name == PCI3003 ? 4 : 16, count);
        // Mode and resolution exist only on some wrappers, so reflection decides whether to test
        // them; the rejected mode 3 must leave mode 2 in place.
        if (Board(name).GetMethod("SetAnalogInputMode") != null)
        {
            byte mode = 0;
            Assert.Equal(0, board.SetAnalogInputMode((byte)2));
            Assert.NotEqual(0, board.SetAnalogInputMode((byte)3));
            board.GetAnalogInputMode(ref mode);
            Assert.Equal(2, mode);
        }
        if (Board(name).GetMethod("GetAnalogInputResolution") != null)
        {
            byte resolution = 0;
            board.GetAnalogInputResolution(ref resolution);
            Assert.Equal(16, resolution);
        }

        ushort one = 0;
        Assert.Equal(0, board.Read1AnalogInput((byte)2, (byte)0, (byte)1, 5u, (byte)0, (byte)0, (byte)0, ref one));
        Assert.Equal(Level(2), one);
        Assert.NotEqual(0, board.Read1AnalogInput(count, (byte)0, (byte)1, 5u, (byte)0, (byte)0, (byte)0, ref one));
        var values = new ushort[2];
        Assert.Equal(0, board.ReadMoreAnalogInputs((byte)2, new byte[] { 3, 1 }, Sixteen, Sixteen, 5u, (byte)0, (byte)0, (byte)0, values));
        Assert.Equal(new[] { Level(3), Level(1) }, values);

        var received = new ManualResetEventSlim();
        ushort[] args = null;
        // With the interrupt flag set and a null buffer, the values arrive only in the
        // end-of-sequence args on another thread, so the test waits on the event.
        On((object)board, "EndOfSequenceEventReceived", a => { args = ((ushort[])((dynamic)a[1]).Args).Take(2).ToArray(); received.Set(); });
        Assert.Equal(0, board.SetBoardIntRoutine());
        Assert.Equal(0, board.ReadMoreAnalogInputs((byte)2, new byte[] { 0, 3 }, Sixteen, Sixteen, 5u, (byte)1, (byte)0, (byte)0, null));
        Assert.True(received.Wait(2000));
        Assert.Equal(new[] { Level(0), Level(3) }, args);
        Release(board);
    }

    [Theory, MemberData(nameof(All))]
    public void SequenceDeliversBlocksThenTheLastSequenceAtItsEnd(string name)
    {
        dynamic board = Open(name);
        var blocks = new List<ushort[]>();
        var ended = new ManualResetEventSlim();
        ushort[] last = null;
        On((object)board, "AnalogInputEventReceived", a =>
        {
            // The buffer is sized from ArgsSize, and ReadSequenceData takes and returns a byte
            // count, two per value; only complete reads are kept.
            var data = new ushort[((dynamic)a[1]).ArgsSize];
            if (((dynamic)board).ReadSequenceData((uint)data.Length * 2, data) == data.Length * 2)
                blocks.Add(data);
        });
        On((object)board, "EndOfSequenceEventReceived", a => { last = ((ushort[])((dynamic)a[1]).Args).Take(2).ToArray(); ended.Set(); });
        Assert.Equal(0, board.SetBoardIntRoutine());
        // Count 6 with 3 per interrupt and 2 channels gives 6 / 3 = 2 blocks of 3 × 2 = 6 values,
        // and the final sequence comes with the end event; after that, a read returns a negative
        // result.
        Assert.Equal(0, StartSequence(name, board, 6, 3, new byte[] { 1, 2 }, 0));
        Assert.True(ended.Wait(3000));
        Assert.Equal(2, blocks.Count);
        Assert.All(blocks, b => Assert.Equal(new[] { Level(1), Level(2), Level(1), Level(2), Level(1), Level(2) }, b));
        Assert.Equal(new[] { Level(1), Level(2) }, last);
        Assert.True(board.ReadSequenceData(12u, new ushort[6]) < 0);
        Release(board);
    }

    [Theory, MemberData(nameof(All))]
    public void UnreadBlocksAfterTheSoftwareTriggerOverflowTheFifo(string name)
    {
        dynamic board = Open(name);
        int interrupts = 0;
        var overflow = new ManualResetEventSlim();
        On((object)board, "AnalogInputEventReceived", a => Interlocked.Increment(ref interrupts));
        On((object)board, "PldFifoOverflowEventReceived", a => overflow.Set());
        Assert.Equal(0, board.SetBoardIntRoutine());
        // With the software trigger, no interrupt comes before TriggerAnalogAcquisition; since no
        // handler reads the data, four interrupts precede the overflow, and channel 0's value is
        // still readable.
        Assert.Equal(0, StartSequence(name, board, 0, 1, new byte[] { 0 }, 1));
        Thread.Sleep(50);
        Assert.Equal(0, interrupts);
        Assert.Equal(0, board.TriggerAnalogAcquisition());
        Assert.True(overflow.Wait(3000));
        Assert.Equal(4, interrupts);
        var data = new ushort[1];
        Assert.Equal(2, board.ReadSequenceData(2u, data));
        Assert.Equal(Level(0), data[0]);
        Release(board);
    }

    [Theory, MemberData(nameof(AutoRefreshBoards))]
    public void AutoRefreshKeepsOneValuePerChannelInOrder(string name)
    {
        dynamic board = Open(name);
        var channels = new byte[] { 5, 0, 7 };
        int rc;
        IntPtr values = IntPtr.Zero;
        // PCIe3021 is given a nint local for the pointer argument, the other boards an IntPtr.
        if (name == PCIe3021)
        {
            nint pointer = 0;
            rc = board.InitAndStartAutoRefreshAcquisition((byte)3, channels, Sixteen, Sixteen, 5u, ref pointer);
            values = pointer;
        }
        else
            rc = board.InitAndStartAutoRefreshAcquisition((byte)3, channels, Sixteen, Sixteen, 5u, ref values);
        Assert.Equal(0, rc);
        // The pointer holds one 32-bit value per channel in the requested order, at offsets 0, 4
        // and 8 for channels 5, 0 and 7.
        Assert.Equal(channels.Select(c => (int)Level(c)), Enumerable.Range(0, 3).Select(i => Marshal.ReadInt32(values, i * 4)));
        Assert.Equal(0, board.StopAnalogAcquisition());
    }

    [Fact]
    public void ConsoleProgramStartsPrintsSummariesAndCleansUp()
    {
        var output = new System.IO.StringWriter();
        var previous = Console.Out;
        // The program writes from its event thread while the test polls output, so the writer is
        // synchronized.
        Console.SetOut(System.IO.TextWriter.Synchronized(output));
        try
        {
            var channel = new byte[16];
            var polarity = Enumerable.Repeat((byte)1, 16).ToArray();
            channel[1] = 1;
            var program = new console007::analog_input.pcie3126();
            Assert.Equal(0, program.InitAndStartAcquisition(0, 1024, 2, channel, new byte[16], polarity, 5, 0, 0, 0, 0, 2));
            // 4096 bytes per interrupt is 2048 values, so index 0 holds channel 0 (0x7FFF) and
            // index 2047 channel 1 (0x87FF).
            Assert.True(SpinWait.SpinUntil(() => output.ToString().Contains("Interrupt #30:"), 5000));
            program.ReleaseAcquisition();
        }
        finally { Console.SetOut(previous); }
        var text = output.ToString();
        Assert.Contains("i_PCIe3126_InitAndStartAnalogInputSequence OK", text);
        Assert.Contains("ReadSequenceData returns 4096 Bytes", text);
        Assert.Contains("[0000000000] Values: 0x7FFF", text);
        Assert.Contains("[0000002047] Values: 0x87FF", text);
        Assert.Contains("Cleaning up", text);
    }

    [Fact]
    public void ConsoleProgramStopsTheAcquisitionOnAFifoOverflow()
    {
        var previous = Console.Out;
        // Output is discarded; only the interrupt counter matters here.
        Console.SetOut(System.IO.TextWriter.Null);
        try
        {
            var program = new console007::analog_input.pcie3126();
            Assert.Equal(0, program.InitAndStartAcquisition(0, 1024, 1, new byte[16], new byte[16], new byte[16], 5, 0, 0, 0, 0, 2));
            Assert.True(SpinWait.SpinUntil(() => Ui.Get<int>(program, "irqCount") > 0, 5000));
            // The private handler is called directly with an overflow flag once at least one real
            // interrupt has been counted.
            program.GetType().GetMethod("board_EventReceived", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(program, new object[] { null, new PCIe3126_NET.AnalogInputEventArgs { FifoOverflow = 1, ArgsSize = 1024 } });
            var count = Ui.Get<int>(program, "irqCount");
            Thread.Sleep(100);
            // An unchanged count after 100 ms shows that the overflow stopped the acquisition.
            Assert.Equal(count, Ui.Get<int>(program, "irqCount"));
            program.ReleaseAcquisition();
        }
        finally { Console.SetOut(previous); }
    }
}
