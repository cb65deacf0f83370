# make test: builds everything (the stand-ins in stubs/ included) and runs all tests.
# make start: builds, then starts the Replay Server under mono-service with its stand-ins (start.sh).

NATIVE := stubs/native/build
LIBRARIES := $(NATIVE)/libBrariTo.AudioConverter.so $(NATIVE)/libkernel32.so $(NATIVE)/libSRTPDLL.so

export MONO_IOMAP := all
export LD_LIBRARY_PATH := $(CURDIR)/$(NATIVE)$(if $(LD_LIBRARY_PATH),:$(LD_LIBRARY_PATH))

.PHONY: build test start example

build: $(LIBRARIES)
	dotnet build ReplayServer.sln -c Release

$(NATIVE)/lib%.so: stubs/native/%.c
	mkdir -p $(NATIVE)
	gcc -std=gnu11 -Wall -Wextra -O2 -shared -fPIC -o $@ $< $(LDLIBS)

$(NATIVE)/libSRTPDLL.so: LDLIBS := -lsrtp2

test: build
	dotnet test ReplayServer.sln -c Release --no-build

example: build
	mono BrariTo.AudioConverter.Net/example/bin/Release/net48/Example.exe

start: build
	./start.sh
