#!/usr/bin/env bash
# Lays out a patch folder that Update.exe runs in under Mono on Linux, without code changes:
#   lay-out-patch.sh PATCH BIN [INSTALL_ROOT]   (INSTALL_ROOT defaults to /OBVATRO_PBS/FB/ANSER)
# Update.exe builds Windows paths (".\DLL\x", "C:\OBVATRO_PBS\FB\ANSER\System\x"). Run WITHOUT
# MONO_IOMAP, Mono takes each such path as one file name in the working folder, so links with
# those very names lead to DLL/ and to the install root. Then run it as:
#   cd PATCH && env -u MONO_IOMAP windir="$PWD/windir" mono Update.exe
set -euo pipefail
patch=$1 bin=$2 root=$(realpath -m "${3:-/OBVATRO_PBS/FB/ANSER}")
files="PBS_COMInterface.dll PBS_DBMove.exe PBS_EachCOM.dll TorreVan.dll PBS_NoticeDeposit.dll PBS_NoticePaid.dll PBS_Transfer.dll"
mkdir -p "$patch/DLL" "$patch/windir"
cp "$bin/Update.exe" "$bin/Update.exe.config" "$bin/libkernel32ini.so" "$patch/"
for f in $files; do
    cp "$bin/$f" "$patch/DLL/$f"
    ln -sfn "DLL/$f" "$patch/.\\DLL\\$f"
    ln -sfn "$root/System/$f" "$patch/C:\\OBVATRO_PBS\\FB\\ANSER\\System\\$f"
done
# The version check's path has a doubled backslash before System.
ln -sfn "$root/System/PBSANSER.exe" "$patch/C:\\OBVATRO_PBS\\FB\\ANSER\\\\System\\PBSANSER.exe"
# %windir%\SMBCPBSF.ini names the install drive.
printf '[Drive]\r\nDrive=C\r\n' > "$patch/windir/SMBCPBSF.ini"
