/*
 * Ranking request: encodes the game code, the mode byte and the ANSI user ID, then decodes them in
 * the same order before checking the stream signature. Both orders have to stay in step.
 */
using BrateBex.Foundation.Network;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	internal class RankingReqPacket : SmartPacket
	{
		public RankingReqPacket() : base()
		{
			m_code = (uint)PACKET_CODE.RANKING_REQ_PACKET;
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

		override public void DoEncoding( ref OSmartStream stream )
		{
			stream.Encode4(m_gameCode);
			stream.Encode1(m_gameModeCode);
			stream.EncodeStringToAnsi(m_userID);
			return;
		}

		override public bool DoDecoding( ref ISmartStream stream )
		{
			m_gameCode = stream.Decode4();
			m_gameModeCode = stream.Decode1();
			m_userID = stream.DecodeAnsiToString();
			return stream.CheckSignature();
		}
	}
}
