/* Stand-in for the PCIe3121 board and its driver PCIe3121.dll (built as libPCIe3121.so): its entry points over
 * the simulated board of board_core.c. */
#include "board_core.h"

EXPORT_BOARD(PCIe3121, 16)
EXPORT_ANALOG_INPUT(PCIe3121)
EXPORT_SEQUENCE(PCIe3121)
EXPORT_AUTO_REFRESH(PCIe3121)
EXPORT_INPUT_MODE(PCIe3121)
EXPORT_TIMERS(PCIe3121)
EXPORT_ANALOG_OUTPUTS(PCIe3121)
EXPORT_LOGIC(PCIe3121)
