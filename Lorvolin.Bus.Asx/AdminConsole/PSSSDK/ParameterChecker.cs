using System;
using System.Net;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// Provides a class for checking parameter.
    /// </summary>
    public class ParameterChecker
    {
        /// <summary>
        /// Check that the IP address is valid.
        /// </summary>
        /// <param name="ipAddress">The System.Net.IPAddress instance expressing IP Address.</param>
        /// <exception cref="System.ArgumentNullException">The parameter is null.</exception>
        public static bool IsValidIPAddress(IPAddress ipAddress)
        {
            // The null check comes first because ConvertIp.ToInt is called on the argument in the
            // check below.
            if(ipAddress == null)
            {
                throw new ArgumentNullException("ipAddress");
            }

            // Only the IP field is checked; mask and gateway are passed as zero, and any return
            // other than CHECK_NONE counts as invalid.
            if(AcCommon.CheckParam.IpValid(ConvertIp.ToInt(ipAddress), 0, 0, CheckParam.IP_CODE.IP) != CheckParam.RETURN_CODE.CHECK_NONE)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check that the Subnet Mask is valid.
        /// </summary>
        /// <param name="subnetMask">The System.Net.IPAddress instance expressing Subnet Mask.</param>
        /// <exception cref="System.ArgumentNullException">The parameter is null.</exception>
        public static bool IsValidSubnetMask(IPAddress subnetMask)
        {
            if (subnetMask == null)
            {
                throw new ArgumentNullException("subnetMask");
            }

            // Only the mask field is filled in, so it is checked without any address or gateway to
            // compare it with.
            if (AcCommon.CheckParam.IpValid(0, ConvertIp.ToInt(subnetMask), 0, CheckParam.IP_CODE.MASK) != CheckParam.RETURN_CODE.CHECK_NONE)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check that the gateway is valid.
        /// </summary>
        /// <param name="gateway">The System.Net.IPAddress instance expressing gateway.</param>
        /// <exception cref="System.ArgumentNullException">The parameter is null.</exception>
        public static bool IsValidGateway(IPAddress gateway)
        {
            if (gateway == null)
            {
                throw new ArgumentNullException("gateway");
            }

            // The gateway is checked alone, so it cannot be tested here against the subnet of an
            // address.
            if (AcCommon.CheckParam.IpValid(0, 0, ConvertIp.ToInt(gateway), CheckParam.IP_CODE.GATE) != CheckParam.RETURN_CODE.CHECK_NONE)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check that the IP address, Subnet Mask, gateway is valid.
        /// </summary>
        /// <param name="ipAddress">The System.Net.IPAddress instance expressing IP Address.</param>
        /// <param name="subnetMask">The System.Net.IPAddress instance expressing Subnet Mask.</param>
        /// <param name="gateway">The System.Net.IPAddress instance expressing gateway.</param>
        /// <exception cref="System.ArgumentNullException">Any parameter is null.</exception>
        public static bool IsValidIPAddress(IPAddress ipAddress, IPAddress subnetMask, IPAddress gateway)
        {
            // All three arguments are checked for null before any conversion, so a partial set
            // fails with the name of the first missing one.
            if (ipAddress == null)
            {
                throw new ArgumentNullException("ipAddress");
            }
            if (subnetMask == null)
            {
                throw new ArgumentNullException("subnetMask");
            }
            if (gateway == null)
            {
                throw new ArgumentNullException("gateway");
            }

            // The value 63 is cast straight to IP_CODE, so it may combine several check kinds
            // instead of naming one member; it is passed so the three values are checked together
            // in one call.
            CheckParam.IP_CODE check_code = (CheckParam.IP_CODE)63;
            if (AcCommon.CheckParam.IpValid(ConvertIp.ToInt(ipAddress), ConvertIp.ToInt(subnetMask), ConvertIp.ToInt(gateway), check_code) != CheckParam.RETURN_CODE.CHECK_NONE)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check that the HTTP port is valid.
        /// </summary>
        /// <param name="HttpPort">The HTTP port.</param>
        public static bool IsValidHttpPort(int HttpPort)
        {
            // The port is compared with the reserved HTTP port list from SaCommonDefine, so a port
            // can be rejected even when it is in range.
            if (AcCommon.CheckParam.ProtocolPortNum(HttpPort, SaCommonDefine.GetReservedHttpPorts()) != CheckParam.RETURN_CODE.CHECK_NONE)
            {
                return false;
            }
            return true;
        }
    }
}
