using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The TCP connection to the game server. A frame is a big-endian u16 length (counting what follows
/// it), a u16 message id and the message body. Frames are read on a background thread and handed to
/// the hot code on the frame loop, as are the connect result and the loss of the connection.
/// </summary>
public class NetworkManager : SingletonMono<NetworkManager>
{
    private TcpClient client;
    private NetworkStream stream;

    /// <summary>
    /// Counts connections; news from an older connection than the current one is dropped.
    /// </summary>
    private int session;

    private ConcurrentQueue<Action> events = new ConcurrentQueue<Action>();

    /// <summary>
    /// Closes any earlier connection, then connects; one of the two callbacks follows on a later
    /// frame.
    /// </summary>
    public void ConnectServer(string host, int port, Action onSuccess, Action onFailed)
    {
        Close();
        int id = session;
        TcpClient tcp = new TcpClient();
        client = tcp;
        tcp.ConnectAsync(host, port).ContinueWith(task =>
        {
            if (!task.IsCompletedSuccessfully)
            {
                Debug.LogError("connect " + host + ":" + port + " failed");
                events.Enqueue(() =>
                {
                    if (id == session)
                    {
                        Close();
                        onFailed();
                    }
                });
                return;
            }
            NetworkStream tcpStream = tcp.GetStream();
            events.Enqueue(() =>
            {
                if (id == session)
                {
                    stream = tcpStream;
                    onSuccess();
                }
            });
            new Thread(() => Receive(tcpStream, id)) { IsBackground = true }.Start();
        });
    }

    /// <summary>
    /// Sends a frame the hot code has written in full.
    /// </summary>
    public void SendMessage(ByteBuffer buffer)
    {
        if (stream == null)
        {
            Debug.LogError("send while not connected");
            return;
        }
        try
        {
            byte[] bytes = buffer.ToBytes();
            stream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception e)
        {
            // The receive thread reports the lost connection.
            Debug.LogError("send failed: " + e.Message);
        }
    }

    private void Receive(NetworkStream tcpStream, int id)
    {
        try
        {
            byte[] head = new byte[2];
            while (true)
            {
                tcpStream.ReadExactly(head, 0, 2);
                byte[] frame = new byte[(head[0] << 8) | head[1]];
                tcpStream.ReadExactly(frame, 0, frame.Length);
                events.Enqueue(() =>
                {
                    if (id == session)
                    {
                        HotFacade.OnServerMessage(new ByteBuffer(frame));
                    }
                });
            }
        }
        catch (Exception)
        {
            // The server closed the connection, or Close did.
        }
        events.Enqueue(() =>
        {
            if (id == session)
            {
                Debug.Log("server connection closed");
                Close();
                HotFacade.OnDisConnect();
            }
        });
    }

    private void Close()
    {
        session++;
        stream = null;
        if (client != null)
        {
            client.Close();
            client = null;
        }
    }

    void Update()
    {
        Action action;
        while (events.TryDequeue(out action))
        {
            action();
        }
    }

    void OnDestroy()
    {
        Close();
    }
}
