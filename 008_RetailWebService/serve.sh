#!/usr/bin/env bash
# Serves the web service (web/: RetailService.asmx, Global.asax, Web.config, bin/ filled by the build)
# with Mono's xsp4 on 127.0.0.1, port $1 (8080 when not given), until stopped:
#   dotnet build 008_RetailWebService/008_RetailWebService.csproj && 008_RetailWebService/serve.sh 8080
# xsp4 resolves the application from its working folder, so it is started from web/.
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
cd "$here/web"
exec "$here/xsp4/xsp4.sh" --root "$here/web" --address 127.0.0.1 --port "${1:-8080}" --nonstop
