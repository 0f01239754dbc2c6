/* Stand-in for the PCIe3021 board and its driver PCIe3021.dll (built as libPCIe3021.so): its entry points over
 * the simulated board of board_core.c. */
#include "board_core.h"

EXPORT_BOARD(PCIe3021, 16)
EXPORT_ANALOG_INPUT(PCIe3021)
EXPORT_SEQUENCE(PCIe3021)
EXPORT_AUTO_REFRESH(PCIe3021)
EXPORT_INPUT_MODE(PCIe3021)

/* One timer, unit 0. */
int16_t i_PCIe3021_InitAndStartTimer(void *h, uint8_t m, uint8_t b, uint8_t o, uint8_t i, uint16_t r) { return core_unit_start(h, CORE_TIMER, 0, i, r, b, 0); }
int16_t i_PCIe3021_StopTimer(void *h) { return core_unit_stop(h, CORE_TIMER, 0); }
int16_t i_PCIe3021_TriggerTimer(void *h) { return core_unit_trigger(h, CORE_TIMER, 0); }
int16_t i_PCIe3021_ReadTimerStatus(void *h, uint8_t *s, uint8_t *t, uint16_t *v) { return core_unit_status(h, CORE_TIMER, 0, s, 0, t, v); }
