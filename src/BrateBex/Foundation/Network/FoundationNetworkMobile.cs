/*
 * Provides the socket and packet layer. IOSocket runs asynchronous reads and writes on top of
 * BasicSocket and reports results through overridable hooks. IOBuffer is a fixed 1200-byte,
 * reference-counted byte buffer recycled through IOBufferPool and IOSlot, and NMCryptor applies a
 * chained XOR over 4-byte words. To send, a SmartPacket subclass writes its fields in DoEncoding,
 * and PrepareSendBuffer prefixes the packed result with a length and code header. To receive,
 * ISmartStream.SetBuffer strips the frame, decrypts when flagged and loads the body; the packet
 * that PacketFactory.CreateSmartPacket builds for the code then reads its fields and checks a
 * running signature.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Threading;

namespace BrateBex.Foundation.Network
{
    /// <summary>
    /// Subclasses override the On* hooks. Completion and error hooks run from the asynchronous
    /// callbacks, which may execute on a thread-pool thread rather than the thread that called Read
    /// or Write.
    /// </summary>
    abstract class IOSocket : BasicSocket
    {
        /// <summary>
        /// 소켓으로부터 데이터를 읽을 때 사용할 콜백
        /// </summary>
        private AsyncCallback m_callbackRead;

        /// <summary>
        /// 소켓으로 데이터를 보낼 때 사용할 콜백
        /// </summary>
        private AsyncCallback m_callbackWrite;

        public IOSocket()
        {
            // The delegates are created once and reused for every BeginRead and BeginWrite. This
            // constructor does not call SetClient, so SetClient must follow before Read or Write.
            m_callbackRead = new AsyncCallback(ReadCallback);
            m_callbackWrite = new AsyncCallback(WriteCallback);
        }

        /// <summary>
        /// TCP Client 객체가 이미 생성된 경우 해당 객체를 받아 Wrapping한다.
        /// </summary>
        public IOSocket(TcpClient tcpClient)
            : base(tcpClient)
        {
            m_callbackRead = new AsyncCallback(ReadCallback);
            m_callbackWrite = new AsyncCallback(WriteCallback);
        }

        private void ReadCallback(IAsyncResult ar)
        {
            int nReadBytes = 0;

            try
            {
                // EndRead returns how many bytes BeginRead placed after the old Size, and adding
                // them makes the data visible in the receive buffer. A count of 0 (peer closed) is
                // still passed to OnReadCompleted.
                nReadBytes = m_stream.EndRead(ar);
                lock (m_receiveBuffer)
                {
                    m_receiveBuffer.Size += nReadBytes;
                }

            }
            catch (Exception e)
            {
                // Errors go to OnIOError and skip OnReadCompleted, so each completed read triggers
                // one hook or the other, never both.
                OnIOError(e, true);
                return;
            }
            OnReadCompleted(nReadBytes);
        }

        private void WriteCallback(IAsyncResult ar)
        {
            // The state object is the same buffer that Write passed to BeginWrite.
            IOBuffer ioBuffer = (IOBuffer)ar.AsyncState;
            try
            {
                m_stream.EndWrite(ar);
            }
            catch (Exception e)
            {
                OnIOError(e, false);
                return;
            }
            finally
            {
                // Releases the reference Write took before BeginWrite, on both success and
                // failure. When EndWrite throws, this runs after OnIOError has been called.
                ioBuffer.ReleaseRef();
            }

            // Reached only when EndWrite succeeded.
            OnWriteCompleted();
        }

        /// <summary>
        /// 소켓으로부터 데이터를 읽어 수신 버퍼에 기록한다.
        /// </summary>
        public void Read(int bytesToRead)
        {
            // This Read hides BasicSocket.Read. A call through an IOSocket reference is
            // asynchronous and returns nothing; a call through a BasicSocket reference blocks.
            try
            {
                lock (m_receiveBuffer)
                {
                    // Starts an asynchronous read into the receive buffer at its current Size. The
                    // lock covers only issuing the call, and Size advances later in ReadCallback.
                    // Only one read should be outstanding at a time, since a second would start at
                    // the same Size. bytesToRead must fit in the remaining capacity.
                    m_stream.BeginRead(m_receiveBuffer.Buffer, m_receiveBuffer.Size, bytesToRead, m_callbackRead, null);
                }
            }
            catch (Exception e)
            {
                OnIOError(e, true);
            }
        }

        /// <summary>
        /// 소켓으로 버퍼를 전송한다.
        /// </summary>
        public void Write(IOBuffer data)
        {
            try
            {
                // The extra reference keeps the buffer alive while the send is pending, even if
                // the caller releases its own at once; WriteCallback drops it.
                data.AddRef();
                m_stream.BeginWrite(data.Buffer, 0, data.Size, m_callbackWrite, data);
            }
            catch (Exception e)
            {
                OnIOError(e, false);
            }
        }

        /// <summary>
        /// 서버에 처음 접속을 하고 이 함수를 호출한다.
        /// 재정의 하여 사용한다.
        /// </summary>
        protected virtual void OnConnectCompleted()
        {
        }

        /// <summary>
        /// 소켓으로부터 데이터를 읽은 후 최종적으로 호출된다.
        /// 재정의하여 처리하여야 한다.
        /// </summary>
        protected virtual void OnReadCompleted(int readBytes)
        {
        }

        /// <summary>
        /// 소켓으로 데이터를 보낸 후 최종적으로 호출된다.
        /// 재정의하여 처리하여야 한다.
        /// </summary>
        protected virtual void OnWriteCompleted()
        {
        }

        /// <summary>
        /// IO 동작 중 오류가 발생한 경우 호출된다.
        /// 재정의하여 처리하여야 한다.
        /// </summary>
        /// <param name="e">IO동작중 발생한 Exception</param>
        /// <param name="isReading">Read 동작 중 발생했는지의 여부. False이면 Write 중.</param>
        protected virtual void OnIOError(Exception e, bool isReading)
        {
        }
    }

    /// <summary>
    /// Size marks the end of written data and Offset is the read cursor. Writes append at Size and
    /// reads consume from Offset, both low byte first. The array never grows: Append overloads
    /// return false, Encode and Decode overloads throw OverflowException, and bulk copies through
    /// CopyIntoBuffer truncate silently.
    /// </summary>
    class IOBuffer : ICloneable
    {
        private const int MAX_BUFFER_SIZE = 1200;

        private byte[] m_buffer;
        private int m_size;
        private int m_offset;
        private int m_cntReference;

        internal IOBuffer()
        {
            m_buffer = new byte[MAX_BUFFER_SIZE];
            m_size = 0;
            m_offset = 0;
            // A new buffer starts with one reference, held by whoever obtained it from Alloc.
            m_cntReference = 1;
        }

        /// <summary>
        /// 내부 버퍼 객체. 될 수 있으면 read-only로 사용해야 함.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return m_buffer;
            }
            // Assigning replaces the contents: size and offset are reset, then at most 1200 bytes
            // of the value are copied. The array object itself stays the same.
            set
            {
                Reset();
                CopyIntoBuffer(value, value.Length);
            }
        }

        public int Size
        {
            get
            {
                return m_size;
            }
            set
            {
                // Set directly after raw writes into Buffer, as BasicSocket.Read, ReadCallback and
                // PrepareSendBuffer do; no range check is applied.
                m_size = value;
            }
        }

        public int Offset
        {
            get
            {
                return m_offset;
            }
            set
            {
                m_offset = value;
            }
        }

        public object Clone()
        {
            // The clone holds only bytes 0 to Size-1, starts with Offset 0, and has one reference
            // owned by the caller.
            IOBuffer newObject = IOBuffer.Alloc();
            newObject.Append(this);
            return newObject;
        }

        private void CopyIntoBuffer(byte[] src, int size)
        {
            int copyLen = size;
            // Example: with Size 1000, copying 500 bytes stores only 200, and Size becomes 1200.
            if (copyLen + m_size > MAX_BUFFER_SIZE)
            {
                copyLen = MAX_BUFFER_SIZE - m_size;
            }
            Array.Copy(src, 0, m_buffer, m_size, copyLen);
            m_size += copyLen;
        }

        public void Reset()
        {
            // The bytes are left in place; only the two markers move back to 0.
            m_size = 0;
            m_offset = 0;
        }

        public bool Change(int index, byte value)
        {
            // Only positions already written, below Size, can be changed; nothing is appended.
            if (index < 0 || index >= m_size)
            {
                return false;
            }

            m_buffer[index] = value;
            return true;
        }

        public bool Change(int index, UInt16 value)
        {
            if (index < 0 || index + 1 >= m_size)
            {
                return false;
            }

            // Low byte first, matching Append, Encode2 and Decode2.
            m_buffer[index] = (byte)value;
            m_buffer[index + 1] = (byte)(value >> 8);

            return true;
        }

        public bool Change(int index, UInt32 value)
        {
            // Example: with Size 4, Change(1, UInt32) fails because 1 + 3 = 4 is not below 4,
            // while Change(0, UInt32) succeeds.
            if (index < 0 || index + 3 >= m_size)
            {
                return false;
            }

            m_buffer[index] = (byte)value;
            m_buffer[index + 1] = (byte)(value >> 8);
            m_buffer[index + 2] = (byte)(value >> 16);
            m_buffer[index + 3] = (byte)(value >> 24);

            return true;
        }

        public bool Change(int index, UInt64 value)
        {
            if (index < 0 || index + 7 >= m_size)
            {
                return false;
            }

            m_buffer[index] = (byte)value;
            m_buffer[index + 1] = (byte)(value >> 8);
            m_buffer[index + 2] = (byte)(value >> 16);
            m_buffer[index + 3] = (byte)(value >> 24);
            m_buffer[index + 4] = (byte)(value >> 32);
            m_buffer[index + 5] = (byte)(value >> 40);
            m_buffer[index + 6] = (byte)(value >> 48);
            m_buffer[index + 7] = (byte)(value >> 56);

            return true;
        }

        public bool Append(byte value)
        {
            // Lack of room is reported with false, and nothing is written.
            if (m_size + 1 > MAX_BUFFER_SIZE)
            {
                return false;
            }

            m_buffer[m_size++] = value;

            return true;
        }

        public bool Append(UInt16 value)
        {
            if (m_size + 2 > MAX_BUFFER_SIZE)
            {
                return false;
            }

            m_buffer[m_size++] = (byte)value;
            m_buffer[m_size++] = (byte)(value >> 8);

            return true;
        }

        public bool Append(UInt32 value)
        {
            if (m_size + 4 > MAX_BUFFER_SIZE)
            {
                return false;
            }

            m_buffer[m_size++] = (byte)value;
            m_buffer[m_size++] = (byte)(value >> 8);
            m_buffer[m_size++] = (byte)(value >> 16);
            m_buffer[m_size++] = (byte)(value >> 24);

            return true;
        }

        public bool Append(UInt64 value)
        {
            if (m_size + 8 > MAX_BUFFER_SIZE)
            {
                return false;
            }

            m_buffer[m_size++] = (byte)value;
            m_buffer[m_size++] = (byte)(value >> 8);
            m_buffer[m_size++] = (byte)(value >> 16);
            m_buffer[m_size++] = (byte)(value >> 24);
            m_buffer[m_size++] = (byte)(value >> 32);
            m_buffer[m_size++] = (byte)(value >> 40);
            m_buffer[m_size++] = (byte)(value >> 48);
            m_buffer[m_size++] = (byte)(value >> 56);

            return true;
        }

        public void Append(IOBuffer buf)
        {
            CopyIntoBuffer(buf.Buffer, buf.Size);
        }

        public void Append(byte[] bytes)
        {
            CopyIntoBuffer(bytes, bytes.Length);
        }

        public void Encode1(byte value)
        {
            // Same layout as Append, but a full buffer throws instead of returning false.
            if (m_size + 1 > MAX_BUFFER_SIZE)
            {
                throw new OverflowException("buffer overflow in Encode1()");
            }

            m_buffer[m_size++] = value;
        }

        public void Encode2(UInt16 value)
        {
            if (m_size + 2 > MAX_BUFFER_SIZE)
            {
                throw new OverflowException("buffer overflow in Encode2()");
            }

            m_buffer[m_size++] = (byte)value;
            m_buffer[m_size++] = (byte)(value >> 8);
        }

        public void Encode4(UInt32 value)
        {
            if (m_size + 4 > MAX_BUFFER_SIZE)
            {
                throw new OverflowException("buffer overflow in Encode4()");
            }

            m_buffer[m_size++] = (byte)value;
            m_buffer[m_size++] = (byte)(value >> 8);
            m_buffer[m_size++] = (byte)(value >> 16);
            m_buffer[m_size++] = (byte)(value >> 24);
        }

        public void Encode8(UInt64 value)
        {
            if (m_size + 8 > MAX_BUFFER_SIZE)
            {
                throw new OverflowException("buffer overflow in Encode8()");
            }

            m_buffer[m_size++] = (byte)value;
            m_buffer[m_size++] = (byte)(value >> 8);
            m_buffer[m_size++] = (byte)(value >> 16);
            m_buffer[m_size++] = (byte)(value >> 24);
            m_buffer[m_size++] = (byte)(value >> 32);
            m_buffer[m_size++] = (byte)(value >> 40);
            m_buffer[m_size++] = (byte)(value >> 48);
            m_buffer[m_size++] = (byte)(value >> 56);
        }

        public void EncodeBuffer(byte[] buffer)
        {
            if (m_size + buffer.Length > MAX_BUFFER_SIZE)
            {
                throw new OverflowException("buffer overflow in EncodeBuffer()");
            }

            Array.Copy(buffer, 0, m_buffer, m_size, buffer.Length);
            m_size += buffer.Length;
        }

        public void EncodeBuffer(byte[] buffer, int size)
        {
            // Also rejects a size larger than the source array.
            if (buffer.Length < size || m_size + size > MAX_BUFFER_SIZE)
            {
                throw new OverflowException("buffer overflow in EncodeBuffer()");
            }

            Array.Copy(buffer, 0, m_buffer, m_size, size);
            m_size += size;
        }

        public byte Decode1()
        {
            // Reads are bounded by Size, the end of written data, not by the array length.
            if (m_offset + 1 > m_size)
            {
                throw new OverflowException("buffer overflow in Decode1()");
            }

            byte value = m_buffer[m_offset];
            ++m_offset;

            return value;
        }

        public UInt16 Decode2()
        {
            if (m_offset + 2 > m_size)
            {
                throw new OverflowException("buffer overflow in Decode2()");
            }

            // Example: bytes 0x34 then 0x12 at Offset decode to 0x1234.
            UInt16 value = (UInt16)(m_buffer[m_offset]
                        | (m_buffer[m_offset + 1] << 8)
                        );

            m_offset += 2;

            return value;
        }

        public UInt32 Decode4()
        {
            if (m_offset + 4 > m_size)
            {
                throw new OverflowException("buffer overflow in Decode4()");
            }

            // Assembled low byte first; the casts keep every shift in unsigned 32-bit arithmetic.
            UInt32 value = m_buffer[m_offset]
                        | ((UInt32)m_buffer[m_offset + 1] << 8)
                        | ((UInt32)m_buffer[m_offset + 2] << 16)
                        | ((UInt32)m_buffer[m_offset + 3] << 24)
                        ;

            m_offset += 4;

            return value;
        }

        public UInt64 Decode8()
        {
            if (m_offset + 8 > m_size)
            {
                throw new OverflowException("buffer overflow in Decode8()");
            }

            // The UInt64 casts matter here. Shifting a 32-bit value by 32 or more uses only the
            // low five bits of the count, so without them bytes 4 to 7 would land in the wrong
            // bits.
            UInt64 value = m_buffer[m_offset]
                        | ((UInt64)m_buffer[m_offset + 1] << 8)
                        | ((UInt64)m_buffer[m_offset + 2] << 16)
                        | ((UInt64)m_buffer[m_offset + 3] << 24)
                        | ((UInt64)m_buffer[m_offset + 4] << 32)
                        | ((UInt64)m_buffer[m_offset + 5] << 40)
                        | ((UInt64)m_buffer[m_offset + 6] << 48)
                        | ((UInt64)m_buffer[m_offset + 7] << 56)
                        ;

            m_offset += 8;

            return value;
        }

        public byte[] DecodeBuffer(int size)
        {
            if (Offset + size > MAX_BUFFER_SIZE)
            {
                throw new OverflowException("buffer overflow in DecodeBuffer(int)");
            }

            byte[] value = new byte[size];

            // Copies size bytes from the read cursor into a new array and advances the cursor past
            // them.
            Array.Copy(m_buffer, m_offset, value, 0, size);
            m_offset += size;

            return value;
        }

        /// <summary>
        /// 참조 카운트를 추가한다.
        /// </summary>
        public int AddRef()
        {
            // Interlocked keeps the count exact when socket callbacks and other threads add and
            // release references at the same time.
            return Interlocked.Increment(ref m_cntReference);
        }

        /// <summary>
        /// 참조 카운트를 줄인다.
        /// 0이면 해당 버퍼를 자동으로 풀에 반납.
        /// </summary>
        public int ReleaseRef()
        {
            int refCnt = Interlocked.Decrement(ref m_cntReference);
            // At zero the buffer is reset and pushed back to the pool, where the next Alloc may
            // hand it out. A holder that kept using it would then share it with the new owner, so
            // release exactly once per reference.
            if (refCnt == 0)
            {
                Reset();
                IOBufferPool.Free(this);
            }
            return refCnt;
        }

        /// <summary>
        /// 사용할 수 있는 IOBuffer를 얻습니다.
        /// </summary>
        public static IOBuffer Alloc()
        {
            return IOBufferPool.Alloc();
        }
    }

    /// <summary>
    /// Hands out recycled IOBuffers, with allocation and freeing each choosing a slot by their own
    /// counter. With SLOT_SIZE 1 the index modulo is always 0, so every buffer passes through a
    /// single stack.
    /// </summary>
    static class IOBufferPool
    {
        #region private members

        const int SLOT_SIZE = 1;

        private static IOSlot[] m_slots;
        private static int m_indexAlloc;
        private static int m_indexFree;

        #endregion

        static IOBufferPool()
        {
            m_indexAlloc = 0;
            // Starting at -1 makes the first Free use index 0 after its increment.
            m_indexFree = -1;
            m_slots = new IOSlot[SLOT_SIZE];

            for (int i = 0; i < SLOT_SIZE; ++i)
            {
                m_slots[i] = new IOSlot();
            }
        }
        
        internal static IOBuffer Alloc()
        {
            // The counter is incremented before indexing, so the first allocation uses index 1 %
            // SLOT_SIZE.
            Interlocked.Increment(ref m_indexAlloc);
            IOSlot slot = m_slots[m_indexAlloc % SLOT_SIZE];
            return slot.GetIOBuffer();
        }

        internal static void Free(IOBuffer buf)
        {
            if (buf == null)
            {
                return;
            }
            Interlocked.Increment(ref m_indexFree);

            IOSlot slot = m_slots[m_indexFree % SLOT_SIZE];
            slot.GoBackIOBuffer(buf);
        }

        internal static void FreeAll()
        {
            // Drops every idle pooled buffer. Buffers still in use are unaffected and rejoin the
            // pool when their last reference is released.
            for (int i = 0; i < SLOT_SIZE; ++i)
            {
                m_slots[i].ClearSlot();
            }
        }
    }

    /// <summary>
    /// Holds idle buffers in a lock-protected last-in, first-out stack.
    /// </summary>
    class IOSlot
    {
        private System.Collections.Generic.Stack<IOBuffer> m_stackIOBuffer = new System.Collections.Generic.Stack<IOBuffer>();

        public IOSlot()
        {
        }

        internal IOBuffer GetIOBuffer()
        {
            IOBuffer buf = null;

            lock (m_stackIOBuffer)
            {
                if (m_stackIOBuffer.Count > 0)
                {
                    buf = m_stackIOBuffer.Pop();
                    // A pooled buffer arrives with count 0 from ReleaseRef, and AddRef brings it
                    // back to 1 for the new owner.
                    buf.AddRef();
                }
            }
            if (buf == null)
            {
                // An empty stack never fails the request: a fresh buffer is built outside the
                // lock, already at count 1.
                buf = new IOBuffer();
            }
            return buf;
        }

        internal void GoBackIOBuffer(IOBuffer ioBuffer)
        {
            if (ioBuffer == null)
            {
                return;
            }

            lock (m_stackIOBuffer)
            {
                m_stackIOBuffer.Push(ioBuffer);
            }
        }

        internal void ClearSlot()
        {
            lock (m_stackIOBuffer)
            {
                m_stackIOBuffer.Clear();
            }
        }
    }

    /// <summary>
    /// Transforms a byte array in place, 4 bytes at a time. Each word is XORed with a key mixed
    /// from the seed, a 16-entry table and the previous plaintext word.
    /// </summary>
    static class NMCryptor
    {
        static uint[] m_randomVal = { 0x00000000, 0x00000000, 0x00000000, 0x00000000,
                  0x00000000, 0x00000000, 0x00000000, 0x00000000,
                  0x00000000, 0x00000000, 0x00000000, 0x00000000,
                  0x00000000, 0x00000000, 0x00000000, 0x00000000
                                    };

        public static bool EncryptBuffer(ref byte[] buffer, uint seed)
        {
            // Only whole 4-byte words are processed. For a 10-byte array, two words change and the
            // last 2 bytes stay as they were.
            uint qcbLength = (uint)(buffer.Length >> 2);
            uint curSeed = 0;
            uint prevCurrent = 0;
            uint newCurrent = 0;

            for (uint i = 0; i < qcbLength; i++)
            {
            
                // The table entry repeats every 16 words. prevCurrent is the previous word's
                // plaintext, so each output depends on the data before it; the first word uses 0.
                curSeed = seed ^ m_randomVal[i & 0x0f] ^ prevCurrent;

                // Words are read little-endian, and the plaintext is kept for the next word's key
                // before it is overwritten.
                prevCurrent = (uint)(buffer[i * 4 + 0]
                             + (buffer[i * 4 + 1] << 8)
                             + (buffer[i * 4 + 2] << 16)
                             + (buffer[i * 4 + 3] << 24));

                newCurrent = prevCurrent ^ curSeed;

                buffer[i*4+0] = (byte)((newCurrent >> 0) & 0xff);
                buffer[i*4+1] = (byte)((newCurrent >> 8) & 0xff);
                buffer[i*4+2] = (byte)((newCurrent >> 16) & 0xff);
                buffer[i*4+3] = (byte)((newCurrent >> 24));
            }

            // Always returns true.
            return true;
        }

        public static bool DecryptedBuffer(ref byte[] buffer, uint seed)
        {
            uint qcbLength = (uint)(buffer.Length >> 2);
            uint curSeed = 0;
            uint prevCurrent = 0;
            uint newCurrent = 0;

            for (uint i = 0; i < qcbLength; i++)
            {    
                curSeed = seed ^ m_randomVal[i & 0x0f] ^ prevCurrent;

                newCurrent = (uint)(buffer[i * 4 + 0]
                             + (buffer[i * 4 + 1] << 8)
                             + (buffer[i * 4 + 2] << 16)
                             + (buffer[i * 4 + 3] << 24));

                // Decryption recovers the plaintext first and feeds it forward, matching the
                // plaintext chaining in EncryptBuffer. Both sides must use the same seed.
                prevCurrent = newCurrent ^ curSeed;

                buffer[i * 4 + 0] = (byte)((prevCurrent >> 00) & 0xff);
                buffer[i * 4 + 1] = (byte)((prevCurrent >> 8) & 0xff);
                buffer[i * 4 + 2] = (byte)((prevCurrent >> 16) & 0xff);
                buffer[i * 4 + 3] = (byte)((prevCurrent >> 24));
            }

            return true;
        }
    }

    /// <summary>
    /// 패킷 팩토리 자동 생성기
    /// </summary>
    class PacketFactory
    {
        #region 싱글톤 변수
        /// <summary>
        /// volatile makes the double-checked lock in Instance publish a fully built factory to
        /// other threads.
        /// </summary>
        private static volatile PacketFactory m_instance;
        private System.Collections.Specialized.ListDictionary m_smartPackets;
        private System.Reflection.Assembly m_asm;
        private static object m_syncRoot = new Object();
        #endregion
        
        private PacketFactory()
        {
            m_smartPackets = new System.Collections.Specialized.ListDictionary();
            Initialize();
        }

        /// <summary>
        /// 인스턴스를 얻는다.
        /// </summary>
        public static PacketFactory Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // The second null check inside the lock stops two threads that both saw null
                    // from building two factories.
                    lock (m_syncRoot)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new PacketFactory();
                        }
                    }
                }
                return m_instance;
            }
        }
        
        /// <summary>
        /// 생성기에 어떠한 패킷이 가능한지 파악하는 함수
        /// </summary>
        private void Initialize()
        {
            // GetCallingAssembly reports the assembly of the method that called Initialize, and
            // only the constructor here calls it.
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetCallingAssembly();

            System.Type[] list = asm.GetTypes();
            for (int i = 0; i < list.Length; ++i)
            {
                // Only concrete classes implementing IFactoryPacket are instantiated, through
                // their public parameterless constructor, just to read their key.
                if (list[i].IsClass && !list[i].IsAbstract)
                {
                    System.Type type = list[i].GetInterface("IFactoryPacket");
                    if (type != null)
                    {
                        // 인식 하는 놈들중.
                        Object results = asm.CreateInstance(list[i].FullName
                            , true
                            , System.Reflection.BindingFlags.CreateInstance
                            , null
                            , null
                            , null
                            , null
                            );

                        if (results != null)
                        {
                            IFactoryPacket fac = (IFactoryPacket)results;
                            Object key = fac.GetFactoryKey();

                            results = null;

                            if (list[i].GetInterface("ISmartPacket") != null)
                            {
                                // The registered key is whatever GetFactoryKey returned.
                                // ListDictionary.Add throws ArgumentException if two packet types
                                // report the same key, and that exception surfaces from the first
                                // Instance access. Example: CheckUserIDPacket sets code 8, so the
                                // boxed UInt32 8 maps to its type.
                                m_smartPackets.Add(key, list[i]);
                            }
                        }
                    }
                }
            }

            m_asm = asm;
        }

        public ISmartPacket CreateSmartPacket(UInt32 code)
        {
            // The lookup key is a boxed UInt32, so it matches only keys registered as UInt32
            // values. An unknown code gives null.
            System.Type type = (System.Type)m_smartPackets[code];
            if (type != null)
            {
                // A new packet object is built on every call.
                Object results = m_asm.CreateInstance(type.FullName
                    , true
                    , System.Reflection.BindingFlags.CreateInstance
                    , null
                    , null
                    , null
                    , null
                    );
                if (results == null)
                {
                    throw new System.NullReferenceException("Null product instance.  Unable to create necessary SmartPacket class.");
                }
                return (ISmartPacket)results;
            }

            return null;
        }
    }

    /// <summary>
    /// 소켓 라이브러리에서 사용하는 패킷에 대한 인터페이스
    /// </summary>
    abstract class SmartPacket : IFactoryPacket, ISmartPacket
    {
        /// <summary>
        /// Set by each subclass constructor. It serves as the factory key and as the code written
        /// into the send header.
        /// </summary>
        protected UInt32 m_code;
        protected bool m_bCRCCheck;
        protected bool m_bEncrypt;
        private IOBuffer m_encodedBuf;
        private int m_dataSize;

        public SmartPacket()
        {
            m_code = 0;
            m_bCRCCheck = false;
            // Packets are encrypted by default and carry no CRC, unless a subclass changes these
            // flags before PrepareSendBuffer.
            m_bEncrypt = true;
            // The packet owns this pooled buffer until Dispose releases it.
            m_encodedBuf = IOBuffer.Alloc();
            m_dataSize = 0;
        }

        public void Dispose()
        {
            m_encodedBuf.ReleaseRef();
            m_encodedBuf = null;
        }

        public UInt32 Code
        {
            get
            {
                return m_code;
            }
        }

        public virtual Object GetFactoryKey()
        {
            return m_code;
        }

        internal IOBuffer EncodedBuffer
        {
            get
            {
                return m_encodedBuf;
            }
        }

        public void PrepareSendBuffer()
        {
            OSmartStream stream = new OSmartStream();

            // DoEncoding writes the subclass fields, then CompressBuffer packs them according to
            // the CRC and encryption flags.
            DoEncoding(ref stream);

            stream.CompressBuffer(m_bCRCCheck, m_bEncrypt, 0);
            m_dataSize = stream.m_compBuf.Size;

            // The packed bytes go after a 4-byte header, so they must fit in 1196 bytes of the
            // 1200-byte array, or Array.Copy throws.
            Array.Copy(stream.m_compBuf.Buffer, 0, m_encodedBuf.Buffer, 4, m_dataSize);
            // The cast unboxes, so an overriding GetFactoryKey must return a boxed UInt32, or this
            // throws InvalidCastException.
            m_code = (uint)GetFactoryKey();
            // The header is big-endian, unlike IOBuffer's little-endian fields: 2 bytes of packed
            // length, then 2 bytes of code, each keeping only the low 16 bits. Example: 20 packed
            // bytes with code 8 give 00 14 00 08 and Size 24.
            m_encodedBuf.Buffer[0] = (byte)((m_dataSize & 0x0000FF00) >> 8);
            m_encodedBuf.Buffer[1] = (byte)((m_dataSize & 0x000000FF));
            m_encodedBuf.Buffer[2] = (byte)((m_code & 0x0000FF00) >> 8);
            m_encodedBuf.Buffer[3] = (byte)((m_code & 0x000000FF));

            m_dataSize +=4;
            m_encodedBuf.Size = m_dataSize;
            stream.Dispose();
        }

        public virtual void DoEncoding(ref OSmartStream stream)
        {
        }

        /// <summary>
        /// The base version returns false, meaning no successful decode.
        /// </summary>
        public virtual bool DoDecoding(ref ISmartStream stream)
        {
            return false;
        }
    }

    /// <summary>
    /// Reads one received packet body. Each Decode call moves m_signature, which starts at 0, by a
    /// step fixed per value type. CheckSignature compares the result with the signature stored in
    /// the frame, so the reader must decode the same types in the same order the sender encoded
    /// them. SetBuffer must run before any Decode.
    /// </summary>
    class ISmartStream
    {
        uint m_signature;
        uint m_readSignature;
        IOBuffer m_rawBuf;

        public ISmartStream()
        {
            m_rawBuf = IOBuffer.Alloc();
        }

        public void Dispose()
        {
            m_rawBuf.ReleaseRef();
            m_rawBuf = null;
        }

        public bool CheckSignature()
        {
            return (m_signature == m_readSignature);
        }

        public byte Decode1()
        {
            byte result = m_rawBuf.Decode1();
            m_signature = (m_signature << 3) ^ 0xf83d12a7;
            return result;
        }

        public ushort Decode2()
        {
            ushort result = m_rawBuf.Decode2();
            m_signature = (m_signature << 5) ^ 0x7a83de11;
            return result;
        }

        public uint Decode4()
        {
            uint result = m_rawBuf.Decode4();
            m_signature = (m_signature << 8) ^ 0xcdff8135;
            return result;
        }

        public ulong Decode8()
        {
            ulong result = m_rawBuf.Decode8();
            m_signature = (m_signature << 8) ^ 0x781fdea9;
            return result;
        }

        public string DecodeAnsiToString()
        {
            // The string is a 2-byte length followed by that many bytes. The signature takes both
            // the Decode2 step and the string step plus the length.
            ushort length = this.Decode2();
            System.Text.ASCIIEncoding encoder = new ASCIIEncoding();
            string str = encoder.GetString(m_rawBuf.DecodeBuffer(length));

            m_signature = (m_signature << 7) ^ 0xabc7794f;
            m_signature += length;

            return str;
        }

        public string DecodeUnicodeToString()
        {
            ushort length = this.Decode2();
            // The length counts bytes decoded as UTF-16 little-endian, so 3 characters have length
            // 6.
            string str = System.Text.Encoding.Unicode.GetString(m_rawBuf.DecodeBuffer(length));

            m_signature = (m_signature << 7) ^ 0xaac6784e;
            m_signature += length;

            return str;
        }

        public byte[] DecodeBuffer()
        {
            // Byte arrays carry a 4-byte length, cast to int for the copy.
            uint length = this.Decode4();
            byte[] buffer = m_rawBuf.DecodeBuffer((int)length);
            m_signature = (m_signature << 9) ^ 0x1945face;
            m_signature += length;

            return buffer;
        }

        /// <summary>
        /// 수신버퍼를 통해서 데이터를 읽고, 데이터의 전체 바이트 수를 반환합니다
        /// </summary>
        public bool SetBuffer(byte[] buffer, ref uint readSize)
        { 
            // A frame must start with a fixed marker byte; otherwise nothing is consumed and
            // readSize is 0.
            if (buffer[0] != 0x18)
            {
                readSize = 0;
                return false;
            }

            // Bytes 1 to 3 give the payload length, big-endian. Example: length bytes 00 00 20
            // mean 32 payload bytes and readSize 36, which lets the caller advance to the next
            // frame. The array must hold the whole frame, or Array.Copy throws.
            uint uiSize = ((uint)buffer[1] << 16) + ((uint)buffer[2] << 8) + buffer[3];

            byte[] testBuffer = new byte[uiSize];
            Array.Copy(buffer, 4, testBuffer, 0, uiSize);

            readSize = uiSize + 4u;
            return this.UncompressBuffer(testBuffer);
        }

        private bool UncompressBuffer(byte[] buffer)
        {
            // Payload layout, all big-endian: byte 0 holds flags, bytes 1 to 3 the body length,
            // bytes 4 to 7 the decryption seed and bytes 8 to 11 the expected signature. The body
            // starts at byte 12.
            uint size = ((uint)buffer[1] << 16) + ((uint)buffer[2] << 8) + buffer[3];
            uint nRandomKey =  ((uint)buffer[4] << 24) + ((uint)buffer[5] << 16) + ((uint)buffer[6] << 8) + buffer[7];

            m_readSignature = ((uint)buffer[8] << 24) + ((uint)buffer[9] << 16) + ((uint)buffer[10] << 8) + buffer[11];
            
            byte[] testBuffer = new byte[size];

            Array.Copy(buffer, 12, testBuffer, 0, size);

            // Flag bit 0x02 marks an encrypted body. The seed from the header must be the one the
            // sender passed to EncryptBuffer.
            if ((buffer[0] & 0x02) != 0)
            {
                NMCryptor.DecryptedBuffer(ref testBuffer, nRandomKey);
            }

            // Loading through the Buffer setter resets Size and Offset and copies at most 1200
            // bytes, so decoding starts at the body's first byte.
            m_rawBuf.Buffer = testBuffer;

            // Always reports success. A payload shorter than its declared lengths throws from
            // Array.Copy instead.
            return true;
        }
    }
}
