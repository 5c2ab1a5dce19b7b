# Stand-in for the one Android phone on the USB cable, shared by adb.exe and fastboot.exe.
# The phone's state lives in the folder $PHONE_DIR (default: stubs/Phone/phone):
#   mode        none | device | unauthorized | recovery | fastboot | download
#   props       getprop values, key=value lines (ro.serialno is the serial number)
#   mounts      "block-device size-MB used-MB mount-point" lines, what df reports
#   fs/         the phone's file system (/system/build.prop, /proc/cpuinfo, /sdcard, /data ...)
#   partitions/ images written by fastboot flash
#   server      present while the adb server runs; adbroot present after "adb root"
P="${PHONE_DIR:-$(cd "$(dirname "$0")" && pwd)/phone}"
FS="$P/fs"
# host tools, also inside the phone's shell where PATH is empty
host() { PATH="${HOSTPATH:-$PATH}" command "$@"; }
mode() { local m=none; [ -f "$P/mode" ] && read -r m < "$P/mode"; echo "$m"; }
setmode() { echo "$1" > "$P/mode"; host rm -f "$P/adbroot"; }
prop() { local k v; while IFS='=' read -r k v; do [ "$k" = "$1" ] && { echo "$v"; return; }; done < "$P/props"; }
serial() { prop ro.serialno; }
# a PC path as MONO_IOMAP would see it
localpath() { printf '%s' "${1//\\//}"; }
