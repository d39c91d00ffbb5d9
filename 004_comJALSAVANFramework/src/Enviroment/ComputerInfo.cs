#region Comment

// ----------------------------------------------------------------
//
// File name : ComputerInfo.cs
// Purpose   : identity of the local computer
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace com.JALSAVAN.Framework.Enviroment
{
    /// <summary>
    /// Machine key, host name and IP address of this computer.
    /// </summary>
    public static class ComputerInfo
    {
        /// <summary>
        /// Hardware (MAC) address of the first working network adapter that is not loopback;
        /// empty when there is none.
        /// </summary>
        public static string UniqueKey
        {
            get
            {
                NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                    n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && n.GetPhysicalAddress().GetAddressBytes().Length > 0);

                return (adapter == null) ? string.Empty : adapter.GetPhysicalAddress().ToString();
            }
        }

        public static string Hostname
        {
            get { return Dns.GetHostName(); }
        }

        /// <summary>
        /// First IPv4 address of this host that is not loopback; loopback when there is none.
        /// </summary>
        public static IPAddress IPAddr
        {
            get
            {
                IPAddress address = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Select(u => u.Address)
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));

                return address ?? IPAddress.Loopback;
            }
        }
    }
}
