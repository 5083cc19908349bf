#!/usr/bin/env -S sh
: ; # Stand-in for the EnergyPlus RUNEP.BAT: the program rewrites the SET lines below and runs this batch, #
: ; # which hands itself to the stand-in engine EnergyPlus.exe beside it; the engine reads the SET lines. #
: ; # Under Linux sh runs the next line; cmd skips it as a label and runs the last line. #
: ; exec mono "$(dirname "$0")/EnergyPlus.exe" "$0" #
@echo off
set epin=in
set epout=out
set epwthr=in
set input_path=
set output_path=
set weather_path=
"%~dp0EnergyPlus.exe" "%~f0"
