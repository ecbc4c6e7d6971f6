using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace JalvaTor.Helpers
{
    /// <summary>
    /// The workbench's TCP/IP server: one instance per process. Each line a client sends is passed
    /// on through TcpServerDataReceivedEvent and answered with ReplyString. The events are raised
    /// on the server's own threads.
    /// </summary>
    public class TcpServer
    {
        private static TcpServer instance;
        private TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public event GenericDelegate<object, string> TcpServerDataReceivedEvent;
        public event GenericDelegate ClientConnectedEvent;
        public event GenericDelegate ClientDisconnectedEvent;

        /// <summary>
        /// The line sent back to a client after each line it sends.
        /// </summary>
        public string ReplyString { get; set; }

        private TcpServer()
        {
        }

        public static TcpServer GetInstance()
        {
            if (instance == null)
            {
                instance = new TcpServer();
            }
            return instance;
        }

        /// <summary>
        /// Listens on the address and port; a server already started is closed first.
        /// </summary>
        public void StartServer(string ipAddress, int port)
        {
            Close();
            listener = new TcpListener(IPAddress.Parse(ipAddress.Trim()), port);
            listener.Start();
            var acceptThread = new Thread(AcceptClients) { IsBackground = true, Name = "TcpServer" };
            acceptThread.Start(listener);
        }

        private void AcceptClients(object state)
        {
            var server = (TcpListener)state;
            try
            {
                while (true)
                {
                    TcpClient client = server.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    new Thread(ServeClient) { IsBackground = true }.Start(client);
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void ServeClient(object state)
        {
            var client = (TcpClient)state;
            ClientConnectedEvent?.Invoke();
            try
            {
                using (NetworkStream stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true })
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        TcpServerDataReceivedEvent?.Invoke(this, line);
                        writer.WriteLine(ReplyString ?? "");
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (clients)
                {
                    clients.Remove(client);
                }
                client.Close();
                ClientDisconnectedEvent?.Invoke();
            }
        }

        /// <summary>
        /// Stops listening and drops every connected client.
        /// </summary>
        public void Close()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            lock (clients)
            {
                foreach (var client in clients.ToArray())
                {
                    client.Close();
                }
            }
        }
    }
}
