/* Stand-in for the CAD host's page bridge acjsInvokeAsync: prints each event pushed to the page (built into AcJsCoreStub.crx),
   and appends it to the file named by ACJS_EVENTS when that is set. */
#include <stdio.h>
#include <stdlib.h>

int acjsInvokeAsync(const char *name, const char *jsonArgs)
{
    const char *path = getenv("ACJS_EVENTS");
    FILE *events = path ? fopen(path, "a") : NULL;
    printf("acjsInvokeAsync %s %s\n", name, jsonArgs);
    fflush(stdout);
    if (events)
    {
        fprintf(events, "%s %s\n", name, jsonArgs);
        fclose(events);
    }
    return 0;
}
