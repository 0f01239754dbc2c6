/*
 * Declares the PCIe3126.dll entry points that the PCIe3126 class wraps one to one, plus the
 * delegate type the library calls back through on interrupts. Apart from the board-count and open
 * calls, every function takes the device handle produced by i_PCIe3126_OpenBoardViaIndex. Most
 * return a short status code, and OpenBoard and GetBoardNumber treat any non-zero value as
 * failure. Arrays cross the boundary as bare pointers with no length, so the count arguments are
 * the only size the library receives.
 */
using System;
using System.Runtime.InteropServices;

namespace PCIe3126_NET
{
    /// <summary>
    /// This class is a helper that manages all calling into the PCIe-3126 library for .Net applications.
    /// </summary>
    public class DllImport
    {
        /// <summary>
        /// Cdecl must match how the native library invokes the callback. PCIe3126 tests source bits
        /// 16, 2, 4 and 1 in that order, so only one event fires per call. For end of sequence it
        /// copies argsSize*2 bytes from args, which makes argsSize a count of 16-bit values:
        /// argsSize 3 gives 6 bytes and three ushorts. The native side holds only a function
        /// pointer, which does not keep the delegate alive, so PCIe3126 keeps its instance in a
        /// field.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void InterruptFunctionEventHandler(IntPtr handle, byte overflow, uint source, uint mask, IntPtr args, uint argsSize);

        /// <summary>
        /// The count arrives as a byte, so at most 255 boards can be reported; GetBoardNumber maps
        /// a non-zero status to -1.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_GetNumberOfBoards(ref byte boardNumber);

        /// <summary>
        /// index is a byte, so OpenBoard checks the int against the board count before casting; on
        /// success deviceHandle holds the handle for all later calls.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_OpenBoardViaIndex(byte index, ref IntPtr deviceHandle);

        /// <summary>
        /// Also called from the PCIe3126 finalizer with whatever handle the instance holds.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_CloseBoard(IntPtr deviceHandle);

        /// <summary>
        /// MarshalAs FunctionPtr hands the library an unmanaged thunk for the delegate rather than
        /// the managed object.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_SetBoardIntRoutine(IntPtr h_DeviceHandle,
            [MarshalAs(UnmanagedType.FunctionPtr)]
            InterruptFunctionEventHandler interruptFunction);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_ResetBoardIntRoutine(IntPtr h_DeviceHandle);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_SetDigitalOutputMemoryOn(IntPtr deviceHandle);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_SetDigitalOutputMemoryOff(IntPtr deviceHandle);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Set1DigitalOutputOn(IntPtr deviceHandle, byte channel);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Set1DigitalOutputOff(IntPtr deviceHandle, byte channel);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Set4DigitalOutputsOn(IntPtr deviceHandle, byte value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Set4DigitalOutputsOff(IntPtr deviceHandle, byte value);

        /// <summary>
        /// ref parameters pass the caller's current value in and receive the result back.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Get1DigitalOutputStatus(IntPtr deviceHandle, byte channel, ref byte outputStatus);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Get4DigitalOutputsStatus(IntPtr deviceHandle, ref byte outputStatus);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Read1DigitalInput(IntPtr deviceHandle, byte channel, ref byte value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Read4DigitalInputs(IntPtr deviceHandle, ref byte value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_InitAndStartTimer(IntPtr deviceHandle, byte timerNb, byte mode, byte timeBase, byte outputMode, byte interruptEnabled, ushort reloadValue, byte watchdogEnabled);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_StopTimer(IntPtr deviceHandle, byte timerNb);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_ReadTimerStatus(IntPtr deviceHandle, byte timerNb, ref byte status, ref byte softwareTriggerStatus, ref ushort value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_TriggerTimer(IntPtr deviceHandle, byte timerNb);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_SetAnalogInputMode(IntPtr deviceHandle, byte inputMode);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_GetAnalogInputMode(IntPtr deviceHandle, ref byte inputMode);

        /// <summary>
        /// channelArray, gainArray and polarityArray carry no length across the call, so
        /// channelCount is the only size the library is given for them.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_InitAndStartAnalogInputSequence(IntPtr deviceHandle, uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_StopAnalogAcquisition(IntPtr deviceHandle);

        /// <summary>
        /// data is a blittable array pinned for the call, so library writes land directly in it;
        /// size is passed because its length is not marshaled. Returns int rather than short.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern int l_PCIe3126_ReadSequenceData(IntPtr deviceHandle, uint size, ushort[] data);

        /// <summary>
        /// value is filled in place like the input arrays, and it needs room for channelCount
        /// results.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_ReadMoreAnalogInputs(IntPtr deviceHandle, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ushort[] value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Read1AnalogInput(IntPtr deviceHandle, byte channelIndex, byte gain, byte polarity, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ref ushort value);

        /// <summary>
        /// value receives an unmanaged address, not managed data, so reading it requires Marshal
        /// calls.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_InitAndStartAutoRefreshAcquisition(IntPtr deviceHandle, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, ref IntPtr value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_TriggerAnalogAcquisition(IntPtr deviceHandle);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_GetAnalogInputChannelsNbr(IntPtr deviceHandle, ref byte analogInputCount);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_Write1AnalogOutput(IntPtr h_DeviceHandle, byte uc_Channel, byte uc_Polarity, ushort us_Value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_WriteMoreAnalogOutputs(IntPtr h_DeviceHandle, byte uc_ChannelNbr, byte[] puc_Channel, byte[] puc_Polarity, ushort[] pus_Value);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_LoadLogicCommand(IntPtr deviceHandle, uint command);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_LoadLogicWrite(IntPtr deviceHandle, uint data);

        /// <summary>
        /// out parameters need no initial value from the caller.
        /// </summary>
        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_LoadLogicRead(IntPtr deviceHandle, out uint data);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_GetLoadLogicStatus(IntPtr deviceHandle, out byte status);

        [DllImport("PCIe3126.dll")]
        public static extern short i_PCIe3126_GetFirmwareVersion(IntPtr deviceHandle, out uint version);
    }
}
