/*
 * Ranking reply: a result code, a one-byte entry count, then rank, user ID, level and point for
 * each entry, decoded in the same order.
 */
using BrateBex.Foundation.Network;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	internal class RankingResPacket : SmartPacket
	{
		public RankingResPacket() : base()
		{
			m_code = (uint)PACKET_CODE.RANKING_RES_PACKET;
		}

		// 결과 값
		public uint					m_resultCode;
		public UserRankingInfo[]	m_infos;

		override public void DoEncoding( ref OSmartStream stream )
		{
			stream.Encode4(m_resultCode);

			if( m_infos != null )
			{
				// The count is cast to byte, so more than 255 entries get a wrapped count while
				// all entries are still written.
				stream.Encode1((byte)m_infos.Length );
				foreach( UserRankingInfo info in m_infos )
				{
					stream.Encode4(info.Rank);
					stream.EncodeStringToAnsi(info.UserInfo.UserID);
					stream.Encode4(info.Level);
					stream.Encode4(info.Point);
				}
			}
			else
			{
				stream.Encode1(0);
			}

			return;
		}

		override public bool DoDecoding( ref ISmartStream stream )
		{
			m_resultCode = stream.Decode4();

			byte k = stream.Decode1();
			// Decoding goes through the property setters, so an ID outside 4 to 45 characters or a
			// level above 0x7FFFFFFF throws ArgumentException. A count of 0 gives an empty array,
			// not null.
			m_infos = new UserRankingInfo[k];
			for( byte i = 0; i < k; ++i )
			{
				m_infos[i] = new UserRankingInfo();
				m_infos[i].UserInfo = new UserInfo();

				m_infos[i].Rank = stream.Decode4();
				m_infos[i].UserInfo.UserID = stream.DecodeAnsiToString();
				m_infos[i].Level = stream.Decode4();
				m_infos[i].Point = stream.Decode4();
			}
			return stream.CheckSignature();
		}
	}
}
