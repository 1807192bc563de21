#!/usr/bin/env bash
# Compila una vez y corre el programa en una carpeta nueva, como un cliente
carpeta=$(mktemp -d)
dotnet build "$(dirname "$0")/../src/FacturacionConsolaSignalR" -o "$carpeta/bin" -v q --nologo || exit 1
cd "$carpeta"
ok=0; mal=0
prueba() { if eval "$2"; then ok=$((ok+1)); else mal=$((mal+1)); echo "FALLO: $1"; fi; }
correr() { dotnet bin/FacturacionConsolaSignalR.dll "$@"; }
json() { echo "{\"idControlFactura\":$1,\"configuracion\":{\"sistema\":\"s\"},\"idSucursalDestinoProceso\":5,\"proceso\":$2}"; }
r1=$(correr "$(json 1 0)"); r=$(correr "$(json 2 0)")
prueba facturar '[[ $r1 == *\"folio\":1* && $r == *\"folio\":2* && $r == *\"Exito\":1* && -f datos/s/5/2.json ]]'
r=$(correr "$(json 3 1)"); r3=$(correr "$(json 4 0)")
prueba "datos fiscales" '[[ $r == *\"Exito\":1* && -f datos/s/5/3.json && $r3 == *\"folio\":3* ]]'
correr 2>/dev/null; prueba "sin argumento" "[ $? = 2 ]"
correr '{mal' 2>/dev/null; prueba "JSON mal formado" "[ $? = 1 ]"
echo "$ok passed, $mal failed"
[ $mal = 0 ]
