#!/usr/bin/env bash
# Compila una vez y corre el programa en una carpeta nueva, como un cliente
d=$(mktemp -d)
dotnet build "$(dirname "$0")/../src/FacturacionConsolaSignalR" -o "$d/bin" -v q --nologo || exit 1
cd "$d"
ok=0; mal=0
prueba() { if eval "$2"; then ok=$((ok+1)); else mal=$((mal+1)); echo "FALLO: $1"; fi; }
f() { dotnet bin/FacturacionConsolaSignalR.dll "$@"; }
j() { echo "{\"idControlFactura\":$1,\"configuracion\":{\"sistema\":\"s\"},\"idSucursalDestinoProceso\":5,\"proceso\":$2}"; }
r1=$(f "$(j 1 0)"); r=$(f "$(j 2 0)")
prueba facturar '[[ $r1 == *\"folio\":1* && $r == *\"folio\":2* && $r == *\"Exito\":1* && -f datos/s/5/2.json ]]'
r=$(f "$(j 3 1)"); r3=$(f "$(j 4 0)")
prueba "datos fiscales" '[[ $r == *\"Exito\":1* && -f datos/s/5/3.json && $r3 == *\"folio\":3* ]]'
f 2>/dev/null; prueba "sin argumento" "[ $? = 2 ]"
f '{mal' 2>/dev/null; prueba "JSON mal formado" "[ $? = 1 ]"
echo "$ok passed, $mal failed"
[ $mal = 0 ]
