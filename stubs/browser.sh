#!/bin/sh
# Stand-in for a browser. Mono runs a URL given to Process.Start as a program path under the
# working directory; stubs/run.sh links that path here, so $0 holds the URL. It prints it.
echo "browser: ${0#"$PWD/"}"
