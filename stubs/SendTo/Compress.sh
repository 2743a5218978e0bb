#!/bin/sh
# Stand-in for a SendTo shortcut: writes a gzip-compressed copy, file.gz, beside each file it is given.
for file in "$@"; do
    gzip -c "$file" > "$file.gz" || exit 1
    line="Compress.sh $file"
    [ -n "$BRARORA_STUB_LOG" ] && echo "$line" >> "$BRARORA_STUB_LOG"
done
exit 0
