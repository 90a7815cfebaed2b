using System.Net.Sockets;
using BrateBex.Foundation.Network;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	// ERR_CODE
	// SIZE
	// VERSION
	// PACKET_CODE
	// ErrorHandler
	// RecvPacketHandler

	// 오류코드
	internal enum ERR_CODE : uint
	{
		// 성공
		ERR_SUCCESS								= 0,
		// 사업자가 초기화되지 않았음(ProxyServer::Initialize()가 호출되지 않은 경우)
		ERR_NOT_INITIALIZED						= 102150001,
		// 매개변수에 데이터가 없음(Request Parameter의 사용이 필요한 경우)
		ERR_NO_DATA_IN_REQUEST_PARAMS			= 102150002,
		// 메서드의 구현이 되지 않았음(기내부용 사용)
		ERR_NO_IMPLEMENTATION					= 102150003,
		// 메서드 매개변수에 해당하는 포인터가 널(Null)임
		ERR_NULL_PARAMETER						= 102150004,
		// 메서드 매개변수 값이 적절하지 않음
		ERR_INVALID_PARAMETER_VALUE				= 102150005,
		// 업데이트할 AUser 정보와 ALastUser 정보가 다른 경우
		ERR_DATA_INCONSISTENT					= 102150006,
		// 이 Proxy Server 모듈에서 지원하지 않는 메서드임.
		ERR_NOT_SUPPORTED						= 102150007,

		/* Network Engine에서 발생하는 에러 - 102151XXX */
		// 연결에 실패함(Proxy Server에서 Game Management Server에 연결하는데 실패함)
		ERR_NETWORK_CONNECTION					= 102151001,
		// 서버에 연결을 할 수 없음
		ERR_NETWORK_CANT_CONNECT				= 102151002,
		// 데이터가 전송되지 않음(메서드에서 보낸 Message에 대한 Send가 실패함)
		ERR_NETWORK_CANT_SEND					= 102151003,
		// 데이터가 수신되지 않음(여러 가지 이유가 있을 수 있으며 Timeout되기 전에 수신되지 않은경우 이 코드를 반환함)
		ERR_NETWORK_CANT_RECEIVE				= 102151004,
		// 연결이 닫혔음
		ERR_NETWORK_CONNECTION_CLOSED			= 102151005,
		// 읽기 오류
		ERR_NETWORK_IO_READ						= 102151006,
		// 쓰기 오류
		ERR_NETWORK_IO_WRITE					= 102151007,
		// Timeout
		ERR_NETWORK_TIMEOUT						= 102151008,
		// 프로토콜 에러 - 102152XXX
		// 유효하지 않는 패킷 코드
		ERR_INVALID_PACKET_CODE					= 102152001,
		// 전송하려는 패킷 코드와 다른 패킷 코드의 응답 메세지가 수신됨(파라메터/응답리턴 불일치)
		ERR_WRONG_PACKET_CODE					= 102152002,
		// 패킷 데이타
		ERR_PACKET_DATA							= 102152003,
		// 패킷 크기 0x10~
		ERR_PACKET_SIZE							= 102152004,
	};

	// <summary>
	// Packet 발신 길이
	// </summary>
	internal enum SIZE
	{
		// 일시( yyyymmddhhmiss )
		DATETIME = 14,
		// 사용자ID 최소 길이
		USER_ID_MIN = 4,
		// 사용자ID 최대 길이
		USER_ID_MAX = 45,
	};

	// Packet 발신 버전
	internal enum VERSION : ushort
	{
		/// <summary>
		/// These are sent in order as the four ushort fields of the hello packet, so each must fit
		/// in 16 bits.
		/// </summary>
		VER1							= 1,
		VER2							= 4,
		VER3							= 1106,
		VER4							= 2801,
	};

	// <summary>
	// 패킷코드
	// </summary>
	internal enum PACKET_CODE
	{
		// Hello 패킷
		HELLO_PACKET					= 1,
		/// <summary>
		/// Codes count up from HELLO_PACKET = 1, so inserting a member shifts every later code on
		/// the wire. Hello, create user and check ID replies reuse their request code.
		/// </summary>
		CLOSE_CONNECTION_PACKET,
		UPDATE_SCORE_PACKET,
		UPDATE_SCORE_RES_PACKET,
		RANKING_REQ_PACKET,
		RANKING_RES_PACKET,
		CREATE_USER_PACKET,
		CHECK_USER_ID_PACKET,
	}

	// <summary>
	// 오류 통보 대리자(예 : 네트워크 오류 발생, 패킷 코드 오류 등)
	// </summary>
	internal delegate void ErrorHandler( ERR_CODE errCode );

	// <summary>
	// 패킷 수신 처리 대리자(수신된 패킷을 인수로 하여 호출됨)
	// </summary>
	internal delegate ERR_CODE RecvPacketHandler( SmartPacket packet );

	// <summary>
	// 게임 코드
	// </summary>
	internal enum GAME_CODE : int
	{
		/// <summary>
		/// This is cast to uint and sent as the game code of update and ranking requests.
		/// </summary>
		SECOND_WORLD_WAR = 100010001,
	};
}
