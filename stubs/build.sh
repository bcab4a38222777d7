#!/bin/sh
# Builds the native stand-ins into the folder given (default: the current one):
#   libtlmc_xa_native.so  the driver and its simulated devices; the library embeds it as
#                         tlmc_xa_native.dll. Its soname is the name the library's imports use, and
#                         -z nodelete keeps it mapped after FreeLibrary, as the imports bound to it stay.
#   libkernel32.so        LoadLibrary/FreeLibrary; copy it next to the assemblies as Kernel32.dll
#                         and libkernel32.so.
set -e
here=$(dirname "$0")
out=${1:-.}
cc=${CC:-gcc}
$cc -shared -fPIC -O2 -fvisibility=hidden -Wl,-soname,tlmc_xa_native_temp.dll -Wl,-z,nodelete \
    -o "$out/libtlmc_xa_native.so" "$here/tlmc_xa_native.c" -lm -lpthread
$cc -shared -fPIC -O2 -fvisibility=hidden -o "$out/libkernel32.so" "$here/kernel32.c" -ldl
