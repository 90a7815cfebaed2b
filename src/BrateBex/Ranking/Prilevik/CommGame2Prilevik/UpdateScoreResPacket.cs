/*
 * Reply to a score update carrying only a 4-byte result code; PrilevikProxyServer returns that
 * code to the caller once this packet code matches.
 */
using BrateBex.Foundation.Network;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	internal class UpdateScoreResPacket : SmartPacket
	{
		public UpdateScoreResPacket() : base()
		{
			m_code = (uint)PACKET_CODE.UPDATE_SCORE_RES_PACKET;
		}

		// 결과 값
		public uint					m_resultCode;

		override public void DoEncoding( ref OSmartStream stream )
		{
			stream.Encode4(m_resultCode);
			return;
		}

		override public bool DoDecoding( ref ISmartStream stream )
		{
			m_resultCode = stream.Decode4();
			return stream.CheckSignature();
		}
	}
}
