/* Stand-in for the PCI3016 board and its driver PCI3016.dll (built as libPCI3016.so): its entry points over
 * the simulated board of board_core.c. */
#include "board_core.h"

EXPORT_BOARD(PCI3016, 16)
EXPORT_ANALOG_INPUT(PCI3016)
EXPORT_SEQUENCE(PCI3016)
EXPORT_AUTO_REFRESH(PCI3016)
EXPORT_INPUT_MODE(PCI3016)
EXPORT_RESOLUTION(PCI3016)
EXPORT_COUNTER_TIMER_WATCHDOG(PCI3016)

/* The watchdog reads take no unit: they read the unit started as a watchdog. */
int16_t i_PCI3016_ReadWatchdogStatus(void *h, uint8_t *s, uint8_t *t, uint16_t *v) { return core_unit_status(h, CORE_WATCHDOG, 0xFF, s, 0, t, v); }
int16_t i_PCI3016_ReadWatchdogValue(void *h, uint16_t *v) { return core_unit_status(h, CORE_WATCHDOG, 0xFF, 0, 0, 0, v); }

/* One 16-line TTL port, whatever port number is named. */
int16_t i_PCI3016_SetTTLPortConfiguration(void *h, uint8_t o) { return core_ttl_config(h, o); }
int16_t i_PCI3016_SetTTLOutputsOn(void *h, uint8_t p, uint16_t m) { return core_ttl_outputs(h, m, 1); }
int16_t i_PCI3016_SetTTLOutputsOff(void *h, uint8_t p, uint16_t m) { return core_ttl_outputs(h, m, 0); }
int16_t i_PCI3016_GetTTLOutputsStatus(void *h, uint8_t p, uint16_t *s) { return core_ttl_status(h, s); }
int16_t i_PCI3016_ReadTTLInputs(void *h, uint8_t p, uint16_t *v) { return core_ttl_read(h, v); }
