#!/bin/sh
# Stand-in for the serial (Bluetooth) printer of PrinterRS232, the one chosen in the dialog
# "Connexion imprimante" as "Bluetooth (Serie)" on a port COM1..COM9 or BSP1..BSP9. Mono opens
# that port name as a path relative to the program's working directory, so socat makes there a
# pseudo-terminal under that name, and this printer appends all that it receives to a file:
#   stubs/imprimante/imprimante.sh [port] [file]      (defaults COM1 and imprimante.txt)
exec socat -u pty,raw,echo=0,link="${1:-COM1}" OPEN:"${2:-imprimante.txt}",creat,append
