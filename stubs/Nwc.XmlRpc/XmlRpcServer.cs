// Stand-in for the Nwc.XmlRpc library (not served by any package registry): the service.
// Listens on a TCP port for HTTP POSTs of XML-RPC calls. A call "name.Method" runs the public
// method Method of the object added under name, on a background thread; an unknown method or an
// exception in it is answered with a fault.
namespace Nwc.XmlRpc
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text;
    using System.Threading;

    public class XmlRpcServer
    {
        private readonly int port;
        private readonly Dictionary<string, object> handlers = new Dictionary<string, object>();
        private TcpListener listener;

        public XmlRpcServer(int port)
        {
            this.port = port;
        }

        public void Add(string name, object target)
        {
            handlers[name] = target;
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            Thread thread = new Thread(Listen) { IsBackground = true, Name = "XmlRpcServer" };
            thread.Start();
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                int length = 0;
                string line;
                while ((line = ReadLine(stream)).Length > 0)
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    {
                        length = int.Parse(line.Substring(15).Trim());
                    }
                }
                byte[] body = new byte[length];
                int read = 0;
                while (read < length)
                {
                    int n = stream.Read(body, read, length - read);
                    if (n <= 0)
                    {
                        return;
                    }
                    read += n;
                }
                byte[] reply = Invoke(Encoding.UTF8.GetString(body)).ToXml();
                byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " +
                    reply.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(header, 0, header.Length);
                stream.Write(reply, 0, reply.Length);
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        private XmlRpcResponse Invoke(string xml)
        {
            try
            {
                XmlRpcRequest request = XmlRpcRequest.Parse(xml);
                int dot = request.MethodName.LastIndexOf('.');
                object target;
                if (dot < 0 || !handlers.TryGetValue(request.MethodName.Substring(0, dot), out target))
                {
                    return XmlRpcResponse.Fault(-1, "Unknown method " + request.MethodName);
                }
                string name = request.MethodName.Substring(dot + 1);
                MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == request.Params.Count);
                if (method == null)
                {
                    return XmlRpcResponse.Fault(-1, "Unknown method " + request.MethodName);
                }
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = new object[parameters.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    object value = request.Params[i];
                    args[i] = value == null || parameters[i].ParameterType.IsInstanceOfType(value)
                        ? value : Convert.ChangeType(value, parameters[i].ParameterType);
                }
                return new XmlRpcResponse { Value = method.Invoke(target, args) };
            }
            catch (TargetInvocationException ex)
            {
                return XmlRpcResponse.Fault(-2, ex.InnerException.Message);
            }
            catch (Exception ex)
            {
                return XmlRpcResponse.Fault(-2, ex.Message);
            }
        }
    }
}
