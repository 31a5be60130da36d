#!/bin/bash
# Stand-in for a serial measuring instrument (such as the "SPAD 502" meter of the example project
# EssaiBle), for RS232Transfert / AcquisitionService. socat starts it at the far end of a
# pseudo-terminal whose other end is the port that the program opens:
#   socat pty,raw,echo=0,link=/dev/ttyUSB0 EXEC:stubs/instrument/instrument.sh
# It answers each request that ends with CR (DriverCom.Request, e.g. "M\r") with one frame in the
# form that the project's DriverCom describes: DebutTrame "$", fields split by SeparateurCsv ";",
# FinTrame CR; field 1 is the reading's number and field 2 (Debut=2) its value.
# INSTRUMENT_VALEUR gives the value (default 42.5). With INSTRUMENT_PERIODE=n it also pushes a
# frame every n seconds, as when the operator presses the instrument's key (DriverCom.Push false).
numero=0

trame()
{
    numero=$((numero + 1))
    printf '$%d;%s\r' "$numero" "${INSTRUMENT_VALEUR:-42.5}"
}

while true; do
    IFS= read -r -d $'\r' ${INSTRUMENT_PERIODE:+-t "$INSTRUMENT_PERIODE"} requete
    etat=$?
    if [ $etat -eq 0 ] || [ $etat -gt 128 ]; then
        trame
    else
        exit 0
    fi
done
