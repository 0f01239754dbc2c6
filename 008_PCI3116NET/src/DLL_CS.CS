/*
Module Name:

DLL_CS.CS

Abstract:

Module where is defined the DllImport, the events and the PCI3116 class used to access all the functionalities of the card
*/

using System;
using System.Runtime.InteropServices;

namespace PCI3116_NET
{
    public class AnalogInputEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;
    }
    public class CounterTimerWatchdogEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
    }
    public class EndOfSequenceEventArgs
    {
        public byte FifoOverflow;
        public uint InterruptMask;
        public uint ArgsSize;
        public UInt16 [] Args;

        public EndOfSequenceEventArgs()
        {
            Args = new UInt16[16];
        }
    }
    public class DllImport
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            public delegate void InterruptFunctionEventHandler(
            IntPtr Handle,
            byte Overflow,
            uint Source,
            uint Mask,
            IntPtr Args,
            uint ArgsSize
            );

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_GetNumberOfBoards")]
            public static extern Int16 i_PCI3116_GetNumberOfBoards(ref byte BoardNumber);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_OpenBoardViaIndex")]
            public static extern Int16 i_PCI3116_OpenBoardViaIndex(byte Index, ref IntPtr DeviceHandle);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_CloseBoard")]
            public static extern Int16 i_PCI3116_CloseBoard(IntPtr DeviceHandle);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_SetBoardIntRoutine")]
            public static extern Int16 i_PCI3116_SetBoardIntRoutine(
            IntPtr h_DeviceHandle,
            [MarshalAs(UnmanagedType.FunctionPtr)] InterruptFunctionEventHandler InterruptFunction);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ResetBoardIntRoutine")]
            public static extern Int16 i_PCI3116_ResetBoardIntRoutine(IntPtr h_DeviceHandle);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_SetDigitalOutputMemoryOn")]
            public static extern Int16 i_PCI3116_SetDigitalOutputMemoryOn(IntPtr DeviceHandle);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_SetDigitalOutputMemoryOff")]
            public static extern Int16 i_PCI3116_SetDigitalOutputMemoryOff(IntPtr DeviceHandle);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Set1DigitalOutputOn")]
            public static extern Int16 i_PCI3116_Set1DigitalOutputOn(IntPtr DeviceHandle, byte Channel);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Set1DigitalOutputOff")]
            public static extern Int16 i_PCI3116_Set1DigitalOutputOff(IntPtr DeviceHandle, byte Channel);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Set4DigitalOutputsOn")]
            public static extern Int16 i_PCI3116_Set4DigitalOutputsOn(IntPtr DeviceHandle, byte Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Set4DigitalOutputsOff")]
            public static extern Int16 i_PCI3116_Set4DigitalOutputsOff(IntPtr DeviceHandle, byte Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Get1DigitalOutputStatus")]
            public static extern Int16 i_PCI3116_Get1DigitalOutputStatus(IntPtr DeviceHandle, byte Channel, ref byte OutputStatus);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Get4DigitalOutputsStatus")]
            public static extern Int16 i_PCI3116_Get4DigitalOutputsStatus(IntPtr DeviceHandle, ref byte OutputStatus);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Read1DigitalInput")]
            public static extern Int16 i_PCI3116_Read1DigitalInput(IntPtr DeviceHandle, byte Channel, ref byte Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Read4DigitalInputs")]
            public static extern Int16 i_PCI3116_Read4DigitalInputs(IntPtr DeviceHandle, ref byte Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_SetAnalogInputMode")]
            public static extern Int16 i_PCI3116_SetAnalogInputMode(IntPtr DeviceHandle, byte InputMode);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_GetAnalogInputMode")]
            public static extern Int16 i_PCI3116_GetAnalogInputMode(IntPtr DeviceHandle, ref byte InputMode);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_InitAndStartAnalogInputSequence")]
            public static extern Int16 i_PCI3116_InitAndStartAnalogInputSequence(
            IntPtr DeviceHandle,
            UInt32 SequenceCount,
            UInt32 SequenceBeforeInterrupt,
            byte ChannelCount,
            byte [] ChannelArray,
            byte [] GainArray,
            byte [] PolarityArray,
            UInt32 ConvertingTime,
            UInt32 DelayTime,
            byte SoftTriggerMode,
            byte ExtTriggerMode,
            UInt32 SequenceTriggerCount);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_StopAnalogAcquisition")]
            public static extern Int16 i_PCI3116_StopAnalogAcquisition(IntPtr DeviceHandle);

        [DllImport("PCI3116.dll", EntryPoint = "l_PCI3116_ReadSequenceData")]
            public static extern Int32 l_PCI3116_ReadSequenceData(IntPtr DeviceHandle, UInt32 Size, UInt16 [] Data);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ReadMoreAnalogInputs")]
            public static extern Int16 i_PCI3116_ReadMoreAnalogInputs(
            IntPtr DeviceHandle,
            byte ChannelCount,
            byte [] ChannelArray,
            byte [] GainArray,
            byte [] PolarityArray,
            UInt32 ConvertingTime,
            byte InterruptFlag,
            byte SoftTriggerMode,
            byte ExtTriggerMode,
            UInt16 [] Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Read1AnalogInput")]
            public static extern Int16 i_PCI3116_Read1AnalogInput(
            IntPtr DeviceHandle,
            byte ChannelIndex,
            byte Gain,
            byte Polarity,
            UInt32 ConvertingTime,
            byte InterruptFlag,
            byte SoftTriggerMode,
            byte ExtTriggerMode,
            ref UInt16 Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_InitAndStartAutoRefreshAcquisition")]
            public static extern Int16 i_PCI3116_InitAndStartAutoRefreshAcquisition(
            IntPtr DeviceHandle,
            byte ChannelCount,
            byte [] ChannelArray,
            byte [] GainArray,
            byte [] PolarityArray,
            UInt32 ConvertingTime,
            ref IntPtr Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_TriggerAnalogAcquisition")]
            public static extern Int16 i_PCI3116_TriggerAnalogAcquisition(IntPtr DeviceHandle);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_GetAnalogInputChannelsNbr")]
            public static extern Int16 i_PCI3116_GetAnalogInputChannelsNbr(IntPtr DeviceHandle, ref byte AnalogInputCount);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_GetAnalogInputResolution")]
            public static extern Int16 i_PCI3116_GetAnalogInputResolution(IntPtr DeviceHandle, ref byte Resolution);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_Write1AnalogOutput")]
            public static extern Int16 i_PCI3116_Write1AnalogOutput(
            IntPtr DeviceHandle,
            byte ChannelIndex,
            byte Polarity,
            UInt16 Value
            );

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_WriteMoreAnalogOutputs")]
            public static extern Int16 i_PCI3116_WriteMoreAnalogOutputs(
            IntPtr DeviceHandle,
            byte ChannelCount,
            byte [] ChannelArray,
            byte [] PolarityArray,
            UInt16 [] Values
            );

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_InitAndStartCounterTimerWatchdog")]
            public static extern Int16 i_PCI3116_InitAndStartCounterTimerWatchdog(
            IntPtr DeviceHandle,
            byte Function,
            byte Index,
            byte InterruptFlag,
            UInt16 ReloadValue,
            byte TimerWatchdogTimeBase,
            byte CounterTimerOutputMode,
            byte TimerMode,
            byte CounterDirection,
            byte CounterLevel);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_StopCounterTimerWatchdog")]
            public static extern Int16 i_PCI3116_StopCounterTimerWatchdog(
            IntPtr DeviceHandle,
            byte Index);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_TriggerCounterTimerWatchdog")]
            public static extern Int16 i_PCI3116_TriggerCounterTimerWatchdog(
            IntPtr DeviceHandle,
            byte Index);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ReadCounterStatus")]
            public static extern Int16 i_PCI3116_ReadCounterStatus(
            IntPtr DeviceHandle,
            byte Index,
            ref byte Status,
            ref byte Clear,
            ref byte SoftwareTriggerStatus,
            ref UInt16 Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ReadCounterValue")]
            public static extern Int16 i_PCI3116_ReadCounterValue(
            IntPtr DeviceHandle,
            byte Index,
            ref UInt16 Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ClearCounter")]
            public static extern Int16 i_PCI3116_ClearCounter(
            IntPtr DeviceHandle,
            byte Index);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ReadTimerStatus")]
            public static extern Int16 i_PCI3116_ReadTimerStatus(
            IntPtr DeviceHandle,
            byte Index,
            ref byte Status,
            ref byte SoftwareTriggerStatus,
            ref UInt16 Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ReadTimerValue")]
            public static extern Int16 i_PCI3116_ReadTimerValue(
            IntPtr DeviceHandle,
            byte Index,
            ref UInt16 Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ReadWatchdogStatus")]
            public static extern Int16 i_PCI3116_ReadWatchdogStatus(
            IntPtr DeviceHandle,
            byte Index,
            ref byte Status,
            ref byte SoftwareTriggerStatus,
            ref UInt16 Value);

        [DllImport("PCI3116.dll", EntryPoint = "i_PCI3116_ReadWatchdogValue")]
            public static extern Int16 i_PCI3116_ReadWatchdogValue(
            IntPtr DeviceHandle,
            byte Index,
            ref UInt16 Value);
    }

    public class PCI3116
    {
        private int index;
        private IntPtr handle;
        private CounterTimerWatchdogEventArgs counterTimerWatchdogEventArgs;
        private AnalogInputEventArgs analogInputEventArgs;
        private EndOfSequenceEventArgs endOfSequenceEventArgs;

        private DllImport.InterruptFunctionEventHandler interruptFunctionHandler;

        public delegate void AnalogInputEventHandler(object source, AnalogInputEventArgs args);
        public delegate void CounterTimerWatchdogEventHandler(object source, CounterTimerWatchdogEventArgs args);
        public delegate void EndOfSequenceEventHandler(object source, EndOfSequenceEventArgs args);
        public delegate void PldFifoOverflowEventHandler(object source);
        public event CounterTimerWatchdogEventHandler CounterTimerWatchdogEventReceived;
        public event AnalogInputEventHandler AnalogInputEventReceived;
        public event EndOfSequenceEventHandler EndOfSequenceEventReceived;
        public event PldFifoOverflowEventHandler PldFifoOverflowEventReceived;

        private PCI3116()
        {
            index = -1;
            handle = IntPtr.Zero;

            counterTimerWatchdogEventArgs = new CounterTimerWatchdogEventArgs();
            analogInputEventArgs = new AnalogInputEventArgs();
            endOfSequenceEventArgs = new EndOfSequenceEventArgs();

            interruptFunctionHandler = new DllImport.InterruptFunctionEventHandler(this.InterruptFunction);
            GC.KeepAlive(interruptFunctionHandler);
        }

        ~PCI3116()
        {
            DllImport.i_PCI3116_CloseBoard(handle);

            index = -1;
            handle = IntPtr.Zero;
        }

        public static PCI3116 OpenBoard(
            int index)
        {
            int nbBoard = 0;

            IntPtr handle = IntPtr.Zero;

            if ((nbBoard = GetBoardNumber()) == -1)
            {
                Console.WriteLine("GetBoardNumber failed");

                return null;
            }

            if (
                (index < 0) ||
                (index >= nbBoard))
            {
                Console.WriteLine("index not valid");

                return null;
            }

            if (DllImport.i_PCI3116_OpenBoardViaIndex((byte)index, ref handle) != 0)
            {
                Console.WriteLine("i_PCI3116_OpenBoardViaIndex failed");
                return null;
            }

            return new PCI3116()
            {
                index = index,
                handle = handle
            };
        }

        public static int GetBoardNumber()
        {
            byte boardNumber = 0;

            if (
                DllImport.i_PCI3116_GetNumberOfBoards(ref boardNumber) !=
                0)
                return -1;

            return boardNumber;
        }

        protected virtual void OnPldFifoOverflowEventReceived()
        {
            if (PldFifoOverflowEventReceived != null)
                PldFifoOverflowEventReceived(this);
        }

        private void InterruptFunction(
            IntPtr handle,
            byte overflow,
            uint source,
            uint mask,
            IntPtr args,
            uint argsSize)
        {
            if ((source & 16u) == 
                16u)
            {
                OnPldFifoOverflowEventReceived();
            }
            else if ((source & 2u) ==
                2u)
            {
                counterTimerWatchdogEventArgs.InterruptMask = mask;
                counterTimerWatchdogEventArgs.FifoOverflow = overflow;

                OnCounterTimerWatchdogEventReceived(counterTimerWatchdogEventArgs);
            }
            else if ((source & 4u) ==
            4u)
            {
                analogInputEventArgs.InterruptMask = mask;
                analogInputEventArgs.FifoOverflow = overflow;
                analogInputEventArgs.ArgsSize = argsSize;

                OnAnalogInputEventReceived(analogInputEventArgs);
            }
            else if ((source & 1u) ==
            1u)
            {
                byte [] tempArgs = new byte[argsSize * 2];

                endOfSequenceEventArgs.InterruptMask = mask;
                endOfSequenceEventArgs.FifoOverflow = overflow;
                endOfSequenceEventArgs.ArgsSize = argsSize;

                Marshal.Copy(args, tempArgs, 0, (int)(argsSize * 2));

                for (int i = 0; i < argsSize; i++)
                {
                    endOfSequenceEventArgs.Args[i] = BitConverter.ToUInt16(tempArgs, i * 2);
                }

                OnEndOfSequenceEventReceived(endOfSequenceEventArgs);
            }
        }

        public int SetBoardIntRoutine()
        {
            return DllImport.i_PCI3116_SetBoardIntRoutine(handle, interruptFunctionHandler);
        }

        public int ResetBoardIntRoutine()
        {
            return DllImport.i_PCI3116_ResetBoardIntRoutine(handle);
        }

        public int SetDigitalOutputMemoryOn()
        {
            return DllImport.i_PCI3116_SetDigitalOutputMemoryOn(handle);
        }

        public int SetDigitalOutputMemoryOff()
        {
            return DllImport.i_PCI3116_SetDigitalOutputMemoryOff(handle);
        }

        public int Set1DigitalOutputOn(byte channel)
        {
            return DllImport.i_PCI3116_Set1DigitalOutputOn(handle, channel);
        }

        public int Set1DigitalOutputOff(byte channel)
        {
            return DllImport.i_PCI3116_Set1DigitalOutputOff(handle, channel);
        }

        public int Set4DigitalOutputsOn(byte value)
        {
            return DllImport.i_PCI3116_Set4DigitalOutputsOn(handle, value);
        }

        public int Set4DigitalOutputsOff(byte value)
        {
            return DllImport.i_PCI3116_Set4DigitalOutputsOff(handle, value);
        }

        public int Get1DigitalOutputsStatus(byte channel, ref byte outputStatus)
        {
            return DllImport.i_PCI3116_Get1DigitalOutputStatus(handle, channel, ref outputStatus);
        }

        public int Get4DigitalOutputsStatus(ref byte outputStatus)
        {
            return DllImport.i_PCI3116_Get4DigitalOutputsStatus(handle, ref outputStatus);
        }

        public int Read1DigitalInput(byte channel, ref byte inputValue)
        {
            return DllImport.i_PCI3116_Read1DigitalInput(handle, channel, ref inputValue);
        }

        public int Read4DigitalInputs(ref byte inputValues)
        {
            return DllImport.i_PCI3116_Read4DigitalInputs(handle, ref inputValues);
        }

        protected virtual void OnCounterTimerWatchdogEventReceived(CounterTimerWatchdogEventArgs eventArgs)
        {
            if (CounterTimerWatchdogEventReceived != null)
                CounterTimerWatchdogEventReceived(this, eventArgs);
        }

        public int InitAndStartCounterTimerWatchdog(
            byte function,
            byte index,
            byte interruptFlag,
            UInt16 reloadValue,
            byte timerWatchdogTimeBase,
            byte counterTimerOutputMode,
            byte timerMode,
            byte counterDirection,
            byte counterLevel
            )
        {
            return DllImport.i_PCI3116_InitAndStartCounterTimerWatchdog(
                handle,
                function,
                index,
                interruptFlag,
                reloadValue,
                timerWatchdogTimeBase,
                counterTimerOutputMode,
                timerMode,
                counterDirection,
                counterLevel
                );
        }

        public int StopCounterTimerWatchdog(
            byte index
            )
        {
            return DllImport.i_PCI3116_StopCounterTimerWatchdog(
                handle,
                index
                );
        }

        public int TriggerCounterTimerWatchdog(
            byte index
            )
        {
            return DllImport.i_PCI3116_TriggerCounterTimerWatchdog(
                handle,
                index
                );
        }

        public int ReadCounterStatus(
            byte index, 
            ref byte status, 
            ref byte clear, 
            ref byte softwareTriggerStatus,
            ref UInt16 value)
        {
            return DllImport.i_PCI3116_ReadCounterStatus(
                handle,
                index,
                ref status,
                ref clear,
                ref softwareTriggerStatus,
                ref value);
        }

        public int ReadCounterValue(
            byte index,
            ref UInt16 value)
        {
            return DllImport.i_PCI3116_ReadCounterValue(
                handle,
                index,
                ref value);
        }

        public int ClearCounter(
            byte index)
        {
            return DllImport.i_PCI3116_ClearCounter(
                handle,
                index);
        }

        public int ReadTimerStatus(
            byte index,
            ref byte status,
            ref byte softwareTriggerStatus,
            ref UInt16 value)
        {
            return DllImport.i_PCI3116_ReadTimerStatus(
                handle,
                index,
                ref status,
                ref softwareTriggerStatus,
                ref value);
        }

        public int ReadTimerValue(
            byte index,
            ref UInt16 value)
        {
            return DllImport.i_PCI3116_ReadTimerValue(
                handle,
                index,
                ref value);
        }

        public int ReadWatchdogStatus(
            byte index,
            ref byte status,
            ref byte softwareTriggerStatus,
            ref UInt16 value)
        {
            return DllImport.i_PCI3116_ReadWatchdogStatus(
                handle,
                index,
                ref status,
                ref softwareTriggerStatus,
                ref value);
        }

        public int ReadWatchdogValue(
            byte index,
            ref UInt16 value)
        {
            return DllImport.i_PCI3116_ReadWatchdogValue(
                handle,
                index,
                ref value);
        }

        protected virtual void OnAnalogInputEventReceived(AnalogInputEventArgs eventArgs)
        {
            if (AnalogInputEventReceived != null)
                AnalogInputEventReceived(this, eventArgs);
        }

        protected virtual void OnEndOfSequenceEventReceived(EndOfSequenceEventArgs eventArgs)
        {
            if (EndOfSequenceEventReceived != null)
                EndOfSequenceEventReceived(this, eventArgs);
        }

        public int SetAnalogInputMode(byte inputMode)
        {
            return DllImport.i_PCI3116_SetAnalogInputMode(handle, inputMode);
        }

        public int GetAnalogInputMode(ref byte inputMode)
        {
            return DllImport.i_PCI3116_GetAnalogInputMode(handle, ref inputMode);
        }

        public int InitAndStartAnalogInputSequence(
            UInt32 sequenceCount, 
            UInt32 sequenceBeforeInterrupt, 
            byte channelCount, 
            Byte [] channelArray, 
            Byte [] gainArray, 
            Byte [] polarityArray, 
            UInt32 convertingTime, 
            UInt32 delayTime,
            byte softTriggerMode,
            byte extTriggerMode,
            UInt32 sequenceTriggerCount)
        {

            return DllImport.i_PCI3116_InitAndStartAnalogInputSequence(
                handle, 
                sequenceCount, 
                sequenceBeforeInterrupt, 
                channelCount, 
                channelArray, 
                gainArray, 
                polarityArray, 
                convertingTime, 
                delayTime,
                softTriggerMode,
                extTriggerMode,
                sequenceTriggerCount);
        }

        public int StopAnalogAcquisition()
        {
            return DllImport.i_PCI3116_StopAnalogAcquisition(handle);           
        }

        public int ReadSequenceData(UInt32 size, UInt16 [] data)
        {
            return DllImport.l_PCI3116_ReadSequenceData(handle, size, data);
        }

        public int ReadMoreAnalogInputs(
            byte channelCount, 
            byte [] channelArray, 
            byte [] gainArray, 
            byte [] polarityArray, 
            UInt32 convertingTime, 
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            UInt16 [] value)
        {
            return DllImport.i_PCI3116_ReadMoreAnalogInputs(
                handle,
                channelCount, 
                channelArray, 
                gainArray, 
                polarityArray, 
                convertingTime, 
                interruptFlag,
                softTriggerMode,
                extTriggerMode,
                value);
        }

        public int Read1AnalogInput(
            byte channelIndex, 
            byte gain, 
            byte polarity, 
            UInt32 convertingTime,
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            ref UInt16 value)
        {
            return DllImport.i_PCI3116_Read1AnalogInput(
                handle,
                channelIndex, 
                gain, 
                polarity, 
                convertingTime, 
                interruptFlag,
                softTriggerMode,
                extTriggerMode,
                ref value);
        }

        public int InitAndStartAutoRefreshAcquisition(byte channelCount, byte [] channelArray, byte [] gainArray, byte [] polarityArray, UInt32 convertingTime, ref IntPtr value)
        {
            return DllImport.i_PCI3116_InitAndStartAutoRefreshAcquisition(
                handle,
                channelCount, 
                channelArray, 
                gainArray, 
                polarityArray, 
                convertingTime, 
                ref value);
        }

        public int TriggerAnalogAcquisition()
        {
            return DllImport.i_PCI3116_TriggerAnalogAcquisition(
                handle);
        }

        public int GetAnalogInputChannelsNbr(ref byte analogInputCount)
        {
            return DllImport.i_PCI3116_GetAnalogInputChannelsNbr(
                handle, 
                ref analogInputCount);
        }

        public int GetAnalogInputResolution(ref byte resolution)
        {
            return DllImport.i_PCI3116_GetAnalogInputResolution(
                handle, 
                ref resolution);
        }

        public int Write1AnalogOutput(byte channelIndex, byte polarity, UInt16 value)
        {
            return DllImport.i_PCI3116_Write1AnalogOutput(handle, channelIndex, polarity, value);
        }

        public int WriteMoreAnalogOutputs(byte channelCount, byte [] channelArray, byte [] polarityArray, UInt16 [] values, ref IntPtr value)
        {
            return DllImport.i_PCI3116_WriteMoreAnalogOutputs(handle, channelCount, channelArray, polarityArray, values);
        }
    }
}
