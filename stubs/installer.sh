#!/bin/sh
# Stand-in for both installers that FIsetup.exe runs (the updater plugin and the mailbox agent),
# which this machine lacks; stubs/layout.sh lays it out under their .exe names. It logs its own
# path and arguments to INSTALLER_LOG when set, and exits with INSTALLER_EXIT_CODE (0 when unset).
if [ -n "$INSTALLER_LOG" ]; then
    echo "$0 $*" >> "$INSTALLER_LOG"
fi
exit "${INSTALLER_EXIT_CODE:-0}"
