/* Stand-in for Windows' kernel32 console calls (AttachConsole, AllocConsole, FreeConsole), for
 * ALMClientCleanup under Mono on Linux. Built with `gcc -shared -fPIC -o libkernel32.so kernel32.c`
 * and loaded with LD_PRELOAD (stubs/run does both): each call returns true, as the terminal that
 * started the program already is its console. */
int AttachConsole(int processId) { (void)processId; return 1; }
int AllocConsole(void) { return 1; }
int FreeConsole(void) { return 1; }
