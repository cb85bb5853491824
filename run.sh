#!/usr/bin/env bash
# Installs what is missing (Debian's mono-complete, xvfb, xauth), builds everything
# and runs the tests under Mono and Xvfb, or starts one of the programs:
#   ./run.sh test | host | licensing-example | controls-example | activation-server | install | uninstall
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
if [ ${#need[@]} -gt 0 ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi
dotnet build ChartTamer.slnx -nologo -v q
bin=bin/Debug/net48
case "${1:-test}" in
	test)
		# The licence server stand-in at the address of the ActivationServiceUrl setting, for the activation tests.
		mono stubs/ActivationServer/bin/ActivationServer.exe http://127.0.0.1:8090/ & server=$!
		trap 'kill $server 2>/dev/null; wait $server 2>/dev/null || true' EXIT
		for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/8090) 2>/dev/null && break || sleep 0.2; done
		runner=$(ls ~/.nuget/packages/xunit.runner.console/*/tools/net48/xunit.console.exe | tail -1)
		xvfb-run -a mono "$runner" tests/$bin/ChartTamer.Tests.dll -parallel none -noappdomain
		;;
	licensing-example) mono examples/LicensingExample/$bin/LicensingExample.exe ;;
	activation-server) mono stubs/ActivationServer/bin/ActivationServer.exe http://127.0.0.1:8090/ ;;
	host) mono stubs/ExcelHost/$bin/ExcelHost.exe ;;
	controls-example) mono examples/ControlsExample/$bin/ControlsExample.exe ;;
	install) mono /usr/lib/mono/4.5/installutil.exe ChartTamer/$bin/ChartTamer.dll ;;
	uninstall) mono /usr/lib/mono/4.5/installutil.exe /u ChartTamer/$bin/ChartTamer.dll ;;
	*) echo "unknown command: $1" >&2; exit 2 ;;
esac
