/* Stand-in for the PCIe3126 board and its driver PCIe3126.dll (built as libPCIe3126.so): its entry points over
 * the simulated board of board_core.c. */
#include "board_core.h"

EXPORT_BOARD(PCIe3126, 16)
EXPORT_ANALOG_INPUT(PCIe3126)
EXPORT_SEQUENCE(PCIe3126)
EXPORT_AUTO_REFRESH(PCIe3126)
EXPORT_INPUT_MODE(PCIe3126)
EXPORT_TIMERS(PCIe3126)
EXPORT_ANALOG_OUTPUTS(PCIe3126)
EXPORT_LOGIC(PCIe3126)
