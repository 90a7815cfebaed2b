/*
 * Wraps a connected TcpClient together with its NetworkStream and a pooled IOBuffer that collects
 * received bytes. SetClient must run before any other call, because it creates both the stream and
 * the buffer; the TcpClient constructor calls it for you. Read blocks and appends to the receive
 * buffer, Write sends an IOBuffer's filled bytes, and Close or GracefulClose end the connection
 * and hand the buffer's reference back to the pool. Access to the receive buffer is serialized by
 * locking on the buffer object itself.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace BrateBex.Foundation.Network
{
    class BasicSocket
    {
        /// <summary>
        /// .Net TcpClient 객체
        /// </summary>
        protected TcpClient m_tcpClient;

        /// <summary>
        /// .Net Network Stream
        /// </summary>
        protected NetworkStream m_stream;

        /// <summary>
        /// 소켓으로부터 수신된 데이터를 저장하는 IOBuffer
        /// </summary>
        protected IOBuffer m_receiveBuffer;

        public BasicSocket()
        {
        }

        /// <summary>
        /// TCP Client 객체가 이미 생성된 경우 해당 객체를 받아 Wrapping한다.
        /// </summary>
        public BasicSocket(TcpClient tcpClient)
        {
            SetClient(tcpClient);
        }

        public void SetClient(TcpClient tcpClient)
        {
            // The socket owns one reference to this pooled buffer, and both close methods release
            // it.
            m_receiveBuffer = IOBuffer.Alloc();
            m_tcpClient = tcpClient;
            try
            {
                m_stream = m_tcpClient.GetStream();
            }
            catch (Exception e)
            {
                // GetStream fails when the client is not connected; the failure is rethrown as
                // ArgumentException carrying the original exception text.
                throw new ArgumentException(e.ToString());
            }
        }

        /// <summary>
        /// 소켓을 닫습니다.
        /// </summary>
        public void Close()
        {
            if (m_tcpClient != null)
            {
                // Enabling linger with a zero timeout makes the close abortive: unsent data is
                // dropped and the peer sees a reset instead of an orderly shutdown.
                m_tcpClient.Client.LingerState = new LingerOption(true, 0);
                m_tcpClient.Client.Close();
                m_tcpClient.Close();
                m_tcpClient = null;

                lock (m_receiveBuffer)
                {
                    m_receiveBuffer.ReleaseRef();
                    m_receiveBuffer = null;
                }
            }
        }

        public void GracefulClose()
        {
            if (m_tcpClient != null)
            {
                // Unlike Close, no linger option is set, so the socket closes with its default
                // orderly shutdown.
                m_tcpClient.Close();
                m_tcpClient = null;
                lock (m_receiveBuffer)
                {
                    m_receiveBuffer.ReleaseRef();
                    m_receiveBuffer = null;
                }
            }
        }

        /// <summary>
        /// 수신 버퍼를 반환한다.
        /// </summary>
        public IOBuffer Buffer
        {
            get
            {
                return m_receiveBuffer;
            }
        }

        /// <summary>
        /// 수신 버퍼를 초기화합니다.
        /// </summary>
        public void ResetReceiveBuffer()
        {
            lock (m_receiveBuffer)
            {
                m_receiveBuffer.Reset();
            }
        }

        /// <summary>
        /// 수신 버퍼의 복제본을 구합니다.
        /// </summary>
        public IOBuffer GetReceiveBuffer()
        {
            IOBuffer newBuf;
            lock (m_receiveBuffer)
            {
                // The copy comes from the pool with its own reference, so the caller must
                // ReleaseRef it. Only bytes below Size are copied, and its read offset starts at
                // 0.
                newBuf = (IOBuffer)m_receiveBuffer.Clone();
            }
            return newBuf;
        }

        /// <summary>
        /// 소켓으로부터 데이터를 읽어 수신 버퍼에 기록한다.
        /// </summary>
        public int Read(int bytesToRead)
        {
            int readLen = 0;
            
            lock (m_receiveBuffer)
            {
                // Bytes land after the data already held, so bytesToRead must not exceed the
                // 1200-byte capacity minus Size, or the stream call throws. With bytesToRead above
                // 0, a return of 0 means the peer closed the connection.
                readLen = m_stream.Read(m_receiveBuffer.Buffer, m_receiveBuffer.Size, bytesToRead);
                m_receiveBuffer.Size += readLen;
            }

            return readLen;
        }

        /// <summary>
        /// 소켓으로 버퍼를 전송한다.
        /// </summary>
        public void Write(IOBuffer data)
        {
            try
            {
                m_stream.Write(data.Buffer, 0, data.Size);
            }
            catch (IOException ie)
            {
                throw ie;   // 그대로 던진다.
            }
            catch (Exception e)
            {
                throw new ArgumentException(e.ToString());
            }
        }
    }
}
