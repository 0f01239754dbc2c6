using System;
using System.Threading;
using Xunit;
using static WrapperTests;

/// <summary>Timers, counter/timer/watchdog, TTL port, analog outputs and logic loading on the stand-in.</summary>
public class BoardFunctionTests
{
    const byte Milliseconds = 1;

    static uint Mask(object args) => ((dynamic)args).InterruptMask;

    [Theory]
    [InlineData(PCIe3121)]
    [InlineData(PCIe3126)]
    [InlineData(PCI3002)]
    [InlineData(PCIe3021)]
    public void TimerInterruptsEachRunOutUntilStopped(string name)
    {
        dynamic board = Open(name);
        bool numbered = name == PCIe3121 || name == PCIe3126;
        int events = 0;
        uint mask = 0;
        On((object)board, "TimerEventReceived", a => { mask = Mask(a[1]); Interlocked.Increment(ref events); });
        Assert.Equal(0, board.SetBoardIntRoutine());
        int rc = numbered ? board.InitAndStartTimer((byte)1, (byte)0, Milliseconds, (byte)0, (byte)1, (ushort)5, (byte)0)
            : name == PCI3002 ? board.InitAndStartTimer(Milliseconds, (byte)1, (ushort)5)
            : board.InitAndStartTimer((byte)0, Milliseconds, (byte)0, (byte)1, (ushort)5);
        Assert.Equal(0, rc);
        Assert.True(SpinWait.SpinUntil(() => events >= 2, 2000));
        Assert.Equal(numbered ? 2u : 1u, mask);

        byte status = 0, trigger = 0;
        ushort value = 0;
        Func<int> read = () => numbered ? board.ReadTimerStatus((byte)1, ref status, ref trigger, ref value) : board.ReadTimerStatus(ref status, ref trigger, ref value);
        Assert.Equal(0, numbered ? board.TriggerTimer((byte)1) : board.TriggerTimer());
        Assert.Equal(0, read());
        Assert.Equal(1, status & 1);
        Assert.Equal(1, trigger);
        Assert.InRange(value, (ushort)1, (ushort)5);
        read();
        Assert.Equal(0, trigger);

        Assert.Equal(0, numbered ? board.StopTimer((byte)1) : board.StopTimer());
        int stopped = events;
        Thread.Sleep(30);
        Assert.Equal(stopped, events);
        Assert.NotEqual(0, read());
        if (numbered)
            Assert.NotEqual(0, board.InitAndStartTimer((byte)3, (byte)0, Milliseconds, (byte)0, (byte)0, (ushort)5, (byte)0));
        board.ResetBoardIntRoutine();
    }

    [Theory]
    [InlineData(PCI3016)]
    [InlineData(PCI3116)]
    public void CounterTimerAndWatchdogUnitsKeepTheirOwnKind(string name)
    {
        dynamic board = Open(name);
        uint masks = 0;
        On((object)board, "CounterTimerWatchdogEventReceived", a => { lock (board) masks |= Mask(a[1]); });
        Assert.Equal(0, board.SetBoardIntRoutine());
        Assert.Equal(0, board.InitAndStartCounterTimerWatchdog((byte)1, (byte)0, (byte)1, (ushort)5, Milliseconds, (byte)0, (byte)0, (byte)0, (byte)0));
        Assert.Equal(0, board.InitAndStartCounterTimerWatchdog((byte)0, (byte)1, (byte)0, (ushort)10, Milliseconds, (byte)0, (byte)0, (byte)1, (byte)0));
        Assert.Equal(0, board.InitAndStartCounterTimerWatchdog((byte)2, (byte)2, (byte)1, (ushort)20, Milliseconds, (byte)0, (byte)0, (byte)0, (byte)0));

        ushort value = 0;
        byte status = 0, cleared = 0, trigger = 0;
        Assert.Equal(0, board.ReadTimerValue((byte)0, ref value));
        Assert.InRange(value, (ushort)0, (ushort)5);
        Assert.NotEqual(0, board.ReadCounterValue((byte)0, ref value));

        Assert.Equal(0, board.TriggerCounterTimerWatchdog((byte)1));
        Assert.Equal(0, board.TriggerCounterTimerWatchdog((byte)1));
        Assert.Equal(0, board.ReadCounterStatus((byte)1, ref status, ref cleared, ref trigger, ref value));
        Assert.Equal((ushort)12, value);
        Assert.Equal((byte)0, cleared);
        Assert.Equal((byte)1, trigger);
        Assert.Equal(0, board.ClearCounter((byte)1));
        board.ReadCounterStatus((byte)1, ref status, ref cleared, ref trigger, ref value);
        Assert.Equal((ushort)10, value);
        Assert.Equal((byte)1, cleared);

        Assert.True(SpinWait.SpinUntil(() => { lock (board) return masks == 0x5u; }, 2000));
        Func<int> watchdog = () => name == PCI3016 ? board.ReadWatchdogStatus(ref status, ref trigger, ref value)
            : board.ReadWatchdogStatus((byte)2, ref status, ref trigger, ref value);
        Assert.Equal(0, watchdog());
        Assert.Equal(2, status & 2);
        Assert.Equal(0, board.TriggerCounterTimerWatchdog((byte)2));
        watchdog();
        Assert.Equal(0, status & 2);
        Assert.InRange(value, (ushort)1, (ushort)20);

        for (byte unit = 0; unit < 3; unit++)
            Assert.Equal(0, board.StopCounterTimerWatchdog(unit));
        Assert.NotEqual(0, board.ReadTimerValue((byte)0, ref value));
        board.ResetBoardIntRoutine();
    }

    [Fact]
    public void TtlOutputsReadBackOnceThePortIsConfigured()
    {
        var board = PCI3016_NET.PCI3016.OpenBoard(0);
        ushort value = 0;
        Assert.NotEqual(0, board.SetTTLOutputsOn(0x00F0));
        Assert.Equal(0, board.SetTTLPortConfiguration());
        Assert.Equal(0, board.SetTTLOutputsOn(0x00F0));
        Assert.Equal(0, board.SetTTLOutputsOff(0x0030));
        Assert.Equal(0, board.GetTTLOutputsStatus(ref value));
        Assert.Equal(0x00C0, value);
        Assert.Equal(0, board.ReadTTLInputs(0, ref value));
        Assert.Equal(0x00C0, value);
    }

    [Theory]
    [InlineData(PCIe3121)]
    [InlineData(PCIe3126)]
    [InlineData(PCI3116)]
    public void AnalogOutputsAreWiredToTheInputsOfTheSameNumber(string name)
    {
        dynamic board = Open(name);
        ushort one = 0;
        var two = new ushort[2];
        var channels = new byte[] { 5, 6 };
        var codes = new ushort[] { 0xA000, 0x1000 };
        Assert.Equal(0, board.Write1AnalogOutput((byte)3, (byte)1, (ushort)0x1234));
        if (name == PCI3116)
        {
            IntPtr unused = IntPtr.Zero;
            Assert.Equal(0, board.WriteMoreAnalogOutputs((byte)2, channels, Sixteen, codes, ref unused));
        }
        else
            Assert.Equal(0, board.WriteMoreAnalogOutputs((byte)2, channels, Sixteen, codes));
        board.Read1AnalogInput((byte)3, (byte)0, (byte)1, 5u, (byte)0, (byte)0, (byte)0, ref one);
        Assert.Equal((ushort)0x1234, one);
        board.ReadMoreAnalogInputs((byte)2, channels, Sixteen, Sixteen, 5u, (byte)0, (byte)0, (byte)0, two);
        Assert.Equal(codes, two);
        board.Read1AnalogInput((byte)4, (byte)0, (byte)1, 5u, (byte)0, (byte)0, (byte)0, ref one);
        Assert.Equal(Level(4), one);
    }

    [Theory]
    [InlineData(PCIe3121)]
    [InlineData(PCIe3126)]
    public void LogicLoadGivesTheWrittenWordsBack(string name)
    {
        dynamic board = Open(name);
        uint word = 0;
        byte status = 0xFF;
        Assert.NotEqual(0, board.LoadLogicWrite(1u));
        Assert.NotEqual(0, board.LoadLogicRead(out word));
        Assert.Equal(0, board.LoadLogicCommand(1u));
        Assert.Equal(0, board.GetLoadLogicStatus(out status));
        Assert.Equal(1, status);
        Assert.Equal(0, board.LoadLogicWrite(0xDEADBEEFu));
        Assert.Equal(0, board.LoadLogicWrite(0x12345678u));
        Assert.Equal(0, board.LoadLogicCommand(0u));
        board.GetLoadLogicStatus(out status);
        Assert.Equal(2, status);
        Assert.Equal(0, board.LoadLogicRead(out word));
        Assert.Equal(0xDEADBEEFu, word);
        board.LoadLogicRead(out word);
        Assert.Equal(0x12345678u, word);
        Assert.NotEqual(0, board.LoadLogicRead(out word));
        Assert.Equal(0, board.GetFirmwareVersion(out word));
        Assert.Equal(0x00010000u, word);
    }
}
