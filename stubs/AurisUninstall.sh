#!/bin/sh
# Stand-in for Auris's uninstaller: records in ${TMPDIR:-/tmp}/AurisUninstall.log that it ran.
echo "Auris uninstalled $*" >> "${TMPDIR:-/tmp}/AurisUninstall.log"
