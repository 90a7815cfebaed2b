/*
 * Score update request: the game code, the mode byte, the ANSI user ID, the packed 8-byte score,
 * then level and point. It decodes them back in the same order before checking the signature.
 */
using BrateBex.Foundation.Network;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	internal class UpdateScorePacket : SmartPacket
	{
		public UpdateScorePacket() : base()
		{
			m_code = (uint)PACKET_CODE.UPDATE_SCORE_PACKET;
		}

		// 게임코드
		public uint					m_gameCode;
		// <summary>
		// 게임모드 코드
		// </summary>
		public byte					m_gameModeCode;
		// <summary>
		// 사용자 ID
		// </summary>
		public string				m_userID;
		// <summary>
		// 점수 값
		// </summary>
		public ulong				m_score;
		// <summary>
		// 레벨
		// </summary>
		public uint					m_level;
		// <summary>
		// 점수
		// </summary>
		public uint					m_point;

		override public void DoEncoding( ref OSmartStream stream )
		{
			stream.Encode4(m_gameCode);
			stream.Encode1(m_gameModeCode);
			stream.EncodeStringToAnsi(m_userID);
			// m_score already holds the level in its high half and the point in its low half, so
			// the level and point go out twice.
			stream.Encode8(m_score);
			stream.Encode4(m_level);
			stream.Encode4(m_point);
			return;
		}

		override public bool DoDecoding( ref ISmartStream stream )
		{
			m_gameCode = stream.Decode4();
			m_gameModeCode = stream.Decode1();
			m_userID = stream.DecodeAnsiToString();
			m_score = stream.Decode8();
			m_level = stream.Decode4();
			m_point = stream.Decode4();
			return stream.CheckSignature();
		}
	}
}
