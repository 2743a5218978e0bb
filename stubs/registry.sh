#!/usr/bin/env bash
# Stand-in for the registry contents that the program reads on Windows. It writes them into Mono's
# registry when they are not there yet (HKEY_CURRENT_USER lives under ~/.mono/registry,
# HKEY_CLASSES_ROOT under /etc/mono/registry): the user shell folders Personal, My Pictures,
# My Video, My Music and SendTo (folders on this machine; SendTo is stubs/SendTo), and the file
# types .txt, .log and .xml with their descriptions.
set -e
stubs="$(cd "$(dirname "$0")" && pwd)"
folders="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/explorer/user shell folders"
if ! grep -qF ">$stubs/SendTo<" "$folders/values.xml" 2>/dev/null; then
    mkdir -p "$folders" "$HOME/Documents" "$HOME/Pictures" "$HOME/Videos" "$HOME/Music"
    cat > "$folders/values.xml" <<XML
<values>
<value name="Personal" type="string">$HOME/Documents</value>
<value name="My Pictures" type="string">$HOME/Pictures</value>
<value name="My Video" type="string">$HOME/Videos</value>
<value name="My Music" type="string">$HOME/Music</value>
<value name="SendTo" type="string">$stubs/SendTo</value>
</values>
XML
fi
classes=/etc/mono/registry/ClassesRoot
for type in ".txt=テキスト ドキュメント" ".log=テキスト ログ" ".xml=XML ドキュメント"; do
    extension="${type%%=*}"
    if [ ! -f "$classes/$extension/values.xml" ]; then
        mkdir -p "$classes/$extension"
        printf '<values>\n<value name="" type="string">%s</value>\n</values>\n' "${type#*=}" > "$classes/$extension/values.xml"
    fi
done
