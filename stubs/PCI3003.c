/* Stand-in for the PCI3003 board and its driver PCI3003.dll (built as libPCI3003.so): its entry points over
 * the simulated board of board_core.c. */
#include "board_core.h"

EXPORT_BOARD(PCI3003, 4)
EXPORT_ANALOG_INPUT(PCI3003)

/* The hardware-trigger count is accepted and not used. */
int16_t i_PCI3003_InitAndStartAnalogInputSequence(void *h, uint32_t n, uint32_t b, uint8_t cn, uint8_t *c,
    uint8_t *g, uint8_t *p, uint32_t t, uint32_t d, uint8_t s, uint8_t e, uint32_t q, uint32_t hw)
{
    return core_sequence(h, n, b, cn, c, t, d, s);
}
