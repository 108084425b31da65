#!/bin/sh
# 从干净的克隆构建全部(库、网站、测试, 以及 stubs/xsp4), 然后在 Mono 下运行测试
set -e
cd "$(dirname "$0")"
dotnet build tests/TComponentsTest.Tests.csproj
dotnet build 002_DramebexTwfWebox/src/DramebexWebProject/DesignerExample/DesignerExample.csproj
stubs/xsp4/xsp4 --version >/dev/null
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/TComponentsTest.Tests.dll
