/*
 * Validates user-typed network and bus settings and returns the parsed value. Every rejection is a
 * FormatException whose message comes from the ValidationMessages resources; the static
 * constructor loads them once from the assembly containing the resources type. The number checks
 * parse the text and then test a fixed range.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Resources;

namespace be.cyladex.nbtbase.classes
{
    public class ValidateInput
    {
        private static ResourceManager _rm;

        static ValidateInput()
        {
            _rm = new ResourceManager("ValidationMessages", typeof(be.cyladex.resources.Resources.ProsoftNames).Assembly);
        }

        public static string CheckIpAddress(string ipAddr)
        {
            // An empty string is turned into null, so IPAddress.Parse throws ArgumentNullException
            // and the caller gets the invalid-address FormatException.
            if (ipAddr == "")
                ipAddr = null;
            try
            {
                return IPAddress.Parse(ipAddr).ToString();
            }
            catch (FormatException)
            {
                try
                {
                    // Text that is not an IP address is tried as a host name, and the resolved
                    // host name is returned.
                    return Dns.GetHostEntry(ipAddr).HostName;
                }
                catch (Exception)
                {
                    try
                    {
                        // If the host lookup fails, a fixed name is resolved. When that succeeds,
                        // the input is rejected with a FormatException that leaves this method.
                        // When it fails with a socket or argument error, the trimmed input is
                        // returned as given.
                        Dns.GetHostEntry("CUSTOM-DEVICE");
                        throw new FormatException(_rm.GetString("InvalidIpAddress"));
                    }
                    catch (SocketException)
                    {
                        return ipAddr.Trim();
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        return ipAddr.Trim();
                    }
                    catch (ArgumentException)
                    {
                        return ipAddr.Trim();
                    }
                }
            }
            catch (ArgumentNullException e)
            {
                throw new FormatException(_rm.GetString("InvalidIpAddress"), e);
            }
        }

        public static int CheckIpPort(string ipPort)
        {
            try
            {
                int port = Int32.Parse(ipPort);
                // Ports 1 to 65535 are accepted. The FormatException thrown here is caught just
                // below and wrapped again with the same message.
                if (port < 1 || port > 65535)
                    throw new FormatException(_rm.GetString("InvalidIpPort"));

                return port;
            }
            catch (ArgumentNullException e)
            {
                throw new FormatException(_rm.GetString("InvalidIpPort"), e);
            }
            catch (FormatException e)
            {
                throw new FormatException(_rm.GetString("InvalidIpPort"), e);
            }
            catch (OverflowException e)
            {
                throw new FormatException(_rm.GetString("InvalidIpPort"), e);
            }
        }

        public static int CheckAutobusNr(string autobusNr)
        {
            try
            {
                int abus = Int32.Parse(autobusNr);
                // Bus numbers 1 to 4 are accepted.
                if (abus < 1 || abus > 4)
                    throw new FormatException(_rm.GetString("InvalidAutobusNr"));
                return abus;
            }
            catch (ArgumentNullException e)
            {
                throw new FormatException(_rm.GetString("InvalidAutobusNr"), e);
            }
            catch (FormatException e)
            {
                throw new FormatException(_rm.GetString("InvalidAutobusNr"), e);
            }
            catch (OverflowException e)
            {
                throw new FormatException(_rm.GetString("InvalidAutobusNr"), e);
            }
        }

        public static int CheckAutobusAddress(string autobusAddr)
        {
            try
            {
                int addr = int.Parse(autobusAddr);
                // Addresses 1 to 199 are accepted.
                if (addr < 1 || addr > 199)
                    throw new FormatException(_rm.GetString("InvalidAutobusAddr"));
                return addr;
            }
            catch (ArgumentNullException e)
            {
                throw new FormatException(_rm.GetString("InvalidAutobusAddr"), e);
            }
            catch (FormatException e)
            {
                throw new FormatException(_rm.GetString("InvalidAutobusAddr"), e);
            }
            catch (OverflowException e)
            {
                throw new FormatException(_rm.GetString("InvalidAutobusAddr"), e);
            }
        }

        public static int CheckCentralUnit(String centralNr)
        {
            try
            {
                int cu = int.Parse(centralNr);
                // Central units 0 to 10 are accepted, unlike the other checks, which start at 1.
                if (cu < 0 || cu > 10)
                    throw new FormatException(_rm.GetString("InvalidCentrale"));
                return cu;
            }
            catch (ArgumentNullException e)
            {
                throw new FormatException(_rm.GetString("InvalidCentrale"),e);
            }
            catch (FormatException e)
            {
                throw new FormatException(_rm.GetString("InvalidCentrale"), e);
            }
            catch (OverflowException e)
            {
                throw new FormatException(_rm.GetString("InvalidCentrale"), e);
            }
        }
    }
}
