/*
 * Holds a user ID that is checked when assigned. A null value is ignored, and a length outside 4
 * to 45 throws ArgumentException. A valid value sets bit 0x1 of m_dataFlag, which InvalidateUserID
 * clears without erasing the ID.
 */
using System;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	// 사용자 정보
	public class UserInfo	: ObjectInfo
	{
		private string					m_userID;


		public UserInfo()
		{
		}

		public string UserID
		{
			get
			{
				return m_userID;
			}
			set
			{
				if( value == null )
					return;

				if( value.Length < (uint)SIZE.USER_ID_MIN || value.Length > (uint)SIZE.USER_ID_MAX )
					throw new ArgumentException( "Invalid size : ID" );

				m_userID = value;
				m_dataFlag |= 0x00000001;
			}
		}

		public bool IsUserIDValid
		{
			get
			{
				return ( ( m_dataFlag & 0x00000001 ) == 0x00000001 );
			}
		}

		public void InvalidateUserID( )
		{
			m_dataFlag &= 0xFFFFFFFE;
		}
	}
}
