/*
 * Stand-in for the data-acquisition boards and their driver DLLs (PCIe3121, PCI3003, PCI3002,
 * PCI3116, PCIe3126, PCI3016, PCIe3021). Not a driver: a simulated board per open handle, shared
 * by all seven libraries. board_core.c holds the behaviour; each <Board>.c exports the DLL's
 * entry points under their own names through the macros below.
 */
#ifndef BOARD_CORE_H
#define BOARD_CORE_H

#include <stdint.h>

typedef void (*core_routine)(void *handle, uint8_t overflow, uint32_t source, uint32_t mask,
                             void *args, uint32_t argsSize);

int16_t core_count(uint8_t *count);
int16_t core_open(uint8_t analogInputs, uint8_t index, void **handle);
int16_t core_close(void *h);
int16_t core_set_routine(void *h, core_routine routine);
int16_t core_reset_routine(void *h);

int16_t core_memory(void *h, int on);
int16_t core_outputs(void *h, uint8_t mask, int on);
int16_t core_output(void *h, uint8_t channel, int on);
int16_t core_output_status(void *h, uint8_t channel, uint8_t *status);
int16_t core_outputs_status(void *h, uint8_t *status);

int16_t core_set_mode(void *h, uint8_t mode);
int16_t core_get_mode(void *h, uint8_t *mode);
int16_t core_channels(void *h, uint8_t *count);
int16_t core_resolution(void *h, uint8_t *resolution);
int16_t core_read_inputs(void *h, uint8_t count, const uint8_t *channels, uint8_t interruptFlag,
                         uint16_t *values);
int16_t core_read_input(void *h, uint8_t channel, uint8_t interruptFlag, uint16_t *value);
int16_t core_sequence(void *h, uint32_t sequenceCount, uint32_t sequenceBeforeInterrupt,
                      uint8_t count, const uint8_t *channels, uint32_t convertingTime,
                      uint32_t delayTime, uint8_t softTriggerMode);
int32_t core_read_sequence(void *h, uint32_t size, uint16_t *data);
int16_t core_auto_refresh(void *h, uint8_t count, const uint8_t *channels, uint32_t convertingTime,
                          void **values);
int16_t core_trigger_acquisition(void *h);
int16_t core_stop_acquisition(void *h);

int16_t core_unit_start(void *h, uint8_t function, uint8_t unit, uint8_t interruptFlag,
                        uint16_t reloadValue, uint8_t timeBase, uint8_t direction);
int16_t core_unit_stop(void *h, uint8_t function, uint8_t unit);
int16_t core_unit_trigger(void *h, uint8_t function, uint8_t unit);
int16_t core_unit_status(void *h, uint8_t function, uint8_t unit, uint8_t *status,
                         uint8_t *cleared, uint8_t *softwareTrigger, uint16_t *value);
int16_t core_counter_clear(void *h, uint8_t unit);

int16_t core_ttl_config(void *h, uint8_t outputs);
int16_t core_ttl_outputs(void *h, uint16_t mask, int on);
int16_t core_ttl_status(void *h, uint16_t *status);
int16_t core_ttl_read(void *h, uint16_t *value);

int16_t core_analog_output(void *h, uint8_t channel, uint16_t value);
int16_t core_analog_outputs(void *h, uint8_t count, const uint8_t *channels, const uint16_t *values);

int16_t core_logic_command(void *h, uint32_t command);
int16_t core_logic_write(void *h, uint32_t data);
int16_t core_logic_read(void *h, uint32_t *data);
int16_t core_logic_status(void *h, uint8_t *status);
int16_t core_firmware(void *h, uint32_t *version);

/* Function codes of core_unit_* (also those of InitAndStartCounterTimerWatchdog). */
#define CORE_COUNTER 0
#define CORE_TIMER 1
#define CORE_WATCHDOG 2

/* Board, interrupt routine and digital I/O: every library. */
#define EXPORT_BOARD(P, INPUTS) \
int16_t i_##P##_GetNumberOfBoards(uint8_t *n) { return core_count(n); } \
int16_t i_##P##_OpenBoardViaIndex(uint8_t i, void **h) { return core_open(INPUTS, i, h); } \
int16_t i_##P##_CloseBoard(void *h) { return core_close(h); } \
int16_t i_##P##_SetBoardIntRoutine(void *h, core_routine r) { return core_set_routine(h, r); } \
int16_t i_##P##_ResetBoardIntRoutine(void *h) { return core_reset_routine(h); } \
int16_t i_##P##_SetDigitalOutputMemoryOn(void *h) { return core_memory(h, 1); } \
int16_t i_##P##_SetDigitalOutputMemoryOff(void *h) { return core_memory(h, 0); } \
int16_t i_##P##_Set1DigitalOutputOn(void *h, uint8_t c) { return core_output(h, c, 1); } \
int16_t i_##P##_Set1DigitalOutputOff(void *h, uint8_t c) { return core_output(h, c, 0); } \
int16_t i_##P##_Set4DigitalOutputsOn(void *h, uint8_t v) { return core_outputs(h, v, 1); } \
int16_t i_##P##_Set4DigitalOutputsOff(void *h, uint8_t v) { return core_outputs(h, v, 0); } \
int16_t i_##P##_Get1DigitalOutputStatus(void *h, uint8_t c, uint8_t *s) { return core_output_status(h, c, s); } \
int16_t i_##P##_Get4DigitalOutputsStatus(void *h, uint8_t *s) { return core_outputs_status(h, s); } \
int16_t i_##P##_Read1DigitalInput(void *h, uint8_t c, uint8_t *v) { return core_output_status(h, c, v); } \
int16_t i_##P##_Read4DigitalInputs(void *h, uint8_t *v) { return core_outputs_status(h, v); }

/* Analog input calls of every library (PCI3003 declares its own sequence start). */
#define EXPORT_ANALOG_INPUT(P) \
int16_t i_##P##_StopAnalogAcquisition(void *h) { return core_stop_acquisition(h); } \
int32_t l_##P##_ReadSequenceData(void *h, uint32_t size, uint16_t *d) { return core_read_sequence(h, size, d); } \
int16_t i_##P##_ReadMoreAnalogInputs(void *h, uint8_t n, uint8_t *c, uint8_t *g, uint8_t *p, uint32_t t, \
    uint8_t i, uint8_t s, uint8_t e, uint16_t *v) { return core_read_inputs(h, n, c, i, v); } \
int16_t i_##P##_Read1AnalogInput(void *h, uint8_t c, uint8_t g, uint8_t p, uint32_t t, uint8_t i, uint8_t s, \
    uint8_t e, uint16_t *v) { return core_read_input(h, c, i, v); } \
int16_t i_##P##_TriggerAnalogAcquisition(void *h) { return core_trigger_acquisition(h); } \
int16_t i_##P##_GetAnalogInputChannelsNbr(void *h, uint8_t *n) { return core_channels(h, n); }

#define EXPORT_SEQUENCE(P) \
int16_t i_##P##_InitAndStartAnalogInputSequence(void *h, uint32_t n, uint32_t b, uint8_t cn, uint8_t *c, \
    uint8_t *g, uint8_t *p, uint32_t t, uint32_t d, uint8_t s, uint8_t e, uint32_t q) \
    { return core_sequence(h, n, b, cn, c, t, d, s); }

#define EXPORT_AUTO_REFRESH(P) \
int16_t i_##P##_InitAndStartAutoRefreshAcquisition(void *h, uint8_t n, uint8_t *c, uint8_t *g, uint8_t *p, \
    uint32_t t, void **v) { return core_auto_refresh(h, n, c, t, v); }

#define EXPORT_RESOLUTION(P) \
int16_t i_##P##_GetAnalogInputResolution(void *h, uint8_t *r) { return core_resolution(h, r); }

#define EXPORT_INPUT_MODE(P) \
int16_t i_##P##_SetAnalogInputMode(void *h, uint8_t m) { return core_set_mode(h, m); } \
int16_t i_##P##_GetAnalogInputMode(void *h, uint8_t *m) { return core_get_mode(h, m); }

/* Timers numbered 0-2 (PCIe3121, PCIe3126). */
#define EXPORT_TIMERS(P) \
int16_t i_##P##_InitAndStartTimer(void *h, uint8_t n, uint8_t m, uint8_t b, uint8_t o, uint8_t i, uint16_t r, \
    uint8_t w) { return core_unit_start(h, CORE_TIMER, n, i, r, b, 0); } \
int16_t i_##P##_StopTimer(void *h, uint8_t n) { return core_unit_stop(h, CORE_TIMER, n); } \
int16_t i_##P##_TriggerTimer(void *h, uint8_t n) { return core_unit_trigger(h, CORE_TIMER, n); } \
int16_t i_##P##_ReadTimerStatus(void *h, uint8_t n, uint8_t *s, uint8_t *t, uint16_t *v) \
    { return core_unit_status(h, CORE_TIMER, n, s, 0, t, v); }

/* Counter/timer/watchdog units 0-2 (PCI3016, PCI3116; each declares its watchdog reads). */
#define EXPORT_COUNTER_TIMER_WATCHDOG(P) \
int16_t i_##P##_InitAndStartCounterTimerWatchdog(void *h, uint8_t f, uint8_t n, uint8_t i, uint16_t r, \
    uint8_t b, uint8_t o, uint8_t m, uint8_t d, uint8_t l) { return core_unit_start(h, f, n, i, r, b, d); } \
int16_t i_##P##_StopCounterTimerWatchdog(void *h, uint8_t n) { return core_unit_stop(h, 0xFF, n); } \
int16_t i_##P##_TriggerCounterTimerWatchdog(void *h, uint8_t n) { return core_unit_trigger(h, 0xFF, n); } \
int16_t i_##P##_ReadCounterStatus(void *h, uint8_t n, uint8_t *s, uint8_t *c, uint8_t *t, uint16_t *v) \
    { return core_unit_status(h, CORE_COUNTER, n, s, c, t, v); } \
int16_t i_##P##_ReadCounterValue(void *h, uint8_t n, uint16_t *v) \
    { return core_unit_status(h, CORE_COUNTER, n, 0, 0, 0, v); } \
int16_t i_##P##_ClearCounter(void *h, uint8_t n) { return core_counter_clear(h, n); } \
int16_t i_##P##_ReadTimerStatus(void *h, uint8_t n, uint8_t *s, uint8_t *t, uint16_t *v) \
    { return core_unit_status(h, CORE_TIMER, n, s, 0, t, v); } \
int16_t i_##P##_ReadTimerValue(void *h, uint8_t n, uint16_t *v) \
    { return core_unit_status(h, CORE_TIMER, n, 0, 0, 0, v); }

#define EXPORT_ANALOG_OUTPUTS(P) \
int16_t i_##P##_Write1AnalogOutput(void *h, uint8_t c, uint8_t p, uint16_t v) { return core_analog_output(h, c, v); } \
int16_t i_##P##_WriteMoreAnalogOutputs(void *h, uint8_t n, uint8_t *c, uint8_t *p, uint16_t *v) \
    { return core_analog_outputs(h, n, c, v); }

#define EXPORT_LOGIC(P) \
int16_t i_##P##_LoadLogicCommand(void *h, uint32_t c) { return core_logic_command(h, c); } \
int16_t i_##P##_LoadLogicWrite(void *h, uint32_t d) { return core_logic_write(h, d); } \
int16_t i_##P##_LoadLogicRead(void *h, uint32_t *d) { return core_logic_read(h, d); } \
int16_t i_##P##_GetLoadLogicStatus(void *h, uint8_t *s) { return core_logic_status(h, s); } \
int16_t i_##P##_GetFirmwareVersion(void *h, uint32_t *v) { return core_firmware(h, v); }

#endif
