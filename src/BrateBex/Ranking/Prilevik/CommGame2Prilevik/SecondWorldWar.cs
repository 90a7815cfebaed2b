/*
 * Fronts the proxy for one game. Each method forwards to the PrilevikProxyServer singleton, and
 * the ranking calls supply GAME_CODE.SECOND_WORLD_WAR with mode 0, while user creation and ID
 * checks carry no game code. It holds no state of its own, so Initialize must still come before
 * the other calls, and all calls share the proxy's single connection.
 */
namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	// <summary>
	// 2차세계대전 라이브러리
	// </summary>
	public class SecondWorldWar
	{
		/// <summary>
		/// Lazy singleton with a double-checked lock; volatile lets the unlocked null check see a
		/// finished instance.
		/// </summary>
		private static volatile SecondWorldWar m_instance;
		private static object m_syncRoot = new object();

		private SecondWorldWar()
		{
		}

		public static SecondWorldWar Instance
		{
			get
			{
				if( m_instance == null )
				{
					lock( m_syncRoot )
					{
						if( m_instance == null )
							m_instance = new SecondWorldWar();
					}
				}

				return m_instance;
			}
		}

		public uint Initialize( string serverIp, int serverPort, int methodTimeout )
		{
			return PrilevikProxyServer.Instance.Initialize( serverIp, serverPort, methodTimeout );
		}

		public void Uninitialize()
		{
			PrilevikProxyServer.Instance.Uninitialize();
		}

		// <summary>
		// 랭킹 데이터 갱신
		// </summary>
		public uint UpdateRankingData( UserRankingInfo info )
		{
			return PrilevikProxyServer.Instance.UpdateRankingData( (uint)GAME_CODE.SECOND_WORLD_WAR, 0, info );
		}

		// <summary>
		// 랭킹 정보 요청
		// </summary>
		public uint GetRankingInfo( UserInfo info, ref UserRankingInfo[] infos )
		{
			return PrilevikProxyServer.Instance.GetRankingInfo( (uint)GAME_CODE.SECOND_WORLD_WAR, 0, info, ref infos );
		}

		// <summary>
		// 사용자 가입
		// </summary>
		public uint CreateUser( UserInfo info )
		{
			return PrilevikProxyServer.Instance.CreateUser( info );
		}

		// <summary>
		// 사용자 ID 중복확인
		// </summary>
		public uint CheckUserID( UserInfo info, ref bool isExist )
		{
			return PrilevikProxyServer.Instance.CheckUserID( info, ref isExist );
		}
	}
}
