/*
 * Handles terminal discovery by passing each request to the shared Network_Bio8000_SDK instance. A
 * search returns the SDK's terminal array, and applying settings unpacks the argument's network,
 * credential and identity fields into one SDK call whose success flag is returned.
 */
using Brarenix.Bio.Data;
using Brarenix.Bio.NetworkSDK8000;
using Brarenix.Bio.Service;
using System;

namespace Brarenix.Bio.SDK8000.Network
{
    public class Bio8000DiscoveryService : IBioDiscoveryService
    {
        public TerminalInfo[] SearchTerminals(DiscoveryArgs args)
        {
            return Network_Bio8000_SDK.Instance.UDPSearch();
        }


        public bool ApplyUDPConfiguration(DiscoveryArgs parameters)
        {
            TerminalInfo terminalInfo = parameters.TerminalInfo;
            string name = parameters.Name;
            string password = parameters.Password;
            // The MAC address is sent with colons turned into dots, so 00:1A:2B becomes 00.1A.2B.
            return Network_Bio8000_SDK.Instance.SetUDPSettings(terminalInfo.NetInfo.IPAddress, terminalInfo.NetInfo.Port, terminalInfo.NetInfo.SubnetAddress, terminalInfo.NetInfo.GateWayAddress, terminalInfo.NetInfo.ServerIPAddress, name, password, terminalInfo.NetInfo.DNS, terminalInfo.MACAddress.Replace(":", "."), terminalInfo.MachineID);
        }
    }
}
