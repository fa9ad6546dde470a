# Sourced by the build-and-test, start and print commands: sets up this machine's stand-ins for
# what the program expects of Windows (see README). Each step is skipped when already done.
top=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export PATH="$top/stubs/path:$PATH"
export MONO_IOMAP=all
export PRINTER_FOLDER=${PRINTER_FOLDER:-/var/spool/folder-printer}

# The printer: CUPS with the folder backend, one queue named FolderPrinter.
if [ ! -x /usr/lib/cups/backend/folder ]; then
    install -m 0700 "$top/stubs/cups/folder" /usr/lib/cups/backend/folder
fi
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    mkdir -p /run/cups
    cupsd
    for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
fi
lpstat -p FolderPrinter >/dev/null 2>&1 || lpadmin -p FolderPrinter -E -v "folder:$PRINTER_FOLDER" 2>/dev/null

# The PDF file type whose shell verbs the settings program renames; no PDF reader registers it here.
csharp -e 'var k = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".pdf");
if (k.GetValue("") == null) k.SetValue("", "PIDPrinter.PDF");
Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Classes\\" + k.GetValue("") + "\\Shell");' >/dev/null

# new X509Store(StoreLocation.CurrentUser) reads the folder MY, StoreName.My the folder My.
mkdir -p ~/.config/.mono/certs/My
[ -e ~/.config/.mono/certs/MY ] || ln -s My ~/.config/.mono/certs/MY

# The mail server the licence request goes to: the code's fixed host name points at this machine,
# and the stand-in's self-signed certificate for it is trusted by Mono.
export SMTP_FOLDER=${SMTP_FOLDER:-/var/spool/smtp-standin}
grep -q " smtp.gmail.com" /etc/hosts || echo "127.0.0.1 smtp.gmail.com" >> /etc/hosts
if [ ! -f "$top/bin/SmtpServer.pfx" ]; then
    dir=$(mktemp -d)
    openssl req -x509 -newkey rsa:2048 -nodes -keyout "$dir/key.pem" -out "$dir/cert.pem" -days 3650 \
        -subj "/CN=smtp.gmail.com" -addext "subjectAltName=DNS:smtp.gmail.com" 2>/dev/null
    openssl pkcs12 -export -in "$dir/cert.pem" -inkey "$dir/key.pem" -out "$top/bin/SmtpServer.pfx" -passout pass:smtp \
        -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
    # Mono's BTLS store keys certificates by subject: a stand-in certificate made earlier goes first.
    rm -f ~/.config/.mono/new-certs/Trust/"$(openssl x509 -noout -subject_hash -in "$dir/cert.pem")".0
    cert-sync --quiet --user "$dir/cert.pem"
    rm -rf "$dir"
fi

# Starts a server stand-in in the background unless something listens on its port already.
start_server() {
    local port=$1 log=$2
    shift 2
    (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && return
    nohup "$@" > "$log" 2>&1 &
    for i in $(seq 100); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && return; sleep 0.1; done
}
start_server 12345 /tmp/SmartSignServer.log mono "$top/bin/SmartSignServer.exe" 12345

# The tests start and stop their own mail server, so only the start and print commands call this.
start_mail_server() {
    start_server 587 /tmp/SmtpServer.log mono "$top/bin/SmtpServer.exe" "$SMTP_FOLDER"
}

# Runs a program on the display there is, or under Xvfb when there is none.
on_display() {
    if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi
}

# Puts a self-signed certificate with that subject name and its key into the user's store.
add_certificate() {
    certmgr -list -c My 2>/dev/null | grep -q "CN=$1\$" && return
    local dir=$(mktemp -d)
    openssl req -x509 -newkey rsa:2048 -nodes -keyout "$dir/key.pem" -out "$dir/cert.pem" -days 3650 -subj "/CN=$1" 2>/dev/null
    openssl pkcs12 -export -in "$dir/cert.pem" -inkey "$dir/key.pem" -out "$dir/cert.pfx" -passout pass:pfx \
        -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
    certmgr -add -c -p pfx My "$dir/cert.pfx" >/dev/null
    certmgr -importKey -c -p pfx My "$dir/cert.pfx" >/dev/null
    rm -rf "$dir"
}
