#!/usr/bin/env bash
# Arranca cupsd si no está en marcha y crea, si faltan, las colas de cups-pdf que usan las pruebas
# de PrintUtilsNet (cada trabajo queda como un PDF en la carpeta Out de /etc/cups/cups-pdf.conf).
# Uso: cups-setup.sh [COLA...]   (sin argumentos: PDF_Pruebas)
set -e
colas=("$@")
[ ${#colas[@]} -gt 0 ] || colas=(PDF_Pruebas)
if ! LC_ALL=C lpstat -r 2>/dev/null | grep -q "is running"; then
    cupsd
    for _ in $(seq 50); do LC_ALL=C lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
fi
ppd=$(ls /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd /usr/share/ppd/cups-pdf/CUPS-PDF*.ppd 2>/dev/null | head -n1)
for cola in "${colas[@]}"; do
    lpstat -p "$cola" >/dev/null 2>&1 || lpadmin -p "$cola" -E -v cups-pdf:/ -P "$ppd" 2>/dev/null
    # Con pdftocairo los PDF que pasan a PostScript conservan el texto legible (pdftotext).
    lpadmin -p "$cola" -o pdftops-renderer-default=pdftocairo
    # Cada PDF lleva el número de su trabajo (…-job_N.pdf): cups-pdf da el mismo nombre a los trabajos de
    # título igual (los de Mono, todos) y uno de otra prueba o de otra ejecución sustituiría al que se espera.
    lpadmin -p "$cola" -o Label-default=2
done
lpstat -p "${colas[@]}"
