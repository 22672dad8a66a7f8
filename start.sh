#!/bin/sh
# Starts IrisBatchJobs under Mono with the stand-ins of stubs/ in place (build first: dotnet build IrisBatchJobs.sln).
#   ./start.sh                 the main window
#   ./start.sh JOB [JOB ...]   the unattended batch run of those jobs
# SQLSERVER="PORT file.sqlite" also starts the SQL Server stand-in on 127.0.0.1:PORT for the run.
root=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all
# The App Paths entry through which JobWorker finds IrisTask.exe and SolrivoAppMan.exe.
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$HOME/.mono/registry}"
key="$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/windows/currentversion/app paths/irisbg.exe"
mkdir -p "$key"
printf '<values><value name="" type="string">%s</value></values>\n' "$root/stubs/IrisTask/bin/IrisBG.exe" > "$key/values.xml"
# schtasks.exe and control.exe for the scheduler.
export PATH="$root/stubs/Scheduler:$PATH"
if [ -z "$DISPLAY" ]; then
    Xvfb :77 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    export DISPLAY=:77
    sleep 1
fi
if [ -n "$SQLSERVER" ]; then
    mono "$root/stubs/SqlServer/bin/Debug/SqlServerStandIn.exe" $SQLSERVER &
    server=$!
    sleep 1
fi
mono "$root/IrisBatchJobs/bin/Debug/IrisBatchJobs.exe" "$@"
rc=$?
[ -z "$server" ] || kill $server
exit $rc
