#!/usr/bin/env bash
# README command 2: starts the chat server stand-in and the operator program on this machine.
# Typed lines "click <text>" and "quit" go to the operator program; any other line goes to the
# chat server ("<name_room> <type_chat>" adds a waiting call, "-<name_room>" removes it).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/ChatServer/ChatServer.csproj -nologo -v q >/dev/null
dotnet build stubs/Player/Player.csproj -nologo -v q >/dev/null
exec 3> >(exec dotnet stubs/ChatServer/bin/Debug/net10.0/ChatServer.dll)
server=$!
# the program connects to the push server once, at its start
for i in $(seq 100); do (exec 5<>/dev/tcp/127.0.0.1/6001) 2>/dev/null && break; sleep 0.1; done
exec 4> >(exec mono stubs/Player/bin/Debug/net48/Player.exe)
while IFS= read -r line; do
  case "$line" in
    click\ *|quit) echo "$line" >&4 ;;
    *) echo "$line" >&3 ;;
  esac
  [ "$line" = quit ] && break
done
exec 4>&- 3>&-
kill "$server" 2>/dev/null || true
wait
