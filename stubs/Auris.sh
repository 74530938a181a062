#!/bin/sh
# Stand-in for the Auris companion (a Java program): records in ${TMPDIR:-/tmp}/Auris.log that it was started.
echo "Auris started $*" >> "${TMPDIR:-/tmp}/Auris.log"
