/*
 * Frames replies on a TCP connection. Each completed write starts a read of a 4-byte header, which
 * gives the body length and the packet code. The body is then decoded into a packet built by
 * PacketFactory, and that packet is passed to the receive handler. Only one reply is read per
 * write, because nothing starts another read after a body is handled. Every failure reaches the
 * error handler as an ERR_CODE.
 */
using BrateBex.Foundation.Network;
using System;
using System.Net.Sockets;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	internal class PrilevikSocket : IOSocket
	{
		private enum PACKET_MODE
		{
			HEADER,
			DATA
		};

		private PACKET_MODE				m_packetMode;
		private ushort					m_recvPacketSize;
		private ushort					m_recvPacketCode;

		private RecvPacketHandler		m_recvPacketHandler;
		// 오류 통보 대리자
		private ErrorHandler			m_errHandler;

		// 생성자
		public PrilevikSocket( TcpClient client ) : base( client )
		{
		}

		// 패킷 수신 처리 대리자
		public RecvPacketHandler RecvPacketHandler
		{
			set
			{
				m_recvPacketHandler = value;
			}
		}

		// 오류 통보 대리자
		public ErrorHandler ErrHandler
		{
			set
			{
				m_errHandler = value;
			}
		}

		// <summary>
		// 패킷 전송
		// </summary>
		public void SendPacket( SmartPacket packet )
		{
			packet.PrepareSendBuffer();
			Write( packet.EncodedBuffer );
		}

		// <summary>
		// 비동기 읽기 완료
		// </summary>
		protected override void OnReadCompleted( int readBytes )
		{
			ERR_CODE err = ERR_CODE.ERR_SUCCESS;

			if( readBytes == 0 )			// 접속이 종료되었음.
				err = ERR_CODE.ERR_NETWORK_CONNECTION_CLOSED;
			else if( m_packetMode == PACKET_MODE.HEADER )
				err = OnRecvPacketHeader();
			else
				err = OnRecvPacketData();

			if( err != ERR_CODE.ERR_SUCCESS && m_errHandler != null )
				m_errHandler( err );
		}

		// <summary>
		// 비동기 쓰기 완료
		// </summary>
		protected override void OnWriteCompleted()
		{
			// Clears the buffer so that the header read starts at offset 0.
			Buffer.Reset();
			ERR_CODE err = IssueRecvPacketHeader();

			if( err != ERR_CODE.ERR_SUCCESS && m_errHandler != null )
				m_errHandler( err );
		}

		// <summary>
		// 비동기 입출력이 실패한 경우
		// </summary>
		protected override void OnIOError( Exception e, bool isReading )
		{
			if( m_errHandler != null )
			{
				if( isReading == true )
				{
					m_errHandler( ERR_CODE.ERR_NETWORK_IO_READ );
				}
				else
				{
					m_errHandler( ERR_CODE.ERR_NETWORK_IO_WRITE );
				}
			}
		}

		// <summary>
		// 패킷 헤더를 수신받도록 한다.
		// </summary>
		private ERR_CODE IssueRecvPacketHeader()
		{
			m_packetMode = PACKET_MODE.HEADER;

			// Asks only for the bytes still missing, so a short read is followed by a read for the
			// rest of the 4 bytes.
			Read( 4 - Buffer.Size );

			return ERR_CODE.ERR_SUCCESS;
		}

		// <summary>
		// 패킷 내용을 수신받도록 한다.
		// </summary>
		private ERR_CODE IssueRecvPacketData()
		{
			m_packetMode = PACKET_MODE.DATA;

			Read( m_recvPacketSize - Buffer.Size );

			return ERR_CODE.ERR_SUCCESS;
		}

		// <summary>
		// 패킷 헤더를 수신받은 경우의 처리
		// </summary>
		private ERR_CODE OnRecvPacketHeader()
		{
			if( Buffer.Size < 4 )
				return IssueRecvPacketHeader();

			// Both fields are big-endian: the bytes 00 20 00 06 give a 32-byte body with code 6,
			// RANKING_RES_PACKET.
			m_recvPacketSize = (ushort)( ( Buffer.Buffer[0] << 8 ) + Buffer.Buffer[1] );
			m_recvPacketCode = (ushort)( ( Buffer.Buffer[2] << 8 ) + Buffer.Buffer[3] );
			if( m_recvPacketSize < 0x10 )
				return ERR_CODE.ERR_PACKET_SIZE;

			// Drops the header so that the body starts at offset 0 and Buffer.Size counts body
			// bytes only.
			Buffer.Reset();

			return IssueRecvPacketData();
		}

		// <summary>
		// 패킷 내용을 수신받은 경우의 처리
		// </summary>
		private ERR_CODE OnRecvPacketData()
		{
			ERR_CODE err = ERR_CODE.ERR_SUCCESS;

			if( m_recvPacketSize > Buffer.Size )
				return IssueRecvPacketData();

			ISmartStream stream = new ISmartStream();
			uint size = 0;
			// SetBuffer returns size; a size of zero is treated as a body that can't be parsed and
			// is reported as ERR_PACKET_SIZE.
			stream.SetBuffer( Buffer.Buffer, ref size );

			if( size > 0 )
			{
				SmartPacket packet = (SmartPacket)( BrateBex.Foundation.Network.PacketFactory.Instance.CreateSmartPacket( m_recvPacketCode ) );
				if( packet != null )
				{
					if( packet.DoDecoding( ref stream ) == true )
					{
						if( m_recvPacketHandler != null )
						{
							err = m_recvPacketHandler( packet );
						}
					}
					else
					{
						err = ERR_CODE.ERR_PACKET_DATA;
					}
					packet.Dispose();
				}
				else
				{
					err = ERR_CODE.ERR_INVALID_PACKET_CODE;
				}
			}
			else
			{
				err = ERR_CODE.ERR_PACKET_SIZE;
			}
			stream.Dispose();

			return err;
		}
	}
}
