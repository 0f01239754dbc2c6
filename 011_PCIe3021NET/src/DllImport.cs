/*
 * Declares the native entry points of PCIe3021.dll and the callback signature it calls back into.
 * The PCIe3021 class wraps each entry one-to-one. A board is found with GetNumberOfBoards and
 * opened with OpenBoardViaIndex, and the handle it returns is the first argument of every later
 * call until CloseBoard. All entries except ReadSequenceData return a 16-bit status where 0 means
 * success.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace PCIe3021_NET
{
    /// <summary>
    /// DllImport provides a set of functions used to call instruction form PCIe3021.dll. Do not use this class directly.
    /// </summary>
    public class DllImport
    {
        #region Dll Link Instructions
        /* General functions */
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_GetNumberOfBoards(ref byte boardNumber);
        /// <summary>
        /// The index is passed as a byte, so OpenBoard first checks it against the board count and
        /// only then casts it. The handle comes back through the ref argument.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_OpenBoardViaIndex(byte index, ref IntPtr deviceHandle);
        /// <summary>
        /// PCIe3021 calls this from its finalizer with whatever handle it holds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_CloseBoard(IntPtr deviceHandle);
        /// <summary>
        /// The delegate is marshalled as a raw function pointer, and native code keeps only that
        /// pointer. The delegate must therefore stay reachable while registered, which is why
        /// PCIe3021 stores it in a field for its whole lifetime.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_SetBoardIntRoutine(IntPtr h_DeviceHandle, [MarshalAs(UnmanagedType.FunctionPtr)] InterruptFunctionEventHandler interruptFunction);
        /// <summary>
        /// Unregisters the callback for this handle. No further interrupt calls reach managed code
        /// after it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_ResetBoardIntRoutine(IntPtr h_DeviceHandle);

        /* Digital Output functions */
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_SetDigitalOutputMemoryOn(IntPtr deviceHandle);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_SetDigitalOutputMemoryOff(IntPtr deviceHandle);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Set1DigitalOutputOn(IntPtr deviceHandle, byte channel);
        /// <summary>
        /// Per the wrapper's documentation, channel is 0 to 3.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Set1DigitalOutputOff(IntPtr deviceHandle, byte channel);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Set4DigitalOutputsOn(IntPtr deviceHandle, byte value);
        /// <summary>
        /// Value is a bit mask where bit n stands for channel n. For example, 0x5 acts on channels
        /// 0 and 2 and leaves 1 and 3 as they were.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Set4DigitalOutputsOff(IntPtr deviceHandle, byte value);
        /// <summary>
        /// The level is written into outputStatus through the ref argument.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Get1DigitalOutputStatus(IntPtr deviceHandle, byte channel, ref byte outputStatus);
        /// <summary>
        /// All four output levels come back packed into one byte.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Get4DigitalOutputsStatus(IntPtr deviceHandle, ref byte outputStatus);

        /* Digital Input functions */
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Read1DigitalInput(IntPtr deviceHandle, byte channel, ref byte value);
        /// <summary>
        /// All four input levels come back packed into one byte.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Read4DigitalInputs(IntPtr deviceHandle, ref byte value);

        /* Timer  Featrures functions */
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_InitAndStartTimer(IntPtr deviceHandle, byte mode, byte timeBase, byte outputMode, byte interruptFlag, ushort reloadValue);
        /// <summary>
        /// The reload value is a ushort, so at most 65535 ticks of the chosen time base.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_StopTimer(IntPtr deviceHandle);
        /// <summary>
        /// Both status bytes and the counter value are written through ref arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_ReadTimerStatus(IntPtr deviceHandle, ref byte status, ref byte softwareTriggerStatus, ref ushort value);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_TriggerTimer(IntPtr deviceHandle);

        /* Analog Features functions */
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_SetAnalogInputMode(IntPtr deviceHandle, byte inputMode);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_GetAnalogInputMode(IntPtr deviceHandle, ref byte inputMode);

        /// <summary>
        /// The byte arrays reach native code as bare pointers with no length, so each must hold at
        /// least channelCount entries.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_InitAndStartAnalogInputSequence(IntPtr deviceHandle, uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_StopAnalogAcquisition(IntPtr deviceHandle);
        /// <summary>
        /// Returns an Int32 count of values read, or -1, instead of a status. The data array is
        /// filled in place and must hold at least size elements.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int32 l_PCIe3021_ReadSequenceData(IntPtr deviceHandle, UInt32 size, ushort[] data);

        /// <summary>
        /// The value array is filled in place and needs at least channelCount elements, since only
        /// the count is passed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_ReadMoreAnalogInputs(IntPtr deviceHandle, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ushort[] value);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_Read1AnalogInput(IntPtr deviceHandle, byte channelIndex, byte gain, byte polarity, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ref ushort value);
        /// <summary>
        /// The ref nint receives a native pointer to the buffer where samples land. Managed code
        /// must read it through Marshal.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_InitAndStartAutoRefreshAcquisition(IntPtr deviceHandle, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, ref nint value);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_TriggerAnalogAcquisition(IntPtr deviceHandle);
        [System.Runtime.InteropServices.DllImport("PCIe3021.dll")]
        unsafe public static extern Int16 i_PCIe3021_GetAnalogInputChannelsNbr(IntPtr deviceHandle, ref byte analogInputCount);
        #endregion

        #region Delegates declaration
        /// <summary>
        /// Cdecl matches the native caller. InterruptFunction tests source bits in the order 16, 2,
        /// 4, 1, and the first match wins. For bit 1, args points to argsSize 16-bit values, which
        /// are copied out before the event is raised.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe public delegate void InterruptFunctionEventHandler(IntPtr handle, byte overflow, uint source, uint mask, IntPtr args, uint argsSize);
        #endregion
    }
}
