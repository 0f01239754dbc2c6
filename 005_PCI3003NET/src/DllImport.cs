/*
 * Declares the native entry points of PCI3003.dll that the PCI3003 class wraps, plus the callback
 * type the driver invokes on an interrupt. Every function except the board count query takes the
 * device handle, which the open call writes into its ref argument. All but
 * l_PCI3003_ReadSequenceData return a 16-bit status; OpenBoard and GetBoardNumber treat a nonzero
 * status as failure. Results other than the status come back through ref parameters or
 * caller-supplied arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace PCI3003_NET
{
    public class DllImport
    {
        /// <summary>
        /// Signature of the interrupt callback, declared Cdecl, whereas the imported functions use
        /// the default platform convention. PCI3003.InterruptFunction matches it: source selects
        /// the event kind, and for an end-of-sequence interrupt args points to argsSize 16-bit
        /// values.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void InterruptFunctionEventHandler(nint handle, byte overflow, uint source, uint mask, nint args, uint argsSize);

        /// <summary>
        /// Writes the number of boards found into boardNumber; since it is a byte, the count is at
        /// most 255.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_GetNumberOfBoards(ref byte boardNumber);

        /// <summary>
        /// index is zero-based, and OpenBoard checks it is below the board count first; on success
        /// the driver writes the handle used by every other call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_OpenBoardViaIndex(byte index, ref nint deviceHandle);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_CloseBoard(nint deviceHandle);

        /// <summary>
        /// Registers the callback as a native function pointer; the marshaller does not keep the
        /// delegate alive, so the caller must hold a reference for as long as interrupts can
        /// arrive.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_SetBoardIntRoutine(nint h_DeviceHandle,
            [MarshalAs(UnmanagedType.FunctionPtr)]
            DllImport.InterruptFunctionEventHandler interruptFunction);

        /// <summary>
        /// Removes the registration made by i_PCI3003_SetBoardIntRoutine.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_ResetBoardIntRoutine(nint h_DeviceHandle);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_SetDigitalOutputMemoryOn(nint deviceHandle);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_SetDigitalOutputMemoryOff(nint deviceHandle);

        /// <summary>
        /// Single-channel setter; the Set4 variants take a byte value instead of a channel number.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Set1DigitalOutputOn(nint deviceHandle, byte channel);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Set1DigitalOutputOff(nint deviceHandle, byte channel);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Set4DigitalOutputsOn(nint deviceHandle, byte value);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Set4DigitalOutputsOff(nint deviceHandle, byte value);

        /// <summary>
        /// Status readers return the state through the ref byte, separately from the status word.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Get1DigitalOutputStatus(nint deviceHandle, byte channel, ref byte outputStatus);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Get4DigitalOutputsStatus(nint deviceHandle, ref byte outputStatus);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Read1DigitalInput(nint deviceHandle, byte channel, ref byte value);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Read4DigitalInputs(nint deviceHandle, ref byte value);

        /// <summary>
        /// The byte arrays are passed as pointers to their first element with no length, so
        /// channelCount is the only count the driver receives with them.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_InitAndStartAnalogInputSequence(nint deviceHandle, uint sequenceCount, uint sequenceBeforeInterrupt, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, uint delayTime, byte softTriggerMode, byte extTriggerMode, uint sequenceTriggerCount, uint hardwareTriggerCount);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_StopAnalogAcquisition(nint deviceHandle);

        /// <summary>
        /// Unlike the others this returns a 32-bit int; ushort arrays are pinned rather than
        /// copied, so the driver can write straight into the caller's data buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern int l_PCI3003_ReadSequenceData(nint deviceHandle, uint size, ushort[] data);

        /// <summary>
        /// value receives the readings in the caller's array; channel settings come in byte arrays
        /// as in the sequence call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_ReadMoreAnalogInputs(nint deviceHandle, byte channelCount, byte[] channelArray, byte[] gainArray, byte[] polarityArray, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ushort[] value);

        /// <summary>
        /// Single-channel form: the reading comes back through ref value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_Read1AnalogInput(nint deviceHandle, byte channelIndex, byte gain, byte polarity, uint convertingTime, byte interruptFlag, byte softTriggerMode, byte extTriggerMode, ref ushort value);

        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_TriggerAnalogAcquisition(nint deviceHandle);

        /// <summary>
        /// Writes the number of analog input channels into the ref byte.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("PCI3003.dll")]
        public static extern Int16 i_PCI3003_GetAnalogInputChannelsNbr(nint deviceHandle, ref byte analogInputCount);

    }
}
