/*
 * Declares the entry points of the native PCI3016.dll and the callback type it uses to report
 * interrupts. Each extern method binds one exported function by name through P/Invoke and returns
 * its status code, which the PCI3016 class passes up; the shown callers treat 0 as success. Apart
 * from counting and opening boards, every call takes the device handle written by
 * i_PCI3016_OpenBoardViaIndex. Interrupts reach managed code through a delegate registered with
 * i_PCI3016_SetBoardIntRoutine.
 */
using System;
using System.Runtime.InteropServices;

namespace PCI3016_NET
{
    public class DllImport
    {
        /// <summary>
        /// Signature the native library calls on each interrupt. PCI3016.InterruptFunction reads
        /// source as bit flags and, when it copies args, treats argsSize as a count of 16-bit
        /// values. The function pointer made from a delegate stays callable only while that
        /// delegate is reachable from managed code, so PCI3016 keeps the instance it registers in a
        /// field.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void InterruptFunctionEventHandler(IntPtr handle, byte overflow, uint source, uint mask, IntPtr args, uint argsSize);

        /// <summary>
        /// Writes the board count through the ref byte; GetBoardNumber turns any nonzero return
        /// into -1.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_GetNumberOfBoards")]
        public static extern Int16 i_PCI3016_GetNumberOfBoards(ref byte boardNumber);

        /// <summary>
        /// On a zero return the handle is written through the ref argument. OpenBoard casts index
        /// to byte only after checking it lies below the board count, so the cast never truncates.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_OpenBoardViaIndex")]
        public static extern Int16 i_PCI3016_OpenBoardViaIndex(byte index, ref IntPtr deviceHandle);

        /// <summary>
        /// Called by the PCI3016 finalizer, which ignores the returned status.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_CloseBoard")]
        public static extern Int16 i_PCI3016_CloseBoard(IntPtr deviceHandle);

        /// <summary>
        /// MarshalAs FunctionPtr turns the delegate into a native function pointer that the library
        /// calls back on interrupts.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_SetBoardIntRoutine")]
        public static extern Int16 i_PCI3016_SetBoardIntRoutine(IntPtr h_DeviceHandle,
            [MarshalAs(UnmanagedType.FunctionPtr)] InterruptFunctionEventHandler interruptFunction);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ResetBoardIntRoutine")]
        public static extern Int16 i_PCI3016_ResetBoardIntRoutine(IntPtr h_DeviceHandle);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_SetDigitalOutputMemoryOn")]
        public static extern Int16 i_PCI3016_SetDigitalOutputMemoryOn(IntPtr deviceHandle);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_SetDigitalOutputMemoryOff")]
        public static extern Int16 i_PCI3016_SetDigitalOutputMemoryOff(IntPtr deviceHandle);

        /// <summary>
        /// Single-output calls take a channel number, while the Set4 calls take a byte value; the
        /// PCI3016 wrappers pass both through unchanged.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Set1DigitalOutputOn")]
        public static extern Int16 i_PCI3016_Set1DigitalOutputOn(IntPtr deviceHandle, byte channel);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Set1DigitalOutputOff")]
        public static extern Int16 i_PCI3016_Set1DigitalOutputOff(IntPtr deviceHandle, byte channel);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Set4DigitalOutputsOn")]
        public static extern Int16 i_PCI3016_Set4DigitalOutputsOn(IntPtr deviceHandle, byte value);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Set4DigitalOutputsOff")]
        public static extern Int16 i_PCI3016_Set4DigitalOutputsOff(IntPtr deviceHandle, byte value);

        /// <summary>
        /// ref arguments are passed as pointers, so the native function writes its result straight
        /// into the caller's variable. The wrappers forward their own ref parameters, so the value
        /// reaches the original caller.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Get1DigitalOutputStatus")]
        public static extern Int16 i_PCI3016_Get1DigitalOutputStatus(IntPtr deviceHandle, byte channel, ref byte outputStatus);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Get4DigitalOutputsStatus")]
        public static extern Int16 i_PCI3016_Get4DigitalOutputsStatus(IntPtr deviceHandle, ref byte outputStatus);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Read1DigitalInput")]
        public static extern Int16 i_PCI3016_Read1DigitalInput(IntPtr deviceHandle, byte channel, ref byte value);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Read4DigitalInputs")]
        public static extern Int16 i_PCI3016_Read4DigitalInputs(IntPtr deviceHandle, ref byte value);

        /// <summary>
        /// Reads 16 bits through ref ushort. This is the only TTL call whose port comes from the
        /// caller; the PCI3016 wrappers fix port at 1 for the others.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadTTLInputs")]
        public static extern Int16 i_PCI3016_ReadTTLInputs(IntPtr deviceHandle, byte port, ref ushort value);

        /// <summary>
        /// The PCI3016 wrapper always passes 1 here.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_SetTTLPortConfiguration")]
        public static extern Int16 i_PCI3016_SetTTLPortConfiguration(IntPtr deviceHandle, byte InOrOut);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_SetTTLOutputsOff")]
        public static extern Int16 i_PCI3016_SetTTLOutputsOff(IntPtr deviceHandle, byte port, UInt16 Mask);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_GetTTLOutputsStatus")]
        public static extern Int16 i_PCI3016_GetTTLOutputsStatus(IntPtr deviceHandle, byte port, ref UInt16 outputsStatus);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_SetTTLOutputsOn")]
        public static extern Int16 i_PCI3016_SetTTLOutputsOn(IntPtr deviceHandle, byte port, UInt16 Mask);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_SetAnalogInputMode")]
        public static extern Int16 i_PCI3016_SetAnalogInputMode(IntPtr deviceHandle, byte inputMode);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_GetAnalogInputMode")]
        public static extern Int16 i_PCI3016_GetAnalogInputMode(IntPtr deviceHandle, ref byte inputMode);

        /// <summary>
        /// The channel, gain and polarity arrays are marshalled as pointers to their first elements
        /// with no length attached, so channelCount is the only size the native side receives. Each
        /// array needs at least channelCount entries. The counts, times and trigger modes go across
        /// as plain integers.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_InitAndStartAnalogInputSequence")]
        public static extern Int16 i_PCI3016_InitAndStartAnalogInputSequence(
            IntPtr deviceHandle,
            uint sequenceCount,
            uint sequenceBeforeInterrupt,
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            uint convertingTime,
            uint delayTime,
            byte softTriggerMode,
            byte extTriggerMode,
            uint sequenceTriggerCount);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_StopAnalogAcquisition")]
        public static extern Int16 i_PCI3016_StopAnalogAcquisition(IntPtr deviceHandle);

        /// <summary>
        /// The only import with an l_ prefix and a 32-bit result, which ReadSequenceData returns as
        /// is. data is a blittable ushort array, so it is pinned and the native side writes into it
        /// directly.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "l_PCI3016_ReadSequenceData")]
        public static extern Int32 l_PCI3016_ReadSequenceData(
            IntPtr deviceHandle,
            uint size,
            UInt16[] data);

        /// <summary>
        /// channelCount again gives the size of the channel, gain and polarity arrays. Results are
        /// written in place into the pinned value array.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadMoreAnalogInputs")]
        public static extern Int16 i_PCI3016_ReadMoreAnalogInputs(
            IntPtr deviceHandle,
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            uint convertingTime,
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            UInt16[] value);

        /// <summary>
        /// Single-channel form: one channel, gain and polarity instead of arrays, with the result
        /// written through ref value.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_Read1AnalogInput")]
        public static extern Int16 i_PCI3016_Read1AnalogInput(
            IntPtr deviceHandle,
            byte channelIndex,
            byte gain,
            byte polarity,
            uint convertingTime,
            byte interruptFlag,
            byte softTriggerMode,
            byte extTriggerMode,
            ref UInt16 value);

        /// <summary>
        /// ref IntPtr value receives a pointer, not sample data; reading what it points to, for
        /// instance with Marshal.Copy, is left to the caller.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_InitAndStartAutoRefreshAcquisition")]
        public static extern Int16 i_PCI3016_InitAndStartAutoRefreshAcquisition(
            IntPtr deviceHandle,
            byte channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            uint convertingTime,
            ref IntPtr value);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_TriggerAnalogAcquisition")]
        public static extern Int16 i_PCI3016_TriggerAnalogAcquisition(IntPtr deviceHandle);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_GetAnalogInputChannelsNbr")]
        public static extern Int16 i_PCI3016_GetAnalogInputChannelsNbr(IntPtr deviceHandle, ref byte analogInputCount);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_GetAnalogInputResolution")]
        public static extern Int16 i_PCI3016_GetAnalogInputResolution(IntPtr deviceHandle, ref byte resolution);

        /// <summary>
        /// The index passed here selects the unit. Stop, Trigger, the counter and timer reads and
        /// ClearCounter take the same index, while the watchdog reads take none.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_InitAndStartCounterTimerWatchdog")]
        public static extern Int16 i_PCI3016_InitAndStartCounterTimerWatchdog(
            IntPtr deviceHandle,
            byte function,
            byte index,
            byte interruptFlag,
            ushort reloadValue,
            byte timerWatchdogTimeBase,
            byte counterTimerOutputMode,
            byte timerMode,
            byte counterDirection,
            byte counterLevel);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_StopCounterTimerWatchdog")]
        public static extern Int16 i_PCI3016_StopCounterTimerWatchdog(IntPtr deviceHandle, byte index);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_TriggerCounterTimerWatchdog")]
        public static extern Int16 i_PCI3016_TriggerCounterTimerWatchdog(IntPtr deviceHandle, byte index);

        /// <summary>
        /// Returns four values through pointers in one call; ReadCounterValue returns only the
        /// 16-bit count.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadCounterStatus")]
        public static extern Int16 i_PCI3016_ReadCounterStatus(
            IntPtr deviceHandle,
            byte index,
            ref byte status,
            ref byte clear,
            ref byte softwareTriggerStatus,
            ref ushort value);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadCounterValue")]
        public static extern Int16 i_PCI3016_ReadCounterValue(IntPtr deviceHandle, byte index, ref ushort value);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ClearCounter")]
        public static extern Int16 i_PCI3016_ClearCounter(IntPtr deviceHandle, byte index);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadTimerStatus")]
        public static extern Int16 i_PCI3016_ReadTimerStatus(
            IntPtr deviceHandle,
            byte index,
            ref byte status,
            ref byte softwareTriggerStatus,
            ref ushort value);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadTimerValue")]
        public static extern Int16 i_PCI3016_ReadTimerValue(IntPtr deviceHandle, byte index, ref ushort value);

        /// <summary>
        /// Takes no index parameter, unlike the counter and timer reads.
        /// </summary>
        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadWatchdogStatus")]
        public static extern Int16 i_PCI3016_ReadWatchdogStatus(
            IntPtr deviceHandle,
            ref byte status,
            ref byte softwareTriggerStatus,
            ref ushort value);

        [DllImport("PCI3016.dll", EntryPoint = "i_PCI3016_ReadWatchdogValue")]
        public static extern Int16 i_PCI3016_ReadWatchdogValue(IntPtr deviceHandle, ref ushort value);
    }
}
