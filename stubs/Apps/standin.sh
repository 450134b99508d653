#!/bin/sh
# Stand-in for the programs the launchers start (Apps/<Name>/<Name>.exe): records that it was
# started, its name and the time, in started.log in its own folder, and prints the same line.
line="$(basename "$0" .exe) started $(date '+%Y-%m-%d %H:%M:%S')"
echo "$line" >> "$(dirname "$0")/started.log"
echo "$line"
