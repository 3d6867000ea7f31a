/*
 * Sends binary WebSocket messages one at a time by chaining each send onto the previous send task.
 * Messages that can't go out are held in a queue until a socket is open. Enqueue extends the chain
 * under a lock and then calls EmptyQueue, which feeds held messages back through Enqueue.
 * SetSocket swaps the socket and drains the queue the same way.
 */
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeFen.WebSockets
{
    public class WsMsgQueue : IWsMsgQueue
    {
        #region Constructors
        public WsMsgQueue()
        {
            m_msgTask = Task.CompletedTask;
            m_msgQueue = new();
        }
        #endregion

        #region Methods
        private Task m_msgTask;
        private Queue<byte[]> m_msgQueue;
        private WebSocket? m_webSocket = null;
        private object m_msgLock = new();

        public void Enqueue(byte[] rawMsg)
        {
            lock (m_msgLock)
            {
                // Each send starts only after the previous one ends. The last ContinueWith turns a
                // faulted send into a completed task, so later messages still run.
                m_msgTask = m_msgTask.ContinueWith(async (t) => { await SendMessage(rawMsg); }).Unwrap()
                                     .ContinueWith((t) => { return Task.CompletedTask; });
            }
            EmptyQueue();
        }

        public Task SetSocket(WebSocket? webSocket)
        {
            m_webSocket = webSocket;
            EmptyQueue();
            return Task.CompletedTask;
        }

        /// <summary>
        /// A socket that is not open, or a send that throws, puts the message back in the held
        /// queue instead of dropping it.
        /// </summary>
        private async Task SendMessage(byte[] rawMsg)
        {
            if (m_webSocket?.State == WebSocketState.Open)
            {
                try
                {
                    await m_webSocket.SendAsync(new ArraySegment<byte>(rawMsg), WebSocketMessageType.Binary, true, CancellationToken.None);
                    System.Console.WriteLine($"{DateTime.Now.LogStamp()} {nameof(WsMsgQueue)}.{nameof(SendMessage)} len of msg: {rawMsg.Length}");
                }
                catch (Exception) { lock (m_msgLock) { m_msgQueue.Enqueue(rawMsg); } }
            }
            else { lock (m_msgLock) { m_msgQueue.Enqueue(rawMsg); } }
        }

        private bool TryDequeueMsg(out byte[]? msgData)
        {
            lock (m_msgLock) { return m_msgQueue.TryDequeue(out msgData); }
        }

        private void EmptyQueue()
        {
            // Draining happens only while the socket is open. Held messages are appended after
            // whatever is already chained, so they can go out after newer ones.
            if (m_webSocket?.State == WebSocketState.Open) { while (TryDequeueMsg(out byte[]? msgData)) { Enqueue(msgData!); } }
        }
        #endregion

    }
}
