/*
 * Holds one ranking entry and records in m_dataFlag which fields were assigned: rank 0x1, user
 * info 0x2, level 0x4, point 0x8. Each setter sets its bit and each validity getter tests it. Each
 * Invalidate method clears its bit with the matching mask and keeps the stored value.
 */
using System;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	public class UserRankingInfo	: ObjectInfo
	{
		// 순위
		private uint					m_rank;
		// 사용자 정보
		private UserInfo				m_userInfo;
		// 사용자 레벨
		private uint					m_level;
		//  경험치
		private uint					m_point;

		// <summary>
		// 생성자
		// </summary>
		public UserRankingInfo()
		{
		}

		public uint Rank
		{
			get
			{
				return m_rank;
			}
			set
			{
				m_rank = value;
				m_dataFlag |= 0x00000001;
			}
		}

		public bool isRankValid
		{
			get
			{
				return ( ( m_dataFlag & 0x00000001 ) == 0x00000001 );
			}
		}


		public UserInfo UserInfo
		{
			get
			{
				return m_userInfo;
			}
			set
			{
				// A null value is ignored, so the earlier user info and its flag stay as they
				// were.
				if( value != null )
				{
					m_userInfo = value;
					m_dataFlag |= 0x00000002;
				}
			}
		}

		public bool IsUserInfoValid
		{
			get
			{
				return ( ( m_dataFlag & 0x00000002 ) == 0x00000002 );
			}
		}


		public uint Level
		{
			get
			{
				return m_level;
			}
			set
			{
				// Keeps the level within 31 bits, so the level placed in the high half of the
				// packed score stays below 2^31.
				if( value > 0x7FFFFFFF )
					throw new ArgumentException( "Invalid value : Level" );
				m_level = value;
				m_dataFlag |= 0x00000004;
			}
		}

		public bool IsLevelValid
		{
			get
			{
				return ( ( m_dataFlag & 0x00000004 ) == 0x00000004 );
			}
		}

		public uint Point
		{
			get
			{
				return m_point;
			}
			set
			{
				m_point = value;
				m_dataFlag |= 0x00000008;
			}
		}

		public bool IsScoreValid
		{
			get
			{
				return ( ( m_dataFlag & 0x00000008 ) == 0x00000008 );
			}
		}


		public void InvalidateRank()
		{
			m_dataFlag &= 0xFFFFFFFE;
		}

		public void InvalidateUserInfo()
		{
			m_dataFlag &= 0xFFFFFFFD;
		}

		public void InvalidateLevel()
		{
			m_dataFlag &= 0xFFFFFFFB;
		}

		public void InvalidatePoint()
		{
			m_dataFlag &= 0xFFFFFFF7;
		}
	}
}
