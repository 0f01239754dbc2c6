/*
 * Declares the native entry points of PCIe3121.dll as static extern methods, plus the delegate
 * type for its interrupt callback. Every call except the board count and open calls takes the
 * device handle that the open call produces. Each function returns an Int16 status, except the
 * sequence read, which returns int. Results come back through ref or out parameters or through
 * caller-supplied arrays. The wrapper class treats a nonzero status from the count and open calls
 * as failure and passes every other status through unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.InteropServices.ComTypes;

namespace PCIe3121_NET
{
    /// <summary>
    /// Static holder for the P/Invoke declarations with no state; without an EntryPoint setting,
    /// each method binds to the native export of the same name.
    /// </summary>
    public class DllImport
    {
        /// <summary>
        /// Writes the number of detected boards into boardNumber; as a byte the count cannot exceed
        /// 255, which lets OpenBoard cast its checked index to byte without loss.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_GetNumberOfBoards(
            ref byte boardNumber);

        /// <summary>
        /// index is zero-based against the count above; on success deviceHandle receives the handle
        /// that every other call needs.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_OpenBoardViaIndex(
            byte index, 
            ref IntPtr deviceHandle);

        /// <summary>
        /// Called from the wrapper's finalizer, so it runs on the finalizer thread when the wrapper
        /// is collected.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_CloseBoard(
            IntPtr deviceHandle);

        /// <summary>
        /// Callback signature marshalled with the cdecl convention. The wrapper tests bits in
        /// source to choose an event kind, and for end-of-sequence interrupts it reads args as
        /// argsSize 16-bit words.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void InterruptFunctionEventHandler(
            IntPtr handle, 
            byte overflow, 
            UInt32 source, 
            UInt32 mask, 
            IntPtr args, 
            UInt32 argsSize);

        /// <summary>
        /// Passes the delegate as a raw function pointer that is used when later interrupts arrive,
        /// so the managed delegate must stay reachable while the routine is installed.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_SetBoardIntRoutine(
            IntPtr h_DeviceHandle, 
            [MarshalAs(UnmanagedType.FunctionPtr)]
            InterruptFunctionEventHandler interruptFunction);

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_ResetBoardIntRoutine(
            IntPtr h_DeviceHandle
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_SetDigitalOutputMemoryOn(
            IntPtr deviceHandle
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_SetDigitalOutputMemoryOff(
            IntPtr deviceHandle
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Set1DigitalOutputOn(
            IntPtr deviceHandle,
            byte   channel
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Set1DigitalOutputOff(
            IntPtr deviceHandle,
            byte   channel
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Set4DigitalOutputsOn(
            IntPtr deviceHandle,
            byte   value           
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Set4DigitalOutputsOff(
            IntPtr deviceHandle,
            byte   value
            );

        /// <summary>
        /// ref lets the native side write the status into the caller's byte; the digital input
        /// reads below use the same pattern.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Get1DigitalOutputStatus(
            IntPtr deviceHandle,
            byte   channel,
            ref byte   outputStatus
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Get4DigitalOutputsStatus(
            IntPtr deviceHandle,
            ref byte   outputStatus
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Read1DigitalInput(
            IntPtr deviceHandle,
            byte   channel,
            ref byte     value
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Read4DigitalInputs(
            IntPtr deviceHandle,
            ref byte      value
            );

        /// <summary>
        /// Every timer setting is a single byte except the 16-bit reload value; the same timerNb
        /// selects the timer in the stop, status and trigger calls.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_InitAndStartTimer(
            IntPtr deviceHandle,
            byte   timerNb,
            byte   mode,
            byte   timeBase,
            byte   outputMode,
            byte   interruptEnabled,
            ushort reloadValue,
            byte   watchdogEnabled
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_StopTimer(
            IntPtr deviceHandle,
            byte   timerNb
            );

        /// <summary>
        /// One call fills three outputs: status, softwareTriggerStatus and the 16-bit value.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_ReadTimerStatus(
            IntPtr deviceHandle,
            byte   timerNb,
            ref byte   status,
            ref byte   softwareTriggerStatus,
            ref UInt16  value
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_TriggerTimer(
            IntPtr deviceHandle,
            byte   timerNb
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_SetAnalogInputMode(
            IntPtr  deviceHandle,
            byte    inputMode);

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_GetAnalogInputMode(
            IntPtr deviceHandle,
            ref byte   inputMode);

        /// <summary>
        /// The three byte arrays are marshalled as pointers with no length, so channelCount is the
        /// only count the native side receives.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_InitAndStartAnalogInputSequence(
            IntPtr deviceHandle,
            UInt32 sequenceCount,
            UInt32 sequenceBeforeInterrupt,
            byte   channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            UInt32 convertingTime,
            UInt32 delayTime,
            byte   softTriggerMode,
            byte   extTriggerMode,
            UInt32 sequenceTriggerCount
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_StopAnalogAcquisition(
            IntPtr deviceHandle
            );

        /// <summary>
        /// Returns int rather than Int16; data is passed as a pointer to its first element and size
        /// is the only length passed with it.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern int l_PCIe3121_ReadSequenceData(
           IntPtr deviceHandle,
           UInt32 size,
           UInt16[] data
           );

        /// <summary>
        /// value receives the conversions and, like the channel arrays, is passed without its
        /// length.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_ReadMoreAnalogInputs(
            IntPtr deviceHandle,
            byte   channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            UInt32 convertingTime,
            byte   interruptFlag,
            byte   softTriggerMode,
            byte   extTriggerMode,
            UInt16[] value
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Read1AnalogInput(
            IntPtr deviceHandle,
            byte   channelIndex,
            byte   gain,
            byte   polarity,
            UInt32 convertingTime,
            byte   interruptFlag,
            byte   softTriggerMode,
            byte   extTriggerMode,
            ref UInt16  value
            );

        /// <summary>
        /// value receives an IntPtr written by native code, so the managed side gets only an
        /// address, not a copy of any data.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_InitAndStartAutoRefreshAcquisition(
            IntPtr deviceHandle,
            byte   channelCount,
            byte[] channelArray,
            byte[] gainArray,
            byte[] polarityArray,
            UInt32 convertingTime,
            ref IntPtr value
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_TriggerAnalogAcquisition(
             IntPtr deviceHandle
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_GetAnalogInputChannelsNbr(
            IntPtr deviceHandle,
            ref byte   analogInputCount
            );

        /// <summary>
        /// The single-channel output takes one 16-bit value; the multi-channel form below takes
        /// three arrays with uc_ChannelNbr as their only count.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_Write1AnalogOutput(
            IntPtr  h_DeviceHandle,
            byte    uc_Channel,
            byte    uc_Polarity,
            UInt16  us_Value
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_WriteMoreAnalogOutputs(
            IntPtr   h_DeviceHandle,
            byte    uc_ChannelNbr,
            byte[] puc_Channel,
            byte[] puc_Polarity,
            UInt16[] pus_Value
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_LoadLogicCommand(
            IntPtr deviceHandle, 
            UInt32 command
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_LoadLogicWrite(
            IntPtr deviceHandle, 
            UInt32 data
            );

        /// <summary>
        /// The load-logic read and status calls and the firmware version call use out, so the
        /// caller need not initialise the variable first.
        /// </summary>
        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_LoadLogicRead(
            IntPtr deviceHandle, 
            out UInt32 data
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_GetLoadLogicStatus(
            IntPtr deviceHandle, 
            out byte status
            );

        [DllImport("PCIe3121.dll")]
        public static extern Int16 i_PCIe3121_GetFirmwareVersion(
            IntPtr deviceHandle, 
            out UInt32 version
            );
    }
}
