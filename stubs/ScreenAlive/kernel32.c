/* Stand-in for kernel32.dll's SetThreadExecutionState, the one Windows call of the ScreenAlive
 * tray tool (016), for running it under Mono on Linux, which has no such call. The tool's build
 * (off Windows) compiles it to libkernel32.so beside ScreenAlive.exe, and the dllmap in
 * ScreenAlive.exe.config here has Mono load it in kernel32.dll's place. It keeps the calling
 * thread's execution state as Windows does (continuous flags stay until changed, the previous
 * state is returned) and records each call as a line in the file that $SCREENALIVE_CALLS names,
 * else on stderr. It keeps nothing awake.
 */
#include <stdio.h>
#include <stdlib.h>
#include <time.h>

#define ES_CONTINUOUS 0x80000000u

static __thread unsigned int state = ES_CONTINUOUS;

unsigned int SetThreadExecutionState(unsigned int esFlags)
{
	unsigned int previous = state;
	const char *path = getenv("SCREENALIVE_CALLS");
	FILE *out = path ? fopen(path, "a") : stderr;

	if (esFlags & ES_CONTINUOUS)
		state = esFlags;
	if (out) {
		fprintf(out, "%ld SetThreadExecutionState(0x%08X) previous 0x%08X\n", (long)time(NULL), esFlags, previous);
		if (out != stderr)
			fclose(out);
	}
	return previous;
}
