/*
 * Runs blocking request/response calls to the ranking server over one shared connection that is
 * opened on first use. Each request takes m_lockSocket and gets or opens a socket, which means a
 * connect followed by a Hello version handshake. It then sends one packet and blocks on
 * m_eventTimeout. OnRecvPacket or OnErrorHandler, running on the socket's I/O callbacks, stores
 * the reply in shared fields and signals the event. The request then matches m_packetCode and
 * reads m_resultCode and any payload; without Initialize, every request returns
 * ERR_NOT_INITIALIZED.
 */
using System;
using System.Net.Sockets;
using System.Threading;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	public class PrilevikProxyServer
	{
		private bool					m_bInitialized;
		private string					m_serverIp;
		private int						m_serverPort;
		// <summary>
		// 패킷 타임아웃
		// </summary>
		private int						m_socketTimeout;
		/// <summary>
		/// Current connection; null makes the next request reconnect. Timeouts, errors, failed
		/// handshakes and Uninitialize all set it to null.
		/// </summary>
		private PrilevikSocket				m_socket;
		/// <summary>
		/// Reply fields are written on the I/O side and read by the waiting request once
		/// m_eventTimeout has been set.
		/// </summary>
		private uint					m_resultCode;
		private PACKET_CODE				m_packetCode;
		private UserRankingInfo[]		m_userRankingInfos;
		private byte					m_isUserIDExist;

		private ManualResetEvent		m_eventTimeout = new ManualResetEvent( false );
		private AsyncCallback			m_callbackConnect;

		/// <summary>
		/// Serializes Initialize, Uninitialize and every request, so only one exchange at a time
		/// uses the shared socket and reply fields.
		/// </summary>
		private string					m_lockSocket = "lock_socket";
		private ManualResetEvent		m_eventConnect = new ManualResetEvent( false );

		// Static Singletone Instance
		private static volatile PrilevikProxyServer	m_instance;
		private static object						m_syncRoot = new Object();

		private PrilevikProxyServer()
		{
			m_callbackConnect = new AsyncCallback( ConnectCallback );
		}

		public static PrilevikProxyServer Instance
		{
			get
			{
				// Double-checked creation; because m_instance is volatile, a thread that skips the
				// lock still sees a fully built instance.
				if( m_instance == null )
				{
					lock( m_syncRoot )
					{
						if( m_instance == null )
							m_instance = new PrilevikProxyServer();
					}
				}

				return m_instance;
			}
		}


		/// <summary>
		/// Only stores the endpoint and a timeout in milliseconds, which is used both for
		/// connecting and for each reply wait. No connection is made until the first request.
		/// </summary>
		public uint Initialize( string serverIp, int serverPort, int methodTimeout )
		{
			lock( m_lockSocket )
			{
				m_serverIp = serverIp;
				m_serverPort = serverPort;
				m_socketTimeout = methodTimeout;

				m_bInitialized = true;
			}

			return (uint)ERR_CODE.ERR_SUCCESS;
		}

		/// <summary>
		/// Closes the connection gracefully; later requests return ERR_NOT_INITIALIZED until
		/// Initialize runs again.
		/// </summary>
		public void Uninitialize()
		{
			lock( m_lockSocket )
			{
				if( m_socket != null )
				{
					m_socket.GracefulClose();
					m_socket = null;
				}

				m_bInitialized = false;
			}
		}


		// <summary>
		// 랭킹 데이터 업데이트
		// </summary>
		public uint UpdateRankingData( uint gameCode, byte gameModeCode, UserRankingInfo info )
		{
			uint err = 0;

			if( m_bInitialized == true )
			{
				lock( m_lockSocket )
				{
					UpdateScorePacket request = new UpdateScorePacket();
					request.m_gameCode = gameCode;
					request.m_gameModeCode = gameModeCode;
					request.m_userID = info.UserInfo.UserID;
					// Packs the level into the high 32 bits and the point into the low 32 bits:
					// level 3 and point 500 give 3 × 2^32 + 500 = 12884902388.
					request.m_score = ( ( (ulong)( info.Level ) ) << 32 ) + info.Point;
					request.m_level = info.Level;
					request.m_point = info.Point;

					PrilevikSocket socket = GetConnectedSocket( ref err );
					// A null socket means the connect failed. A non-null socket with a nonzero err
					// is the closed socket from a failed handshake, and its code is returned as it
					// is.
					if( socket == null )
					{
						err = (uint)ERR_CODE.ERR_NETWORK_CANT_CONNECT;
					}
					else if( err == (uint)ERR_CODE.ERR_SUCCESS )
					{
						err = SendSmartPacket( socket, request );
						if( err == (uint)ERR_CODE.ERR_SUCCESS )
						{
							if( m_packetCode == PACKET_CODE.UPDATE_SCORE_RES_PACKET )
							{
								err = m_resultCode;
							}
							else
							{
								// 잘못된 패킷
								err = (uint)ERR_CODE.ERR_WRONG_PACKET_CODE;
							}
						}
					}
					request.Dispose();
				}
			}
			else
			{
				// 라이브러리가 초기화 되지 못한 경우
				err = (uint)ERR_CODE.ERR_NOT_INITIALIZED;
			}

			return err;
		}

		// <summary>
		// 랭킹 정보 요청
		// </summary>
		public uint GetRankingInfo( uint gameCode, byte gameModeCode, UserInfo info, ref UserRankingInfo[] infos )
		{
			uint err = 0;

			if( m_bInitialized == true )
			{
				lock( m_lockSocket )
				{
					RankingReqPacket request = new RankingReqPacket();
					request.m_gameCode = gameCode;
					request.m_gameModeCode = gameModeCode;
					request.m_userID = info.UserID;

					PrilevikSocket socket = GetConnectedSocket( ref err );
					if( socket == null )
					{
						err = (uint)ERR_CODE.ERR_NETWORK_CANT_CONNECT;
					}
					else if( err == (uint)ERR_CODE.ERR_SUCCESS )
					{
						err = SendSmartPacket( socket, request );
						if( err == (uint)ERR_CODE.ERR_SUCCESS )
						{
							if( m_packetCode == PACKET_CODE.RANKING_RES_PACKET )
							{
								err = m_resultCode;
								// The array is handed over and the field cleared, so a later call
								// can't return it again. On any failure, infos keeps the value
								// that was passed in.
								infos = m_userRankingInfos;
								m_userRankingInfos = null;
							}
							else
							{
								// 잘못된 패킷
								err = (uint)ERR_CODE.ERR_WRONG_PACKET_CODE;
							}
						}
					}
					request.Dispose();
				}
			}
			else
			{
				// 라이브러리가 초기화 되지 못한 경우
				err = (uint)ERR_CODE.ERR_NOT_INITIALIZED;
			}

			return err;
		}

		// <summary>
		// 사용자 등록
		// </summary>
		public uint CreateUser( UserInfo info )
		{
			uint err = 0;

			if( m_bInitialized == true )
			{
				lock( m_lockSocket )
				{
					CreateUserPacket request = new CreateUserPacket();
					request.m_userID = info.UserID;

					PrilevikSocket socket = GetConnectedSocket( ref err );
					if( socket == null )
					{
						err = (uint)ERR_CODE.ERR_NETWORK_CANT_CONNECT;
					}
					else if( err == (uint)ERR_CODE.ERR_SUCCESS )
					{
						err = SendSmartPacket( socket, request );
						if( err == (uint)ERR_CODE.ERR_SUCCESS )
						{
							if( m_packetCode == PACKET_CODE.CREATE_USER_PACKET )
							{
								err = m_resultCode;
							}
							else
							{
								// 잘못된 패킷
								err = (uint)ERR_CODE.ERR_WRONG_PACKET_CODE;
							}
						}
					}
					request.Dispose();
				}
			}
			else
			{
				// 라이브러리가 초기화 되지 못한 경우
				err = (uint)ERR_CODE.ERR_NOT_INITIALIZED;
			}

			return err;
		}

		// <summary>
		// 사용자 ID 중복확인
		// </summary>
		public uint CheckUserID( UserInfo info, ref bool isExist )
		{
			uint err = 0;

			if( m_bInitialized == true )
			{
				lock( m_lockSocket )
				{
					CheckUserIDPacket request = new CheckUserIDPacket();
					request.m_userID = info.UserID;

					PrilevikSocket socket = GetConnectedSocket( ref err );
					if( socket == null )
					{
						err = (uint)ERR_CODE.ERR_NETWORK_CANT_CONNECT;
					}
					else if( err == (uint)ERR_CODE.ERR_SUCCESS )
					{
						err = SendSmartPacket( socket, request );
						if( err == (uint)ERR_CODE.ERR_SUCCESS )
						{
							if( m_packetCode == PACKET_CODE.CHECK_USER_ID_PACKET )
							{
								err = m_resultCode;
								// isExist is written only when a matching reply arrives; that
								// reply reuses the request's packet code.
								isExist = ( m_isUserIDExist == 0 ) ? false : true;
							}
							else
							{
								// 잘못된 패킷
								err = (uint)ERR_CODE.ERR_WRONG_PACKET_CODE;
							}
						}
					}
					request.Dispose();
				}
			}
			else
			{
				// 라이브러리가 초기화 되지 못한 경우
				err = (uint)ERR_CODE.ERR_NOT_INITIALIZED;
			}

			return err;
		}

		private void ConnectCallback( IAsyncResult ar )
		{
			TcpClient client = ( TcpClient )( ar.AsyncState );

			// Only a successful EndConnect signals m_eventConnect. A refused connect is swallowed,
			// so GetConnectedSocket treats it as a timeout.
			if( client.Client != null )
			{
				try
				{
					client.EndConnect( ar );
					m_eventConnect.Set();
				}
				catch( SocketException )
				{
				}
			}
		}

		// <summary>
		// 패킷 보내기
		// </summary>
		private uint SendSmartPacket( PrilevikSocket socket, BrateBex.Foundation.Network.SmartPacket packet )
		{
			uint err = (uint)ERR_CODE.ERR_SUCCESS;

			// Reset before sending, so a signal left over from an earlier exchange can't end this
			// wait at once.
			m_eventTimeout.Reset();
			socket.SendPacket( packet );

			// On timeout the shared connection is dropped so that the next request reconnects. A
			// signal from OnErrorHandler also ends the wait with ERR_SUCCESS returned here,
			// leaving the error in m_resultCode.
			if( m_eventTimeout.WaitOne( m_socketTimeout ) == false )
			{
				m_socket.Close();
				m_socket = null;
				err = (uint)ERR_CODE.ERR_NETWORK_TIMEOUT;
			}

			return err;
		}

		// <summary>
		// 연결된 소켓 얻기
		// </summary>
		private PrilevikSocket GetConnectedSocket( ref uint errCode )
		{
			if( m_socket == null )
			{
				m_eventConnect.Reset();
				TcpClient client = new TcpClient();

				try
				{
					client.BeginConnect( m_serverIp, m_serverPort, m_callbackConnect, client );
					// Waits up to m_socketTimeout ms for ConnectCallback; if the wait times out,
					// the client is closed and null is returned.
					if( m_eventConnect.WaitOne( m_socketTimeout ) == true )
					{
						m_socket = new PrilevikSocket( client );
						m_socket.RecvPacketHandler = new RecvPacketHandler( OnRecvPacket );
						m_socket.ErrHandler = new ErrorHandler( OnErrorHandler );

						// Every new connection first exchanges a Hello carrying the four VERSION
						// values, and the result code in the reply decides whether the connection
						// is kept.
						HelloPacket hello = new HelloPacket();
						hello.m_ver1 = (ushort)(VERSION.VER1);
						hello.m_ver2 = (ushort)(VERSION.VER2);
						hello.m_ver3 = (ushort)(VERSION.VER3);
						hello.m_ver4 = (ushort)(VERSION.VER4);

						errCode = SendSmartPacket( m_socket, hello );
						if( errCode == (uint)ERR_CODE.ERR_SUCCESS )
						{
							if( m_packetCode == PACKET_CODE.HELLO_PACKET )
							{
								errCode = m_resultCode;
							}
							else
							{
								// 잘못된 패킷
								errCode = (uint)ERR_CODE.ERR_WRONG_PACKET_CODE;
							}
						}
						hello.Dispose();

						// 인사가 실패한 연결은 닫아 다음 요청이 새로 접속하게 하고, 호출자가
						// 그 결과 코드를 돌려주도록 닫은 소켓을 넘긴다.
						if( errCode != (uint)ERR_CODE.ERR_SUCCESS && m_socket != null )
						{
							PrilevikSocket refused = m_socket;
							m_socket = null;
							refused.Close();
							return refused;
						}
					}
					else
					{
						client.Close();
					}
				}
				catch( SocketException )
				{
				}
			}

			// This line is also reached after a Hello timeout. SendSmartPacket has already set
			// m_socket to null by then, so callers get null and report ERR_NETWORK_CANT_CONNECT. A
			// SocketException from BeginConnect also ends here with null.
			return m_socket;
		}

		// <summary>
		// 패킷 수신 처리
		// </summary>
		private ERR_CODE OnRecvPacket( BrateBex.Foundation.Network.SmartPacket packet )
		{
			ERR_CODE err = ERR_CODE.ERR_SUCCESS;

			// Runs on the socket's read callback. The code is stored before the switch, so the
			// waiting request sees it even when the code is unknown.
			m_packetCode = (PACKET_CODE)( packet.Code );

			switch( m_packetCode )
			{
			case PACKET_CODE.HELLO_PACKET:
				{
					HelloPacket res = ( HelloPacket )packet;
					m_resultCode = res.m_resultCode;
				}
				break;

			case PACKET_CODE.UPDATE_SCORE_RES_PACKET:
				{
					UpdateScoreResPacket res = ( UpdateScoreResPacket )packet;
					m_resultCode = res.m_resultCode;
				}
				break;

			case PACKET_CODE.RANKING_RES_PACKET:
				{
					RankingResPacket res = ( RankingResPacket )packet;
					m_resultCode = res.m_resultCode;
					m_userRankingInfos = res.m_infos;
				}
				break;

			case PACKET_CODE.CREATE_USER_PACKET:
				{
					CreateUserPacket res = ( CreateUserPacket )packet;
					m_resultCode = res.m_resultCode;
				}
				break;

			case PACKET_CODE.CHECK_USER_ID_PACKET:
				{
					CheckUserIDPacket res = ( CheckUserIDPacket )packet;
					m_resultCode = res.m_resultCode;
					m_isUserIDExist = res.m_isExist;
				}
				break;

			// PrilevikSocket passes this error to OnErrorHandler, which closes the connection.
			default:
				{
					err = ERR_CODE.ERR_INVALID_PACKET_CODE;
				}
				break;
			}
			// Signalled last, after the reply fields are written, so the waiting request reads
			// complete values.
			m_eventTimeout.Set();

			return err;
		}

		// <summary>
		// 오류 처리
		// </summary>
		private void OnErrorHandler( ERR_CODE errCode )
		{
			// Stores the error as the result and wakes the waiting request; dropping the socket
			// makes the next request reconnect.
			m_resultCode = (uint)errCode;
			m_eventTimeout.Set();

			if( m_socket != null )
			{
				m_socket.Close();
				m_socket = null;
			}
		}
	}
}
