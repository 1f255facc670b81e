// Stand-in for J# java.net Socket, InetAddress and their exceptions: TCP client and host-name lookup over System.Net.
using System;
using System.Net;
using System.Net.Sockets;

namespace java.net
{
    public class SocketException : java.io.IOException { public SocketException(string m) : base(m) { } }
    public class UnknownHostException : java.io.IOException { public UnknownHostException(string m) : base(m) { } }

    public sealed class InetAddress
    {
        private readonly string host; private readonly IPAddress addr;
        private InetAddress(string host, IPAddress addr) { this.host = host; this.addr = addr; }
        internal IPAddress ip() { return addr; }
        private static IPAddress pick(IPAddress[] list)
        {
            foreach (var a in list) if (a.AddressFamily == AddressFamily.InterNetwork) return a;
            return list.Length > 0 ? list[0] : null;
        }
        public static InetAddress getLocalHost()
        {
            string name = Dns.GetHostName();
            // If the local host name cannot be resolved, or resolves to no address, this stub
            // answers the loopback address, where Java's getLocalHost throws UnknownHostException.
            try
            {
                IPAddress a = pick(Dns.GetHostAddresses(name));
                return new InetAddress(name, a ?? IPAddress.Loopback);
            }
            catch (Exception) { return new InetAddress(name, IPAddress.Loopback); }
        }
        public static InetAddress getByName(string host)
        {
            if (string.IsNullOrEmpty(host) || host == "localhost") return new InetAddress("localhost", IPAddress.Loopback);
            IPAddress a;
            if (IPAddress.TryParse(host, out a)) return new InetAddress(null, a);
            try { a = pick(Dns.GetHostAddresses(host)); }
            catch (Exception e) { throw new UnknownHostException(host + ": " + e.Message); }
            if (a == null) throw new UnknownHostException(host);
            return new InetAddress(host, a);
        }
        public string getHostName()
        {
            if (host != null) return host;
            try { return Dns.GetHostEntry(addr).HostName; } catch (Exception) { return addr.ToString(); }
        }
        public override bool Equals(object o) { InetAddress i = o as InetAddress; return i != null && i.addr.Equals(addr); }
        public override int GetHashCode() { return addr.GetHashCode(); }
        public override string ToString() { return (host ?? "") + "/" + addr; }
    }

    public class Socket
    {
        private readonly TcpClient client; private readonly InetAddress remote; private readonly int remotePort;
        private java.io.InputStream input; private java.io.OutputStream output;
        public Socket(string host, int port) : this(InetAddress.getByName(host), port) { }
        public Socket(InetAddress address, int port)
        {
            remote = address; remotePort = port;
            client = new TcpClient(address.ip().AddressFamily);
            // Any failure to connect becomes a plain SocketException, where Java throws subclasses
            // such as ConnectException or NoRouteToHostException according to the cause.
            try { client.Connect(address.ip(), port); }
            catch (Exception e) { client.Close(); throw new SocketException("Connection refused: " + e.Message); }
        }
        private NetworkStream stream() { if (!client.Connected) throw new SocketException("Socket is not connected"); return client.GetStream(); }
        public virtual java.io.InputStream getInputStream() { return input ?? (input = new java.io.NetInputStream(stream())); }
        public virtual java.io.OutputStream getOutputStream() { return output ?? (output = new java.io.NetOutputStream(stream())); }
        public virtual void close() { client.Close(); }
    }
}
