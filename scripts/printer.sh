#!/usr/bin/env bash
# Makes the CUPS-PDF print queue "PDF" the default printer, starting cupsd if it is not running.
# Each printed sheet becomes a PDF file in the directory that the last line names (cups-pdf's
# "Out" setting for the current user, ~/PDF by default).
set -euo pipefail
if ! lpstat -r 2>/dev/null | grep -q 'is running'; then
    /usr/sbin/cupsd
fi
for i in $(seq 50); do
    lpstat -r 2>/dev/null | grep -q 'is running' && break
    sleep 0.2
done
if ! lpstat -p PDF >/dev/null 2>&1; then
    # lpadmin warns that printer drivers are deprecated; show its output only when it fails
    out=$(lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E 2>&1) || { echo "$out" >&2; exit 1; }
fi
lpoptions -d PDF >/dev/null
user=$(id -un)
dir=$(sed -n 's/^Out[[:space:]]*//p' /etc/cups/cups-pdf.conf)
dir=${dir//'${HOME}'/$(getent passwd "$user" | cut -d: -f6)}
echo "default printer PDF; PDFs in ${dir//'${USER}'/$user}"
