#!/bin/sh
# Stand-in for a SendTo shortcut: copies each file it is given into ~/SentFiles.
mkdir -p "$HOME/SentFiles"
for file in "$@"; do
    cp -r "$file" "$HOME/SentFiles/" || exit 1
    line="Backup.sh $file"
    [ -n "$BRARORA_STUB_LOG" ] && echo "$line" >> "$BRARORA_STUB_LOG"
done
exit 0
