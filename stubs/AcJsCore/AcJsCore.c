/* Stand-in for the CAD host's page bridge acjsInvokeAsync: prints each event pushed to the page (built into AcJsCoreStub.crx). */
#include <stdio.h>

int acjsInvokeAsync(const char *name, const char *jsonArgs)
{
    printf("acjsInvokeAsync %s %s\n", name, jsonArgs);
    fflush(stdout);
    return 0;
}
