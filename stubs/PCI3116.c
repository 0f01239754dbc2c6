/* Stand-in for the PCI3116 board and its driver PCI3116.dll (built as libPCI3116.so): its entry points over
 * the simulated board of board_core.c. */
#include "board_core.h"

EXPORT_BOARD(PCI3116, 16)
EXPORT_ANALOG_INPUT(PCI3116)
EXPORT_SEQUENCE(PCI3116)
EXPORT_AUTO_REFRESH(PCI3116)
EXPORT_INPUT_MODE(PCI3116)
EXPORT_RESOLUTION(PCI3116)
EXPORT_COUNTER_TIMER_WATCHDOG(PCI3116)
EXPORT_ANALOG_OUTPUTS(PCI3116)

int16_t i_PCI3116_ReadWatchdogStatus(void *h, uint8_t n, uint8_t *s, uint8_t *t, uint16_t *v) { return core_unit_status(h, CORE_WATCHDOG, n, s, 0, t, v); }
int16_t i_PCI3116_ReadWatchdogValue(void *h, uint8_t n, uint16_t *v) { return core_unit_status(h, CORE_WATCHDOG, n, 0, 0, 0, v); }
