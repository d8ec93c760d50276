/*
 * Compares NetWorkInfo.GetMAC with the kernel's ARP table for every complete entry. The address is
 * expected in upper case with dashes, and loopback gives an empty string.
 */
using System;
using System.IO;
using System.Linq;
using BaseFunctions.NetWork;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class NetWorkTests
    {
        [Fact]
        public void GetMACReadsTheArpTable()
        {
            foreach (string line in File.ReadAllLines("/proc/net/arp").Skip(1))
            {
                string[] columns = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Flag bit 0x2 marks a completed ARP entry. Incomplete entries have no usable
                // hardware address, so they are skipped.
                if ((Convert.ToInt32(columns[2], 16) & 2) != 0)
                {
                    Assert.Equal(columns[3].ToUpper().Replace(":", "-"), NetWorkInfo.GetMAC(columns[0]));
                }
            }
            Assert.Equal("", NetWorkInfo.GetMAC("127.0.0.1"));
        }
    }
}
