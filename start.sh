#!/bin/sh
# Starts the cluster configuration wizard built in build/bin, with the stand-ins of stubs/:
# the cluster comes from GARLADEX_CLUSTER (stubs/cluster-new.xml unless told otherwise), and
# stubs/ is on PATH for notepad.exe. Build first: dotnet build src/ClusterConfigWizard.csproj
cd "$(dirname "$0")"
mkdir -p /tmp/garladex/ClusterStorage/Volume1 /tmp/garladex/ClusterStorage/Volume2
export MONO_IOMAP=all
export PATH="$PWD/stubs:$PATH"
export GARLADEX_CLUSTER="${GARLADEX_CLUSTER:-$PWD/stubs/cluster-new.xml}"
exec mono build/bin/ClusterConfigWizard.exe
