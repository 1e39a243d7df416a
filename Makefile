# Under Mono on Linux there is no user32.dll: stubs/user32 stands in for it as libuser32.so.
STUB = stubs/user32/libuser32.so
EXE = src/bin/Debug/net48/igeterm.exe
export LD_LIBRARY_PATH := $(CURDIR)/stubs/user32:$(LD_LIBRARY_PATH)

$(STUB): stubs/user32/user32.c
	gcc -shared -fPIC $(shell pkg-config --cflags mono-2) -o $@ $<

test: $(STUB)
	xvfb-run -a dotnet test tests

run: $(STUB)
	dotnet build src
	mono $(EXE)

.PHONY: test run
