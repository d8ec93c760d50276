/*
 * Stand-in for Windows' iphlpapi.dll, for running off Windows (built as libiphlpapi.so,
 * which Mono loads for "iphlpapi.dll"). Only SendARP, as BaseFunctions.NetWork.NetWorkInfo
 * declares it: it sends no ARP request, it looks the address up in the kernel's ARP table.
 */
#include <stdio.h>
#include <arpa/inet.h>

#define ERROR_BAD_NET_NAME 67
#define ERROR_INVALID_PARAMETER 87

/* DestIP is the IPv4 address in network byte order; returns 0 and fills in the MAC and its length when found. */
int SendARP(unsigned int DestIP, unsigned int SrcIP, unsigned char *pMacAddr, int *PhyAddrLen)
{
    char line[256], ip[64], mac[32];
    unsigned int type, flags, b[6];
    struct in_addr addr;
    FILE *arp;
    int i, found = 0;

    (void)SrcIP;
    if (*PhyAddrLen < 6)
        return ERROR_INVALID_PARAMETER;
    arp = fopen("/proc/net/arp", "r");
    if (arp == NULL)
        return ERROR_BAD_NET_NAME;
    fgets(line, sizeof line, arp); /* header */
    while (!found && fgets(line, sizeof line, arp))
    {
        /* IP address, HW type, Flags, HW address, Mask, Device; flag 0x2 marks a complete entry */
        if (sscanf(line, "%63s %x %x %31s", ip, &type, &flags, mac) == 4 && (flags & 0x2)
            && inet_pton(AF_INET, ip, &addr) == 1 && addr.s_addr == DestIP
            && sscanf(mac, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) == 6)
            found = 1;
    }
    fclose(arp);
    if (!found)
        return ERROR_BAD_NET_NAME;
    for (i = 0; i < 6; i++)
        pMacAddr[i] = (unsigned char)b[i];
    *PhyAddrLen = 6;
    return 0;
}
