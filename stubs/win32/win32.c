/* Stand-in for the Windows calls that the game makes: kernel32's WinExec, user32's
   GetForegroundWindow and ShowWindow. The build compiles it into one shared object and places it
   beside the binaries as kernel32.dll and user32.dll. */
#include <spawn.h>
#include <stdio.h>
#include <wordexp.h>

extern char **environ;

/* Starts the command line's program and does not wait for it, as Windows does: answers 33 when it
   started, 2 (file not found) when it could not. */
int WinExec(const char *cmdLine, unsigned int cmdShow)
{
    wordexp_t words;
    pid_t pid;
    int started;

    if (wordexp(cmdLine, &words, WRDE_NOCMD) != 0)
        return 2;
    started = words.we_wordc > 0 && posix_spawnp(&pid, words.we_wordv[0], NULL, NULL, words.we_wordv, environ) == 0;
    wordfree(&words);
    return started ? 33 : 2;
}

/* The handle of the window that has the focus. */
void *GetForegroundWindow(void)
{
    return (void *)0x10010;
}

/* Prints the handle and the command that the window would be shown with. */
int ShowWindow(void *hwnd, int cmdShow)
{
    printf("ShowWindow(%p, %d)\n", hwnd, cmdShow);
    fflush(stdout);
    return 1;
}
