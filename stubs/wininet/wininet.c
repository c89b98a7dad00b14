/* Stand-in for Windows' wininet.dll under Mono: only InternetGetConnectedState, which MainView calls.
   The machine counts as connected when a network interface other than loopback is up. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

int InternetGetConnectedState(int *connectionDescription, int reservedValue)
{
    struct ifaddrs *list, *item;
    int connected = 0;

    *connectionDescription = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (item = list; item != NULL; item = item->ifa_next)
        if ((item->ifa_flags & IFF_UP) && !(item->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    freeifaddrs(list);
    return connected;
}
