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
			stream.Encode4((uint)(m_gameCode) );
			stream.Encode1((byte)(m_gameModeCode) );
			stream.EncodeStringToAnsi((string)(m_userID) );
			stream.Encode8((ulong)(m_score) );
			stream.Encode4((uint)(m_level) );
			stream.Encode4((uint)(m_point) );
			return;
		}

		override public bool DoDecoding( ref ISmartStream stream )
		{
			m_gameCode = (uint)(stream.Decode4());
			m_gameModeCode = (byte)(stream.Decode1());
			m_userID = (string)(stream.DecodeAnsiToString());
			m_score = (ulong)(stream.Decode8());
			m_level = (uint)(stream.Decode4());
			m_point = (uint)(stream.Decode4());
			return stream.CheckSignature();
		}
	}
}
