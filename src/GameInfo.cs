/*
 * Holds game-wide state: a stage list the constructor creates empty, a fixed version and stage
 * count, and play statistics, points and item counts as settable integers that start at zero.
 */
using System.Collections;
using UnityEngine;

////////////////////////////////////////////////////
// 전체 게임 정보 클래스
////////////////////////////////////////////////////

public class GameInfo
{
    public ArrayList m_StageInfo;

    public GameInfo()
    { m_StageInfo = new ArrayList();}

    public int m_iVersion { get { return 1; } }
    /// <summary>
    /// Constant 22, not taken from m_StageInfo.Count, so the list can hold a different number of
    /// entries.
    /// </summary>
    public int m_iStageCount { get { return 22; } }

    // 통계 정보
    public int m_iPlayCount{ 
      get;
      set;
    }
    public int m_iWinCount{ 
      get;
      set;
    }

    // 보유 점수
    public int m_iLevelPoint{ 
      get;
      set;
    }
    public int m_iSkillPoint{ 
      get;
      set;
    }
    // 보유 아이템
    public int m_iAkItemCount{ 
      get;
      set;
    }
    public int m_iAAItemCount{ 
      get;
      set;
    }
    public int m_iHdItemCount{ 
      get;
      set;
    }

    public int m_iRandomDifficult{ 
      get;
      set;
    }
}
