#!/usr/bin/env bash
# README command 1: installs what is missing, builds every part and runs all tests.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v csharp >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel
fi
command -v gcc >/dev/null || { apt-get update && apt-get install -y gcc; }
for p in stubs/ChatServer/ChatServer.csproj stubs/Player/Player.csproj WebRtcCSharp/example/Example.csproj tests/Tests.csproj; do
  dotnet build "$p" -nologo -v q
done
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none
