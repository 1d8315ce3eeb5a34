#!/bin/sh
# Lays the stand-in installer out in folder $1 (FIsetup.exe's folder) under both installers'
# names, for x86 and for x64.
set -e
for platform in x86 x64; do
    mkdir -p "$1/$platform/plugin_installer" "$1/$platform/mailbox_setup_installer"
    cp "$(dirname "$0")/installer.sh" "$1/$platform/plugin_installer/TorritixUpdateSupportAssistPlugin.exe"
    cp "$(dirname "$0")/installer.sh" "$1/$platform/mailbox_setup_installer/TorritixSupportAssistRemediationServiceInstaller.exe"
done
