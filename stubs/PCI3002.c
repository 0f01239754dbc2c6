/* Stand-in for the PCI3002 board and its driver PCI3002.dll (built as libPCI3002.so): its entry points over
 * the simulated board of board_core.c. */
#include "board_core.h"

EXPORT_BOARD(PCI3002, 16)
EXPORT_ANALOG_INPUT(PCI3002)
EXPORT_SEQUENCE(PCI3002)
EXPORT_AUTO_REFRESH(PCI3002)

/* One timer, unit 0. */
int16_t i_PCI3002_InitAndStartTimer(void *h, uint8_t b, uint8_t i, uint16_t r) { return core_unit_start(h, CORE_TIMER, 0, i, r, b, 0); }
int16_t i_PCI3002_StopTimer(void *h) { return core_unit_stop(h, CORE_TIMER, 0); }
int16_t i_PCI3002_TriggerTimer(void *h) { return core_unit_trigger(h, CORE_TIMER, 0); }
int16_t i_PCI3002_ReadTimerStatus(void *h, uint8_t *s, uint8_t *t, uint16_t *v) { return core_unit_status(h, CORE_TIMER, 0, s, 0, t, v); }
